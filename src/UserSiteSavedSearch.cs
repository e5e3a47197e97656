/*
 * Maps one row of dbo.UserSiteSavedSearches to an object through LINQ to SQL attributes and offers
 * static queries over that table. Each setter only compares, raises PropertyChanging, stores and
 * raises PropertyChanged, with no action log. Child ContactSavedSearch rows sit in an EntitySet
 * whose add and remove callbacks set or clear each child's back reference. The static helpers read
 * and write through Factory<calviNoDataContext>. The paged List overloads narrow step by step to
 * the last one, which builds its query on a new Factory's context, counts the matches and returns
 * one page of selected columns together with that total.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using system = global::System;
using ralmeVio.Data.Entities;
using ralmeVio.DataCore;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace ralmeVio.Data.Entities
{
    [Table(Name = "dbo.UserSiteSavedSearches")]
    public class UserSiteSavedSearch : INotifyPropertyChanging, INotifyPropertyChanged, DataCore.IIdentifier<int>
    {
        private int id;

        private int userSiteId;

        private string searchCriteria;

        private string searchName;

        private system.Nullable<System.DateTime> searchDate;

        private system.Nullable<System.DateTime> lastRun;

        private system.Nullable<System.DateTime> lastUpdate;

        private system.Nullable<bool> active;

        /// <summary>
        /// Created once in the constructor and never replaced; the property setter copies values
        /// into this same instance.
        /// </summary>
        private EntitySet<ContactSavedSearch> _ContactSavedSearches;

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private void OnCreated()
        {
        }

        public UserSiteSavedSearch()
        {
            // attach runs for each child added to the set and detach for each child removed,
            // keeping both sides of the association in step.
            this._ContactSavedSearches = new EntitySet<ContactSavedSearch>(new Action<ContactSavedSearch>(this.attach_ContactSavedSearches), new Action<ContactSavedSearch>(this.detach_ContactSavedSearches));
            OnCreated();
        }

        [Column(Name = "SavedSearchID", Storage = "id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
        public int Id
        {
            get
            {
                return this.id;
            }
            set
            {
                // Equal assignments raise no events; Id is database generated and filled in on
                // insert.
                if ((this.id != value))
                {
                    this.SendPropertyChanging();
                    this.id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }

        [Column(Name = "UserSiteID", Storage = "userSiteId", DbType = "Int")]
        public int UserSiteId
        {
            get
            {
                return this.userSiteId;
            }
            set
            {
                if ((this.userSiteId != value))
                {
                    this.SendPropertyChanging();
                    this.userSiteId = value;
                    this.SendPropertyChanged("UserSiteId");
                }
            }
        }

        [Column(Storage = "searchCriteria", DbType = "NVarChar(400)")]
        public string SearchCriteria
        {
            get
            {
                return this.searchCriteria;
            }
            set
            {
                if ((this.searchCriteria != value))
                {
                    this.SendPropertyChanging();
                    this.searchCriteria = value;
                    this.SendPropertyChanged("SearchCriteria");
                }
            }
        }

        [Column(Storage = "searchName", DbType = "NVarChar(100)")]
        public string SearchName
        {
            get
            {
                return this.searchName;
            }
            set
            {
                if ((this.searchName != value))
                {
                    this.SendPropertyChanging();
                    this.searchName = value;
                    this.SendPropertyChanged("SearchName");
                }
            }
        }

        [Column(Storage = "searchDate", DbType = "DateTime")]
        public system.Nullable<System.DateTime> SearchDate
        {
            get
            {
                return this.searchDate;
            }
            set
            {
                if ((this.searchDate != value))
                {
                    this.SendPropertyChanging();
                    this.searchDate = value;
                    this.SendPropertyChanged("SearchDate");
                }
            }
        }

        [Column(Storage = "lastRun", DbType = "DateTime")]
        public system.Nullable<System.DateTime> LastRun
        {
            get
            {
                return this.lastRun;
            }
            set
            {
                if ((this.lastRun != value))
                {
                    this.SendPropertyChanging();
                    this.lastRun = value;
                    this.SendPropertyChanged("LastRun");
                }
            }
        }

        [Column(Storage = "lastUpdate", DbType = "DateTime")]
        public system.Nullable<System.DateTime> LastUpdate
        {
            get
            {
                return this.lastUpdate;
            }
            set
            {
                if ((this.lastUpdate != value))
                {
                    this.SendPropertyChanging();
                    this.lastUpdate = value;
                    this.SendPropertyChanged("LastUpdate");
                }
            }
        }

        [Column(Storage = "active", DbType = "Bit")]
        public system.Nullable<bool> Active
        {
            get
            {
                return this.active;
            }
            set
            {
                if ((this.active != value))
                {
                    this.SendPropertyChanging();
                    this.active = value;
                    this.SendPropertyChanged("Active");
                }
            }
        }

        /// <summary>
        /// Children are matched where their UserSiteSavedSearchId equals this Id.
        /// </summary>
        [Association(Name = "UserSiteSavedSearch_ContactSavedSearch", Storage = "_ContactSavedSearches", ThisKey = "Id", OtherKey = "UserSiteSavedSearchId")]
        public EntitySet<ContactSavedSearch> ContactSavedSearches
        {
            get
            {
                return this._ContactSavedSearches;
            }
            set
            {
                // Assign replaces the contents of the existing set, so the callbacks set the back
                // reference of each child taken in and clear that of each child dropped.
                this._ContactSavedSearches.Assign(value);
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if ((PropertyChanging != null))
            {
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((PropertyChanged != null))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private void attach_ContactSavedSearches(ContactSavedSearch entity)
        {
            // Announced with the shared empty event arguments, so listeners learn only that
            // something on this search is about to change.
            this.SendPropertyChanging();
            entity.UserSiteSavedSearch = this;
        }

        private void detach_ContactSavedSearches(ContactSavedSearch entity)
        {
            this.SendPropertyChanging();
            entity.UserSiteSavedSearch = null;
        }

        /// <summary>
        /// Filters on the UserSiteId column by equality and returns every match, unpaged.
        /// </summary>
        public static List<UserSiteSavedSearch> GetSavedSearchesForContact(int userSiteId)
        {
            return Factory<Data.DataContext.calviNoDataContext>.List<UserSiteSavedSearch>
                (new System.Collections.Generic.List<DataCore.Criteria>
                     {
                         new DataCore.Criteria
                             {
                                 Key = "UserSiteId",
                                 Value = userSiteId,
                                 Operand = Operand.Equal
                             }
                     });
        }

        public static int GetSavedSearchesCountForContact(int userSiteId)
        {
            // Loads every matching row into a list and takes its Count, so the cost grows with the
            // number of saved searches.
            return Factory<Data.DataContext.calviNoDataContext>.List<UserSiteSavedSearch>
                (new System.Collections.Generic.List<DataCore.Criteria>
                     {
                         new DataCore.Criteria
                             {
                                 Key = "UserSiteId",
                                 Value = userSiteId,
                                 Operand = Operand.Equal
                             }
                     }).Count;
        }

        public static UserSiteSavedSearch GetSavedSearchById(int savedSearchId)
        {
            return Factory<Data.DataContext.calviNoDataContext>.GetByProperty<UserSiteSavedSearch>("Id", savedSearchId);
        }

        public static void Delete(int userSiteSavedSearchId)
        {
            var userSiteSavedSearch = GetSavedSearchById(userSiteSavedSearchId);
            
            foreach	(ContactSavedSearch contactSavedSearch in userSiteSavedSearch.ContactSavedSearches)
            {
                // Each linked contact search keeps its row but has its foreign key set to null, so
                // removing the parent leaves no child pointing at the deleted Id.
                contactSavedSearch.UserSiteSavedSearchId = null;
            }

            // Deletion is submitted here, after every child key has been cleared in the loop
            // above.
            Factory<Data.DataContext.calviNoDataContext>.Remove(userSiteSavedSearch);
            Factory<Data.DataContext.calviNoDataContext>.SubmitChanges();
        }

        public static List<UserSiteSavedSearch> List()
        {
            return Factory<Data.DataContext.calviNoDataContext>.List<UserSiteSavedSearch>();
        }

        public static CustomDataSource List(int userSiteId, int siteId)
        {
            // Page 0 with size int.MaxValue gives startIndex Math.Max(int.MaxValue * 0, 0) = 0 and
            // Take(int.MaxValue), so every matching row comes back in one page.
            return List(userSiteId, 0, int.MaxValue, siteId);
        }
        
        public static CustomDataSource List(int contactId, int currentPage, int pageSize, int siteId)
        {
            List<Criteria> criteria = new List<Criteria>();

            Criteria siteIdCriteria = new Criteria();
            // The filter's column and operand come from a named entry in CriteriaDictionary, not a
            // literal key; the contactId argument becomes its value.
            CriteriaStruct cs = CriteriaDictionary.GetCriteriaStruct("UserSiteSavedSearchuserSiteId");

            // A result equal to the default struct is treated as no entry; then no criterion is
            // added and the query runs unfiltered across every saved search.
            if (!cs.Equals(default(CriteriaStruct)))
            {
                siteIdCriteria.ObjectKey = cs;
                siteIdCriteria.Value = contactId;
            }
            else
            {
                siteIdCriteria = null;
            }

            if (siteIdCriteria != null)
            {
                // The operand is taken from the dictionary entry, not fixed to Equal as in the
                // helpers above.
                siteIdCriteria.Operand = cs.Operand;
                criteria.Add(siteIdCriteria);
            }

            return List(criteria, new List<OrderByStruct>(), currentPage, pageSize, siteId);
        }

        public static CustomDataSource List(List<Criteria> searchCriteria, List<OrderByStruct> orderBy, int currentPage, int pageSize, int siteId)
        {   
            // Forwards with a null defaultExpression and every other argument unchanged.
            return List(searchCriteria, null, orderBy, currentPage, pageSize, siteId);
        }

        public static CustomDataSource List(List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy, int currentPage, int pageSize, int siteId)
        {
            Factory userSiteSavedSearchFactory = new Factory();
            // Pages are zero based: page 2 with size 10 skips 20 rows; Math.Max turns a negative
            // product, such as one from a negative page, into 0.
            int startIndex = Math.Max(pageSize * currentPage, 0);
            // The count uses the same clause, criteria tree and order but no Skip or Take, so
            // rowCount is the total number of matches the caller needs for paging, from a separate
            // query.
            int rowCount = userSiteSavedSearchFactory
                .FactoryContext
                .UserSiteSavedSearches
                .AddClause(searchCriteria)
                .AddCriteriaTree(defaultExpression)
                .AddOrder(orderBy)
                .Count();
            // The page query repeats the same chain on the same context and adds Skip and Take; it
            // stays deferred until ToList below.
            IQueryable<UserSiteSavedSearch> userSiteSavedSearches = userSiteSavedSearchFactory
                .FactoryContext
                .UserSiteSavedSearches
                .AddClause(searchCriteria)
                .AddCriteriaTree(defaultExpression)
                .AddOrder(orderBy)
                .Skip(startIndex)
                .Take(pageSize)
                .Cast<UserSiteSavedSearch>();

            // ToList runs the query before wrapping it. A null in the Active column is read as
            // false.
            return new CustomDataSource(userSiteSavedSearches.Select(m => new
            {
                m.Id,
                m.SearchName,
                Active = m.Active ?? false,
                m.SearchCriteria,
                m.SearchDate
            }).ToList(), rowCount);
        }
    }
}
