/*
 * Maps one row of dbo.EditListingRules: a weighted expression and control path tied to a site
 * version and, optionally, to one site. It also provides static queries, caching and persistence
 * for these rules. Paged search goes through SelEditListingRule, and single and full reads go
 * through All. Per-site reads go through GetBySiteIDCache, which caches results with a CacheUtil
 * built on a storage file whose path comes from configuration. SaveOrUpdate and Delete write to
 * the database and also rewrite that same file through RefreshStorageFile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Security;
using ralmeVio.DataCore;
using ralmeVio.Data.DataContext;
using System.IO;
using System.Configuration;
using ralmeVio.Log;

namespace ralmeVio.Data.Entities
{
    [global::System.Data.Linq.Mapping.Table(Name = "dbo.EditListingRules")]
    public class EditListingRule : global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Shared changing arguments with an empty name, reused for every property.
        /// </summary>
        private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);

        private int _ID;

        private string _Expression;

        private string _ControlPath;

        private int _Weight;

        /// <summary>
        /// Null means the rule is not bound to one site, and GetBySiteIDCache then returns it for
        /// every site.
        /// </summary>
        private Nullable<int> _SiteID;

        private int _SiteVersion;

        public EditListingRule()
        {
        }

        /// <summary>
        /// Identity assigned by the database; it is 0 until insert, which SaveOrUpdate uses to tell
        /// new rules from existing ones.
        /// </summary>
        [global::System.Data.Linq.Mapping.Column(Storage = "_ID", AutoSync = global::System.Data.Linq.Mapping.AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID
        {
            get
            {
                return this._ID;
            }
            set
            {
                if (this._ID != value)
                {
                    this.SendPropertyChanging();
                    this._ID = value;
                    this.SendPropertyChanged("ID");
                }
            }
        }

        /// <summary>
        /// The column is NOT NULL, so submitting a rule whose Expression is null fails at the
        /// database.
        /// </summary>
        [global::System.Data.Linq.Mapping.Column(Storage = "_Expression", DbType = "NVarChar(MAX) NOT NULL", CanBeNull = false)]
        public string Expression
        {
            get
            {
                return this._Expression;
            }
            set
            {
                if (this._Expression != value)
                {
                    this.SendPropertyChanging();
                    this._Expression = value;
                    this.SendPropertyChanged("Expression");
                }
            }
        }

        [global::System.Data.Linq.Mapping.Column(Storage = "_ControlPath", DbType = "NVarChar(MAX) NOT NULL", CanBeNull = false)]
        public string ControlPath
        {
            get
            {
                return this._ControlPath;
            }
            set
            {
                if (this._ControlPath != value)
                {
                    this.SendPropertyChanging();
                    this._ControlPath = value;
                    this.SendPropertyChanged("ControlPath");
                }
            }
        }

        [global::System.Data.Linq.Mapping.Column(Storage = "_Weight", DbType = "Int NOT NULL")]
        public int Weight
        {
            get
            {
                return this._Weight;
            }
            set
            {
                if (this._Weight != value)
                {
                    this.SendPropertyChanging();
                    this._Weight = value;
                    this.SendPropertyChanged("Weight");
                }
            }
        }

        [global::System.Data.Linq.Mapping.Column(Storage = "_SiteID", DbType = "Int")]
        public Nullable<int> SiteID
        {
            get
            {
                return this._SiteID;
            }
            set
            {
                if (this._SiteID != value)
                {
                    this.SendPropertyChanging();
                    this._SiteID = value;
                    this.SendPropertyChanged("SiteID");
                }
            }
        }

        [global::System.Data.Linq.Mapping.Column(Storage = "_SiteVersion", DbType = "Int NOT NULL")]
        public int SiteVersion
        {
            get
            {
                return this._SiteVersion;
            }
            set
            {
                if (this._SiteVersion != value)
                {
                    this.SendPropertyChanging();
                    this._SiteVersion = value;
                    this.SendPropertyChanged("SiteVersion");
                }
            }
        }

        public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if (this.PropertyChanging != null)
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Applies the criteria list, the default expression and the ordering, then counts the
        /// whole result before taking one page, so the data source carries both the page and the
        /// total. currentPage is zero based: page 2 with pageSize 20 skips 40 rows and takes 20,
        /// and a negative product is clamped to 0, which returns the first page.
        /// </summary>
        public static CustomDataSource SelEditListingRule(List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy, int currentPage, int pageSize)
        {
            Factory factory = new Factory();
            int startingRow = Math.Max(pageSize * currentPage, 0);
            IQueryable<EditListingRule> list = factory.FactoryContext.EditListingRules
                .AddClause(searchCriteria)
                .AddCriteriaTree(defaultExpression)
                .AddOrder(orderBy);

            // The count runs as its own query before paging, so the total ignores Skip and Take.
            int Cnt = list.Count();
            return new CustomDataSource(list.Skip(startingRow).Take(pageSize).Select(ca => ca).ToList(), Cnt);
        }

        /// <summary>
        /// Each call creates a new Factory and returns a query that has not run yet, so any
        /// filtering a caller adds runs in the database.
        /// </summary>
        private static IQueryable<EditListingRule> All()
        {
            Factory factory = new Factory();
            return factory.FactoryContext.EditListingRules;
        }

        /// <summary>
        /// Returns null when no rule has this ID.
        /// </summary>
        public static EditListingRule GetByID(int iID)
        {
            return All().Where(q => q.ID == iID).FirstOrDefault();
        }

        public static List<EditListingRule> GetAll()
        {
            return All().ToList();
        }

        /// <summary>
        /// Returns the rules for one site version that belong either to the given site or to no
        /// site. The database is queried only when the cache has no entry for the key.
        /// </summary>
        public static List<EditListingRule> GetBySiteIDCache(int iSiteID, int siteVersion)
        {
            List<EditListingRule> retVal;
            CacheUtil cacheUtil = new CacheUtil(EditListingRule.StorageFile);
            // Example: site 12, version 3 gives
            // "ralmeVio.Data.Entities.EditListingRule_SiteID12_SiteVersion3", so each site
            // and version pair is cached separately.
            string key = string.Format("{0}_SiteID{1}_SiteVersion{2}", (typeof(EditListingRule)).FullName, iSiteID, siteVersion);
            retVal = cacheUtil.GetFromCache(key, () =>
            {
                Factory factory = new Factory();
                var retVal2 =
                    from s in factory.FactoryContext.EditListingRules
                    where s.SiteVersion == siteVersion && (s.SiteID == iSiteID || s.SiteID == null)
                    orderby s.Weight, s.SiteID descending
                    select s;
                retVal = retVal2.ToList();
                return retVal;
            });
            return retVal;
        }

        /// <summary>
        /// Inserts when ID is 0, then submits, and only after that rewrites the storage file that
        /// the cache is built on.
        /// </summary>
        public static void SaveOrUpdate(EditListingRule editListingRule)
        {
            Factory factory = new Factory();
            if (editListingRule.ID == 0)
            {
                factory.FactoryContext.EditListingRules.InsertOnSubmit(editListingRule);
            }
            Factory<calviNoDataContext>.SubmitChanges();
            EditListingRule.RefreshStorageFile();
        }

        /// <summary>
        /// Unknown IDs are ignored. For a found rule, the storage file is rewritten before the
        /// removal is submitted.
        /// </summary>
        public static void Delete(int iID)
        {
            EditListingRule editListingRule = EditListingRule.GetByID(iID);
            if (editListingRule != null)
            {
                RefreshStorageFile();
                Factory<calviNoDataContext>.Remove<EditListingRule>(editListingRule);
                Factory<calviNoDataContext>.SubmitChanges();
            }
        }

        private static string StorageFile
        {
            get
            {
                // During a web request, the configured value is treated as a virtual path and
                // mapped to a disk path; outside a request it is used as given.
                if (HttpContext.Current != null)
                    return HttpContext.Current.Server.MapPath(ConfigurationManager.AppSettings["EditListingRulesLocation"]);
                return ConfigurationManager.AppSettings["EditListingRulesLocation"];
            }
        }
        /// <summary>
        /// Opening the writer creates or truncates the file, and the single WriteLine leaves it
        /// holding just one line break, which also updates its write time. Any failure, such as a
        /// missing directory or denied write access, is logged and swallowed, so the database work
        /// that came before it stays committed.
        /// </summary>
        public static void RefreshStorageFile()
        {
            try
            {
                using (StreamWriter sw = new System.IO.StreamWriter(StorageFile))
                {
                    sw.WriteLine();
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                ObjectDumper.Error(ex);
            }
        }
    }
}
