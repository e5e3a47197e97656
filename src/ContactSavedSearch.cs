/*
 * Maps one row of dbo.ContactSavedSearches to a change-tracked LINQ to SQL entity and bundles
 * static helpers that read, page, count, save and delete those rows through Factory data contexts.
 * Property setters raise PropertyChanging before a write and PropertyChanged after it, which is
 * how the data context learns what to update on SubmitChanges. The Contact and UserSiteSavedSearch
 * setters keep the parent's ContactSavedSearches collection and the matching foreign-key field in
 * step. The ContactNotifications set runs attach and detach callbacks that point each notification
 * back at this search. An Id of 0 marks an entity not yet inserted, which decides whether the save
 * methods queue an insert.
 */
using ralmeVio.DataCore;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Linq.Expressions;
namespace ralmeVio.Data.Entities
{
	[Table(Name="dbo.ContactSavedSearches")]
	public class ContactSavedSearch : INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
  #region Class Members
		private int _Id;
		private int _ContactId;
		private string _SearchName;
		private string _SearchCriteria;
		private System.Nullable<DateTime> _SearchDate;
		private System.Nullable<DateTime> _LastUpdate;
		private System.Nullable<DateTime> _LastRun;
		private System.Nullable<bool> _Active;
		private System.Nullable<int> _UserSiteSavedSearchId;
		private SavedSearchSource _SearchSource;
		private EntitySet<ContactNotification> _ContactNotifications;
		private EntityRef<Contact> _Contact;
		private EntityRef<UserSiteSavedSearch> _UserSiteSavedSearch;
		/// <summary>
		/// One shared instance with an empty property name is passed on every PropertyChanging
		/// event, so handlers cannot tell from it which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		#region Extensibility Method Definitions
		private void OnCreated()
		{
		}
		#endregion

		#endregion
		public ContactSavedSearch()
		{
			// The two callbacks run when a notification is added to or removed from the set,
			// keeping its back-reference to this search current.
			this._ContactNotifications = new EntitySet<ContactNotification>(new Action<ContactNotification>(this.attach_ContactNotifications), new Action<ContactNotification>(this.detach_ContactNotifications));
			this._Contact = default(EntityRef<Contact>);
			this._UserSiteSavedSearch = default(EntityRef<UserSiteSavedSearch>);
			OnCreated();
		}

		#region Properties
		#region Id
		/// <summary>
		/// DB Type: Int, PrimaryKey
		/// </summary>
		[Column(Name="ContactSavedSearchID", Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get {
				return _Id;
			}
			// Each setter writes and raises both events only when the value differs, so assigning
			// the same value leaves change tracking untouched.
			set {
				if ((_Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		#endregion
		#region ContactId
		/// <summary>
		/// DB Type: Int, ForeignKey
		/// </summary>
		[Column(Storage="_ContactId", DbType="Int NOT NULL")]
		public int ContactId
		{
			get {
				return _ContactId;
			}
			// A new ContactId is refused once the Contact reference is loaded or assigned, so the
			// id and the referenced entity cannot disagree; change the Contact property instead.
			set {
				if ((_ContactId != value))
				{
					if (this._Contact.HasLoadedOrAssignedValue)
					{
						throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ContactId = value;
					this.SendPropertyChanged("ContactId");
				}
			}
		}
		#endregion
		#region SearchName
		/// <summary>
		/// DB Type: NVARCHAR(150)
		/// </summary>
		[Column(Storage="_SearchName", DbType="NVarChar(150)")]
		public string SearchName
		{
			get {
				return _SearchName;
			}
			set {
				if ((_SearchName != value))
				{
					this.SendPropertyChanging();
					this._SearchName = value;
					this.SendPropertyChanged("SearchName");
				}
			}
		}
		#endregion
		#region SearchCriteria
		/// <summary>
		/// DB Type: NVARCHAR(2000)
		/// </summary>
		[Column(Storage="_SearchCriteria", DbType="NVarChar(2000)")]
		public string SearchCriteria
		{
			get {
				return _SearchCriteria;
			}
			set {
				if ((_SearchCriteria != value))
				{
					this.SendPropertyChanging();
					this._SearchCriteria = value;
					this.SendPropertyChanged("SearchCriteria");
				}
			}
		}
		#endregion
		#region SearchDate
		/// <summary>
		/// DB Type: DateTime
		/// </summary>
		[Column(Storage="_SearchDate", DbType="DateTime")]
		public System.Nullable<DateTime> SearchDate
		{
			get {
				return _SearchDate;
			}
			set {
				if ((_SearchDate != value))
				{
					this.SendPropertyChanging();
					this._SearchDate = value;
					this.SendPropertyChanged("SearchDate");
				}
			}
		}
		#endregion
		#region LastUpdate
		/// <summary>
		/// DB Type: DateTime
		/// </summary>
		[Column(Storage="_LastUpdate", DbType="DateTime")]
		public System.Nullable<DateTime> LastUpdate
		{
			get {
				return _LastUpdate;
			}
			set {
				if ((_LastUpdate != value))
				{
					this.SendPropertyChanging();
					this._LastUpdate = value;
					this.SendPropertyChanged("LastUpdate");
				}
			}
		}
		#endregion
		#region LastRun
		/// <summary>
		/// DB Type: DateTime
		/// </summary>
		[Column(Storage="_LastRun", DbType="DateTime")]
		public System.Nullable<DateTime> LastRun
		{
			get {
				return _LastRun;
			}
			set {
				if ((_LastRun != value))
				{
					this.SendPropertyChanging();
					this._LastRun = value;
					this.SendPropertyChanged("LastRun");
				}
			}
		}
		#endregion
		#region Active
		/// <summary>
		/// DB Type: BIT
		/// </summary>
		[Column(Storage="_Active", DbType="Bit")]
		public System.Nullable<bool> Active
		{
			get {
				return _Active;
			}
			set {
				if ((_Active != value))
				{
					this.SendPropertyChanging();
					this._Active = value;
					this.SendPropertyChanged("Active");
				}
			}
		}
		#endregion
		#region UserSiteSavedSearchId
		/// <summary>
		/// DB Type: Int, ForeignKey
		/// </summary>
		[Column(Storage="_UserSiteSavedSearchId", DbType="Int")]
		public System.Nullable<int> UserSiteSavedSearchId
		{
			get {
				return _UserSiteSavedSearchId;
			}
			// Like ContactId, this id cannot change once the UserSiteSavedSearch reference holds a
			// value.
			set {
				if ((_UserSiteSavedSearchId != value))
				{
					if (this._UserSiteSavedSearch.HasLoadedOrAssignedValue)
					{
						throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._UserSiteSavedSearchId = value;
					this.SendPropertyChanged("UserSiteSavedSearchId");
				}
			}
		}
		#endregion
		#region SearchSource
		/// <summary>
		/// DB Type: Int NOT NULL
		/// </summary>
		[Column(Storage="_SearchSource", DbType="Int NOT NULL", CanBeNull=false)]
		public SavedSearchSource SearchSource
		{
			get {
				return _SearchSource;
			}
			set {
				if ((_SearchSource != value))
				{
					this.SendPropertyChanging();
					this._SearchSource = value;
					this.SendPropertyChanged("SearchSource");
				}
			}
		}
		#endregion
		#endregion

		#region Child Table Results
		#region ContactNotifications
		/// <summary>
		/// Child table of ContactNotifications, by ContactSavedSearch
		/// </summary>
		[Association(Name="ContactSavedSearch_ContactNotification", Storage="_ContactNotifications", ThisKey="Id", OtherKey="SavedSearchId")]
		public EntitySet<ContactNotification> ContactNotifications
		{
			get {
				return _ContactNotifications;
			}
			// Assign replaces the set's contents, and the attach and detach callbacks fire for the
			// entries added and removed.
			set {
				_ContactNotifications.Assign(value);
			}
		}
		#endregion
		#endregion

		#region Parent Table Results
		#region Contact
		/// <summary>
		/// Parent table of Contact, by Contact
		/// </summary>
		[Association(Name="Contact_ContactSavedSearch", Storage="_Contact", ThisKey="ContactId", OtherKey="Id", IsForeignKey=true)]
		public Contact Contact
		{
			get {
				return _Contact.Entity;
			}
			set {
				Contact previousValue = this._Contact.Entity;
				// The second test lets the body run on the first assignment even when both values
				// are null, so the reference gets marked as assigned.
				if (((previousValue != value) 
							|| (this._Contact.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before removal so that if the removal calls
						// back into this setter it finds no previous parent to detach again.
						this._Contact.Entity = null;
						previousValue.ContactSavedSearches.Remove(this);
					}
					this._Contact.Entity = value;
					if ((value != null))
					{
						value.ContactSavedSearches.Add(this);
						// The key is copied from the new parent; if that parent is still unsaved
						// its Id is 0 until the insert fills it in.
						this._ContactId = value.Id;
					}
					else
					{
						// ContactId is a non-nullable int, so dropping the parent leaves 0 rather
						// than null.
						this._ContactId = default(int);
					}
					this.SendPropertyChanged("Contact");
				}
			}
		}
		#endregion
		#region UserSiteSavedSearch
		/// <summary>
		/// Parent table of UserSiteSavedSearch, by UserSiteSavedSearch
		/// </summary>
		[Association(Name="UserSiteSavedSearch_ContactSavedSearch", Storage="_UserSiteSavedSearch", ThisKey="UserSiteSavedSearchId", OtherKey="Id", IsForeignKey=true)]
		public UserSiteSavedSearch UserSiteSavedSearch
		{
			get {
				return _UserSiteSavedSearch.Entity;
			}
			set {
				UserSiteSavedSearch previousValue = this._UserSiteSavedSearch.Entity;
				if (((previousValue != value) 
							|| (this._UserSiteSavedSearch.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._UserSiteSavedSearch.Entity = null;
						previousValue.ContactSavedSearches.Remove(this);
					}
					this._UserSiteSavedSearch.Entity = value;
					if ((value != null))
					{
						value.ContactSavedSearches.Add(this);
						this._UserSiteSavedSearchId = value.Id;
					}
					else
					{
						// Unlike ContactId this key is nullable, so dropping the parent stores
						// null.
						this._UserSiteSavedSearchId = default(Nullable<int>);
					}
					this.SendPropertyChanged("UserSiteSavedSearch");
				}
			}
		}
		#endregion
		#endregion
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

		#region Child Entity Association Handlers
		/// <summary>
		/// Called by the EntitySet when a notification is added; setting its ContactSavedSearch
		/// links the child to this search.
		/// </summary>
		private void attach_ContactNotifications(ContactNotification entity)
		{
			this.SendPropertyChanging();
			entity.ContactSavedSearch = this;
		}
		private void detach_ContactNotifications(ContactNotification entity)
		{
			this.SendPropertyChanging();
			entity.ContactSavedSearch = null;
		}
		#endregion

		#region Public Methods

		public static List<ContactSavedSearch> GetSavedSearchesForContact(int contactId)
		{
			// Returns every saved search whose ContactId equals the given id, using an equals
			// criterion on a new context.
			return Factory<ralmeVio.Data.DataContext.calviNoDataContext>.List<ContactSavedSearch>(new List<Criteria>
			{
				new Criteria()
				{
					Key = "ContactId",
					Value = contactId,
					Operand = Operand.equals
				}
			});
		}

	    public static int GetSavedSearchesCountForContact(int contactId)
	    {
            Factory f = new Factory();
            // The count runs as a query on a fresh context, so no entities are loaded just to
            // count them.
            return f.FactoryContext.ContactSavedSearches.Where(css => css.ContactId == contactId).Count();
	    }

		public static ContactSavedSearch GetSavedSearchById(int savedSearchId)
		{
			return Factory<ralmeVio.Data.DataContext.calviNoDataContext>.GetByProperty<ContactSavedSearch>("Id", savedSearchId);
		}

		public static void Save(ContactSavedSearch css)
		{
			Factory f = new Factory();

			// Id is generated by the database and read back after insert, so 0 means the row does
			// not exist yet; other entities get no insert and are written only through the submit.
			if (css.Id == 0)
				f.FactoryContext.ContactSavedSearches.InsertOnSubmit(css);

			f.FactoryContext.SubmitChanges();
		}

		public static List<ContactSavedSearch> List()
		{
			return Factory<ralmeVio.Data.DataContext.calviNoDataContext>.List<ContactSavedSearch>();
		}

		public static CustomDataSource List(int contactId, int siteId)
		{
			// Page 0 with a page size of Int32.MaxValue gives a skip of 0 and no practical limit,
			// returning every match in one page.
			return List(contactId, 0, Int32.MaxValue, siteId);
		}

		/// <summary>
		/// List all contact saved searches for the given contact ID
		/// </summary>
		public static CustomDataSource List(int contactId, int currentPage, int pageSize, int siteId)
		{
			List<Criteria> searchCrit = new List<Criteria>();

			// always search for a valid contact id
			DataCore.CriteriaStruct critStruct = DataCore.CriteriaDictionary.GetCriteriaStruct("ContactSavedSearchcontactId");
			Criteria crit = new Criteria();
			// A default struct means no criterion is registered under that key; then no filter is
			// added and the list is not limited to the contact.
			if (!critStruct.Equals(default(DataCore.CriteriaStruct)))
			{
				crit.ObjectKey = critStruct;
				crit.Value = contactId;
			}
			else
			{
				crit = null;
			}
			if (crit != null)
			{
				// The operand comes from the registered criterion, not from the caller.
				crit.Operand = critStruct.Operand;
				searchCrit.Add(crit);
			}

			return List(searchCrit, new List<DataCore.OrderByStruct>(), currentPage, pageSize, siteId);
		}

		public static CustomDataSource List(List<Criteria> searchCriteria, List<DataCore.OrderByStruct> orderBy, int currentPage, int pageSize, int siteId)
		{
            // Passing null as the default expression lets AddCriteriaTree add no extra tree filter
            // beyond the criteria list.
            return List(searchCriteria, null, orderBy, currentPage, pageSize, siteId);
		}

        public static CustomDataSource List(List<Criteria> searchCriteria, string defaultExpression, List<DataCore.OrderByStruct> orderBy, int currentPage, int pageSize, int siteId)
        {
            Factory f = new Factory();

            // Rows to skip are page size times the zero-based page, e.g. pageSize 20 and
            // currentPage 3 skip 60 and take rows 61 to 80; a negative product is clamped to 0.
            var startingPage = Math.Max(pageSize * currentPage, 0);
            // The total counts the same filtered and ordered query without Skip and Take, so
            // callers get the full match count for paging.
            var totalRows = f.FactoryContext.ContactSavedSearches.AddClause(searchCriteria).AddCriteriaTree(defaultExpression).AddOrder(orderBy).Count();

			var search = f.FactoryContext.ContactSavedSearches.AddClause(searchCriteria).AddCriteriaTree(defaultExpression).AddOrder(orderBy).Skip(startingPage).Take(pageSize).Cast<ContactSavedSearch>();

			// The projection returns plain field values rather than tracked entities, and a null
			// Active is reported as false.
			var result = search.Select(m => new { m.Id, m.SearchName, Active = m.Active ?? false, m.SearchCriteria, m.SearchSource, m.SearchDate, m.ContactId, m.UserSiteSavedSearchId }).ToList();

            return new CustomDataSource(result, totalRows);
        }

		public static void Delete(int savedSearchId)
		{
			// The row is loaded by id first because Remove needs the entity instance, and the
			// delete is sent to the database only by the following SubmitChanges.
			Factory<ralmeVio.Data.DataContext.calviNoDataContext>.Remove<ContactSavedSearch>(ContactSavedSearch.GetSavedSearchById(savedSearchId));
			Factory<ralmeVio.Data.DataContext.calviNoDataContext>.SubmitChanges();
		}

		public void SaveOrUpdate()
		{
			Factory f = new Factory();

            // Same rule as Save: only an entity whose Id is still 0 is queued for insert before
            // changes are submitted.
            if (Id == 0)
                f.FactoryContext.ContactSavedSearches.InsertOnSubmit(this);

            Factory<ralmeVio.Data.DataContext.calviNoDataContext>.SubmitChanges();
		}

		#endregion
	}
}
