/*
 * Maps the dbo.PropertySubTypes table as a LINQ to SQL entity with a database-generated key, a
 * name, an optional weight and a one-to-many link to PropertyTypeSubtype rows. The Id and Name
 * setters record the old and new values through the inherited action-log calls before the field
 * changes, and commit that entry afterwards. Change notifications are raised in between. Static
 * members fetch one row by name or id, return a cached full list, or build a filtered page sorted
 * by name. SaveOrUpdate queues a new row for insert while Id is still zero, then submits.
 */
using System.ComponentModel;
using System.Linq;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using Factory = ralmeVio.Data.Entities.Factory;

namespace ralmeVio.Data.Entities
{
    using System.Collections.Generic;
    using DataContext;
    using DataCore;
    using System;
    using Log.DAO;
    using Log;
    using System.Linq;

    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.PropertySubTypes")]
    public class PropertySubType : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {
        /// <summary>
        /// One shared instance with an empty property name is sent with every changing
        /// notification, so listeners learn that something is about to change but not which
        /// property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        private int id;
        private string name;
        private System.Nullable<int> weight;
        private EntitySet<PropertyTypeSubtype> propertyTypes;

        #region Extensibility Method Definitions
        private void OnCreated()
        {
        }
        private void OnIdChanging(int value)
        {
            AddActionLog("Id", Id, value, ActionType.Update);
        }
        private void OnIdChanged()
        {
            CommitActionLog("Id");
        }
        private void OnNameChanging(string value)
        {
            AddActionLog("Name", Name, value, ActionType.Update);
        }
        private void OnNameChanged()
        {
            CommitActionLog("Name");
        }
        #endregion

        public PropertySubType()
        {
            // The EntitySet calls the attach and detach methods when a PropertyTypeSubtype is
            // added or removed, which keeps each child's back-reference pointing at this subtype.
            this.propertyTypes = new EntitySet<PropertyTypeSubtype>(new Action<PropertyTypeSubtype>(this.attachpropertyTypes), new Action<PropertyTypeSubtype>(this.detachpropertyTypes));
            OnCreated();
        }

        /// <summary>
        /// The database generates this key and LINQ to SQL reads it back on insert, so an unsaved
        /// instance keeps Id 0 until changes are submitted; SaveOrUpdate depends on that zero.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "PropertySubTypeID", Storage = "id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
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
                    // The changing hook runs while Id still holds the old value, so the log entry
                    // gets both old and new values; the commit runs only after the field is
                    // written.
                    this.OnIdChanging(value);
                    this.SendPropertyChanging();
                    this.id = value;
                    this.SendPropertyChanged("Id");
                    this.OnIdChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "PropertySubType", Storage = "name", DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                // Assigning the current value does nothing: no log entry and no notifications.
                if ((this.name != value))
                {
                    this.OnNameChanging(value);
                    this.SendPropertyChanging();
                    this.name = value;
                    this.SendPropertyChanged("Name");
                    this.OnNameChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "weight", DbType = "int")]
        public System.Nullable<int> Weight
        {
            get
            {
                return this.weight;
            }
            set
            {
                // Weight changes raise notifications but pass through no action-log hook, so they
                // leave no log entry.
                if ((this.weight != value))
                {
                    this.SendPropertyChanging();
                    this.weight = value;
                    this.SendPropertyChanged("Weight");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "PropertySubType_PropertyTypeSubtype", Storage = "propertyTypes", ThisKey = "Id", OtherKey = "PropertySubtypeId")]
        public EntitySet<PropertyTypeSubtype> PropertyTypes
        {
            get
            {
                return this.propertyTypes;
            }
            set
            {
                // Assign fills the existing EntitySet from value rather than replacing the
                // instance, so the attach and detach callbacks wired in the constructor stay in
                // place.
                this.propertyTypes.Assign(value);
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

        private void attachpropertyTypes(PropertyTypeSubtype entity)
        {
            this.SendPropertyChanging();
            // Setting the child's PropertySubType completes the other side of the association;
            // detach sets it back to null.
            entity.PropertySubType = this;
        }
        private void detachpropertyTypes(PropertyTypeSubtype entity)
        {
            this.SendPropertyChanging();
            entity.PropertySubType = null;
        }

        public void SaveOrUpdate()
        {
            var factory = new Factory();
            // Zero means the row has never been inserted; an existing row is not queued and is
            // written only by the SubmitChanges call that follows.
            if (Id.Equals(0))
                factory.FactoryContext.PropertySubTypes.InsertOnSubmit(this);
            DataCore.Factory<Data.DataContext.calviNoDataContext>.SubmitChanges();
        }

        internal void Save()
        {
            // Called after an insert has been submitted, Id carries the database-generated key
            // rather than 0.
            SetObjectId(Id);
            AddLogsToCurrentTransaction();
        }

        public static PropertySubType GetBySubTypeName(string subType)
        {
            return Factory<Data.DataContext.calviNoDataContext>.GetByProperty<PropertySubType>("Name", subType);
        }

        public static PropertySubType GetBySubTypeID(int id)
        {
            return Factory<Data.DataContext.calviNoDataContext>.GetByProperty<PropertySubType>("Id", id);
        }

        public static List<PropertySubType> List()
        {
            List<PropertySubType> retVal;
            var cache = new CacheUtil();
            // The cache key is only the type's full name, so every caller shares one list; on a
            // miss the lambda loads all rows through the shared factory, and that list is stored
            // and returned.
            retVal = cache.GetFromCache(String.Format("{0}", typeof(PropertySubType).FullName), () => { retVal = Factory<Data.DataContext.calviNoDataContext>.List<PropertySubType>(); return retVal; });
            return retVal;
        }

        public static CustomDataSource List(List<Criteria> searchCriteria, string defaultExpression, int currentPage, int pageSize)
        {
            var factory = new Factory();
            // currentPage is zero-based and negative offsets clamp to 0. For example, pageSize 20
            // with currentPage 2 skips 40 rows and takes rows 41 to 60, while currentPage -1
            // starts at the first row.
            var startingIndex = Math.Max(pageSize * currentPage, 0);
            var result = factory.FactoryContext.PropertySubTypes
                                .AddClause(searchCriteria)
                                .AddCriteriaTree(defaultExpression)
                                .AddOrder("Name", OrderDirection.Ascending);
            // The count runs on the filtered, sorted query before paging, so the data source
            // reports every match while holding only one page.
            var totalRows = result.Count();
            return new CustomDataSource(result.Skip(startingIndex).Take(pageSize).ToList(), totalRows);
        }
    }
}
