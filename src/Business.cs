/*
 * Maps one row of dbo.Business to an object for LINQ to SQL and records an action-log entry for
 * each property edit. Every setter runs the same sequence. It skips unchanged values, then a
 * private Changing hook passes the property name, old value and new value to the inherited
 * AddActionLog. It then raises PropertyChanging, stores the field, raises PropertyChanged with the
 * name, and calls a Changed hook that passes the same name to CommitActionLog. Save gives the key
 * to the base class and then adds the gathered entries to the current transaction.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using ralmeVio.Log;
using ralmeVio.Log.DAO;
using System.ComponentModel;

namespace ralmeVio.Data.Entities
{
	/// <summary>
	/// The Table attribute binds the class to dbo.Business. Each Column attribute names a private
	/// Storage field, which LINQ to SQL reads and writes directly when it loads a row, so loading
	/// does not pass through the setters or their log hooks.
	/// </summary>
	[Table(Name="dbo.Business")]
	public class Business : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged
	{
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
    #region EventHandler for each column

    /// <summary>
    /// One shared instance is sent with every PropertyChanging notice, so a handler cannot learn
    /// from it which property is about to change; only PropertyChanged carries the name.
    /// </summary>
    private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Each setter calls this after its Changing hook and before the field is written; with no
		/// subscribers it does nothing. A subclass may override it.
		/// </summary>
		protected virtual void SendPropertyChanging() 
		{
			if ((PropertyChanging != null))
			{
				PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Called after the field is written, so a handler reading the property sees the new value;
		/// a new args object is built each time because it carries the property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((PropertyChanged != null))
			{
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

    #endregion

		private int id;

		private string dba;

		private System.Nullable<int> businessAge;

		private System.Nullable<int> leaseYears;

		private string grossProfit;

		private System.Nullable<int> parkingSpacesAtBuilding;

		private string seats;

		private string inventory;

		private string inventoryIncluded;

		private string feaseholdImprovements;

		private string fixturesEquipment;
    
		#region ActionLog methods
    /// <summary>
    /// Runs before the field changes, so reading Id here still yields the old value; the entry
    /// holds name, old value, new value and ActionType.EDIT. Every Changing hook below does the
    /// same for its own property.
    /// </summary>
    private void OnIdChanging(int value)
    {
      AddActionLog("Id", Id, value, ActionType.EDIT);
    }

    /// <summary>
    /// Passes the same name string as OnIdChanging; the setter always calls the two as a pair, with
    /// the field write and both events between them.
    /// </summary>
    private void OnIdChanged()
    {
      CommitActionLog("Id");
    }
    private void OnDBAChanging(string value)
    {
      AddActionLog("DBA", DBA, value, ActionType.EDIT);
    }

    private void OnDBAChanged()
    {
      CommitActionLog("DBA");
    }
    private void OnBusinessAgeChanging(System.Nullable<int> value)
    {
      AddActionLog("BusinessAge", BusinessAge, value, ActionType.EDIT);
    }

    private void OnBusinessAgeChanged()
    {
      CommitActionLog("BusinessAge");
    }
    private void OnLeaseYearsChanging(System.Nullable<int> value)
    {
      AddActionLog("LeaseYears", LeaseYears, value, ActionType.EDIT);
    }

    private void OnLeaseYearsChanged()
    {
      CommitActionLog("LeaseYears");
    }
    private void OnGrossProfitChanging(string value)
    {
      AddActionLog("GrossProfit", GrossProfit, value, ActionType.EDIT);
    }

    private void OnGrossProfitChanged()
    {
      CommitActionLog("GrossProfit");
    }
    private void OnParkingSpacesAtBuildingChanging(System.Nullable<int> value)
    {
      AddActionLog("ParkingSpacesAtBuilding", ParkingSpacesAtBuilding, value, ActionType.EDIT);
    }

    private void OnParkingSpacesAtBuildingChanged()
    {
      CommitActionLog("ParkingSpacesAtBuilding");
    }
    private void OnSeatsChanging(string value)
    {
      AddActionLog("Seats", Seats, value, ActionType.EDIT);
    }

    private void OnSeatsChanged()
    {
      CommitActionLog("Seats");
    }
    private void OnInventoryChanging(string value)
    {
      AddActionLog("Inventory", Inventory, value, ActionType.EDIT);
    }

    private void OnInventoryChanged()
    {
      CommitActionLog("Inventory");
    }
    private void OnInventoryIncludedChanging(string value)
    {
      AddActionLog("InventoryIncluded", InventoryIncluded, value, ActionType.EDIT);
    }

    private void OnInventoryIncludedChanged()
    {
      CommitActionLog("InventoryIncluded");
    }
    private void OnLeaseholdImprovementsChanging(string value)
    {
      AddActionLog("LeaseholdImprovements", LeaseholdImprovements, value, ActionType.EDIT);
    }

    private void OnLeaseholdImprovementsChanged()
    {
      CommitActionLog("LeaseholdImprovements");
    }
    private void OnFixturesEquipmentChanging(string value)
    {
      AddActionLog("FixturesEquipment", FixturesEquipment, value, ActionType.EDIT);
    }

    private void OnFixturesEquipmentChanged()
    {
      CommitActionLog("FixturesEquipment");
    }
    #endregion
		
		/// <summary>
		/// Fields keep their defaults, so Id is 0 and every string and nullable column is null
		/// until set or loaded.
		/// </summary>
		public Business()
		{
		}
		
		/// <summary>
		/// Database-generated primary key: AutoSync.OnInsert copies the new value back after an
		/// insert, and UpdateCheck.Never leaves this column out of the concurrency check on
		/// updates.
		/// </summary>
		[Column(Name="BusinessID", Storage="id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this.id;
			}
			set
			{
				// Setting the current value is a no-op: no log entry and no events. For strings
				// the comparison is by text.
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

		[Column(Storage="dba", DbType="NVarChar(50)")]
		public string DBA
		{
			get
			{
				return this.dba;
			}
			set
			{
				if ((this.dba != value))
				{
					this.OnDBAChanging(value);
					this.SendPropertyChanging();
					this.dba = value;
					this.SendPropertyChanged("DBA");
					this.OnDBAChanged();
				}
			}
		}

		[Column(Storage="businessAge", DbType="Int")]
		public System.Nullable<int> BusinessAge
		{
			get
			{
				return this.businessAge;
			}
			set
			{
				// The lifted != on Nullable<int> treats two nulls as equal, so null to null is
				// skipped, while null to 5 logs old null, new 5 and raises both events.
				if ((this.businessAge != value))
				{
					this.OnBusinessAgeChanging(value);
					this.SendPropertyChanging();
					this.businessAge = value;
					this.SendPropertyChanged("BusinessAge");
					this.OnBusinessAgeChanged();
				}
			}
		}

		[Column(Storage="leaseYears", DbType="Int")]
		public System.Nullable<int> LeaseYears
		{
			get
			{
				return this.leaseYears;
			}
			set
			{
				if ((this.leaseYears != value))
				{
					this.OnLeaseYearsChanging(value);
					this.SendPropertyChanging();
					this.leaseYears = value;
					this.SendPropertyChanged("LeaseYears");
					this.OnLeaseYearsChanged();
				}
			}
		}

		[Column(Storage="grossProfit", DbType="NVarChar(50)")]
		public string GrossProfit
		{
			get
			{
				return this.grossProfit;
			}
			set
			{
				if ((this.grossProfit != value))
				{
					this.OnGrossProfitChanging(value);
					this.SendPropertyChanging();
					this.grossProfit = value;
					this.SendPropertyChanged("GrossProfit");
					this.OnGrossProfitChanged();
				}
			}
		}

		[Column(Storage="parkingSpacesAtBuilding", DbType="Int")]
		public System.Nullable<int> ParkingSpacesAtBuilding
		{
			get
			{
				return this.parkingSpacesAtBuilding;
			}
			set
			{
				if ((this.parkingSpacesAtBuilding != value))
				{
					this.OnParkingSpacesAtBuildingChanging(value);
					this.SendPropertyChanging();
					this.parkingSpacesAtBuilding = value;
					this.SendPropertyChanged("ParkingSpacesAtBuilding");
					this.OnParkingSpacesAtBuildingChanged();
				}
			}
		}

		[Column(Storage="seats", DbType="NVarChar(50)")]
		public string Seats
		{
			get
			{
				return this.seats;
			}
			set
			{
				if ((this.seats != value))
				{
					this.OnSeatsChanging(value);
					this.SendPropertyChanging();
					this.seats = value;
					this.SendPropertyChanged("Seats");
					this.OnSeatsChanged();
				}
			}
		}

		[Column(Storage="inventory", DbType="NVarChar(50)")]
		public string Inventory
		{
			get
			{
				return this.inventory;
			}
			set
			{
				if ((this.inventory != value))
				{
					this.OnInventoryChanging(value);
					this.SendPropertyChanging();
					this.inventory = value;
					this.SendPropertyChanged("Inventory");
					this.OnInventoryChanged();
				}
			}
		}

		[Column(Storage="inventoryIncluded", DbType="NVarChar(10)")]
		public string InventoryIncluded
		{
			get
			{
				return this.inventoryIncluded;
			}
			set
			{
				if ((this.inventoryIncluded != value))
				{
					this.OnInventoryIncludedChanging(value);
					this.SendPropertyChanging();
					this.inventoryIncluded = value;
					this.SendPropertyChanged("InventoryIncluded");
					this.OnInventoryIncludedChanged();
				}
			}
		}

		/// <summary>
		/// The Storage value must name the actual backing field or LINQ to SQL cannot map the
		/// column; the log and events use the property name "LeaseholdImprovements".
		/// </summary>
		[Column(Storage="feaseholdImprovements", DbType="NVarChar(255)")]
		public string LeaseholdImprovements
		{
			get
			{
				return this.feaseholdImprovements;
			}
			set
			{
				if ((this.feaseholdImprovements != value))
				{
					this.OnLeaseholdImprovementsChanging(value);
					this.SendPropertyChanging();
					this.feaseholdImprovements = value;
					this.SendPropertyChanged("LeaseholdImprovements");
					this.OnLeaseholdImprovementsChanged();
				}
			}
		}

		[Column(Storage="fixturesEquipment", DbType="NVarChar(255)")]
		public string FixturesEquipment
		{
			get
			{
				return this.fixturesEquipment;
			}
			set
			{
				if ((this.fixturesEquipment != value))
				{
					this.OnFixturesEquipmentChanging(value);
					this.SendPropertyChanging();
					this.fixturesEquipment = value;
					this.SendPropertyChanged("FixturesEquipment");
					this.OnFixturesEquipmentChanged();
				}
			}
		}
    
    /// <summary>
    /// Only code in this assembly can call it. For a new row Id stays 0 until the insert syncs the
    /// generated key back, so calling Save earlier hands 0 to SetObjectId.
    /// </summary>
    internal void Save()
    {
      SetObjectId(Id);
      AddLogsToCurrentTransaction();
    }

	}
}
