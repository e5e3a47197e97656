/*
 * Maps one row of dbo.AreaTotal, holding a nullable decimal amount and its unit, together with the
 * Property rows that point to it through AreaTotalId. Setters for Id, Value and MeasurementUnit
 * run the Changing hook, PropertyChanging, the field write, PropertyChanged and then the Changed
 * hook, with the hooks passing old and new values to AddActionLog and CommitActionLog. The
 * Properties collection keeps each child's AreaTotal reference in step through attach and detach
 * callbacks. ToString renders the amount for display, or an empty string when there is none.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.ComponentModel;
using ralmeVio.Data;
using ralmeVio.Data.DataContext;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using ralmeVio.Log.DAO;
using ralmeVio.Log;
using ralmeVio.DataCore;

namespace ralmeVio.Data.Entities
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.AreaTotal")]
	public partial class AreaTotal : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int id;
		
		private System.Nullable<decimal> _Value;
		
		private string _MeasurementUnit;

		/// <summary>
		/// Created in the constructor with its callbacks, so it is never null after construction.
		/// </summary>
		private EntitySet<Property> _Properties;

    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnIdChanging(int value);
    partial void OnIdChanged();
    partial void OnValueChanging(System.Nullable<decimal> value);
    partial void OnValueChanged();
    partial void OnMeasurementUnitChanging(string value);
    partial void OnMeasurementUnitChanged();
    #endregion

		#region Action Log Tracking
		partial void OnIdChanging(int value)
		{
			this.AddActionLog("Id", this.Id, value, ActionType.Update);
		}

		partial void OnIdChanged()
		{
			this.CommitActionLog("Id");
		}

		partial void OnValueChanging(System.Nullable<decimal> value)
		{
			// Value is nullable, so the logged old value is null the first time an amount is set.
			this.AddActionLog("Value", this.Value, value, ActionType.Update);
		}

		partial void OnValueChanged()
		{
			this.CommitActionLog("Value");
		}

		partial void OnMeasurementUnitChanging(string value)
		{
			this.AddActionLog("MeasurementUnit", this.MeasurementUnit, value, ActionType.Update);
		}

		partial void OnMeasurementUnitChanged()
		{
			this.CommitActionLog("MeasurementUnit");
		}
		#endregion

	
		public AreaTotal()
		{
			// The set is created before OnCreated runs, so an OnCreated body can already use
			// Properties. The attach and detach callbacks fire whenever items are added to or
			// removed from it.
			this._Properties = new EntitySet<Property>(new Action<Property>(this.attach_Properties), new Action<Property>(this.detach_Properties));
			this.OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="AreaTotalID", Storage="id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this.id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		/// <summary>
		/// The column keeps two decimal places, but the setter does no rounding, so the object
		/// holds the value exactly as assigned until it is stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Value", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> Value
		{
			get
			{
				return this._Value;
			}
			set
			{
				if ((this._Value != value))
				{
					this.OnValueChanging(value);
					this.SendPropertyChanging();
					this._Value = value;
					this.SendPropertyChanged("Value");
					this.OnValueChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MeasurementUnit", DbType="NVarChar(20)")]
		public string MeasurementUnit
		{
			get
			{
				return this._MeasurementUnit;
			}
			set
			{
				if ((this._MeasurementUnit != value))
				{
					this.OnMeasurementUnitChanging(value);
					this.SendPropertyChanging();
					this._MeasurementUnit = value;
					this.SendPropertyChanged("MeasurementUnit");
					this.OnMeasurementUnitChanged();
				}
			}
		}
		
		/// <summary>
		/// ThisKey Id is matched against the child's AreaTotalId. The setter calls Assign, which
		/// replaces the set's contents and runs the detach and attach callbacks for the affected
		/// items.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AreaTotal_Property", Storage="_Properties", ThisKey="Id", OtherKey="AreaTotalId")]
		public EntitySet<Property> Properties
		{
			get
			{
				return this._Properties;
			}
			set
			{
				this._Properties.Assign(value);
			}
		}

		#region INotifyPropertyChanging Members

		public event PropertyChangingEventHandler PropertyChanging;

		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		#endregion

		#region INotifyPropertyChanged Members

		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#endregion

		/// <summary>
		/// Raises PropertyChanging on this AreaTotal before setting the child's back-reference, so
		/// change tracking sees the parent as affected. Setting entity.AreaTotal keeps both sides
		/// of the association consistent.
		/// </summary>
		private void attach_Properties(Property entity)
		{
			this.SendPropertyChanging();
			entity.AreaTotal = this;
		}

		/// <summary>
		/// Clears the child's back-reference when it is removed from the set, after the same
		/// PropertyChanging notice on the parent.
		/// </summary>
		private void detach_Properties(Property entity)
		{
			this.SendPropertyChanging();
			entity.AreaTotal = null;
		}

        #region FOR ACTIONLOG
        /// <summary>
        /// As with Address, call this only once the row has its database Id, since SetObjectId
        /// reads Id.
        /// </summary>
        internal void Save()
        {
            this.SetObjectId(this.Id);
            AddLogsToCurrentTransaction();
        }

        #endregion

        #region Non-Generated Code
        public override string ToString()
        {
            // Both null and zero render as an empty string, so a caller cannot tell "no value"
            // from "0" in the output.
            if (!this.Value.HasValue || this.Value.Value.Equals(0m))
            {
                return string.Empty;
            }

            // The custom format groups thousands and shows up to two decimals without padding. For
            // example, 1234.5m with "sq ft" gives "1,234.5 sq ft" under a culture that uses comma
            // groups and dot decimals. 0.5m gives ".5 sq ft", because # never forces a leading
            // zero. A null MeasurementUnit leaves a trailing space.
            return String.Format("{0:###,###,###.##} {1}", this.Value, this.MeasurementUnit);
        }
        #endregion
	}
}
