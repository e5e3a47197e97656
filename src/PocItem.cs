/*
 * Maps rows of dbo.PocItems to LINQ to SQL entities. Each row links a Poc through PocId and a
 * ContactablePerson through ContactablePersonId. Setters raise PropertyChanging and
 * PropertyChanged but keep no action log. The static queries select items through the related
 * POC's SiteId. Save and Delete submit through Factory<calviNoDataContext> and then evict a cache
 * entry keyed by the full name of ListingPoc plus the site id, so cached data for that site is
 * dropped after a write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Linq.Expressions;
using ralmeVio.DataCore;
using ralmeVio.Data.DataContext;
using ralmeVio.Data;

namespace ralmeVio.Data.Entities
{
    [Table(Name = "dbo.PocItems")]
    public class PocItem : INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {

        private int id;

        private string name;

        private string expression;

        private string overwriteExpression;

        private int contactablePersonId;

        private Nullable<int> weight;

        private Nullable<bool> isExclusive;

        private bool isMember;

        private int pocId;

        private string website;

        private string title;

        private EntityRef<Poc> _POC;

        private EntityRef<ContactablePerson> _ContactablePerson;

        public PocItem()
        {
            this._POC = default(EntityRef<Poc>);
            this._ContactablePerson = default(EntityRef<ContactablePerson>);
        }

        /// <summary>
        /// The key is marked as database-generated and synced on insert, so it becomes non-zero
        /// after SubmitChanges. UpdateCheck.Never leaves it out of optimistic concurrency checks.
        /// </summary>
        [Column(Name = "PocItemId", Storage = "id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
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
                    this.SendPropertyChanging();
                    this.id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }

        [Column(Storage = "name", DbType = "NVarChar(250)")]
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                if ((this.name != value))
                {
                    this.SendPropertyChanging();
                    this.name = value;
                    this.SendPropertyChanged("Name");
                }
            }
        }

        [Column(Storage = "expression", DbType = "NVarChar(500)")]
        public string Expression
        {
            get
            {
                return this.expression;
            }
            set
            {
                if ((this.expression != value))
                {
                    this.SendPropertyChanging();
                    this.expression = value;
                    this.SendPropertyChanged("Expression");
                }
            }
        }

        [Column(Storage = "overwriteExpression", DbType = "NVarChar(500)")]
        public string OverwriteExpression
        {
            get
            {
                return this.overwriteExpression;
            }
            set
            {
                if ((this.overwriteExpression != value))
                {
                    this.SendPropertyChanging();
                    this.overwriteExpression = value;
                    this.SendPropertyChanged("OverwriteExpression");
                }
            }
        }

        [Column(Storage = "contactablePersonId", DbType = "Int NOT NULL")]
        public int ContactablePersonId
        {
            get
            {
                return this.contactablePersonId;
            }
            set
            {
                if ((this.contactablePersonId != value))
                {
                    // The key cannot change once the ContactablePerson reference has been loaded
                    // or assigned; in that state, set ContactablePerson instead.
                    if (this._ContactablePerson.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this.contactablePersonId = value;
                    this.SendPropertyChanged("ContactablePersonId");
                }
            }
        }

        [Column(Storage = "weight", DbType = "Int NULL")]
        public Nullable<int> Weight
        {
            get
            {
                return this.weight;
            }
            set
            {
                if ((this.weight != value))
                {
                    this.SendPropertyChanging();
                    this.weight = value;
                    this.SendPropertyChanged("Weight");
                }
            }
        }

        [Column(Storage = "isExclusive", DbType = "Bit")]
        public Nullable<bool> IsExclusive
        {
            get
            {
                return this.isExclusive;
            }
            set
            {
                if ((this.isExclusive != value))
                {
                    this.SendPropertyChanging();
                    this.isExclusive = value;
                    this.SendPropertyChanged("IsExclusive");
                }
            }
        }

        [Column(Storage = "isMember", DbType = "Bit")]
        public bool IsMember
        {
            get
            {
                return this.isMember;
            }
            set
            {
                if ((this.isMember != value))
                {
                    this.SendPropertyChanging();
                    this.isMember = value;
                    this.SendPropertyChanged("IsMember");
                }
            }
        }

        [Column(Storage = "pocId", DbType = "Int NOT NULL")]
        public int PocId
        {
            get
            {
                return this.pocId;
            }
            set
            {
                if ((this.pocId != value))
                {
                    // The same rule applies to the POC reference.
                    if (this._POC.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this.pocId = value;
                    this.SendPropertyChanged("PocId");
                }
            }
        }

        [Column(Storage = "website", DbType = "NVarChar(128)")]
        public string Website
        {
            get
            {
                return this.website;
            }
            set
            {
                if ((this.website != value))
                {
                    this.SendPropertyChanging();
                    this.website = value;
                    this.SendPropertyChanged("Website");
                }
            }
        }

        [Column(Storage = "title", DbType = "NVarChar(128)")]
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

        [Association(Name = "Poc_PocItem", Storage = "_POC", ThisKey = "PocId", OtherKey = "Id", IsForeignKey = true)]
        public Poc POC
        {
            get
            {
                return this._POC.Entity;
            }
            set
            {
                // This setter assigns only the reference: it does not write pocId and does not
                // touch any collection on the Poc.
                if ((this._POC.Entity != value))
                {
                    this.SendPropertyChanging();
                    this._POC.Entity = value;
                    this.SendPropertyChanged("POC");
                }
            }
        }

        [Association(Name = "ContactablePerson_PocItem", Storage = "_ContactablePerson", ThisKey = "ContactablePersonId", OtherKey = "Id", IsForeignKey = true)]
        public ContactablePerson ContactablePerson
        {
            get
            {
                return this._ContactablePerson.Entity;
            }
            set
            {
                if ((this._ContactablePerson.Entity != value))
                {
                    this.SendPropertyChanging();
                    this._ContactablePerson.Entity = value;
                    this.SendPropertyChanged("ContactablePerson");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every changing notification shares the static args object, whose property name is empty.
        /// </summary>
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

        #region Query
        public static PocItem GetPocItemById(string pocItemId)
        {
            // By default the item is looked up with forPersistence set to true.
            return GetPocItemById(pocItemId, true);
        }

        public static PocItem GetPocItemById(string pocItemId, bool forPersistence)
        {
            // The id arrives as a string and is passed through as the value to match against the
            // Id property.
            return Factory<calviNoDataContext>.GetByProperty<PocItem>("Id", pocItemId, forPersistence);
        }

        public static PocItem GetPocItemByContactablePersonId(int contactablePersonId)
        {
            return Factory<calviNoDataContext>.GetByProperty<PocItem>("ContactablePersonId", contactablePersonId);
        }

        public static CustomDataSource List(int siteId)
        {

            Factory context = new Factory();
            // The site filter goes through the POC association, so the query follows the PocId
            // link to read SiteId.
            IQueryable<PocItem> pocitems = context.FactoryContext.PocItems.Where<PocItem>(pi => pi.POC.SiteId.Equals(siteId));
            // No paging is applied here, so the count equals the number of items in the list
            // below. The two calls still run two queries.
            int totalItems = pocitems.Count();

            CustomDataSource source = new CustomDataSource(pocitems.ToList<PocItem>(), totalItems);
            return source;
        }

        public static List<PocItem> ListForSiteId(int siteId, List<OrderByStruct> orderBy)
        {
            Factory context = new Factory();
            // The ordering is applied before the site filter.
            return context.FactoryContext.PocItems.AddOrder(orderBy).Where(pi => pi.POC.SiteId.Equals(siteId)).ToList();
        }

        public static IQueryable<PocItem> QueryableForSiteId(int siteId, List<OrderByStruct> orderBy)
        {
            Factory context = new Factory();
            // Returns the query without running it, bound to the context of the Factory created
            // here.
            return context.FactoryContext.PocItems.AddOrder(orderBy).Where(pi => pi.POC.SiteId.Equals(siteId));
        }

        #endregion Query

        #region CRUD

        private static void Remove<T>(T obj) where T : class
        {
            // Null arguments are skipped, so Delete can pass related entities such as Media that
            // may be absent.
            if (obj != null)
            {
                Factory<calviNoDataContext>.Remove<T>(obj);
                obj = null;
            }
        }

        public void Save()
        {
            Factory context = new Factory();
            // An Id of 0 marks an unsaved item, which is queued for insert.
            if (this.Id.Equals(0))
            {
                context.FactoryContext.PocItems.InsertOnSubmit(this);
            }

            Factory<calviNoDataContext>.SubmitChanges();

            // POC must be non-null here, because its SiteId forms the cache key. For site 7, the
            // key is the full name of ListingPoc followed by "_7".
            string key = string.Format("{0}_{1}", typeof(ListingPoc).FullName, this.POC.SiteId);
            CacheUtil ch = new CacheUtil();
            ch.RemoveFromCache(key);
        }

        public static void Delete(PocItem pocItem, bool deleteContactablePerson)
        {
            // The key is built first, while the POC reference can still be read.
            string key = string.Format("{0}_{1}", typeof(ListingPoc).FullName, pocItem.POC.SiteId);


            if (deleteContactablePerson == false)
            {
                Remove<PocItem>(pocItem);
            }
            else
            {
                // Removes the person's phone and email links together with the phones and emails
                // they point to, then the person's Person and Media, and then the item itself.
                var person = ContactablePerson.GetContactablePersonById(pocItem.ContactablePersonId);

                foreach (var ppl in person.PersonPhones)
                {
                    Remove<Phone>(ppl.Phone);
                    Remove<PersonPhone>(ppl);
                }

                foreach (var pemail in person.PersonEmails)
                {
                    Remove<Email>(pemail.Email);
                    Remove<PersonEmail>(pemail);
                }

                Remove<Person>(person.Person);
                Remove<Media>(person.Media);

                person.Person = null;
                person.Media = null;

                Remove<PocItem>(pocItem);
                // This submit deletes the item and the person's related rows before the
                // ContactablePerson itself is queued for removal. That person is deleted by the
                // final SubmitChanges below.
                Factory<calviNoDataContext>.SubmitChanges();

                Remove<ContactablePerson>(person);

            }
            Factory<calviNoDataContext>.SubmitChanges();

            // The cache entry is evicted only after the last submit has returned, so if a submit
            // throws, the entry stays in the cache.
            CacheUtil ch = new CacheUtil();
            ch.RemoveFromCache(key);
        }

        #endregion CRUD

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
    }
}
