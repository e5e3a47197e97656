/*
 * Maps the dbo.PropertyTypes table as a LINQ to SQL entity with a database-generated key, a name,
 * an optional short name and weight, and a one-to-many link to PropertyTypeSubtype rows. Each of
 * the four scalar setters logs the old and new value through the inherited action-log calls before
 * writing the field. It commits that entry afterwards and raises change notifications in between.
 * Static helpers fetch one row by id or short name and return lists filtered by an optional
 * criteria expression and ordered by weight. These lists are cached separately for each
 * expression. Save hands the id and pending log entries to the current transaction.
 */
using System.ComponentModel;
using System.Linq;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using Factory = ralmeVio.Data.Entities.Factory;
using ralmeVio.Data;
using ralmeVio.Data.Entities;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace ralmeVio.Data.Entities
{
    using System.Collections.Generic;
    using System.Linq;
    using DataContext;
    using DataCore;
    using Log.DAO;
    using Log;

    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.PropertyTypes")]
    public class PropertyType : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {
        /// <summary>
        /// One shared instance with an empty property name goes out with every changing
        /// notification, so listeners are not told which property is changing.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        private int id;
        private string name;
        private string _ShortName;
        private System.Nullable<int> weight;
        private EntitySet<PropertyTypeSubtype> propertySubtypes;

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
        private void OnShortNameChanging(string value)
        {
            AddActionLog("ShortName", ShortName, value, ActionType.Update);
        }
        private void OnShortNameChanged()
        {
            CommitActionLog("ShortName");
        }
        private void OnWeightChanging(System.Nullable<int> value)
        {
            AddActionLog("Weight", Weight, value, ActionType.Update);
        }
        private void OnWeightChanged()
        {
            CommitActionLog("Weight");
        }
        #endregion

        public PropertyType()
        {
            // The EntitySet calls the attach and detach methods as PropertyTypeSubtype rows are
            // added or removed, keeping each row's PropertyType back-reference in step with this
            // collection.
            this.propertySubtypes = new EntitySet<PropertyTypeSubtype>(new Action<PropertyTypeSubtype>(this.attachpropertySubtypes), new Action<PropertyTypeSubtype>(this.detachpropertySubtypes));
            OnCreated();
        }

        /// <summary>
        /// The database assigns this key and LINQ to SQL reads it back on insert, so a new instance
        /// reports 0 until changes are submitted.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "PropertyTypeID", Storage = "id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
        public int Id
        {
            get
            {
                return this.id;
            }
            set
            {
                // The equality guard makes a same-value assignment silent. Otherwise the changing
                // hook reads the still-unchanged property, so the log records old and new values
                // before the field is overwritten.
                if ((this.id != value))
                {
                    this.OnIdChanging(value);
                    this.SendPropertyChanging();
                    this.id = value;
                    this.SendPropertyChanged("Id");
                    this.OnIdChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Name = "PropertyType", Storage = "name", DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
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
                    this.OnNameChanging(value);
                    this.SendPropertyChanging();
                    this.name = value;
                    this.SendPropertyChanged("Name");
                    this.OnNameChanged();
                }
            }
        }

        /// <summary>
        /// Nullable NVarChar(5) column, unlike the required Name; GetByShortName looks rows up by
        /// it.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ShortName", DbType = "NVarChar(5)")]
        public string ShortName
        {
            get
            {
                return this._ShortName;
            }
            set
            {
                if ((this._ShortName != value))
                {
                    this.OnShortNameChanging(value);
                    this.SendPropertyChanging();
                    this._ShortName = value;
                    this.SendPropertyChanged("ShortName");
                    this.OnShortNameChanged();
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
                if ((this.weight != value))
                {
                    // Weight is logged here like the other scalar columns, so a change such as 3
                    // to 5 records both values before the field takes 5.
                    this.OnWeightChanging(value);
                    this.SendPropertyChanging();
                    this.weight = value;
                    this.SendPropertyChanged("Weight");
                    this.OnWeightChanged();
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name = "PropertyType_PropertyTypeSubtype", Storage = "propertySubtypes", ThisKey = "Id", OtherKey = "PropertyTypeId")]
        public EntitySet<PropertyTypeSubtype> PropertySubtypes
        {
            get
            {
                return this.propertySubtypes;
            }
            set
            {
                // Assign repopulates the existing EntitySet instead of swapping it, so the
                // constructor's attach and detach callbacks keep firing.
                this.propertySubtypes.Assign(value);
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

        private void attachpropertySubtypes(PropertyTypeSubtype entity)
        {
            this.SendPropertyChanging();
            // Setting the row's PropertyType completes the other end of the association; detach
            // clears it to null.
            entity.PropertyType = this;
        }
        private void detachpropertySubtypes(PropertyTypeSubtype entity)
        {
            this.SendPropertyChanging();
            entity.PropertyType = null;
        }

        internal void Save()
        {
            // Called after an insert has been submitted, Id holds the database-generated key
            // rather than 0.
            SetObjectId(Id);
            AddLogsToCurrentTransaction();
        }

        public static PropertyType GetByPropertyTypeId(int propertyTypeId)
        {
            // Looks the row up by primary key through the factory's GetEntityOrNew, with int as
            // the key type.
            return Factory<Data.DataContext.calviNoDataContext>.GetEntityOrNew<PropertyType, int>(propertyTypeId);
        }

        public static PropertyType GetByShortName(String ShortName)
        {
            // Matches the ShortName column against the given value, with the column named as a
            // string.
            return Factory<Data.DataContext.calviNoDataContext>.GetByProperty<PropertyType>("ShortName", ShortName);
        }

        public static List<PropertyType> List()
        {
            // Passing null gives the unfiltered list, cached under its own key.
            return List(null);
        }

        public static List<PropertyType> List(String searchExpression)
        {
            List<PropertyType> retVal;
            var cache = new CacheUtil();
            // Each distinct expression gets its own cache entry; a null expression interpolates as
            // empty, giving the type's full name followed by a trailing underscore.
            var key = $"{typeof(PropertyType).FullName}_{searchExpression}";
            retVal = cache.GetFromCache(key, () =>
            {
                var factory = new Factory();
                // On a cache miss a new factory context runs the query with the criteria applied,
                // then sorts rows by Weight ascending; the materialised list is what the cache
                // stores.
                retVal = factory.FactoryContext.PropertyTypes
                    .AddCriteriaTree(searchExpression)
                    .OrderBy(pt => pt.Weight)
                    .ToList();
                return retVal;
            });
            return retVal;
        }
    }

}
