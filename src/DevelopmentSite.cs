/*
 * Maps the dbo.DevelopmentSite table, which links a Development row to a site id with per-site
 * metadata, and offers static query and save helpers over it. Property setters raise
 * PropertyChanging before and PropertyChanged after each real change so the data context can track
 * edits. The Development association keeps DevelopmentId and the development's DevelopmentSite
 * collection in step. Query helpers each open a Factory over calviNoDataContext, and
 * ListDevelopmentsBySite and RewriteDictionary cache their results through CacheUtil.
 * RefreshStorageFile appends a line to the file handed to the first of those caches and to a
 * second file named in configuration. UpdateWebsiteListingCriteria and GetHtmlTitle derive filter
 * strings and page titles from a page type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.IO;
using System.Linq;


using ralmeVio.Data.DataContext;
using ralmeVio.DataCore;
using System.Configuration;
using System.Web;


namespace ralmeVio.Data.Entities
{
    [Table(Name = "dbo.DevelopmentSite")]
    public class DevelopmentSite : INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {
        /// <summary>
        /// One shared instance with an empty property name is passed on every PropertyChanging
        /// event, so setters don't allocate new args.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        private int id;
        private int _DevelopmentId;
        private int _SiteId;
        private int? descriptionHTMLId;
        private string metaDescription;
        private string metakeywords;
        private string metatitle;
        private string alias;
        private int? picture;
        /// <summary>
        /// Holds the related Development; its HasLoadedOrAssignedValue flag decides whether
        /// DevelopmentId may still be set directly.
        /// </summary>
        private EntityRef<Development> _Development;

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        public DevelopmentSite()
        {
            // Starts with an empty reference, so HasLoadedOrAssignedValue is false until the
            // association is loaded or assigned.
            _Development = default(EntityRef<Development>);
            OnCreated();
        }

        private void OnCreated()
        {
        }

        /// <summary>
        /// The key is generated by the database and copied back on insert; SaveOrUpdate treats 0 as
        /// a row not yet inserted.
        /// </summary>
        [Column(Storage = "id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
        public int Id
        {
            get { return id; }
            set
            {
                // Equal values skip both events, so reassigning the same value isn't recorded as a
                // change; every setter below follows this pattern.
                if (id != value)
                {
                    SendPropertyChanging();
                    id = value;
                    SendPropertyChanged("Id");
                }
            }
        }

        [Column(Storage = "_DevelopmentId", DbType = "Int NOT NULL")]
        public int DevelopmentId
        {
            get { return _DevelopmentId; }
            set
            {
                if (_DevelopmentId != value)
                {
                    // Once the Development reference holds a value, the foreign key may only
                    // change through the Development property, so changing the raw id here throws
                    // instead of leaving the two out of step.
                    if (_Development.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    SendPropertyChanging();
                    _DevelopmentId = value;
                    SendPropertyChanged("DevelopmentId");
                }
            }
        }

        [Column(Storage = "_SiteId", DbType = "Int NOT NULL")]
        public int SiteId
        {
            get { return _SiteId; }
            set
            {
                if (_SiteId != value)
                {
                    SendPropertyChanging();
                    _SiteId = value;
                    SendPropertyChanged("SiteId");
                }
            }
        }

        [Column(Storage = "descriptionHTMLId", DbType = "Int")]
        public int? DescriptionHTMLId
        {
            get { return descriptionHTMLId; }
            set
            {
                if (descriptionHTMLId != value)
                {
                    SendPropertyChanging();
                    descriptionHTMLId = value;
                    SendPropertyChanged("DescriptionHTMLId");
                }
            }
        }

        [Column(Storage = "metaDescription", DbType = "NVarChar(MAX)")]
        public string MetaDescription
        {
            get { return metaDescription; }
            set
            {
                if (metaDescription != value)
                {
                    SendPropertyChanging();
                    metaDescription = value;
                    SendPropertyChanged("MetaDescription");
                }
            }
        }

        [Column(Storage = "metakeywords", DbType = "NVarChar(255)")]
        public string MetaKeywords
        {
            get { return metakeywords; }
            set
            {
                if (metakeywords != value)
                {
                    SendPropertyChanging();
                    metakeywords = value;
                    SendPropertyChanged("MetaKeywords");
                }
            }
        }

        [Column(Storage = "metatitle", DbType = "NVarChar(255)")]
        public string MetaTitle
        {
            get { return metatitle; }
            set
            {
                if (metatitle != value)
                {
                    SendPropertyChanging();
                    metatitle = value;
                    SendPropertyChanged("MetaTitle");
                }
            }
        }

        [Column(Storage = "alias", DbType = "NVarChar(255)")]
        public string Alias
        {
            get { return alias; }
            set
            {
                if (alias != value)
                {
                    SendPropertyChanging();
                    alias = value;
                    SendPropertyChanged("Alias");
                }
            }
        }

        [Column(Storage = "picture", DbType = "Int")]
        public int? Picture
        {
            get { return picture; }
            set
            {
                if (picture != value)
                {
                    SendPropertyChanging();
                    picture = value;
                    SendPropertyChanged("Picture");
                }
            }
        }

        [Association(Name = "Development_DevelopmentSite", Storage = "_Development", ThisKey = "DevelopmentId", OtherKey = "Id", IsForeignKey = true)]
        public Development Development
        {
            get { return _Development.Entity; }
            set
            {
                Development previousValue = _Development.Entity;
                // Also runs when the same value is set but nothing has been loaded, so assigning
                // null to a fresh entity still marks the reference as assigned.
                if (previousValue != value || !_Development.HasLoadedOrAssignedValue)
                {
                    SendPropertyChanging();
                    if (previousValue != null)
                    {
                        // Detaches from the old development's DevelopmentSite collection so the
                        // previous parent no longer lists this row.
                        _Development.Entity = null;
                        previousValue.DevelopmentSite.Remove(this);
                    }
                    _Development.Entity = value;
                    if (value != null)
                    {
                        value.DevelopmentSite.Add(this);
                        // Writes the backing field, not DevelopmentId, because that setter would
                        // throw now that the reference holds a value; assigning a development with
                        // Id 12 sets DevelopmentId to 12.
                        _DevelopmentId = value.Id;
                    }
                    else
                    {
                        // Clearing the development resets the foreign key to 0.
                        _DevelopmentId = 0;
                    }
                    SendPropertyChanged("Development");
                }
            }
        }

        protected virtual void SendPropertyChanging()
        {
            if (PropertyChanging != null)
            {
                // Handlers get the shared empty-name args, so they aren't told which property is
                // about to change.
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Builds an unexecuted query: the criteria tree from defaultExpression is applied first,
        /// then the site filter, then the requested ordering. Nothing reaches the database until
        /// the caller enumerates it.
        /// </summary>
        private static IQueryable<DevelopmentSite> IQueryableDevelopmentSite(string defaultExpression, List<OrderByStruct> orderBy, int siteId)
        {
            var factory = new Factory<calviNoDataContext>();

            IQueryable<DevelopmentSite> retVal =
                factory.FactoryContext.DevelopmentSites
                .AddCriteriaTree(defaultExpression, false)
                    .Where(ds => ds.SiteId == siteId)
                        .AddOrder(orderBy);

            return retVal;
        }

        /// <summary>
        /// Returns the whole Developments table as a query; callers decide what to filter or load.
        /// </summary>
        public static IQueryable<Development> IQueryableDevelopments()
        {
            Factory<calviNoDataContext> factory = new Factory<calviNoDataContext>();

            return factory.FactoryContext.Developments;
        }

        /// <summary>
        /// Returns the cached result when present. Otherwise the lambda loads the site's rows
        /// sorted by development Area, then Name, and loads all developments. DevelopmentSiteModel
        /// turns the pair of lists into models, which are wrapped in a CustomDataSource together
        /// with their count.
        /// </summary>
        public static CustomDataSource ListDevelopmentsBySite(string defaultExpression, List<OrderByStruct> orderBy, int siteId)
        {
            CustomDataSource customDataSource = null;
            // Key example: site 3 with expression "E" gives
            // "DevelopmentSites-3-DefaultExpression-E", so each site and expression pair is cached
            // separately.
            string key = string.Format("DevelopmentSites-{0}-DefaultExpression-{1}", siteId, defaultExpression);
            // The cache utility is given StorageFile, the same file RefreshStorageFile appends to.
            CacheUtil cacheUtil = new CacheUtil(StorageFile);
            customDataSource = cacheUtil.GetFromCache(key, () =>
            {
                var devSiteList =
                        IQueryableDevelopmentSite(defaultExpression, orderBy, siteId)
                        .Select(ds => ds).OrderBy(ds => ds.Development.Area).ThenBy(ds => ds.Development.Name);

                var queryableDev = IQueryableDevelopments();

                // Both queries are materialized here, so every Development row is read into memory
                // before the models are built.
                var devSiteModelList = DevelopmentSiteModel.DevSiteListToRewriteDevList(devSiteList.ToList(), queryableDev.ToList());


                int totalRecords = devSiteModelList.Count();
                List<DevelopmentSiteModel> qry = devSiteModelList.ToList();

                customDataSource = new CustomDataSource(qry, totalRecords);
                return customDataSource;
            });

            return customDataSource;
        }


        public static DevelopmentSite GetById(int developmentSiteId)
        {
            // Delegates the lookup to the factory's GetEntityOrNew for the given key.
            return Factory<calviNoDataContext>.GetEntityOrNew<DevelopmentSite, int>(developmentSiteId);
        }

        /// <summary>
        /// Matches on both the row id and the site id, so an id belonging to another site returns
        /// null. The development is looked up separately and passed as a list of zero or one item.
        /// </summary>
        public static DevelopmentSiteModel GetByDevelopmentSiteIdSiteId(int developmentSiteId, int siteId)
        {
            Factory<calviNoDataContext> factory = new Factory<calviNoDataContext>();

            var devSite = factory.FactoryContext.DevelopmentSites
                                    .Where(ds => ds.SiteId == siteId && ds.Id == developmentSiteId)
                                        .FirstOrDefault();

            if (devSite == null)
            {
                return null;
            }

            var dev = factory.FactoryContext.Developments.FirstOrDefault(d => d.Id == devSite.DevelopmentId);

            return new DevelopmentSiteModel(devSite, dev == null ? new List<Development>() : new List<Development> { dev });
        }

        /// <summary>
        /// Uses Any, so the database can stop at the first matching row.
        /// </summary>
        public static bool HasDevelopmentSites(int siteId)
        {
            Factory<calviNoDataContext> factory = new Factory<calviNoDataContext>();

            return factory.FactoryContext.DevelopmentSites
                    .Any(ds => ds.SiteId.Equals(siteId));
        }

        /// <summary>
        /// Wraps a criteria expression with property type and status filters chosen by page type;
        /// each paired pagination type gets the same filter. Example: "(Area@Equal@X)" with ForSale
        /// becomes "(((Area@Equal@X)And(PropertyTypeName@Equal@ForSale))And(Status@Equal@Active))".
        /// </summary>
        public static string UpdateWebsiteListingCriteria(string expression, int pageType)
        {
            string retVal = expression;

            // Null or empty input is returned as is, so no filters are added to an empty
            // expression.
            if (string.IsNullOrEmpty(retVal))
            {
                return retVal;
            }

            // A page type with no case skips the switch and returns the expression unchanged.
            switch (pageType)
            {
                case PageTypes.ForSale:
                case PageTypes.ForSaleHasPagination:
                    retVal = string.Format("(({0}And(PropertyTypeName@Equal@ForSale))And(Status@Equal@Active))", retVal);
                    break;
                case PageTypes.SoldCondos:
                case PageTypes.SoldCondosHasPagination:
                    retVal = string.Format("(({0}And(PropertyTypeName@Equal@ForSale))And(Status@Equal@Sold))", retVal);
                    break;
                case PageTypes.PendingSaleCondos:
                case PageTypes.PendingSaleCondosHasPagination:
                    retVal = string.Format("(({0}And(PropertyTypeName@Equal@ForSale))And(Status@Equal@UnderContract))", retVal);
                    break;
                case PageTypes.ForRent:
                case PageTypes.ForRentHasPagination:
                    retVal = string.Format("(({0}And(PropertyTypeName@Equal@ForRent))And(Status@Equal@Active))", retVal);
                    break;
                case PageTypes.RentedCondos:
                case PageTypes.RentedCondosHasPagination:
                    retVal = string.Format("(({0}And(PropertyTypeName@Equal@ForRent))And(Status@Equal@Rented))", retVal);
                    break;
                case PageTypes.LeasedCondoAdvertise:
                case PageTypes.LeasedCondoAdvertiseHasPagination:
                    retVal = string.Format("(({0}And(PropertyTypeName@Equal@ForRent))And(Status@Equal@UnderContract))", retVal);
                    break;
            }

            return retVal;
        }

        /// <summary>
        /// Returns each distinct Area of the developments linked to the site, sorted ascending.
        /// </summary>
        public static List<string> GetAreas(int siteId)
        {
            Factory<calviNoDataContext> factory = new Factory<calviNoDataContext>();

            return factory.FactoryContext.DevelopmentSites
                                .Where(ds => ds.SiteId.Equals(siteId))
                                .Select(ds => ds.Development.Area).Distinct()
                                .OrderBy(area => area).ToList();
        }

        /// <summary>
        /// expression is used as a format string, and its {0} receives the development's criteria
        /// after the page type filters are added. If the row isn't found or has no criteria,
        /// expression comes back untouched, placeholder included.
        /// </summary>
        public static string UpdateWebsiteListingCriteria(int developmentSiteId, int siteId, int pageType, string expression)
        {
            string retVal = expression;

            Factory<calviNoDataContext> factory = new Factory<calviNoDataContext>();

            string listingCriteria = factory.FactoryContext.DevelopmentSites
                .Where(ds => ds.Id == developmentSiteId)
            .Where(ds => ds.SiteId == siteId)
                .Select(ds => ds.Development.Criteria)
                .FirstOrDefault();

            if (!string.IsNullOrEmpty(listingCriteria))
            {
                listingCriteria = UpdateWebsiteListingCriteria(listingCriteria, pageType);
                retVal = string.Format(expression, listingCriteria);
            }
            return retVal;
        }

        /// <summary>
        /// Maps the configured path to a physical one inside a web request; outside one, the
        /// setting is returned as written.
        /// </summary>
        private static string RewriteRulesFileDependency => HttpContext.Current != null ? HttpContext.Current.Server.MapPath(ConfigurationManager.AppSettings["RewriteRulesFileDependency"]) : ConfigurationManager.AppSettings["RewriteRulesFileDependency"];

        /// <summary>
        /// Appends a timestamped line to StorageFile and then to the rewrite rules file. Any
        /// exception goes to the Error extension and is swallowed, and a failure on the first file
        /// skips the second.
        /// </summary>
        public static void RefreshStorageFile()
        {
            try
            {
                using (StreamWriter sw = new StreamWriter(StorageFile, true))
                {
                    sw.WriteLine("Cache Cleared {0};", DateTime.Now);
                    sw.Close();
                }
                using (StreamWriter sw = new StreamWriter(RewriteRulesFileDependency, true))
                {
                    sw.WriteLine("Cache Cleared {0};", DateTime.Now);
                    sw.Close();
                }
            }
            catch (Exception e)
            {
                e.Error();
            }
        }

        /// <summary>
        /// Outside a web request the virtual path is returned unmapped, so StreamWriter and
        /// CacheUtil receive that literal string.
        /// </summary>
        private static string StorageFile => HttpContext.Current != null ? HttpContext.Current.Server.MapPath("~/App_Data/DevelopmentListCacheDependency.txt") : "~/App_Data/DevelopmentListCacheDependency.txt";

        /// <summary>
        /// Builds a title from the development name and the page type, so a development named
        /// Harbor with ForSale gives "Harbor Condos for Sale". A null row or development, or a page
        /// type not in the switch such as the HasPagination types, yields an empty string.
        /// </summary>
        public static string GetHtmlTitle(DevelopmentSite ds, int siteId, int pageType)
        {
            string htmlTitle = string.Empty;

            if (ds != null && ds.Development != null)
            {
                switch (pageType)
                {
                    case PageTypes.ForSale:
                        htmlTitle = ds.Development.Name + " Condos for Sale";
                        break;
                    case PageTypes.SoldCondos:
                        htmlTitle = ds.Development.Name + " Sold Condos";
                        break;
                    case PageTypes.PendingSaleCondos:
                        htmlTitle = ds.Development.Name + " Pending Sale Condos";
                        break;
                    case PageTypes.ForRent:
                        htmlTitle = ds.Development.Name + " Condos for Rent";
                        break;
                    case PageTypes.RentedCondos:
                        htmlTitle = ds.Development.Name + " Rented Condos";
                        break;
                    case PageTypes.LeasedCondoAdvertise:
                        htmlTitle = ds.Development.Name + " Pending Rental Condos";
                        break;
                    case 314:
                        htmlTitle = ds.Development.Name + " Condos";
                        break;
                }
            }

            return htmlTitle;
        }

        /// <summary>
        /// Maps lowercase development names for the site to their original spelling and adds a
        /// hyphenated key when a name has spaces, so "Ocean Tower" gives the keys "ocean tower" and
        /// "ocean-tower". The result is cached per site id.
        /// </summary>
        public static Dictionary<string, string> RewriteDictionary(int siteId)
        {
            Dictionary<string, string> retVal = new Dictionary<string, string>();

            CacheUtil cacheUtil = new CacheUtil();

            string key = string.Format("RewriteDictionary_Developments:SiteId={0}", siteId);
            retVal = cacheUtil.GetFromCache(key, () =>
            {
                var factory = new Factory<calviNoDataContext>();

                foreach (string development in factory.FactoryContext.DevelopmentSites
                                                .Where(ds => ds.SiteId == siteId)
                                                    .Select(ds => ds.Development.Name).Distinct())
                {
                    // Names that differ only in case share a key, and the first one read keeps it.
                    if (!retVal.ContainsKey(development.ToLower()))
                    {
                        retVal.Add(development.ToLower(), development);
                    }
                    if (development.Contains(" ") && !retVal.ContainsKey(development.Replace(" ", "-").ToLower()))
                    {
                        retVal.Add(development.Replace(" ", "-").ToLower(), development);
                    }
                }

                return retVal;
            });

            return retVal;
        }

        #region Listings

        /// <summary>
        /// Filters to the site first, then applies the search clauses, the criteria tree, the
        /// ordering and the custom order string, and runs the query.
        /// </summary>
        public static List<DevelopmentSite> ListDevelopments(List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy, int siteId, string customOrderString)
        {
            var factory = new Factory<calviNoDataContext>();

            return factory.FactoryContext.DevelopmentSites
                .Where(ds => ds.SiteId == siteId)
                    .AddClause(searchCriteria).AddCriteriaTree(defaultExpression).AddOrder(orderBy).AddCustomOrder(customOrderString)
                        .ToList();
        }

        /// <summary>
        /// Returns each site id that has at least one development row.
        /// </summary>
        public static List<int> ListSites()
        {
            Factory<calviNoDataContext> factory = new Factory<calviNoDataContext>();

            return factory.FactoryContext.DevelopmentSites.Select(ds => ds.SiteId).Distinct().ToList();
        }

        /// <summary>
        /// The projection runs inside the query, so only the listed columns of the row and its
        /// development are read; URL takes the development's Alias.
        /// </summary>
        public static List<DevelopmentSiteModel> ListForRewrite()
        {
            Factory<calviNoDataContext> factory = new Factory<calviNoDataContext>();

            return factory.FactoryContext.DevelopmentSites.Select(ds => new DevelopmentSiteModel
            {
                Id = ds.Id,
                SiteId = ds.SiteId,
                DevelopmentId = ds.DevelopmentId,
                Name = ds.Development.Name,
                Area = ds.Development.Area,
                URL = ds.Development.Alias
            }).ToList();
        }

        /// <summary>
        /// Same projection as the overload above, limited to one site.
        /// </summary>
        public static List<DevelopmentSiteModel> ListForRewrite(int siteId)
        {
            Factory<calviNoDataContext> factory = new Factory<calviNoDataContext>();

            return factory.FactoryContext.DevelopmentSites
                .Where(ds => ds.SiteId == siteId).Select(ds => new DevelopmentSiteModel
                {
                    Id = ds.Id,
                    SiteId = ds.SiteId,
                    DevelopmentId = ds.DevelopmentId,
                    Name = ds.Development.Name,
                    Area = ds.Development.Area,
                    URL = ds.Development.Alias
                }).ToList();
        }
        #endregion

        /// <summary>
        /// An Id of 0 marks a row not yet stored, so it is queued for insert; for other rows
        /// nothing is queued and SubmitChanges is called as is.
        /// </summary>
        public static void SaveOrUpdate(DevelopmentSite ds)
        {
            Factory<calviNoDataContext> factory = new Factory<calviNoDataContext>();
            if (ds.Id == 0)
            {
                factory.FactoryContext.DevelopmentSites.InsertOnSubmit(ds);
            }
            Factory<calviNoDataContext>.SubmitChanges();
        }
    }
}
