/*
 * Maps one row of dbo.ContactActivities for LINQ to SQL and adds static helpers to query, page,
 * save and delete rows of that table. Each mapped setter skips equal values, raises
 * PropertyChanging, writes the field and raises PropertyChanged, which is the notification LINQ to
 * SQL change tracking listens to. The Contact reference, the ContactID key and the contact's
 * ContactActivities collection are kept in step. Delete queues the removal, records and commits an
 * action log, runs SaveLog for the activity and its contact, and then submits.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.ComponentModel;
using ralmeVio.Data.DataContext;
using ralmeVio.DataCore;
using ralmeVio.Log;
using ralmeVio.Log.DAO;

namespace ralmeVio.Data.Entities
{
	[Table(Name="dbo.ContactActivities")]
	public class ContactActivity : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		
		/// <summary>
		/// One shared instance with an empty property name is passed on every PropertyChanging.
		/// Handlers learn that a change is coming but not which property, and no arguments object
		/// is allocated per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int id;
		
		private int _ContactID;
		
		private string _ShortName;
		
		private ContactActivityType _ActivityType;
		
		private string _ActivityDescription;
		
		private System.DateTime _ActivityDate;
		
		private string _OtherDetails;
		
		private string _EmailSentTo;
		
		/// <summary>
		/// New instances start with status New rather than null. Null only appears when it is
		/// assigned or when a loaded row has NULL in this Int column.
		/// </summary>
		private System.Nullable<ActivityStatus> _Status = ActivityStatus.New;
		
		private string _IP;
		
		private System.Nullable<int> activitySource;
		
		private System.Nullable<int> memberSiteId;
		
		/// <summary>
		/// Default EntityRef values mean nothing has been loaded or assigned yet.
		/// HasLoadedOrAssignedValue stays false until the reference is read from a loaded row or
		/// set.
		/// </summary>
		private EntityRef<MemberSite> _MemberSite;
		
		private EntityRef<Contact> _Contact;
		
		public ContactActivity()
		{
			this._MemberSite = default(EntityRef<MemberSite>);
			this._Contact = default(EntityRef<Contact>);
		}
		
		/// <summary>
		/// The database generates the key, and AutoSync.OnInsert copies it back after insert. A new
		/// instance therefore keeps Id 0 until SubmitChanges, and SaveOrUpdate relies on that 0.
		/// UpdateCheck.Never leaves the key out of optimistic concurrency checks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ContactActivityID", Storage="id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this.id;
			}
			
			set
			{
				if ((this.id != value))
				{
					// PropertyChanging fires before the field write so that a change tracker
					// listening to it can still copy the original value.
					this.SendPropertyChanging();
					this.id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContactID", DbType="Int NOT NULL")]
		public int ContactID
		{
			get
			{
				return this._ContactID;
			}
			
			set
			{
				if ((this._ContactID != value))
				{
					// Once the Contact reference has been loaded or assigned, the key can only
					// change through the Contact setter. Setting ContactID directly then throws,
					// so the key and the reference cannot point at different contacts.
					if (this._Contact.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ContactID = value;
					this.SendPropertyChanged("ContactID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ShortName", DbType="NVarChar(500)")]
		public string ShortName
		{
			get
			{
				return this._ShortName;
			}
			
			set
			{
				if ((this._ShortName != value))
				{
					this.SendPropertyChanging();
					this._ShortName = value;
					this.SendPropertyChanged("ShortName");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActivityType", DbType="Int NOT NULL", CanBeNull=false)]
		public ContactActivityType ActivityType
		{
			get
			{
				return this._ActivityType;
			}
			
			set
			{
				if ((this._ActivityType != value))
				{
					this.SendPropertyChanging();
					this._ActivityType = value;
					this.SendPropertyChanged("ActivityType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActivityDescription", DbType="NVarChar(MAX)")]
		public string ActivityDescription
		{
			get
			{
				return this._ActivityDescription;
			}
			
			set
			{
				if ((this._ActivityDescription != value))
				{
					this.SendPropertyChanging();
					this._ActivityDescription = value;
					this.SendPropertyChanged("ActivityDescription");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActivityDate", DbType="DateTime NOT NULL")]
		public System.DateTime ActivityDate
		{
			get
			{
				return this._ActivityDate;
			}
			
			set
			{
				if ((this._ActivityDate != value))
				{
					this.SendPropertyChanging();
					this._ActivityDate = value;
					this.SendPropertyChanged("ActivityDate");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never keeps this MAX column out of the WHERE clause LINQ to SQL builds for
		/// optimistic concurrency. Concurrent edits to it are not detected as conflicts.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OtherDetails", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string OtherDetails
		{
			get
			{
				return this._OtherDetails;
			}
			
			set
			{
				if ((this._OtherDetails != value))
				{
					this.SendPropertyChanging();
					this._OtherDetails = value;
					this.SendPropertyChanged("OtherDetails");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailSentTo", DbType="NVarChar(256)")]
		public string EmailSentTo
		{
			get
			{
				return this._EmailSentTo;
			}
			
			set
			{
				if ((this._EmailSentTo != value))
				{
					this.SendPropertyChanging();
					this._EmailSentTo = value;
					this.SendPropertyChanged("EmailSentTo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Status", DbType="Int", CanBeNull=true)]
		public System.Nullable<ActivityStatus> Status
		{
			get
			{
				return this._Status;
			}
			
			set
			{
				if ((this._Status != value))
				{
					this.SendPropertyChanging();
					this._Status = value;
					this.SendPropertyChanged("Status");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IP", DbType="NVarChar(50)")]
		public string IP
		{
			get
			{
				return this._IP;
			}
			
			set
			{
				if ((this._IP != value))
				{
					this.SendPropertyChanging();
					this._IP = value;
					this.SendPropertyChanged("IP");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="activitySource", DbType="int")]
		public System.Nullable<int> ActivitySource
		{
			get
			{
				return this.activitySource;
			}
			
			set
			{
				if ((this.activitySource != value))
				{
					this.SendPropertyChanging();
					this.activitySource = value;
					this.SendPropertyChanged("ActivitySource");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="memberSiteId", DbType="int")]
		public System.Nullable<int> MemberSiteId
		{
			get
			{
				return this.memberSiteId;
			}
			
			set
			{
				if ((this.memberSiteId != value))
				{
					if (this._MemberSite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this.memberSiteId = value;
					this.SendPropertyChanged("MemberSiteId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MemberSite_ContactActivity", Storage="_MemberSite", ThisKey="MemberSiteId", OtherKey="Id", IsForeignKey=true)]
		public MemberSite MemberSite
		{
			get
			{
				return this._MemberSite.Entity;
			}
			
			set
			{
				// This setter swaps only the reference. It does not write memberSiteId and does
				// not touch any collection on MemberSite.
				if ((this._MemberSite.Entity != value))
				{
					this.SendPropertyChanging();
					this._MemberSite.Entity = value;
					this.SendPropertyChanged("MemberSite");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Contact_ContactActivity", Storage="_Contact", ThisKey="ContactID", OtherKey="Id", IsForeignKey=true)]
		public Contact Contact
		{
			get
			{
				return this._Contact.Entity;
			}
			
			set
			{
				Contact previousValue = this._Contact.Entity;
				// The HasLoadedOrAssignedValue test makes the body run even when both the old and
				// new values are null on a never-loaded reference. In that case ContactID is still
				// reset to 0.
				if (((previousValue != value) 
							|| (this._Contact.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Contact.Entity = null;
						// The old contact drops this activity from its ContactActivities before
						// the new contact adds it, so the activity is not left in the old list.
						previousValue.ContactActivities.Remove(this);
					}
					this._Contact.Entity = value;
					if ((value != null))
					{
						value.ContactActivities.Add(this);
						// The backing field is written directly because the ContactID setter would
						// now throw, since _Contact holds an assigned value. For example,
						// assigning a contact with Id 42 leaves ContactID at 42, and assigning
						// null leaves 0.
						this._ContactID = value.Id;
					}
					else
					{
						this._ContactID = default(int);
					}
					this.SendPropertyChanged("Contact");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

        /// <summary>
        /// Passes this activity's Id to SetObjectId before AddLogsToCurrentTransaction. It then
        /// repeats the step on the related contact through its SaveLog. Reading Contact here may
        /// lazily load it.
        /// </summary>
        internal void SaveLog()
        {
            SetObjectId(Id);
            AddLogsToCurrentTransaction();
            if (Contact != null)
            {
                Contact.SaveLog();
            }
        }

        public static ContactActivity GetById(int activityId)
        {
            return Factory.GetEntityOrNew<ContactActivity, int>(activityId);
        }

        /// <summary>
        /// Composes a single query in this order: caller criteria, default expression, ordering,
        /// the site filter through the contact, then the optional filters. A value of 0 for
        /// memberSiteId or contactId, or a null or empty uploadSource, adds no filter. The total is
        /// counted before paging. currentPage is zero-based, so pageSize 20 with currentPage 2
        /// skips 40 rows and returns rows 41 to 60.
        /// </summary>
        public static CustomDataSource List(List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy, int currentPage, int pageSize, int siteId, int memberSiteId, int contactId, string uploadSource)
        {
            Factory factory = new Factory();
            var _c_ = factory.FactoryContext.ContactActivities.AddClause(searchCriteria).AddCriteriaTree(defaultExpression).AddOrder(orderBy).Where(_ => _.Contact.SiteId == siteId);
            if (memberSiteId != 0)
            {
                // A row matches if either the activity itself or its contact belongs to the member
                // site.
                _c_ = _c_.Where(_ => _.MemberSiteId == memberSiteId || _.Contact.MemberSiteId == memberSiteId);
            }
            if (contactId != 0)
            {
                _c_ = _c_.Where(_ => _.ContactID == contactId);
            }
            if (!string.IsNullOrEmpty(uploadSource))
            {
                _c_ = _c_.Where(_ => _.Contact.UploadSource == int.Parse(uploadSource));
            }
            int _resultCount = _c_.Count();
            return new CustomDataSource(_c_.Skip(pageSize * currentPage).Take(pageSize).ToList(), _resultCount);
        }

        public static int Count(int contactId, string defaultExpression)
        {
            var factory = new Factory();
            return factory.FactoryContext.ContactActivities.AddCriteriaTree(defaultExpression).Where(_ => _.ContactID == contactId).Count();
        }

        /// <summary>
        /// Uses the same paging as the site-wide List, restricted to one contact and without the
        /// site, member-site and upload filters.
        /// </summary>
        public static CustomDataSource List(List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy, int currentPage, int pageSize, int contactId)
        {
            Factory factory = new Factory();
            var _c_ = factory.FactoryContext.ContactActivities.AddClause(searchCriteria).AddCriteriaTree(defaultExpression).AddOrder(orderBy).Where(c => c.ContactID == contactId);
            int _resultCount = _c_.Count();
            return new CustomDataSource(_c_.Skip(pageSize * currentPage).Take(pageSize).ToList(), _resultCount);
        }

        public void SaveOrUpdate()
        {
            Factory factory = new Factory();
            // A zero Id means the row has never been inserted, because keys are generated by the
            // database. Only then is the row queued for insert; rows that already exist are left
            // to SubmitChanges.
            if (Id == 0)
            {
                factory.FactoryContext.ContactActivities.InsertOnSubmit(this);
            }
            Factory.SubmitChanges();
        }

        public static void Delete(int activityId)
        {
            Factory factory = new Factory();
            // SingleOrDefault returns null for an unknown id, and the method then does nothing. Id
            // is the primary key, so more than one match cannot occur.
            var _cactivity = factory.FactoryContext.ContactActivities.Where(ca => ca.Id == activityId).SingleOrDefault();
            if (_cactivity != null)
            {
                factory.FactoryContext.ContactActivities.DeleteOnSubmit(_cactivity);
                // The log records the deleted Id as the old value and null as the new one. The log
                // is committed and passed through SaveLog before SubmitChanges runs.
                _cactivity.AddActionLog("ContactActivitie Deleted", _cactivity.Id, null, ActionType.Delete);
                _cactivity.CommitActionLog("ContactActivitie Deleted");
                _cactivity.SaveLog();
                Factory.SubmitChanges();
            }
        }

    }
}
#pragma warning restore 1591
