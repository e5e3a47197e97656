/*
 * Maps the autoresponder table to a change-tracked entity and adds static queries that pick
 * autoresponders by site, by default and active flags, or by linked contact activity type. Each
 * property setter raises PropertyChanging and then PropertyChanged only when the value actually
 * differs. The LINQ to SQL change tracker learns of edits through these events. The ActivityTypes
 * set is wired to attach and detach callbacks, so adding or removing a link row also rewrites that
 * row's back-reference and key. Most queries build a new Factory and read from its FactoryContext,
 * while Save and Delete call static Factory methods.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using ralmeVio.DataCore;
using System.Data.Common;
using System.Collections;
using System.Xml.Linq;


namespace ralmeVio.Data.Entities
{
	[Table(Name="dbo.EmailAutoresponders")]
	public class EmailAutoresponder : INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging raise, so
		/// handlers learn that the entity is about to change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int id;
		
		private string title;
		
		private string subject;
		
		private string body;

        private System.Nullable<bool> isDefault;

        private System.Nullable<bool> isActive;
		
		private System.Nullable<int> siteId;
		
		private System.Nullable<System.DateTime> insertDate;
		
		private EntitySet<EmailAutorespondersActivityType> activityTypes;
		
    #region Extensibility Method Definitions
    private void OnCreated()
    {
    }
    #endregion
		
		public EmailAutoresponder()
		{
			// The callbacks run whenever a link row is added to or removed from this set, keeping
			// each row's EmailAutoresponder reference and AutoresponderId in step with membership.
			this.activityTypes = new EntitySet<EmailAutorespondersActivityType>(new Action<EmailAutorespondersActivityType>(this.attach_activityTypes), new Action<EmailAutorespondersActivityType>(this.detach_activityTypes));
			OnCreated();
		}
		
		/// <summary>
		/// The database generates the key and AutoSync.OnInsert reads it back after insert, so a
		/// new instance keeps 0 here unless set explicitly. UpdateCheck.Never leaves the key out of
		/// concurrency checks.
		/// </summary>
		[Column(Name="AutoresponderId", Storage="id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this.id;
			}
			set
			{
				// Assigning the value already held raises no events, so nothing is marked as
				// changed.
				if ((this.id != value))
				{
					this.SendPropertyChanging();
					this.id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[Column(Storage="title", DbType="NVarChar(100)", CanBeNull=false)]
		public string Title
		{
			get
			{
				return this.title;
			}
			set
			{
				if ((this.title != value))
				{
					this.SendPropertyChanging();
					this.title = value;
					this.SendPropertyChanged("Title");
				}
			}
		}
		
		[Column(Storage="subject", DbType="NVarChar(512)", CanBeNull=true)]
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
		
		[Column(Storage="body", DbType="NVarChar(MAX)", CanBeNull=false)]
		public string Body
		{
			get
			{
				return this.body;
			}
			set
			{
				if ((this.body != value))
				{
					this.SendPropertyChanging();
					this.body = value;
					this.SendPropertyChanged("Body");
				}
			}
		}

		/// <summary>
		/// IsDefault and IsActive are nullable bits, and the queries below test them with == true,
		/// so a null flag is treated like false there.
		/// </summary>
		[Column(Storage="isDefault", DbType="Bit", CanBeNull=true)]
		public System.Nullable<bool> IsDefault
		{
			get
			{
				return this.isDefault;
			}
			set
			{
				if ((this.isDefault != value))
				{
					this.SendPropertyChanging();
					this.isDefault = value;
					this.SendPropertyChanged("IsDefault");
				}
			}
		}


        [Column(Storage = "isActive", DbType = "Bit", CanBeNull = true)]
        public System.Nullable<bool> IsActive
        {
            get
            {
                return this.isActive;
            }
            set
            {
                if ((this.isActive != value))
                {
                    this.SendPropertyChanging();
                    this.isActive = value;
                    this.SendPropertyChanged("IsActive");
                }
            }
        }

		
		[Column(Storage="siteId", DbType="Int NULL")]
		public System.Nullable<int> SiteId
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
		
		[Column(Storage="insertDate", DbType="DateTime", CanBeNull=true)]
		public System.Nullable<System.DateTime> InsertDate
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
		/// Holds the link rows whose AutoresponderId equals this Id. The setter calls Assign, which
		/// replaces the contents of the existing tracked set and keeps the same set object with its
		/// callbacks.
		/// </summary>
		[Association(Name="EmailAutoresponder_EmailAutorespondersActivityType", Storage="activityTypes", ThisKey="Id", OtherKey="AutoresponderId")]
		public EntitySet<EmailAutorespondersActivityType> ActivityTypes
		{
			get
			{
				return this.activityTypes;
			}
			set
			{
				this.activityTypes.Assign(value);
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
		/// Runs when a row enters ActivityTypes; assigning the row's back-reference also copies
		/// this Id into the row's AutoresponderId.
		/// </summary>
		private void attach_activityTypes(EmailAutorespondersActivityType entity)
		{
			this.SendPropertyChanging();
			entity.EmailAutoresponder = this;
		}
		
		/// <summary>
		/// Runs when a row leaves ActivityTypes; clearing the back-reference also resets the row's
		/// AutoresponderId to null.
		/// </summary>
		private void detach_activityTypes(EmailAutorespondersActivityType entity)
		{
			this.SendPropertyChanging();
			entity.EmailAutoresponder = null;
		}



        public static EmailAutoresponder GetAutoresponderByID(int autoresponderId)
        {
            // Looks up by the mapped property name Id, not by the column name AutoresponderId.
            return Factory.GetByProperty<EmailAutoresponder>("Id", autoresponderId);
        }


        public static EmailAutorespondersActivityType GetAutoresponderActivityType(ContactActivityType activityType, int autoresponderId)
        {
            Factory dataFactory = new Factory();
            // SingleOrDefault returns null when no link row matches, and it throws
            // InvalidOperationException if two rows pair this autoresponder with the same activity
            // type.
            return dataFactory.FactoryContext.EmailAutorespondersActivityTypes.Where(c => c.ContactActivityType.Equals(activityType) && c.AutoresponderId.Equals(autoresponderId)).Select(c => c).SingleOrDefault();
        }


        public static IList<EmailAutoresponder> GetEmailAutoresponders(int siteId)
        {
            Factory dataFactory = new Factory();

            // Returns every autoresponder of the site, whatever its IsActive or IsDefault flags.
            return dataFactory.FactoryContext.EmailAutoresponders.Where(c => c.SiteId.Equals(siteId)).ToList();
        }


        public static EmailAutoresponder GetDefaultAutoresponder(int siteId)
        {
            Factory dataFactory = new Factory();

            // Only rows flagged both default and active qualify. If several qualify, the one with
            // the latest InsertDate is returned, and if none qualify the result is null.
            return dataFactory.FactoryContext.EmailAutoresponders.Where(c => c.SiteId.Equals(siteId) && c.IsDefault==true && c.IsActive==true).OrderByDescending(c=>c.InsertDate).FirstOrDefault();
        }

        public static EmailAutoresponder GetEmailAutoresponder(ContactActivityType activityType, int siteId)
        {
            Factory dataFactory = new Factory();
            // Joining each autoresponder to its link rows yields it once per link row with the
            // requested type. Ordering by InsertDate then picks the newest match for the site.
            return (from c in Factory.GetEntities<EmailAutoresponder>(null)
                    from ca in c.ActivityTypes
                    where c.SiteId.Equals(siteId) && ca.ContactActivityType == activityType
                    select c).OrderByDescending(c=>c.InsertDate).FirstOrDefault();
        }

        public static CustomDataSource List(string defaultExpression, int currentPage, int pageSize, int siteId)
        {
            Factory dataFactory = new Factory();
            // currentPage is zero-based: with pageSize 20 and currentPage 2 this skips 40 rows and
            // returns rows 41 to 60. A negative product is clamped to 0, which gives the first
            // page.
            int skip = Math.Max(pageSize * currentPage, 0);
            var autoresponders = dataFactory.FactoryContext.EmailAutoresponders.AddCriteriaTree(defaultExpression).Where(c => c.SiteId.Equals(siteId));
            // The count is taken before paging, so the data source gets the full filtered total
            // alongside one page of rows.
            int cnt = autoresponders.Count();

            return new CustomDataSource(autoresponders.Skip(skip).Take(pageSize), cnt);
        }

        public static IList<ContactActivityType> GetActivityTypes(int autoresponderId)
        {
            Factory dataFactory = new Factory();

            return dataFactory.FactoryContext.EmailAutorespondersActivityTypes.Where(c => c.AutoresponderId.Equals(autoresponderId)).Select(c => c.ContactActivityType).ToList();
        }


        public void Save()
        {
            Factory.SubmitChanges();
        }

        public static void Delete(int autoresponderId)
        {
            var autoresponder = GetAutoresponderByID(autoresponderId);

            // The link rows are removed before their parent, and one SubmitChanges call then sends
            // all of the removals.
            foreach (var activityType in autoresponder.ActivityTypes)
            {
                Factory.Remove(activityType);
            }

            Factory.Remove(autoresponder);
            Factory.SubmitChanges();
        }    

    }
}
