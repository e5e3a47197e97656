/*
 * Maps the Titles table to an entity and holds the title lookups built on it. Titles come in three
 * scopes: generic rows with no MLS or site, rows for one MLS, and rows for a site whose
 * IncludeExclude flag either adds a title or hides a generic or MLS title of the same name.
 * List(siteId, mlsId) and ListNames merge these scopes with the same loop and cache the result
 * under a key built from site and MLS, while the paged List filters, sorts and pages the whole
 * table. Changes to Id, TitleName, TitleCulture and Weight pass through log hooks, and
 * SaveOrUpdate submits changes and then rewrites a storage file.
 */
namespace ralmeVio.Data.Entities {
	using System;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using ralmeVio.DataCore;
	using ralmeVio.Log.DAO;
	using System.Linq;
	using System.Web;
	using System.Configuration;
	using System.Collections.Generic;
	using System.IO;
	
	using ralmeVio.Data.DataContext;
	
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Titles")]
	public class Title : ActionLogBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged, IIdentifier<int>
	{
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private string _TitleName;
		
		private string _TitleCulture;
		
		private System.Nullable<int> _Weight;
		
		private System.Nullable<int> _SiteId;
		
		private System.Nullable<int> _MlsId;
		
		private System.Nullable<bool> _IncludeExclude;
		
		/// <summary>
		/// Members whose TitleId matches this title's Id; the set calls attach_Member and
		/// detach_Member as members are added or removed.
		/// </summary>
		private EntitySet<Member> _Member;
		
		#region Extensibility Method Definitions

		private void OnCreated()
		{
		}
		/// <summary>
		/// Repeats the setter's inequality test, so a log entry is opened only for a real change
		/// and before the field is overwritten.
		/// </summary>
		private void OnIdChanging(int value)
		{
            if(Id != value)
                AddActionLog("Id", Id, value,Log.ActionType.Update);
        }
		private void OnIdChanged()
		{
            CommitActionLog("Id");
        }

		/// <summary>
		/// String != compares contents, so reassigning an equal string logs nothing, while null to
		/// an empty string does count as a change.
		/// </summary>
		private void OnTitleNameChanging(string value)
		{
			if (TitleName != value)
			{
				AddActionLog("TitleName", TitleName, value, Log.ActionType.Update);
			}
		}
		private void OnTitleNameChanged()
		{
			CommitActionLog("TitleName");
		}

		private void OnTitleCultureChanging(string value)
		{
			if (TitleCulture != value)
			{
				AddActionLog("TitleCulture", TitleCulture, value, Log.ActionType.Update);
			}
		}

		private void OnTitleCultureChanged()
		{
			CommitActionLog("TitleCulture");
		}

		private void OnWeightChanging(System.Nullable<int> value)
		{
            if (Weight != value)
            {
                AddActionLog("Weight", Weight, value, Log.ActionType.Update) ;
            }

        }

		private void OnWeightChanged()
		{
            CommitActionLog("Weight");
        }

		#endregion
		
		public Title()
		{
			this._Member = new EntitySet<Member>(new Action<Member>(this.attach_Member), new Action<Member>(this.detach_Member));
			OnCreated();
		}

        /// <summary>
        /// The column is named TitleId in the table while the property is Id; the database fills it
        /// on insert and AutoSync copies it back.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="TitleId", Storage="_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this._id;
			}
			set
			{
				if ((this._id != value))
				{
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();

                }
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="Title", Storage="_TitleName", DbType="NVarChar(100)")]
		public string TitleName
		{
			get
			{
				return this._TitleName;
			}
			set
			{
				if ((this._TitleName != value))
				{
					this.OnTitleNameChanging(value);
					this.SendPropertyChanging();
					this._TitleName = value;
					this.SendPropertyChanged("TitleName");
					this.OnTitleNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TitleCulture", DbType="NVarChar(10)")]
		public string TitleCulture
		{
			get
			{
				return this._TitleCulture;
			}
			set
			{
				if ((this._TitleCulture != value))
				{
					this.OnTitleCultureChanging(value);
					this.SendPropertyChanging();
					this._TitleCulture = value;
					this.SendPropertyChanged("TitleCulture");
					this.OnTitleCultureChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Weight", DbType="Int")]
		public System.Nullable<int> Weight
		{
			get
			{
				return this._Weight;
			}
			set
			{
				if ((this._Weight != value))
				{
					this.OnWeightChanging(value);
					this.SendPropertyChanging();
					this._Weight = value;
					this.SendPropertyChanged("Weight");
					this.OnWeightChanged();
				}
			}
		}
		
		/// <summary>
		/// SiteId, MlsId and IncludeExclude decide scope and override rules but have no log hooks,
		/// so edits to them are not recorded in the action log.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SiteId", DbType="Int")]
		public System.Nullable<int> SiteId
		{
			get
			{
				return this._SiteId;
			}
			set
			{
				if ((this._SiteId != value))
				{
					this.SendPropertyChanging();
					this._SiteId = value;
					this.SendPropertyChanged("SiteId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MlsId", DbType="Int")]
		public System.Nullable<int> MlsId
		{
			get
			{
				return this._MlsId;
			}
			set
			{
				if ((this._MlsId != value))
				{
					this.SendPropertyChanging();
					this._MlsId = value;
					this.SendPropertyChanged("MlsId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_IncludeExclude", DbType="Bit")]
		public System.Nullable<bool> IncludeExclude
		{
			get
			{
				return this._IncludeExclude;
			}
			set
			{
				if ((this._IncludeExclude != value))
				{
					this.SendPropertyChanging();
					this._IncludeExclude = value;
					this.SendPropertyChanged("IncludeExclude");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Title_Member", Storage="_Member", ThisKey="Id", OtherKey="TitleId")]
		public EntitySet<Member> Member
		{
			get
			{
				return this._Member;
			}
			set
			{
				// Assign replaces the set's contents with the given members, running the detach
				// callback for removed members and attach for added ones.
				this._Member.Assign(value);
			}
		}
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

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
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Raises PropertyChanging on this title and points the member back to it, keeping both
		/// ends of the link in step.
		/// </summary>
		private void attach_Member(Member entity)
		{
			this.SendPropertyChanging();
			entity.Title = this;
		}
		
		private void detach_Member(Member entity)
		{
			this.SendPropertyChanging();
			entity.Title = null;
		}

        /// <summary>
        /// Keeps only titles with no SiteId, so MLS-specific titles are still included.
        /// </summary>
        public static List<Title> List()
        {
            var list = Factory<calviNoDataContext>.List<Title>();
            return list.Where(title => !title.SiteId.HasValue).ToList();
        }

        public static List<Title> List(int siteId, int? mlsId)
        {
            List<Title> retVal;
            CacheUtil util = new CacheUtil();
            // For siteId 12 and mlsId 5 the key is "ListralmeVio.Data.Entities.Title_12_5".
            string key = string.Format("List{0}_{1}_{2}", typeof(Title).FullName, siteId, mlsId);
            retVal = util.GetFromCache<List<Title>>(key, () =>
            {
                Factory factory = new Factory();
                var titlesInclude = new List<Title>();

                List<Title> TitlesGeneric = GetTitlesGeneric();
                List<Title> TitlesMLS = new List<Title>();
                if (mlsId.HasValue)
                {
                    TitlesMLS = GetTitlesMLS(mlsId.Value);
                }
                List<Title> TitlesSite = GetTitlesSite(siteId);
                List<Title> TitlesAppliable = new List<Title>();
                // MLS titles replace the generic ones whenever the MLS has any; with no mlsId, or
                // none found, the generic titles apply.
                if (TitlesMLS.Count > 0)
                {
                    TitlesAppliable = TitlesMLS;
                }
                else
                {
                    TitlesAppliable = TitlesGeneric;
                }
                // Example: applicable titles A and B, site rows X (flag true) then A (flag false).
                // For A, X is added, then A matches and the scan breaks, so A is dropped. For B, X
                // is added again and nothing matches, so B is kept, giving X, X, B before
                // Distinct.
                foreach (Title title in TitlesAppliable)
                {
                    bool found = false;
                    foreach (Title myTitle in TitlesSite)
                    {
                        // Only a false flag hides a title, and site rows with a null flag neither
                        // hide nor add; an exclusion ends the scan, so include rows after it are
                        // not added on that pass.
                        if (title.TitleName == myTitle.TitleName && myTitle.IncludeExclude == false)
                        {
                            found = true;
                            break;
                        }
                        // Included site titles are added once per applicable title scanned, and
                        // not at all when no titles apply, because the outer loop then never runs.
                        if (myTitle.IncludeExclude==true)
                        {
                            titlesInclude.Add(myTitle);
                        }
                    }
                    if (!found)
                    {
                        titlesInclude.Add(title);
                    }
                }
                // DistinctTitle decides which entries count as duplicates, collapsing the repeated
                // include rows.
                retVal = titlesInclude.Select(t => t).Distinct(new DistinctTitle()).ToList();

                return retVal;
            });
            return retVal;
        }

        public static List<string> ListNames(int siteId, int? mlsId)
        {
            List<string> retVal;
            CacheUtil util = new CacheUtil();
            // Same key pattern as List but with a ListNames prefix, so the two cached lists do not
            // collide.
            string key = string.Format("ListNames{0}_{1}_{2}", typeof(Title).FullName, siteId, mlsId);
            retVal = util.GetFromCache<List<string>>(key, () =>
            {
                Factory factory = new Factory();
                var titlesInclude = new List<Title>();

                List<Title> TitlesGeneric = GetTitlesGeneric();
                List<Title> TitlesMLS = new List<Title>();
                if (mlsId.HasValue)
                {
                    TitlesMLS = GetTitlesMLS(mlsId.Value);
                }
                List<Title> TitlesSite = GetTitlesSite(siteId);
                List<Title> TitlesAppliable = new List<Title>();
                if (TitlesMLS.Count > 0)
                {
                    TitlesAppliable = TitlesMLS;
                }
                else
                {
                    TitlesAppliable = TitlesGeneric;
                }
                foreach (Title title in TitlesAppliable)
                {
                    bool found = false;
                    foreach (Title myTitle in TitlesSite)
                    {
                        if (title.TitleName == myTitle.TitleName && myTitle.IncludeExclude == false)
                        {
                            found = true;
                            break;
                        }
                        if (myTitle.IncludeExclude == true)
                        {
                            titlesInclude.Add(myTitle);
                        }
                    }
                    if (!found)
                    {
                        titlesInclude.Add(title);
                    }
                }
                // Same merge as List, reduced after de-duplication to the TitleName of each title.
                retVal = titlesInclude.Select(t => t).Distinct(new DistinctTitle()).ToList().Select(t=>t.TitleName).ToList();

                return retVal;
            });
            return retVal;
        }

        public static CustomDataSource List(List<Criteria> searchCriteria, string defaultExpression, int currentPage,
                                                   int pageSize)
        {
            var factory = new Factory();
            // currentPage is zero-based: page 2 with size 10 skips 20 rows, and a negative product
            // is clamped to 0.
            var skip = Math.Max(pageSize * currentPage, 0);
            // ToList runs the filtered, sorted query before Distinct, so de-duplication, counting
            // and paging all work on the loaded rows in their sorted order.
            var sortableData =
                factory.FactoryContext.Titles.AddClause(searchCriteria).AddCriteriaTree(defaultExpression).AddOrder(
                    "TitleName", OrderDirection.Ascending).ToList().Distinct(new DistinctTitle());
            // The total is counted after Distinct, so it matches the rows the pages are cut from.
            int totalCount = sortableData.Count();

            return new CustomDataSource(sortableData.Skip(skip).Take(pageSize).ToList(), totalCount);
        }

        public void SaveOrUpdate()
        {
            var factory = new Factory();
            // Id 0 marks a title not yet inserted, so only then is it queued for insert; every
            // call then submits and rewrites the storage file.
            if (this.Id.Equals(0))
                factory.FactoryContext.Titles.InsertOnSubmit(this);
            Factory<calviNoDataContext>.SubmitChanges();
            RefreshStorageFile();
        }

        /// <summary>
        /// Deletes through its own Factory context and submits at once; unlike SaveOrUpdate it does
        /// not rewrite the storage file.
        /// </summary>
        public static void Delete(Title entity)
        {
            var factory = new Factory();
            factory.FactoryContext.Titles.DeleteOnSubmit(entity);
            factory.FactoryContext.SubmitChanges();
        }
        /// <summary>
        /// Inside a web request the app setting is mapped to a server path; otherwise a setting
        /// keyed with _Local_ plus the machine name is tried first, then the _Local one, and the
        /// result may be null.
        /// </summary>
        private static string StorageFile
        {
            get
            {
                if (HttpContext.Current != null)
                    return HttpContext.Current.Server.MapPath(ConfigurationManager.AppSettings["CountListingsDependencyFile"]);
                const string SETTING = "CountListingsDependencyFile";
                string retVal = ConfigurationManager.AppSettings[SETTING + "_Local_" + Environment.MachineName];
                if (string.IsNullOrEmpty(retVal)) retVal = ConfigurationManager.AppSettings[SETTING + "_Local"];
                return retVal;
            }
        }

        public static void RefreshStorageFile()
        {
            try
            {
                // A StreamWriter opened on a path creates the file or truncates it, so each call
                // leaves only a single line break in it.
                using (var writer = new StreamWriter(StorageFile))
                {
                    writer.WriteLine();
                    writer.Close();
                }
            }
            catch (Exception ex)
            {
                // A missing setting or an IO failure is logged through ObjectDumper.Error and not
                // rethrown, so SaveOrUpdate does not fail after its submit has gone through.
                ObjectDumper.Error(ex);
            }
        }

        /// <summary>
        /// Returns the whole Title whose TitleName matches, with forPersist passed on to
        /// GetByProperty.
        /// </summary>
        public static Title GetTitleIdByName(string titleName, bool forPersist)
        {
            return Factory<calviNoDataContext>.GetByProperty<Title>("TitleName", titleName, forPersist);
        }

        /// <summary>
        /// Same lookup with forPersist set to true.
        /// </summary>
        public static Title GetTitleIdByName(string titleName)
        {
            return Factory<calviNoDataContext>.GetByProperty<Title>("TitleName", titleName, true);
        }

        /// <summary>
        /// Looks the title up by its Id property, with forPersist set to true.
        /// </summary>
        public static Title GetTitleIdById(int titleId)
        {
            return Factory<calviNoDataContext>.GetByProperty<Title>("Id", titleId, true);
        }
        /// <summary>
        /// Passes Id to SetObjectId before AddLogsToCurrentTransaction, so Id should already hold
        /// its database-generated value.
        /// </summary>
        internal void Save()
        {
            SetObjectId(this.Id);
            AddLogsToCurrentTransaction();
        }

        /// <summary>
        /// Generic titles: no MLS, no site and no include or exclude flag.
        /// </summary>
        public static List<Title> GetTitlesGeneric()
        {
            Factory factory = new Factory();
            var retVal = (from t in factory.FactoryContext.Titles.Cast<Title>()
                          where t.IncludeExclude == null && t.MlsId == null && t.SiteId == null
                          select t).ToList().ToList();
            return retVal.ToList();
        }
        /// <summary>
        /// Titles for one MLS, with no site and no flag.
        /// </summary>
        public static List<Title> GetTitlesMLS(int mlsId)
        {
            Factory factory = new Factory();
            var retVal = (from t in factory.FactoryContext.Titles.Cast<Title>()
                          where t.IncludeExclude == null && t.MlsId == mlsId && t.SiteId == null
                          select t).ToList().ToList();
            return retVal.ToList();
        }
        /// <summary>
        /// Site titles for the given site whatever their flag, since the merge loop reads the flag
        /// later.
        /// </summary>
        public static List<Title> GetTitlesSite(int siteId)
        {
            Factory factory = new Factory();
            var retVal = (from t in factory.FactoryContext.Titles.Cast<Title>()
                          where t.MlsId == null && t.SiteId == siteId
                          select t).ToList().ToList();
            return retVal.ToList();
        }
    }
}
