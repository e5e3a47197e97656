/*
 * Maps rows of dbo.Appointments to objects that LINQ to SQL can track, and holds the static
 * queries, counters and writes that work on them. Each mapped setter raises PropertyChanging
 * before it writes its field and PropertyChanged after, and does so only when the value really
 * differs, so a tracking context sees the old state first. Every query starts from
 * GetAppointmentsQuery, which filters by site and, if given, member, then sorts by StartDate. The
 * confirmed, pending and past sets narrow that query by date and IsScheduled, and the count and
 * box methods run those sets. Saving and deleting go through the Factory<calviNoDataContext>
 * helpers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using ralmeVio.Data.DataContext;
using ralmeVio.DataCore;

namespace ralmeVio.Data.Entities
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Appointments")]
    public class Appointment : INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {
        #region Properties

        /// <summary>
        /// One shared args object with an empty property name is passed with every PropertyChanging
        /// event, so no object is allocated per change, and listeners can't learn from the args
        /// which property is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int id;
        private int? memberId;
        private int? contactId;
        private int? siteId;
        private string subject;
        private string location;
        private string description;
        private DateTime? startDate;
        private DateTime? endDate;
        private string startTime;
        private string endTime;
        private bool? isScheduled;
        private DateTime? insertDate;
        /// <summary>
        /// These EntityRef fields hold the related Member and Contact rows; while either one holds
        /// a loaded or assigned value, the matching key setter refuses to change the key.
        /// </summary>
        private EntityRef<Member> _Member;
        private EntityRef<Contact> _Contact;

        #endregion

        #region Constructors

        private void OnCreated()
        {
        }

        /// <summary>
        /// Both references start empty, and then the OnCreated hook runs, which does nothing here.
        /// </summary>
        public Appointment()
        {
            this._Member = default(EntityRef<Member>);
            this._Contact = default(EntityRef<Contact>);
            this.OnCreated();
        }

        #endregion

        #region Fields

        /// <summary>
        /// The database generates the key and AutoSync.OnInsert reads it back after the insert, so
        /// an instance that hasn't been saved has Id 0; UpdateCheck.Never keeps the key out of the
        /// concurrency check on update.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="AppointmentId", Storage="id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int Id
        {
            get
            {
                return this.id;
            }
            set
            {
                // Events fire only on a real change; assigning the value the field already holds
                // raises nothing.
                if ((this.id != value))
                {
                    this.SendPropertyChanging();
                    this.id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="memberId", DbType="Int NULL")]
        public int? MemberId
        {
            get
            {
                return this.memberId;
            }
            set
            {
                // Equality on int? is lifted, so null to null counts as no change, while null to 5
                // counts as a change.
                if ((this.memberId != value))
                {
                    // Once the Member reference has been loaded or assigned, the key is frozen and
                    // any change to it throws.
                    if (this._Member.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this.memberId = value;
                    this.SendPropertyChanged("MemberId");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="contactId", DbType="Int NULL")]
        public int? ContactId
        {
            get
            {
                return this.contactId;
            }
            set
            {
                if ((this.contactId != value))
                {
                    // Same guard as MemberId: once the Contact reference holds a value, ContactId
                    // can't change.
                    if (this._Contact.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this.contactId = value;
                    this.SendPropertyChanged("ContactId");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="siteId", DbType="Int NULL")]
        public int? SiteId
        {
            get
            {
                return this.siteId;
            }
            set
            {
                if ((this.siteId != value))
                {
                    this.SendPropertyChanging();
                    this.siteId = value;
                    this.SendPropertyChanged("SiteId");
                }
            }
        }

        /// <summary>
        /// CanBeNull=false marks the column as not null for LINQ to SQL, though this setter itself
        /// accepts null.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="subject", DbType="NVarChar(200)", CanBeNull=false)]
        public string Subject
        {
            get
            {
                return this.subject;
            }
            set
            {
                if ((this.subject != value))
                {
                    this.SendPropertyChanging();
                    this.subject = value;
                    this.SendPropertyChanged("Subject");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="location", DbType="NVarChar(100)")]
        public string Location
        {
            get
            {
                return this.location;
            }
            set
            {
                if ((this.location != value))
                {
                    this.SendPropertyChanging();
                    this.location = value;
                    this.SendPropertyChanged("Location");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="description", DbType="NVarChar(MAX)")]
        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                if ((this.description != value))
                {
                    this.SendPropertyChanging();
                    this.description = value;
                    this.SendPropertyChanged("Description");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="startDate", DbType="DateTime")]
        public DateTime? StartDate
        {
            get
            {
                return this.startDate;
            }
            set
            {
                if ((this.startDate != value))
                {
                    this.SendPropertyChanging();
                    this.startDate = value;
                    this.SendPropertyChanged("StartDate");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="endDate", DbType="DateTime")]
        public DateTime? EndDate
        {
            get
            {
                return this.endDate;
            }
            set
            {
                if ((this.endDate != value))
                {
                    this.SendPropertyChanging();
                    this.endDate = value;
                    this.SendPropertyChanged("EndDate");
                }
            }
        }

        /// <summary>
        /// Times are kept as text of at most 11 characters, apart from StartDate; nothing in this
        /// class parses or checks them.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="startTime", DbType="NVarChar(11)")]
        public string StartTime
        {
            get
            {
                return this.startTime;
            }
            set
            {
                if ((this.startTime != value))
                {
                    this.SendPropertyChanging();
                    this.startTime = value;
                    this.SendPropertyChanged("StartTime");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="endTime", DbType="NVarChar(11)")]
        public string EndTime
        {
            get
            {
                return this.endTime;
            }
            set
            {
                if ((this.endTime != value))
                {
                    this.SendPropertyChanging();
                    this.endTime = value;
                    this.SendPropertyChanged("EndTime");
                }
            }
        }

        /// <summary>
        /// Every query below reads a null here as false, so an unset flag counts as not scheduled.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="isScheduled", DbType="Bit")]
        public bool? IsScheduled
        {
            get
            {
                return this.isScheduled;
            }
            set
            {
                if ((this.isScheduled != value))
                {
                    this.SendPropertyChanging();
                    this.isScheduled = value;
                    this.SendPropertyChanged("IsScheduled");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="insertDate", DbType="DateTime")]
        public DateTime? InsertDate
        {
            get
            {
                return this.insertDate;
            }
            set
            {
                if ((this.insertDate != value))
                {
                    this.SendPropertyChanging();
                    this.insertDate = value;
                    this.SendPropertyChanged("InsertDate");
                }
            }
        }

        /// <summary>
        /// MemberId links to Member.Id; the setter only swaps the referenced entity and raises the
        /// events for Member.
        /// </summary>
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Member_Appointment", Storage="_Member", ThisKey="MemberId", OtherKey="Id", IsForeignKey=true)]
        public Member Member
        {
            get
            {
                return this._Member.Entity;
            }
            set
            {
                // Compares references, so assigning a distinct Member object with equal data still
                // counts as a change.
                if (((object)this._Member.Entity != (object)value))
                {
                    this.SendPropertyChanging();
                    this._Member.Entity = value;
                    this.SendPropertyChanged("Member");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Contact_Appointment", Storage="_Contact", ThisKey="ContactId", OtherKey="Id", IsForeignKey=true)]
        public Contact Contact
        {
            get
            {
                return this._Contact.Entity;
            }
            set
            {
                if (((object)this._Contact.Entity != (object)value))
                {
                    this.SendPropertyChanging();
                    this._Contact.Entity = value;
                    this.SendPropertyChanged("Contact");
                }
            }
        }

        #endregion

        #region Events

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised before the field is written, which is the point where a tracking context can
        /// still copy the old state.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Raised after the write, with a new args object that names the property that changed.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Methods

        public static Appointment GetAppointmentByID(int appointmentId)
        {
            // Looks up a single appointment through the Factory helper by the Id property.
            return Factory<calviNoDataContext>.GetByProperty<Appointment>("Id", appointmentId);
        }

        public static IList<Appointment> GetAppointments(int siteId)
        {
            // A null member means no member filter, so every appointment of the site is returned.
            return GetAppointments(null, siteId);
        }

        public static IList<Appointment> GetAppointments(int? memberId, int siteId)
        {
            // Runs the query at once; the list keeps the StartDate order set in
            // GetAppointmentsQuery.
            return GetAppointmentsQuery(memberId, siteId).ToList();
        }

        /// <summary>
        /// Builds one page for a grid: extension methods apply the caller's search criteria and the
        /// default expression first, and the site filter and optional member filter follow.
        /// </summary>
        public static CustomDataSource List(List<Criteria> searchCriteria, string defaultExpression, int currentPage, int pageSize, int? memberId, int siteId)
        {
            var factory = new Factory();
            // Pages count from zero, so page 2 with size 10 skips 20 rows; Math.Max turns a
            // negative product, such as from page -1, into 0.
            int skip = Math.Max(pageSize * currentPage, 0);
            var query = factory.FactoryContext.Appointments
                .AddAppointmentClause(searchCriteria)
                .AddCriteriaTree(defaultExpression)
                .Where(c => c.SiteId.Equals(siteId));
            // The member filter is added only when a member is given; without one the page spans
            // the whole site.
            if (memberId.HasValue)
            {
                query = query.Where(c => c.MemberId.Equals(memberId));
            }
            // The total is counted on the filtered query before Skip and Take, so it holds every
            // match; the database is therefore queried twice, once for the count and once for the
            // page.
            int total = query.Count();
            return new CustomDataSource(query.Skip(skip).Take(pageSize).ToList(), total);
        }

        public static int GetAppointmentsNbConfirmedToday(int? memberId, int siteId)
        {
            // The window runs from today's midnight up to tomorrow's midnight, so any time of day
            // matches.
            return GetAppointmentsConfirmed(memberId, siteId).Where(q => q.StartDate >= DateTime.Now.Date && q.StartDate < DateTime.Now.Date.AddDays(1)).Count();
        }

        public static int GetAppointmentsNbConfirmedNextDays(int? memberId, int siteId, int nbDays)
        {
            // The lower bound is today's midnight, but the upper bound keeps the current time:
            // with nbDays 3 at 14:00 on a Monday, the window runs from Monday 00:00 to Thursday
            // 14:00, both ends included.
            return GetAppointmentsConfirmed(memberId, siteId).Where(q => q.StartDate >= DateTime.Now.Date && q.StartDate <= DateTime.Now.AddDays(nbDays)).Count();
        }

        public static int GetAppointmentsNbPending(int? memberId, int siteId)
        {
            // Count runs on the deferred query, so the rows are counted in the database without
            // being loaded.
            return GetAppointmentsPending(memberId, siteId).Count();
        }

        public static int GetAppointmentsNbPast(int? memberId, int siteId)
        {
            return GetAppointmentsPast(memberId, siteId).Count();
        }

        public static int GetAppointmentsNbConfirmed(int? memberId, int siteId)
        {
            return GetAppointmentsConfirmed(memberId, siteId).Count();
        }

        public static IList GetAppointmentsConfirmedBox(int? memberId, int siteId)
        {
            // Take runs on a query that GetAppointmentsQuery has already sorted by StartDate, so
            // these are the five earliest upcoming confirmed appointments; only their StartDate
            // goes into the anonymous rows.
            var data = GetAppointmentsConfirmed(memberId, siteId).Take(5).OrderBy(c => c.StartDate);
            return data.Select(c => new { c.StartDate }).ToList();
        }

        public static IList GetAppointmentsPendingBox(int? memberId, int siteId)
        {
            // Built the same way as the confirmed box, for the five earliest pending appointments.
            var data = GetAppointmentsPending(memberId, siteId).Take(5).OrderBy(c => c.StartDate);
            return data.Select(c => new { c.StartDate }).ToList();
        }

        public static IList GetAppointmentsPastBox(int? memberId, int siteId)
        {
            // Only StartDate leaves this method, in anonymous objects sorted newest first.
            var data = GetAppointmentsPast(memberId, siteId).Take(5).OrderByDescending(c => c.StartDate);
            return data.Select(c => new { c.StartDate }).ToList();
        }

        public static IQueryable<Appointment> GetAppointmentsConfirmed(int? memberId, int siteId)
        {
            // Confirmed means starting at today's midnight or later with IsScheduled true; since
            // DateTime.Now.Date drops the time of day, an appointment from earlier today still
            // counts.
            return GetAppointmentsQuery(memberId, siteId).Where(ca => ca.StartDate >= DateTime.Now.Date && (ca.IsScheduled ?? false) == true);
        }

        public static IQueryable<Appointment> GetAppointmentsPending(int? memberId, int siteId)
        {
            // Pending covers the same date range as confirmed, with IsScheduled false or null.
            return GetAppointmentsQuery(memberId, siteId).Where(ca => ca.StartDate >= DateTime.Now.Date && (ca.IsScheduled ?? false) == false);
        }

        public static IQueryable<Appointment> GetAppointmentsPast(int? memberId, int siteId)
        {
            // Past means starting before today's midnight with IsScheduled false or null, so a
            // past appointment whose flag is true is in none of the three sets.
            return GetAppointmentsQuery(memberId, siteId).Where(ca => ca.StartDate < DateTime.Now.Date && (ca.IsScheduled ?? false) == false);
        }

        /// <summary>
        /// The base of every query here is deferred and not yet run; it is filtered by site, and by
        /// member when one is given, and sorted by StartDate ascending.
        /// </summary>
        private static IQueryable<Appointment> GetAppointmentsQuery(int? memberId, int siteId)
        {
            var factory = new Factory();
            IQueryable<Appointment> query = factory.FactoryContext.Appointments.Where(c => c.SiteId.Equals(siteId));
            if (memberId.HasValue)
            {
                query = query.Where(c => c.MemberId.Equals(memberId));
            }
            return query.OrderBy(c => c.StartDate);
        }

        public void Save()
        {
            // Submits all pending changes through the Factory helper; this method adds nothing to
            // a table itself.
            Factory<calviNoDataContext>.SubmitChanges();
        }

        public static void Delete(int appointmentId)
        {
            // Loads the row by key first, then marks it removed and submits at once.
            Factory<calviNoDataContext>.Remove<Appointment>(GetAppointmentByID(appointmentId));
            Factory<calviNoDataContext>.SubmitChanges();
        }

        #endregion
    }
}
