/*
 * Maps rows of dbo.Categories to LINQ to SQL entities and provides static queries and save or
 * delete operations for them. Setters raise PropertyChanging and PropertyChanged, and the setters
 * for Id, Name, Weight and SiteID also record old and new values through the ActionLogBase
 * methods: AddActionLog before the field changes, CommitActionLog after it. The Parent and Childs
 * members are the two sides of one self-association, and the Parent setter and the attach and
 * detach callbacks keep both sides in step. The write paths call SubmitChanges first and Save
 * second, so Save logs the Id that the database assigned on insert.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ralmeVio.DataCore;
using ralmeVio.Data.DataContext;
using ralmeVio.Data;
using ralmeVio.Log;
using ralmeVio.Log.DAO;

namespace ralmeVio.Data.Entities
{
    [Table(Name = "dbo.Categories")]
    public class Category : ActionLogBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged, IIdentifier<int>
    {
        private int _Id;

        private int? _ParentCategoryID;

        private string _Name;

        private int _Weight;

        private int? _SiteID;

        private bool _IsAdminPageCategory;

        /// <summary>
        /// Child categories whose ParentCategoryID equals this Id; adding or removing one runs
        /// attach_Childs or detach_Childs, which set the child's Parent.
        /// </summary>
        private EntitySet<Category> _Childs;

        private EntitySet<Item> _Items;

        private EntitySet<VideoPlayerFile> _VideoPlayerFiles;

        /// <summary>
        /// Reference to the parent row, loaded on demand. HasLoadedOrAssignedValue stays false
        /// until it is read or assigned, and the ParentCategoryID and Parent setters both check
        /// that flag.
        /// </summary>
        private EntityRef<Category> _Parent;


        #region Extensibility Method Definitions

        /// <summary>
        /// Runs before the field is assigned, so Id still returns the old value and that value is
        /// passed to AddActionLog as the previous one. It logs only when the value really changes,
        /// and every entry in this region is recorded with ActionType.OnCreate.
        /// </summary>
        private void OnIdChanging(int value)
        {
            if (Id != value)
                this.AddActionLog("Id", Id, value, ActionType.OnCreate);
        }
        /// <summary>
        /// Runs after the assignment and commits the pending "Id" entry that OnIdChanging opened.
        /// </summary>
        private void OnIdChanged()
        {
            this.CommitActionLog("Id");
        }

        /// <summary>
        /// Name, Weight and SiteID use the same pair of hooks: log the old and new value before the
        /// change, then commit after it.
        /// </summary>
        private void OnNameChanging(string value)
        {
            if (this.Name != value)
                this.AddActionLog("Name", Name, value, ActionType.OnCreate);
        }
        private void OnNameChanged()
        {
            this.CommitActionLog("Name");
        }

        private void OnWeightChanging(int value)
        {
            if (this.Weight != value)
                this.AddActionLog("Weight", Weight, value, ActionType.OnCreate);
        }
        private void OnWeightChanged()
        {
            this.CommitActionLog("Weight");
        }

        private void OnSiteIDChanging(int? value)
        {
            if (this.SiteID != value)
                this.AddActionLog("SiteID", SiteID, value, ActionType.OnCreate);
        }
        private void OnSiteIDChanged()
        {
            this.CommitActionLog("SiteID");
        }



        #endregion

        public Category()
        {
            // These callbacks are how adding an entity to a set also sets that entity's
            // back-reference to this category.
            this._Childs = new EntitySet<Category>(new Action<Category>(this.attach_Childs), new Action<Category>(this.detach_Childs));
            this._Items = new EntitySet<Item>(new Action<Item>(this.attach_Items), new Action<Item>(this.detach_Items));
            this._VideoPlayerFiles = new EntitySet<VideoPlayerFile>(new Action<VideoPlayerFile>(this.attach_VideoPlayerFiles), new Action<VideoPlayerFile>(this.detach_VideoPlayerFiles));
            this._Parent = default(EntityRef<Category>);
        }

        /// <summary>
        /// An identity primary key. With AutoSync.OnInsert, the generated value is written back
        /// into _Id after an insert, which is what SaveChanges returns and what Save logs.
        /// </summary>
        [Column(Name = "CategoryID", Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                // The order matters. The action log captures the old value first,
                // SendPropertyChanging lets the change tracker snapshot the entity, and only then
                // is the field replaced, after which the change is announced and committed to the
                // log.
                if ((this._Id != value))
                {
                    this.OnIdChanging(value);
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                    this.OnIdChanged();
                }
            }
        }

        [Column(Storage = "_ParentCategoryID", DbType = "Int NULL")]
        public int? ParentCategoryID
        {
            get
            {
                return this._ParentCategoryID;
            }
            set
            {
                if ((this._ParentCategoryID != value))
                {
                    // Once Parent has been read or assigned, changing the raw key would make the
                    // key and the reference disagree, so the setter throws
                    // ForeignKeyReferenceAlreadyHasValueException instead. In that state, change
                    // the Parent property. This setter writes no action log.
                    if (this._Parent.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._ParentCategoryID = value;
                    this.SendPropertyChanged("ParentCategoryID");
                }
            }
        }

        /// <summary>
        /// The column is declared as NVarChar(20).
        /// </summary>
        [Column(Storage = "_Name", DbType = "NVarChar(20)")]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                if ((this._Name != value))
                {
                    this.OnNameChanging(value);
                    this.SendPropertyChanging();
                    this._Name = value;
                    this.SendPropertyChanged("Name");
                    this.OnNameChanged();
                }
            }
        }

        [Column(Storage = "_Weight", DbType = "Int NOT NULL")]
        public int Weight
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

        [Column(Storage = "_SiteID", DbType = "Int")]
        public int? SiteID
        {
            get
            {
                return this._SiteID;
            }
            set
            {
                if ((this._SiteID != value))
                {
                    this.OnSiteIDChanging(value);
                    this.SendPropertyChanging();
                    this._SiteID = value;
                    this.SendPropertyChanged("SiteID");
                    this.OnSiteIDChanged();
                }
            }
        }

        /// <summary>
        /// Changes to this flag raise notifications but are not action-logged.
        /// GetAdminPageCategories filters on it.
        /// </summary>
        [Column(Storage = "_IsAdminPageCategory", DbType = "Bit")]
        public bool IsAdminPageCategory
        {
            get
            {
                return this._IsAdminPageCategory;
            }
            set
            {
                if ((this._IsAdminPageCategory != value))
                {
                    this.SendPropertyChanging();
                    this._IsAdminPageCategory = value;
                    this.SendPropertyChanged("IsAdminPageCategory");
                }
            }
        }

        /// <summary>
        /// Shares the association name Category_Category with Parent; both describe the same
        /// ParentCategoryID-to-Id link, seen from opposite ends.
        /// </summary>
        [Association(Name = "Category_Category", Storage = "_Childs", ThisKey = "Id", OtherKey = "ParentCategoryID")]
        public EntitySet<Category> Childs
        {
            get
            {
                return this._Childs;
            }
            set
            {
                // Assign swaps the set's contents, running the detach callback for each removed
                // child and the attach callback for each added child.
                this._Childs.Assign(value);
            }
        }

        [Association(Name = "Category_Item", Storage = "_Items", ThisKey = "Id", OtherKey = "CategoryID")]
        public EntitySet<Item> Items
        {
            get
            {
                return this._Items;
            }
            set
            {
                this._Items.Assign(value);
            }
        }

        [Association(Name = "Category_VideoPlayerFile", Storage = "_VideoPlayerFiles", ThisKey = "Id", OtherKey = "CategoryId")]
        public EntitySet<VideoPlayerFile> VideoPlayerFiles
        {
            get
            {
                return this._VideoPlayerFiles;
            }
            set
            {
                this._VideoPlayerFiles.Assign(value);
            }
        }

        [Association(Name = "Category_Category", Storage = "_Parent", ThisKey = "ParentCategoryID", OtherKey = "Id", IsForeignKey = true)]
        public Category Parent
        {
            get
            {
                return this._Parent.Entity;
            }
            set
            {
                Category previousValue = this._Parent.Entity;
                // The second condition lets the first assignment go through even when the value
                // equals the unloaded default, so the reference becomes marked as assigned.
                if (((previousValue != value)
                            || (this._Parent.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before the child is removed from the old
                        // parent's set. When detach_Childs then sets Parent = null, previousValue
                        // is already null and the flag is set, so that nested call does nothing
                        // and the setter does not recurse.
                        this._Parent.Entity = null;
                        previousValue.Childs.Remove(this);
                    }
                    this._Parent.Entity = value;
                    if ((value != null))
                    {
                        // Adding to the new parent's set runs attach_Childs, which sets Parent =
                        // this. At that point _Parent.Entity already equals value and the flag is
                        // set, so the nested call returns at once. The foreign key is then copied
                        // from value.Id.
                        value.Childs.Add(this);
                        this._ParentCategoryID = value.Id;
                    }
                    else
                    {
                        this._ParentCategoryID = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Parent");
                }
            }
        }

        public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every change notification passes the same static args object, whose property name is
        /// empty.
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
                this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Runs when a category is added to Childs. Setting Parent moves the child under this
        /// category, and the Parent setter takes care of removing it from any earlier parent's set.
        /// </summary>
        private void attach_Childs(Category entity)
        {
            this.SendPropertyChanging();
            entity.Parent = this;
        }

        private void detach_Childs(Category entity)
        {
            this.SendPropertyChanging();
            entity.Parent = null;
        }

        /// <summary>
        /// The Items and VideoPlayerFiles callbacks follow the same pattern through those entities'
        /// Category properties.
        /// </summary>
        private void attach_Items(Item entity)
        {
            this.SendPropertyChanging();
            entity.Category = this;
        }

        private void detach_Items(Item entity)
        {
            this.SendPropertyChanging();
            entity.Category = null;
        }

        private void attach_VideoPlayerFiles(VideoPlayerFile entity)
        {
            this.SendPropertyChanging();
            entity.Category = this;
        }

        private void detach_VideoPlayerFiles(VideoPlayerFile entity)
        {
            this.SendPropertyChanging();
            entity.Category = null;
        }

        #region Query

        public static CustomDataSource GetCategories(int siteId, int catType, string search, int curentPageIndex, int pageSize, string indentString, int? exclude)
        {
            Factory context = new Factory();
            // Rows to skip are the page size times the zero-based page index, never below zero.
            // For example, pageSize 20 and page 2 give skip 40, so rows 41 to 60 are returned; a
            // negative index gives skip 0.
            int skip = Math.Max(pageSize * curentPageIndex, 0);

            // The later Where, Count and paging operators are applied to this IQueryable returned
            // by the CategoryTree function.
            IQueryable<CategoryTreeResults> categories = context.FactoryContext.CategoryTree(siteId, catType, null, indentString, exclude);

            if (!string.IsNullOrEmpty(search))
            {
                categories = categories.Where(q => q.Name.Contains(search));
            }

            // The count is taken after the search filter and before paging, so it gives the total
            // number of matches for the pager, not the size of this page. Count and ToList each
            // run their own query.
            var totalItems = categories.Count();

            // The page is ordered by the tree result's Sort column.
            var xy = categories.OrderBy(q => q.Sort).Skip(skip).Take(pageSize).ToList();

            CustomDataSource source = new CustomDataSource(xy, totalItems);
            return source;
        }

        public static List<CategoryTreeResults> GetList(int siteId, int parentId)
        {
            Factory context = new Factory();
            return context.FactoryContext.CategoryTree(siteId, parentId, null, string.Empty, null).ToList();
        }

        public static List<Category> GetMainList()
        {
            Factory context = new Factory();
            // Top-level shared categories: those that have neither a site nor a parent.
            return context.FactoryContext.Categories.Where(s => s.SiteID == null && s.ParentCategoryID == null).ToList<Category>();
        }

        public static List<Category> List()
        {
            Factory context = new Factory();
            return context.FactoryContext.Categories.ToList<Category>();
        }

        public static IQueryable<Category> GetCategories()
        {
            Factory context = new Factory();
            // The query is returned without being run, and it is bound to the context of the
            // Factory created here.
            return context.FactoryContext.Categories;
        }

        public static int GetMaxCategoryWeight(int siteId, int? parentId)
        {
            Factory context = new Factory();
            // The result is the number of sibling categories plus one, not the largest Weight
            // among them. With three siblings it returns 4, whatever weights those siblings have.
            return context.FactoryContext.Categories.Where(_ => _.SiteID == siteId && _.ParentCategoryID == parentId).Count() + 1;
        }

        public static IList GetCategories(string queryString, List<OrderByStruct> orderBy, int siteId)
        {
            Factory context = new Factory();
            // Rows whose SiteID is null do not match the site filter.
            return context.FactoryContext.Categories.Where(c => c.SiteID.Value.Equals(siteId))
                                                 .AddCriteriaTree(queryString, true)
                                                 .AddOrder(orderBy)
                                                 .ToList<Category>();
        }

        public static CustomDataSource GetAdminPageCategories(int siteId, string search, int curentPageIndex, int pageSize)
        {
            Factory context = new Factory();
            int skip = Math.Max(pageSize * curentPageIndex, 0);

            // Only admin-page categories of the given site are included, sorted by Name and paged
            // the same way as the tree query above.
            IQueryable<Category> categories = context.FactoryContext.Categories.Where(_ => _.SiteID == siteId && _.IsAdminPageCategory == true);

            if (!string.IsNullOrEmpty(search))
            {
                categories = categories.Where(q => q.Name.Contains(search));
            }

            var totalItems = categories.Count();

            CustomDataSource source = new CustomDataSource(categories.OrderBy(q => q.Name).Skip<Category>(skip).Take<Category>(pageSize).ToList<Category>(), totalItems);
            return source;
        }
        #endregion Query

        #region CRUD
        /// <summary>
        /// For every item in the category, the callback first deletes the item's Picture and then
        /// each of its media resources, and each Media row is queued for removal. The category is
        /// then removed and everything is submitted together. The file callbacks run before
        /// SubmitChanges.
        /// </summary>
        public static void DeleteCategory(int categoryID, DeleteFile deleteFile)
        {
            Category category = Category.GetCategoriesByID(categoryID);
            foreach (Item _ in category.Items)
            {
                deleteFile(_.Picture);

                foreach (Media media in ItemDocument.GetMediaByItemId(_.Id))
                {
                    deleteFile(media.ResourceId);
                    Factory<calviNoDataContext>.Remove<Media>(media);
                }
            }
            Factory<calviNoDataContext>.Remove<Category>(category);
            Factory<calviNoDataContext>.SubmitChanges();

            // Runs after the submit, so the deleted category's Id and pending log entries go into
            // the current transaction.
            category.Save();
        }

        public static Category GetCategoriesByID(int categoryID)
        {
            return Factory<calviNoDataContext>.GetEntity<Category, int>(categoryID);
        }

        public void SaveOrUpdate()
        {
            Factory context = new Factory();

            // An Id of 0 marks a category that has not been saved yet, so it is queued for insert.
            // Otherwise only SubmitChanges is called.
            if (Id == 0)
            {
                context.FactoryContext.Categories.InsertOnSubmit(this);
            }

            Factory<calviNoDataContext>.SubmitChanges();
            this.Save();
        }

        public static int SaveChanges(int categoryType, string categoryName, int CategoryWeight, int CategoryId, int siteID, int? parentId)
        {
            // Loads the category with this Id, or creates a new one when CategoryId is 0.
            Category model = Factory<calviNoDataContext>.GetEntityOrNew<Category, int>(CategoryId);

            // SiteID is set only for a new category; an existing category keeps its site.
            if (CategoryId == 0)
            {
                model.SiteID = siteID;
            }

            model.Name = categoryName;
            model.Weight = CategoryWeight;

            // A non-zero parentId becomes the parent. Otherwise categoryType is stored as the
            // parent key. For example, parentId null and categoryType 5 give ParentCategoryID 5.
            // The ParentCategoryID setter throws if Parent has already been loaded.
            if (parentId.HasValue && parentId != 0)
                model.ParentCategoryID = parentId;
            else
                model.ParentCategoryID = categoryType;

            Factory<calviNoDataContext>.SubmitChanges();
            model.Save();

            // After the submit, AutoSync has filled in Id for an inserted row, so the new key is
            // returned.
            return model.Id;
        }

        /// <summary>
        /// Call this only after SubmitChanges, so that SetObjectId receives the real Id before the
        /// collected action logs are attached to the current transaction.
        /// </summary>
        internal void Save()
        {
            this.SetObjectId(Id);
            this.AddLogsToCurrentTransaction();
        }
        #endregion CRUD

        private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
    }
}
