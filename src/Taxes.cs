/*
 * Maps rows of dbo.Taxes, a set of money and text charge columns, to objects for LINQ to SQL and
 * records edits through the inherited action-log methods. For each logged column, the setter calls
 * its Changing hook, which queues the old and new value while the getter still returns the old
 * one. It then raises PropertyChanging, stores the field, raises PropertyChanged and calls the
 * Changed hook to commit that column's entry. Save hands the Id and the queued entries to the
 * current transaction. The charge columns leave UpdateCheck at its default, so they take part in
 * LINQ to SQL's optimistic concurrency check, while Id does not.
 */
#pragma warning disable 1591

namespace ralmeVio.Data.Entities
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	using ralmeVio.DataCore;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Taxes")]
	public class Taxes : ralmeVio.Log.DAO.ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging event, so
		/// that event never names the property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		/// <summary>
		/// Money columns map to nullable decimal, so null stands for a database NULL and is
		/// distinct from 0.
		/// </summary>
		private System.Nullable<decimal> _commonCharges;
		
		/// <summary>
		/// Several charges are held as free text beside the decimal ones; their setters store the
		/// string without parsing it as an amount.
		/// </summary>
		private string _managementTax;
		
		private string _insurance;
		
		private System.Nullable<decimal> _parkingCharges;
		
		private System.Nullable<decimal> _maintenance;
		
		private string _heating;
		
		private string _sewer;
		
		private string _electric;
		
		private System.Nullable<decimal> _rent;
		
		private System.Nullable<decimal> _fuel;
		
		private System.Nullable<decimal> _payroll;
		
		private System.Nullable<decimal> _miscellaneous;
		
		/// <summary>
		/// Stored as assigned; nothing in this class sums the other charges into it.
		/// </summary>
		private System.Nullable<decimal> _totalExpenses;
		
		private string _reserve;
		
		/// <summary>
		/// This column's setter calls no logging hook, so its changes raise events but queue no
		/// action-log entry.
		/// </summary>
		private System.Nullable<decimal> _taxesStarExempt;

		#region Extensibility Method Definitions
		/// <summary>
		/// Called once from the constructor with an empty body, so building an object queues no log
		/// entries.
		/// </summary>
		private void OnCreated()
		{
		}

		private void OnIdChanging(int value)
		{
			// Reads the getter before the field is overwritten, so the entry holds the previous
			// key.
			AddActionLog("Id", Id, value, ralmeVio.Log.ActionType.Update);
		}

		private void OnIdChanged()
		{
			CommitActionLog("Id");
		}

		private void OnCommonChargesChanging(System.Nullable<decimal> value)
		{
			// A change from 100.00 to 120.50 queues ("CommonCharges", 100.00, 120.50, Update)
			// here, and OnCommonChargesChanged commits it after the field is stored.
			AddActionLog("CommonCharges", CommonCharges, value, ralmeVio.Log.ActionType.Update);
		}

		private void OnCommonChargesChanged()
		{
			CommitActionLog("CommonCharges");
		}

		private void OnManagementTaxChanging(string value)
		{
			// On a new object the old value is null, so the first assignment logs null as the
			// previous value.
			AddActionLog("ManagementTax", ManagementTax, value, ralmeVio.Log.ActionType.Update);
		}

		private void OnManagementTaxChanged()
		{
			CommitActionLog("ManagementTax");
		}

		private void OnInsuranceChanging(string value)
		{
			AddActionLog("Insurance", Insurance, value, ralmeVio.Log.ActionType.Update);
		}

		private void OnInsuranceChanged()
		{
			CommitActionLog("Insurance");
		}

		private void OnParkingChargesChanging(System.Nullable<decimal> value)
		{
			// Clearing the charge to null is logged too, with the old amount as the previous
			// value.
			AddActionLog("ParkingCharges", ParkingCharges, value, ralmeVio.Log.ActionType.Update);
		}

		private void OnParkingChargesChanged()
		{
			CommitActionLog("ParkingCharges");
		}

		private void OnMaintenanceChanging(System.Nullable<decimal> value)
		{
			AddActionLog("Maintenance", Maintenance, value, ralmeVio.Log.ActionType.Update);
		}

		private void OnMaintenanceChanged()
		{
			CommitActionLog("Maintenance");
		}

		private void OnHeatingChanging(string value)
		{
			AddActionLog("Heating", Heating, value, ralmeVio.Log.ActionType.Update);
		}

		private void OnHeatingChanged()
		{
			CommitActionLog("Heating");
		}

		private void OnSewerChanging(string value)
		{
			AddActionLog("Sewer", Sewer, value, ralmeVio.Log.ActionType.Update);
		}

		private void OnSewerChanged()
		{
			CommitActionLog("Sewer");
		}

		private void OnElectricChanging(string value)
		{
			AddActionLog("Electric", Electric, value, ralmeVio.Log.ActionType.Update);
		}

		private void OnElectricChanged()
		{
			CommitActionLog("Electric");
		}

		private void OnRentChanging(System.Nullable<decimal> value)
		{
			AddActionLog("Rent", Rent, value, ralmeVio.Log.ActionType.Update);
		}

		private void OnRentChanged()
		{
			CommitActionLog("Rent");
		}

		private void OnFuelChanging(System.Nullable<decimal> value)
		{
			AddActionLog("Fuel", Fuel, value, ralmeVio.Log.ActionType.Update);
		}

		private void OnFuelChanged()
		{
			CommitActionLog("Fuel");
		}

		private void OnPayrollChanging(System.Nullable<decimal> value)
		{
			AddActionLog("Payroll", Payroll, value, ralmeVio.Log.ActionType.Update);
		}

		private void OnPayrollChanged()
		{
			CommitActionLog("Payroll");
		}

		private void OnMiscellaneousChanging(System.Nullable<decimal> value)
		{
			AddActionLog("Miscellaneous", Miscellaneous, value, ralmeVio.Log.ActionType.Update);
		}

		private void OnMiscellaneousChanged()
		{
			CommitActionLog("Miscellaneous");
		}

		private void OnTotalExpensesChanging(System.Nullable<decimal> value)
		{
			AddActionLog("TotalExpenses", TotalExpenses, value, ralmeVio.Log.ActionType.Update);
		}

		private void OnTotalExpensesChanged()
		{
			CommitActionLog("TotalExpenses");
		}

		private void OnReserveChanging(string value)
		{
			// The entry is queued under the property name "Reserve", not the column name
			// ReserveFees, as are all names passed to the log.
			AddActionLog("Reserve", Reserve, value, ralmeVio.Log.ActionType.Update);
		}

		private void OnReserveChanged()
		{
			CommitActionLog("Reserve");
		}
		#endregion

		public Taxes()
		{
			// No field is given a value, so every charge starts as null and Id as 0.
			OnCreated();
		}

		/// <summary>
		/// Database-generated primary key, read back after insert and kept out of the concurrency
		/// check by UpdateCheck.Never.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="TaxID", Storage="_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this._id;
			}
			set
			{
				// An unchanged value returns before any hook runs, so nothing is logged or raised.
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
		
		/// <summary>
		/// With UpdateCheck left at its default of Always, LINQ to SQL compares this column's
		/// original value when updating, and a concurrent change makes SubmitChanges report a
		/// conflict.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_commonCharges", DbType="Money")]
		public System.Nullable<decimal> CommonCharges
		{
			get
			{
				return this._commonCharges;
			}
			set
			{
				// Decimal equality ignores scale, so replacing 5.0 with 5.00 counts as no change
				// and logs nothing.
				if ((this._commonCharges != value))
				{
					this.OnCommonChargesChanging(value);
					this.SendPropertyChanging();
					this._commonCharges = value;
					this.SendPropertyChanged("CommonCharges");
					this.OnCommonChargesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_managementTax", DbType="NVarChar(100)")]
		public string ManagementTax
		{
			get
			{
				return this._managementTax;
			}
			set
			{
				if ((this._managementTax != value))
				{
					this.OnManagementTaxChanging(value);
					this.SendPropertyChanging();
					this._managementTax = value;
					this.SendPropertyChanged("ManagementTax");
					this.OnManagementTaxChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_insurance", DbType="NVarChar(100)")]
		public string Insurance
		{
			get
			{
				return this._insurance;
			}
			set
			{
				if ((this._insurance != value))
				{
					this.OnInsuranceChanging(value);
					this.SendPropertyChanging();
					this._insurance = value;
					this.SendPropertyChanged("Insurance");
					this.OnInsuranceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_parkingCharges", DbType="Money")]
		public System.Nullable<decimal> ParkingCharges
		{
			get
			{
				return this._parkingCharges;
			}
			set
			{
				if ((this._parkingCharges != value))
				{
					this.OnParkingChargesChanging(value);
					this.SendPropertyChanging();
					this._parkingCharges = value;
					this.SendPropertyChanged("ParkingCharges");
					this.OnParkingChargesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_maintenance", DbType="Money")]
		public System.Nullable<decimal> Maintenance
		{
			get
			{
				return this._maintenance;
			}
			set
			{
				if ((this._maintenance != value))
				{
					this.OnMaintenanceChanging(value);
					this.SendPropertyChanging();
					this._maintenance = value;
					this.SendPropertyChanged("Maintenance");
					this.OnMaintenanceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_heating", DbType="NVarChar(100)")]
		public string Heating
		{
			get
			{
				return this._heating;
			}
			set
			{
				if ((this._heating != value))
				{
					// The hook runs first so the log sees the old text; string != compares
					// content, so an equal string queues nothing.
					this.OnHeatingChanging(value);
					this.SendPropertyChanging();
					this._heating = value;
					this.SendPropertyChanged("Heating");
					this.OnHeatingChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sewer", DbType="NVarChar(100)")]
		public string Sewer
		{
			get
			{
				return this._sewer;
			}
			set
			{
				if ((this._sewer != value))
				{
					this.OnSewerChanging(value);
					this.SendPropertyChanging();
					this._sewer = value;
					this.SendPropertyChanged("Sewer");
					this.OnSewerChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_electric", DbType="NVarChar(100)")]
		public string Electric
		{
			get
			{
				return this._electric;
			}
			set
			{
				if ((this._electric != value))
				{
					this.OnElectricChanging(value);
					this.SendPropertyChanging();
					this._electric = value;
					this.SendPropertyChanged("Electric");
					this.OnElectricChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_rent", DbType="Money")]
		public System.Nullable<decimal> Rent
		{
			get
			{
				return this._rent;
			}
			set
			{
				if ((this._rent != value))
				{
					this.OnRentChanging(value);
					this.SendPropertyChanging();
					this._rent = value;
					this.SendPropertyChanged("Rent");
					this.OnRentChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fuel", DbType="Money")]
		public System.Nullable<decimal> Fuel
		{
			get
			{
				return this._fuel;
			}
			set
			{
				if ((this._fuel != value))
				{
					this.OnFuelChanging(value);
					this.SendPropertyChanging();
					this._fuel = value;
					this.SendPropertyChanged("Fuel");
					this.OnFuelChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_payroll", DbType="Money")]
		public System.Nullable<decimal> Payroll
		{
			get
			{
				return this._payroll;
			}
			set
			{
				if ((this._payroll != value))
				{
					this.OnPayrollChanging(value);
					this.SendPropertyChanging();
					this._payroll = value;
					this.SendPropertyChanged("Payroll");
					this.OnPayrollChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_miscellaneous", DbType="Money")]
		public System.Nullable<decimal> Miscellaneous
		{
			get
			{
				return this._miscellaneous;
			}
			set
			{
				if ((this._miscellaneous != value))
				{
					this.OnMiscellaneousChanging(value);
					this.SendPropertyChanging();
					this._miscellaneous = value;
					this.SendPropertyChanged("Miscellaneous");
					this.OnMiscellaneousChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_totalExpenses", DbType="Money")]
		public System.Nullable<decimal> TotalExpenses
		{
			get
			{
				return this._totalExpenses;
			}
			set
			{
				if ((this._totalExpenses != value))
				{
					// TotalExpenses is logged like any other column even though it reads as a
					// total; a change here does not touch the parts.
					this.OnTotalExpensesChanging(value);
					this.SendPropertyChanging();
					this._totalExpenses = value;
					this.SendPropertyChanged("TotalExpenses");
					this.OnTotalExpensesChanged();
				}
			}
		}
		
		/// <summary>
		/// The property is named Reserve but maps to the ReserveFees column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ReserveFees", Storage="_reserve", DbType="NVarChar(100)")]
		public string Reserve
		{
			get
			{
				return this._reserve;
			}
			set
			{
				if ((this._reserve != value))
				{
					this.OnReserveChanging(value);
					this.SendPropertyChanging();
					this._reserve = value;
					this.SendPropertyChanged("Reserve");
					this.OnReserveChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_taxesStarExempt", DbType="Money")]
		public System.Nullable<decimal> TaxesStarExempt
		{
			get
			{
				return this._taxesStarExempt;
			}
			set
			{
				if ((this._taxesStarExempt != value))
				{
					// Raises the property events without any Changing or Changed hook, so no log
					// entry is queued.
					this.SendPropertyChanging();
					this._taxesStarExempt = value;
					this.SendPropertyChanged("TaxesStarExempt");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Sends the shared empty-name arguments only when a handler is attached.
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

		internal void Save()
		{
			// The Id is passed before the queued entries are added; for a row not yet inserted, Id
			// is still 0 unless set by hand.
			SetObjectId(Id);
			AddLogsToCurrentTransaction();
		}
	}
}
#pragma warning restore 1591
