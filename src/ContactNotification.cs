using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Web.Hosting;
using ralmeVio.DataCore;
using ralmeVio.Data.DataContext;

namespace ralmeVio.Data.Entities
{
	[Table(Name="dbo.ContactNotifications")]
	public class ContactNotification : INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		/// <summary>
		/// One shared instance is used because the changing event never names the property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _SavedSearchId;
		
		private System.Nullable<System.DateTime> _DateSaved;
		
		private System.Nullable<bool> _AutoUpdates;
		
		private System.Nullable<int> _ExpireIn;
		
		private string _Frequency;
		
		private string _FrequencyDays;
		
		private System.Nullable<System.DateTime> _LastSent;
		
		private System.Nullable<System.DateTime> _ExpiryDate;
		
		private bool _SendText;
		
		private bool _SendBCCToAgent;
		
		private EntitySet<ContactActivitiesSentListing> _ContactActivitiesSentListings;
		
		private EntityRef<ContactSavedSearch> _ContactSavedSearch;
		
		#region Extensibility Method Definitions
		private void OnCreated()
		{
		}
		#endregion
		
		public ContactNotification()
		{
			// The attach and detach handlers keep each sent listing's ContactNotification
			// reference in step with membership of this set.
			this._ContactActivitiesSentListings = new EntitySet<ContactActivitiesSentListing>(new Action<ContactActivitiesSentListing>(this.attach_ContactActivitiesSentListings), new Action<ContactActivitiesSentListing>(this.detach_ContactActivitiesSentListings));
			this._ContactSavedSearch = default(EntityRef<ContactSavedSearch>);
			OnCreated();
		}
		
		/// <summary>
		/// The database generates the key and copies it back on insert. Until then it stays 0,
		/// which SaveOrInsert uses to spot a new row.
		/// </summary>
		[Column(Name="ContactNotificationId", Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[Column(Storage="_SavedSearchId", DbType="Int NOT NULL")]
		public int SavedSearchId
		{
			get
			{
				return this._SavedSearchId;
			}
			set
			{
				if ((this._SavedSearchId != value))
				{
					// Once the saved search has been loaded or assigned, the key can no longer be
					// set directly and this throws. Change the link through ContactSavedSearch
					// instead, so the key and the reference always agree.
					if (this._ContactSavedSearch.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._SavedSearchId = value;
					this.SendPropertyChanged("SavedSearchId");
				}
			}
		}
		
		[Column(Storage="_DateSaved", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateSaved
		{
			get
			{
				return this._DateSaved;
			}
			set
			{
				if ((this._DateSaved != value))
				{
					this.SendPropertyChanging();
					this._DateSaved = value;
					this.SendPropertyChanged("DateSaved");
				}
			}
		}
		
		[Column(Storage="_AutoUpdates", DbType="Bit")]
		public System.Nullable<bool> AutoUpdates
		{
			get
			{
				return this._AutoUpdates;
			}
			set
			{
				if ((this._AutoUpdates != value))
				{
					this.SendPropertyChanging();
					this._AutoUpdates = value;
					this.SendPropertyChanged("AutoUpdates");
				}
			}
		}
		
		[Column(Storage="_ExpireIn", DbType="Int")]
		public System.Nullable<int> ExpireIn
		{
			get
			{
				return this._ExpireIn;
			}
			set
			{
				if ((this._ExpireIn != value))
				{
					this.SendPropertyChanging();
					this._ExpireIn = value;
					this.SendPropertyChanged("ExpireIn");
				}
			}
		}
		
		[Column(Storage="_Frequency", DbType="VarChar(50)")]
		public string Frequency
		{
			get
			{
				return this._Frequency;
			}
			set
			{
				if ((this._Frequency != value))
				{
					this.SendPropertyChanging();
					this._Frequency = value;
					this.SendPropertyChanged("Frequency");
				}
			}
		}
		
		[Column(Storage="_FrequencyDays", DbType="VarChar(50)")]
		public string FrequencyDays
		{
			get
			{
				return this._FrequencyDays;
			}
			set
			{
				if ((this._FrequencyDays != value))
				{
					this.SendPropertyChanging();
					this._FrequencyDays = value;
					this.SendPropertyChanged("FrequencyDays");
				}
			}
		}
		
		[Column(Storage="_LastSent", DbType="DateTime")]
		public System.Nullable<System.DateTime> LastSent
		{
			get
			{
				return this._LastSent;
			}
			set
			{
				if ((this._LastSent != value))
				{
					this.SendPropertyChanging();
					this._LastSent = value;
					this.SendPropertyChanged("LastSent");
				}
			}
		}
		
		[Column(Storage="_ExpiryDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> ExpiryDate
		{
			get
			{
				return this._ExpiryDate;
			}
			set
			{
				if ((this._ExpiryDate != value))
				{
					this.SendPropertyChanging();
					this._ExpiryDate = value;
					this.SendPropertyChanged("ExpiryDate");
				}
			}
		}
		
		[Column(Storage="_SendText", DbType="Bit")]
		public bool SendText
		{
			get
			{
				return this._SendText;
			}
			set
			{
				if ((this._SendText != value))
				{
					this.SendPropertyChanging();
					this._SendText = value;
					this.SendPropertyChanged("SendText");
				}
			}
		}
		
		[Column(Storage="_SendBCCToAgent", DbType="Bit")]
		public bool SendBCCToAgent
		{
			get
			{
				return this._SendBCCToAgent;
			}
			set
			{
				if ((this._SendBCCToAgent != value))
				{
					this.SendPropertyChanging();
					this._SendBCCToAgent = value;
					this.SendPropertyChanged("SendBCCToAgent");
				}
			}
		}

		/// <summary>
		/// Sent listings are matched on their ContactNotificationId against this Id.
		/// </summary>
		[Association(Name="ContactNotification_ContactActivitiesSentListing", Storage="_ContactActivitiesSentListings", ThisKey="Id", OtherKey="ContactNotificationId")]
		public EntitySet<ContactActivitiesSentListing> ContactActivitiesSentListings
		{
			get
			{
				return this._ContactActivitiesSentListings;
			}
			set
			{
				this._ContactActivitiesSentListings.Assign(value);
			}
		}
		
		/// <summary>
		/// SavedSearchId holds the foreign key to the saved search's Id.
		/// </summary>
		[Association(Name="ContactSavedSearch_ContactNotification", Storage="_ContactSavedSearch", ThisKey="SavedSearchId", OtherKey="Id", IsForeignKey=true)]
		public ContactSavedSearch ContactSavedSearch
		{
			get
			{
				return this._ContactSavedSearch.Entity;
			}
			set
			{
				ContactSavedSearch previousValue = this._ContactSavedSearch.Entity;
				// The body runs even when the value is unchanged if nothing has been loaded or
				// assigned yet. This way the first assignment always syncs the key and the
				// search's collection.
				if (((previousValue != value) 
							|| (this._ContactSavedSearch.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The old reference is cleared before the old search's collection is
						// updated, so the reference is already gone when that collection changes.
						this._ContactSavedSearch.Entity = null;
						previousValue.ContactNotifications.Remove(this);
					}
					this._ContactSavedSearch.Entity = value;
					if ((value != null))
					{
						value.ContactNotifications.Add(this);
						// The stored key is taken from the search's Id at the moment of
						// assignment.
						this._SavedSearchId = value.Id;
					}
					else
					{
						// Detaching leaves SavedSearchId at 0, not null, because the column is a
						// non-nullable Int.
						this._SavedSearchId = default(int);
					}
					this.SendPropertyChanged("ContactSavedSearch");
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
		/// The change is announced first so this notification is recorded as modified before the
		/// listing is pointed at it.
		/// </summary>
		private void attach_ContactActivitiesSentListings(ContactActivitiesSentListing entity)
		{
			this.SendPropertyChanging();
			entity.ContactNotification = this;
		}
		
		private void detach_ContactActivitiesSentListings(ContactActivitiesSentListing entity)
		{
			this.SendPropertyChanging();
			entity.ContactNotification = null;
		}

		/// <summary>
		/// Gets the notifications for a contact
		/// </summary>
		/// <param name="contactId"></param>
		/// <returns></returns>
		public static List<ContactNotification> GetNotificationsForContact(int contactId)
		{
			var fc = new Factory();
			// An Active value of null counts as inactive here, because only searches whose Active
			// has a value of true are returned.
			return (from m in fc.FactoryContext.ContactNotifications
					where m.ContactSavedSearch.ContactId.Equals(contactId) && m.ContactSavedSearch.Active.HasValue && m.ContactSavedSearch.Active.Value
					select m).ToList();
		}

		/// <summary>
		/// Gets the number of notifications for a contact
		/// </summary>
		/// <param name="contactId"></param>
		/// <returns></returns>
		public static int GetNotificationsCountForContact(int contactId)
		{
			var fc = new Factory();
			// This uses the same active-only filter as GetNotificationsForContact, so the count
			// matches the length of that list.
			return (from m in fc.FactoryContext.ContactNotifications
					where m.ContactSavedSearch.ContactId.Equals(contactId) && m.ContactSavedSearch.Active.HasValue && m.ContactSavedSearch.Active.Value
					select m).Count();
		}

		/// <summary>
		/// Gets the number of all notifications for a contact
		/// </summary>
		/// <param name="contactId"></param>
		/// <returns></returns>
		public static int GetAllNotificationsCountForContact(int contactId)
		{
			var fc = new Factory();
			// Unlike GetNotificationsCountForContact, this count includes inactive searches and
			// searches whose Active is null.
			return (from m in fc.FactoryContext.ContactNotifications
					where m.ContactSavedSearch.ContactId.Equals(contactId)
					select m).Count();
		}

		/// <summary>
		/// Returns a Contact Notification entity derived from the given id.
		/// </summary>
		/// <param name="notificationId"></param>
		/// <returns></returns>
		public static ContactNotification GetNotificationById(int notificationId)
		{
			return DataCore.Factory<Data.DataContext.calviNoDataContext>.GetByProperty<ContactNotification>("Id", notificationId);
		}

		/// <summary>
		/// Returns a Contact Notification entity derived from the given saved search id.
		/// </summary>
		/// <param name="savedSearchId"></param>
		/// <returns></returns>
		public static ContactNotification GetNotificationBySavedSearchId(int savedSearchId)
		{
			return DataCore.Factory<Data.DataContext.calviNoDataContext>.GetByProperty<ContactNotification>("SavedSearchId", savedSearchId);
		}

		/// <summary>
		/// Returns a list of Contact Notification entities based on the given criteria
		/// </summary>
		/// <param name="searchCriteria"></param>
		/// <param name="defaultExpression"></param>
		/// <returns></returns>
		public static CustomDataSource ListAllNotifications(List<Criteria> searchCriteria, string defaultExpression)
		{
			var fc = new Factory();

			// Query the notifications matching the criteria.
			var notificationList = from m in fc.FactoryContext.ContactNotifications.AddClause(searchCriteria).AddCriteriaTree(defaultExpression)
								   select m;

			// Every match is loaded, with no paging. The total passed on is simply the list
			// length.
			var list = notificationList.ToList();

			return new CustomDataSource(list, list.Count);
		}

		/// <summary>
		/// Returns list of Contact Notification entities based on the given criteria
		/// </summary>
		/// <param name="searchCriteria"></param>
		/// <param name="defaultExpression"></param>
		/// <returns></returns>
		public static IQueryable<ContactNotification> ListNotifications(List<Criteria> searchCriteria, string defaultExpression)
		{
			var fc = new Factory();

			// Query the notifications matching the criteria.
			var notificationList = from m in fc.FactoryContext.ContactNotifications.AddClause(searchCriteria).AddCriteriaTree(defaultExpression)
								   select m;

			// The query is returned unexecuted and runs against this method's Factory context when
			// enumerated.
			return notificationList;
		}

		/// <summary>
		/// Returns a list of Contact Notification entities based on the given criteria
		/// </summary>
		/// <param name="searchCriteria"></param>
		/// <param name="defaultExpression"></param>
		/// <param name="currentPage"></param>
		/// <param name="pageSize"></param>
		/// <param name="memberId"></param>
		/// <param name="contactId"></param>
		/// <param name="siteId"></param>
		/// <returns></returns>
		public static CustomDataSource List(List<Criteria> searchCriteria, string defaultExpression, int currentPage, int pageSize, int? memberId, int? contactId, int siteId)
		{
			// ---- Create an instance to the database ------------------------------
			var fc = new Factory();

			// currentPage is zero-based. For example, page 2 with pageSize 20 skips 40 rows, while
			// a negative product such as page -1 is clamped to 0.
			var startRowIndex = Math.Max(pageSize * currentPage, 0);

			// ---- Query the notifications matching the criteria. -----------------
			// Get the whole collection
			var queryExpression = fc.FactoryContext.ContactNotifications.AddClause(searchCriteria).AddCriteriaTree(defaultExpression).Where(cn => cn.ContactSavedSearch.Contact.SiteId.Equals(siteId));

			// Check to see if the notification is associated with the given member.
			if (memberId.HasValue)
			{
				queryExpression = queryExpression.Where(cn => cn.ContactSavedSearch.Contact.MemberSite.MemberId.Equals(memberId.Value));
			}

			// Check to see if the notification is associated with the given contact.
			if (contactId.HasValue)
			{
				queryExpression = queryExpression.Where(cn => cn.ContactSavedSearch.ContactId.Equals(contactId));
			}

			// Get the count and append the paging specifics
			var totalContactNotifications = queryExpression.Count();
			var contactNotificationList = queryExpression.Skip(startRowIndex).Take(pageSize);

			// ---- Return the data source -------------------------------------------
			return new CustomDataSource(contactNotificationList, totalContactNotifications);
		}

		/// <summary>
		/// Saves the Contact Notification entity.
		/// </summary>
		public void Save()
		{
			// Changes are submitted through DataCore.Factory<calviNoDataContext>, not a per-call
			// Factory.
			DataCore.Factory<Data.DataContext.calviNoDataContext>.SubmitChanges();
		}

		/// <summary>
		/// Save or Insert the contact notification object depending on the status of the notification
		/// </summary>
		/// <param name="cn"></param>
		public static void SaveOrInsert(ContactNotification cn)
		{
			var f = new Factory();

			// a new notification is inserted first
			if (cn.Id == 0)
			{
				// insert notification
				f.FactoryContext.ContactNotifications.InsertOnSubmit(cn);
			}

			// save 
			f.FactoryContext.SubmitChanges();
		}

		/// <summary>
		/// Delete the given Contact Notification entity and submits changes to the database.
		/// </summary>
		/// <param name="notificationId"></param>
		public static void Delete(int notificationId)
		{
			// ---- Set the model and update the database ------------------------
			DataCore.Factory<Data.DataContext.calviNoDataContext>.Remove<ContactNotification>(ContactNotification.GetNotificationById(notificationId));
			// Remove only marks the row, and nothing is deleted until this submit.
			DataCore.Factory<Data.DataContext.calviNoDataContext>.SubmitChanges();
		}
	}
}
