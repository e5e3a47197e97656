/*
 * Maps one row of dbo.PlanarDimensions for LINQ to SQL: a database-generated key, decimal area,
 * length and width, and a string for irregular dimensions. Every column setter follows one
 * sequence when the value differs. Its Changing hook logs the column name, old value and new value
 * through AddActionLog, PropertyChanging is raised, the field is stored, PropertyChanged is raised
 * with the name, and the Changed hook commits that column's entry. Save pushes the key and the
 * pending log entries into the current transaction.
 */
using System.Data.Linq.Mapping;
using ralmeVio.DataCore;

namespace ralmeVio.Data.Entities
{
    #region DataContext Reference

    using ralmeVio.Log;
    using ralmeVio.Log.DAO;

    using System;
    using System.ComponentModel;
    #endregion

    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.PlanarDimensions")]
    public partial class PlanarDimension : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {

        #region Local Variables

        /// <summary>
        /// Reused for every PropertyChanging raise; its empty property name means
        /// changing-listeners cannot tell which column is affected.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
        private int id;
        private System.Nullable<decimal> area;
        private string irregularDimensions;
        private System.Nullable<decimal> length;
        private System.Nullable<decimal> width;

        #endregion

        #region Extensibility Method Definitions

        /// <summary>
        /// Declared without a body, so under C# partial-method rules the constructor's call to it
        /// has no effect.
        /// </summary>
        partial void OnCreated();
        partial void OnIdChanging(int value);
        partial void OnIdChanged();
        partial void OnAreaChanging(System.Nullable<decimal> value);
        partial void OnAreaChanged();
        partial void OnIrregularDimensionsChanging(string value);
        partial void OnIrregularDimensionsChanged();
        partial void OnLengthChanging(System.Nullable<decimal> value);
        partial void OnLengthChanged();
        partial void OnWidthChanging(System.Nullable<decimal> value);
        partial void OnWidthChanged();
        /// <summary>
        /// Must run before the assignment so this.Id still yields the old key for the log entry;
        /// OnIdChanged then commits under the same "Id" string.
        /// </summary>
        partial void OnIdChanging(int value)
        {
            AddActionLog("Id", this.Id, value, ActionType.Update);
        }

        partial void OnIdChanged()
        {
            this.CommitActionLog("Id");
        }
        /// <summary>
        /// Area is never derived from Length and Width in this class; each of the three is stored
        /// and logged on its own.
        /// </summary>
        partial void OnAreaChanging(System.Nullable<decimal> value)
        {
            AddActionLog("Area", this.Area, value, ActionType.Update);
        }

        partial void OnAreaChanged()
        {
            this.CommitActionLog("Area");
        }
        partial void OnIrregularDimensionsChanging(string value)
        {
            AddActionLog("IrregularDimensions", this.IrregularDimensions, value, ActionType.Update);
        }

        partial void OnIrregularDimensionsChanged()
        {
            this.CommitActionLog("IrregularDimensions");
        }
        partial void OnLengthChanging(System.Nullable<decimal> value)
        {
            AddActionLog("Length", this.Length, value, ActionType.Update);
        }

        partial void OnLengthChanged()
        {
            this.CommitActionLog("Length");
        }
        partial void OnWidthChanging(System.Nullable<decimal> value)
        {
            AddActionLog("Width", this.Width, value, ActionType.Update);
        }

        partial void OnWidthChanged()
        {
            this.CommitActionLog("Width");
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of PlanarDimension class.
        /// </summary>
        public PlanarDimension()
        {
            // Fields keep their defaults, so Id is 0 until the database supplies it on insert.
            OnCreated();
        }

        #region Columns

        /// <summary>
        /// Id of PlanarDimension.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never, Name = "PlanarDimensionID")]
        public int Id
        {
            get
            {
                return this.id;
            }
            // The key is database-generated and written back into the storage field after insert,
            // so that path skips this setter and its logging.
            set
            {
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

        /// <summary>
        /// The PlanarDimension Area.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "area", DbType = "Decimal(18,0)")]
        public System.Nullable<decimal> Area
        {
            // The column type Decimal(18,0) has no fractional digits, so a value such as 12.5 held
            // here cannot be stored as is in the database.
            get
            {
                return this.area;
            }
            set
            {
                // Lifted comparison on decimal?: null to null is no change, and 12.0m and 12m
                // compare equal as decimals, so that assignment raises nothing and logs nothing.
                if ((this.area != value))
                {
                    this.OnAreaChanging(value);
                    this.SendPropertyChanging();
                    this.area = value;
                    this.SendPropertyChanged("Area");
                    this.OnAreaChanged();
                }
            }
        }

        /// <summary>
        /// The PlanarDimension IrregularDimensions.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "irregularDimensions", DbType = "NVarChar(50)")]
        public string IrregularDimensions
        {
            get
            {
                return this.irregularDimensions;
            }
            set
            {
                // String != compares contents, so an equal string is ignored while a switch
                // between null and "" is logged.
                if ((this.irregularDimensions != value))
                {
                    this.OnIrregularDimensionsChanging(value);
                    this.SendPropertyChanging();
                    this.irregularDimensions = value;
                    this.SendPropertyChanged("IrregularDimensions");
                    this.OnIrregularDimensionsChanged();
                }
            }
        }

        /// <summary>
        /// The PlanarDimension Length.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "length", DbType = "Decimal(18,0)")]
        public System.Nullable<decimal> Length
        {
            get
            {
                return this.length;
            }
            set
            {
                if ((this.length != value))
                {
                    this.OnLengthChanging(value);
                    this.SendPropertyChanging();
                    this.length = value;
                    this.SendPropertyChanged("Length");
                    this.OnLengthChanged();
                }
            }
        }

        /// <summary>
        /// The PlanarDimension Width.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "width", DbType = "Decimal(18,0)")]
        public System.Nullable<decimal> Width
        {
            get
            {
                return this.width;
            }
            set
            {
                if ((this.width != value))
                {
                    this.OnWidthChanging(value);
                    this.SendPropertyChanging();
                    this.width = value;
                    this.SendPropertyChanged("Width");
                    this.OnWidthChanged();
                }
            }
        }

        #endregion

        #region PropertyChanged Methods

        /// <summary>
        /// An event raised upon a property changing of PlanarDimension.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// An event raised upon a property changed of PlanarDimension.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notify the property changing of PlanarDimension.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            // Raised only when a handler is subscribed, always with the shared empty-name args.
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Notify the property changed of PlanarDimension.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            // Each call builds new args carrying the column name supplied by the setter.
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
        /// <summary>
        /// Hands the current Id to the base before moving pending log entries into the current
        /// transaction; before the insert has synced the key back, that Id is still 0.
        /// </summary>
        internal void Save()
        {
            SetObjectId(Id);
            AddLogsToCurrentTransaction();
        }
    }
}
