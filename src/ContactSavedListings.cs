/*
 * Maps a row of dbo.ContactSavedListings to a LINQ to SQL entity that links a contact to a listing
 * and stores a title, notes, a save date and an optional SavedByUserSiteId. Each setter writes
 * only when the value differs, and raises PropertyChanging before the write and PropertyChanged
 * after it, so the data context can track edits. Setting Contact rewrites ContactId and updates
 * both contacts' ContactSavedListings collections. Setting a raw foreign-key id after its
 * reference has been loaded or assigned throws. The static helpers each create a new Factory and
 * query its FactoryContext. Save queues unsaved rows for insert before submitting, and the List
 * overloads narrow down to one paged CustomDataSource.
 */
namespace ralmeVio.Data.Entities
{
    using System;
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    using ralmeVio.DataCore;

	using ralmeVio.Log;

    using ralmeVio.Data.DataContext;

    using System.Linq;

    using System.Collections.Generic;

    using System.Linq.Expressions;

    using ralmeVio.Data.Entities.Helper;

    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ContactSavedListings")]
    public class ContactSavedListings : INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{	
		#region Private Fields

		private int _Id;
		
		private Nullable<int> _ListingId;
		
		private Nullable<int> _ContactId;
		
		private Nullable<System.DateTime> _DateSaved;
		
		private string _SavedListingTitle;
		
		private string _SavedListingNotes;
		
		/// <summary>
		/// A null value marks a row the contact saved itself, and a value marks an agent pick;
		/// Count and CountAgentPicks split a contact's rows on exactly this test.
		/// </summary>
		private Nullable<int> _SavedByUserSiteId;

        /// <summary>
        /// EntityRef holds the related entity, which stays empty until it is loaded or assigned;
        /// HasLoadedOrAssignedValue tells these states apart.
        /// </summary>
        private EntityRef<Listing> _Listing;

        private EntityRef<Contact> _Contact;

		#endregion 
		
		public ContactSavedListings()
		{
			this._Listing = default(EntityRef<Listing>);
			this._Contact = default(EntityRef<Contact>);
			OnCreated();
		}

		#region Public Properties 

		/// <summary>
		/// The database generates this key in column ContactSavedPropertyId, and AutoSync.OnInsert
		/// copies it back after insert, so Id is 0 until the row is saved; Save depends on that.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ContactSavedPropertyId", Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ListingId", DbType="Int")]
		public Nullable<int> ListingId
		{
			get
			{
				return this._ListingId;
			}
			set
			{
				if ((this._ListingId != value))
				{
					// Once the Listing reference is loaded or assigned, a new raw id would
					// disagree with it, so the setter throws
					// ForeignKeyReferenceAlreadyHasValueException.
					if (this._Listing.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ListingId = value;
					this.SendPropertyChanged("ListingId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContactId", DbType="Int")]
		public Nullable<int> ContactId
		{
			get
			{
				return this._ContactId;
			}
			set
			{
				if ((this._ContactId != value))
				{
					// Throws when the Contact reference is already loaded or assigned; assign
					// Contact instead, which rewrites ContactId itself.
					if (this._Contact.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ContactId = value;
					this.SendPropertyChanged("ContactId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateSaved", DbType="DateTime")]
		public Nullable<System.DateTime> DateSaved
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SavedListingTitle", DbType="NVarChar(100)")]
		public string SavedListingTitle
		{
			get
			{
				return this._SavedListingTitle;
			}
			set
			{
				if ((this._SavedListingTitle != value))
				{
					this.SendPropertyChanging();
					this._SavedListingTitle = value;
					this.SendPropertyChanged("SavedListingTitle");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SavedListingNotes", DbType="NVarChar(500)")]
		public string SavedListingNotes
		{
			get
			{
				return this._SavedListingNotes;
			}
			set
			{
				if ((this._SavedListingNotes != value))
				{
					this.SendPropertyChanging();
					this._SavedListingNotes = value;
					this.SendPropertyChanged("SavedListingNotes");
				}
			}
		}
		 
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SavedByUserSiteId", DbType="Int")]
		public Nullable<int> SavedByUserSiteId
		{
			get
			{
				return this._SavedByUserSiteId;
			}
			set
			{
				if ((this._SavedByUserSiteId != value))
				{
					this.SendPropertyChanging();
					this._SavedByUserSiteId = value;
					this.SendPropertyChanged("SavedByUserSiteId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Listing_ContactSavedListings", Storage="_Listing", ThisKey="ListingId", OtherKey="Id", IsForeignKey=true)]
		public Listing Listing
		{
			get
			{
				return this._Listing.Entity;
			}
			set
			{
				if ((this._Listing.Entity != value))
				{
					this.SendPropertyChanging();
					this._Listing.Entity = value;
					this.SendPropertyChanged("Listing");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Contact_ContactSavedListings", Storage="_Contact", ThisKey="ContactId", OtherKey="Id", IsForeignKey=true)]
		public Contact Contact
		{
			get
			{
				return this._Contact.Entity;
			}
			set
			{
				Contact previousValue = this._Contact.Entity;
				// The second test lets the setter run even when the value is unchanged, as long as
				// the reference was never loaded or assigned. So assigning null to an untouched
				// reference still marks it assigned and clears ContactId.
				if (((previousValue != value) 
							|| (this._Contact.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so if the removal re-enters this
						// setter with null, the check above finds no change and stops.
						this._Contact.Entity = null;
						previousValue.ContactSavedListings.Remove(this);
					}
					this._Contact.Entity = value;
					if ((value != null))
					{
						value.ContactSavedListings.Add(this);
						// ContactId is copied from the contact as it is now; a contact that has
						// not been inserted yet gives 0 here.
						this._ContactId = value.Id;
					}
					else
					{
						this._ContactId = default(Nullable<int>);
					}
					this.SendPropertyChanged("Contact");
				}
			}
		}

		#endregion 

		#region Public Events

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion 

		#region Protected Methods

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Every changing event reuses one shared static args instance with an empty
				// property name, rather than allocating a new one.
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
		#endregion 

        public static List<ContactSavedListings> GetListingsForContact(int contactId) 
		{
			// Delegates to the generic Factory list with a single ContactId equals contactId
			// criterion.
			return Factory<calviNoDataContext>.List<ContactSavedListings>(new List<Criteria> { new Criteria { Key = "ContactId", Value = contactId, Operand = Operand.Equal } });
		}

        public static List<ContactSavedListings> GetContactSavedListingsForListing(int listingId) 
        {
            Factory factory = new Factory();

            // Filters through the Listing association's Id rather than the ListingId column.
            return factory.FactoryContext.ContactSavedListings.Where(c => c.Listing.Id == listingId).ToList();
        }

		public static int Count(int contactId)
		{
			Factory factory = new Factory();

			// Counts only the contact's own saves, where SavedByUserSiteId is null;
			// CountAgentPicks counts the rest, so the two add up to all of the contact's rows.
			return factory.FactoryContext.ContactSavedListings.Where(_ => _.ContactId == contactId && !_.SavedByUserSiteId.HasValue).Count();
		}

        public static int CountAgentPicks(int contactId)
        {
            Factory factory = new Factory();

            return factory.FactoryContext.ContactSavedListings.Where(_ => _.ContactId == contactId && _.SavedByUserSiteId.HasValue).Count();
        }

        public static ContactSavedListings GetCurrentSavedListing(int contactId, int listingId)
        {
            // Loads all of the contact's rows first and then filters on ListingId in memory.
            // Returns null when nothing matches, and the first row in list order when there are
            // several.
            return GetListingsForContact(contactId).Where(oe => oe.ListingId.Equals(listingId)).FirstOrDefault();
        }

		public static int GetSavedListingsCountForContact(int contactId) 
		{
			Factory factory = new Factory();

			// Uses the same condition as Count, SavedByUserSiteId == null.
			return factory.FactoryContext.ContactSavedListings.Count(csl => csl.ContactId == contactId && csl.SavedByUserSiteId == null);
		}

		public static string GetSavedListingNotes(int contactId, int listingId)
		{
			Factory factory = new Factory();

			// Returns null both when no row matches and when the matching row's notes are null.
			return factory.FactoryContext.ContactSavedListings.Where(csl => csl.ContactId == contactId && csl.ListingId == listingId).Select(csl => csl.SavedListingNotes).FirstOrDefault();
		}

		public static void Save(ContactSavedListings csl)
		{
			Factory factory = new Factory();

			// Only a row with Id 0 is queued for insert; for any other Id this method just calls
			// SubmitChanges on the new Factory's context.
			if (csl.Id == 0)
			{
                factory.FactoryContext.ContactSavedListings.InsertOnSubmit(csl);
            }

			factory.FactoryContext.SubmitChanges();
		}

		public static List<ContactSavedListings> List()
		{
			return Factory<calviNoDataContext>.List<ContactSavedListings>();
		}

        public static CustomDataSource List(int contactId, int siteId)
        {
            // Page 0 with size int.MaxValue gives stopIndex max(int.MaxValue * 0, 0) = 0, so every
            // matching row is returned.
            return List(contactId, 0, int.MaxValue, siteId);
        }

        public static CustomDataSource List(int contactId, int currentPage, int pageSize, int siteId)
        {
            var criteriaList = new List<Criteria>();

            Criteria criteria = new Criteria();
            // Looks up the criteria struct under the key "ContactSavedListingscontactId". If that
            // lookup returns the default struct, no filter is added and the result is unfiltered.
            CriteriaStruct criteriaStruct = CriteriaDictionary.GetCriteriaStruct(typeof(ContactSavedListings).Name + "contactId");

            if (!criteriaStruct.Equals(default(CriteriaStruct)))
            {
                criteria.ObjectKey = criteriaStruct;
                criteria.Value = contactId;
            }
            else
                criteria = null;

            if (criteria != null)
            {
                criteria.Operand = criteriaStruct.Operand;
                criteriaList.Add(criteria);
            }

            return List(criteriaList, new List<OrderByStruct>(), currentPage, pageSize, siteId);
        }
        
        public static CustomDataSource List(List<Criteria> searchCriteria, List<OrderByStruct> orderBy, int currentPage, int pageSize, int siteId)
        {
            return List(searchCriteria, null, orderBy, currentPage, pageSize, siteId);
        }

        public static CustomDataSource List(List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy, int currentPage, int pageSize, int siteId)
        {
            Factory factory = new Factory();
            // currentPage is zero-based: page 2 with size 10 skips 20 rows and takes 10. A
            // negative product is clamped to 0.
            int stopIndex = Math.Max(pageSize * currentPage, 0);

            // Applies the search criteria, then the criteria tree built from defaultExpression
            // (null when the five-argument overload is used), then the ordering.
            var queryableData = factory.FactoryContext.ContactSavedListings.AddClause(searchCriteria).AddCriteriaTree(defaultExpression).AddOrder(orderBy);
            // The total is counted before Skip and Take, so callers get the full match count for
            // paging.
            var totalRecords = queryableData.Count();
            var queryData = queryableData.Skip(stopIndex).Take(pageSize).Cast<ContactSavedListings>();
            
            // Projects only Id, notes, title and the related Listing into an anonymous type, and
            // runs the query here with ToList.
            var data = queryData.Select(m => new { m.Id, m.SavedListingNotes, m.SavedListingTitle, m.Listing }).ToList();
            
            return new CustomDataSource(data, totalRecords);
        }

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Empty hook that the constructor calls after initialising the references.
		/// </summary>
		private void OnCreated()
		{
		}
    }
}
