/*
 * Maps one row of the dbo.Utilities table to a LINQ to SQL entity whose setters record an audit
 * entry for each field they change. Each mapped column has a private backing field, a public
 * property and a pair of private hooks. When a setter sees a different value, it calls the
 * Changing hook, which hands the old and new values to AddActionLog from ActionLogBase. It then
 * raises PropertyChanging, writes the field, raises PropertyChanged and calls the Changed hook,
 * which passes the same name to CommitActionLog. The Metering reference and the MeteringId key
 * share one column and keep each other in step, and Save hands the current Id and the queued log
 * entries to the base class.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using ralmeVio.Log.DAO;
using ralmeVio.Log;
using ralmeVio.DataCore;

namespace ralmeVio.Data.Entities
{
	/// <summary>
	/// The class implements both change-notification interfaces so a DataContext can track edits.
	/// Every column names a Storage field, so LINQ to SQL reads and writes those fields directly
	/// when it materializes rows or syncs generated values. Writes made that way go around the
	/// setters and produce no action-log entries and no events; only assignments made through the
	/// public properties are logged.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Utilities")]
	public class Utility : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		/// <summary>
		/// One instance is allocated once and passed to every PropertyChanging call. Listeners
		/// therefore get an empty property name and cannot tell which member is about to change;
		/// only PropertyChanged carries the name.
		/// </summary>
		private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backs the database-generated key. On a new instance it holds the int default of 0 until
		/// the generated value is synced back after the insert.
		/// </summary>
		private int _id;
		
		/// <summary>
		/// The nullable flags have three distinct states (null, false and true), so a move from
		/// null to false counts as a change in the setter and is logged.
		/// </summary>
		private System.Nullable<bool> _hasCoolingSystem;
		
		/// <summary>
		/// Text fields hold null when the column is NULL. Setters compare strings by content, so
		/// assigning equal text is ignored, but null and the empty string count as different
		/// values.
		/// </summary>
		private string _coolingType;
		
		private string _coolingTypeFuel;
		
		private System.Nullable<bool> _hasHeatingSystem;
		
		private string _heatingType;
		
		private string _heatingTypeFuel;
		
		/// <summary>
		/// Backs WaterHeatingId, which is stored in the column named WaterHeating. Only the number
		/// is kept here; no association object sits alongside it, unlike the Metering key.
		/// </summary>
		private System.Nullable<int> _waterHeatingId;
		
		private string _sewer;
		
		private string _water;
		
		/// <summary>
		/// Key half of the Metering association. It is written by the MeteringId setter and also
		/// directly by the Metering setter, which skips the logging hooks.
		/// </summary>
		private System.Nullable<int> _meteringId;
		
		private string _windowUnits;
		
		private string _stove;
		
		private string _refrigerator;
		
		private string _dishWasher;
		
		private string _dryer;
		
		private string _washer;
		
		private System.Nullable<int> _heatingZones;
		
		/// <summary>
		/// Backs the SepHwHeater property. The field and property names differ, and only the
		/// Storage string on SepHwHeater ties them together.
		/// </summary>
		private string _sepHwWater;
		
		private string _electric;
		
		private string _gas;
		
		private string _well;
		
		private string _garbageRemoval;
		
		private string _groundCare;
		
		private string _poolCare;
		
		private string _separateThermostate;
		
		private string _aCUnits;
		
		private string _airFilter;
		
		private string _alarmSystem;
		
		private string _awning;
		
		private string _ceilingFan;
		
		private string _centralVacuum;
		
		private string _chandelier;
		
		private string _convectionOven;
		
		private string _disposal;
		
		private string _doorHardware;
		
		private string _entertainCabinet;
		
		private string _fireplaceEquipment;
		
		private string _flatScrnTVBracket;
		
		private string _freezer;
		
		private string _garageDoorOpener;
		
		private string _garageRemotes;
		
		private string _intercom;
		
		private string _lightFixture;
		
		private string _mailbox;
		
		private string _microwave;
		
		private string _poolEquipCover;
		
		private string _range;
		
		private string _sateliteDish;
		
		private string _screens;
		
		private string _shadesBlinds;

		/// <summary>
		/// Holds the associated Aux row, if any. A default EntityRef has no entity and reports
		/// HasLoadedOrAssignedValue as false until it is assigned or loaded, and that flag decides
		/// whether the MeteringId setter may change the key.
		/// </summary>
		private EntityRef<Aux> _metering;
		
		#region Extensibility Method Definitions
		/// <summary>
		/// Empty hook; the constructor calls it last.
		/// </summary>
		private void OnCreated()
		{
		}
		
		/// <summary>
		/// Runs before the field is written, so this.Id still returns the old value, and
		/// AddActionLog receives the old value, the new value and ActionType.Update. Every Changing
		/// hook below follows the same pattern under its own property name.
		/// </summary>
		private void OnIdChanging(int value)
		{
			base.AddActionLog("Id", this.Id, value, ActionType.Update);
		}
		/// <summary>
		/// Runs after the field has been written and PropertyChanged has fired. It passes only the
		/// name, so the string here must be identical to the one its Changing hook used for the two
		/// calls to refer to the same property.
		/// </summary>
		private void OnIdChanged()
		{
			base.CommitActionLog("Id");
		}
		/// <summary>
		/// Both values are bool?, so either side can be null when it reaches AddActionLog. For
		/// example, a first assignment of true on a new row passes (null, true).
		/// </summary>
		private void OnHasCoolingSystemChanging(System.Nullable<bool> value)
		{
			base.AddActionLog("HasCoolingSystem", this.HasCoolingSystem, value, ActionType.Update);
		}
		private void OnHasCoolingSystemChanged()
		{
			base.CommitActionLog("HasCoolingSystem");
		}
		private void OnCoolingTypeChanging(string value)
		{
			base.AddActionLog("CoolingType", this.CoolingType, value, ActionType.Update);
		}
		private void OnCoolingTypeChanged()
		{
			base.CommitActionLog("CoolingType");
		}
		private void OnCoolingTypeFuelChanging(string value)
		{
			base.AddActionLog("CoolingTypeFuel", this.CoolingTypeFuel, value, ActionType.Update);
		}
		private void OnCoolingTypeFuelChanged()
		{
			base.CommitActionLog("CoolingTypeFuel");
		}
		/// <summary>
		/// Same shape as the cooling flag. A change from true to null is logged, because the lifted
		/// comparison in the setter treats null as different from true.
		/// </summary>
		private void OnHasHeatingSystemChanging(System.Nullable<bool> value)
		{
			base.AddActionLog("HasHeatingSystem", this.HasHeatingSystem, value, ActionType.Update);
		}
		private void OnHasHeatingSystemChanged()
		{
			base.CommitActionLog("HasHeatingSystem");
		}
		private void OnHeatingTypeChanging(string value)
		{
			base.AddActionLog("HeatingType", this.HeatingType, value, ActionType.Update);
		}
		private void OnHeatingTypeChanged()
		{
			base.CommitActionLog("HeatingType");
		}
		private void OnHeatingTypeFuelChanging(string value)
		{
			base.AddActionLog("HeatingTypeFuel", this.HeatingTypeFuel, value, ActionType.Update);
		}
		private void OnHeatingTypeFuelChanged()
		{
			base.CommitActionLog("HeatingTypeFuel");
		}
		
		/// <summary>
		/// Logged under the property name WaterHeatingId, not under the column name WaterHeating.
		/// </summary>
		private void OnWaterHeatingIdChanging(System.Nullable<int> value)
		{
			base.AddActionLog("WaterHeatingId", this.WaterHeatingId, value, ActionType.Update);
		}
		private void OnWaterHeatingIdChanged()
		{
			base.CommitActionLog("WaterHeatingId");
		}
		private void OnSewerChanging(string value)
		{
			base.AddActionLog("Sewer", this.Sewer, value, ActionType.Update);
		}
		private void OnSewerChanged()
		{
			base.CommitActionLog("Sewer");
		}
		private void OnWaterChanging(string value)
		{
			base.AddActionLog("Water", this.Water, value, ActionType.Update);
		}
		private void OnWaterChanged()
		{
			base.CommitActionLog("Water");
		}
		
		/// <summary>
		/// Reached only from the MeteringId setter. Key changes made by assigning Metering write
		/// _meteringId directly and never pass through this hook, so they are not logged here.
		/// </summary>
		private void OnMeteringIdChanging(System.Nullable<int> value)
		{
			base.AddActionLog("MeteringId", this.MeteringId, value, ActionType.Update);
		}
		private void OnMeteringIdChanged()
		{
			base.CommitActionLog("MeteringId");
		}
		private void OnWindowUnitsChanging(string value)
		{
			base.AddActionLog("WindowUnits", this.WindowUnits, value, ActionType.Update);
		}
		private void OnWindowUnitsChanged()
		{
			base.CommitActionLog("WindowUnits");
		}
		private void OnStoveChanging(string value)
		{
			base.AddActionLog("Stove", this.Stove, value, ActionType.Update);
		}
		private void OnStoveChanged()
		{
			base.CommitActionLog("Stove");
		}
		private void OnRefrigeratorChanging(string value)
		{
			base.AddActionLog("Refrigerator", this.Refrigerator, value, ActionType.Update);
		}
		private void OnRefrigeratorChanged()
		{
			base.CommitActionLog("Refrigerator");
		}
		private void OnDishWasherChanging(string value)
		{
			base.AddActionLog("DishWasher", this.DishWasher, value, ActionType.Update);
		}
		private void OnDishWasherChanged()
		{
			base.CommitActionLog("DishWasher");
		}
		private void OnDryerChanging(string value)
		{
			base.AddActionLog("Dryer", this.Dryer, value, ActionType.Update);
		}
		private void OnDryerChanged()
		{
			base.CommitActionLog("Dryer");
		}
		private void OnWasherChanging(string value)
		{
			base.AddActionLog("Washer", this.Washer, value, ActionType.Update);
		}
		private void OnWasherChanged()
		{
			base.CommitActionLog("Washer");
		}
		/// <summary>
		/// For example, setting HeatingZones from 2 to 3 passes (2, 3) to AddActionLog and then
		/// CommitActionLog("HeatingZones"). Setting it to 3 again calls neither hook, because the
		/// setter returns early.
		/// </summary>
		private void OnHeatingZonesChanging(System.Nullable<int> value)
		{
			base.AddActionLog("HeatingZones", this.HeatingZones, value, ActionType.Update);
		}
		private void OnHeatingZonesChanged()
		{
			base.CommitActionLog("HeatingZones");
		}
		/// <summary>
		/// Logged as SepHwHeater, the property name, even though the backing field is _sepHwWater.
		/// </summary>
		private void OnSepHwHeaterChanging(string value)
		{
			base.AddActionLog("SepHwHeater", this.SepHwHeater, value, ActionType.Update);
		}
		private void OnSepHwHeaterChanged()
		{
			base.CommitActionLog("SepHwHeater");
		}
		private void OnElectricChanging(string value)
		{
			base.AddActionLog("Electric", this.Electric, value, ActionType.Update);
		}
		private void OnElectricChanged()
		{
			base.CommitActionLog("Electric");
		}
		private void OnGasChanging(string value)
		{
			base.AddActionLog("Gas", this.Gas, value, ActionType.Update);
		}
		private void OnGasChanged()
		{
			base.CommitActionLog("Gas");
		}
		private void OnWellChanging(string value)
		{
			base.AddActionLog("Well", this.Well, value, ActionType.Update);
		}
		private void OnWellChanged()
		{
			base.CommitActionLog("Well");
		}
		private void OnGarbageRemovalChanging(string value)
		{
			base.AddActionLog("GarbageRemoval", this.GarbageRemoval, value, ActionType.Update);
		}
		private void OnGarbageRemovalChanged()
		{
			base.CommitActionLog("GarbageRemoval");
		}
		private void OnGroundCareChanging(string value)
		{
			base.AddActionLog("GroundCare", this.GroundCare, value, ActionType.Update);
		}
		private void OnGroundCareChanged()
		{
			base.CommitActionLog("GroundCare");
		}
		private void OnPoolCareChanging(string value)
		{
			base.AddActionLog("PoolCare", this.PoolCare, value, ActionType.Update);
		}
		private void OnPoolCareChanged()
		{
			base.CommitActionLog("PoolCare");
		}
		/// <summary>
		/// The name string must match the property spelling SeparateThermostate exactly, including
		/// its spelling as it stands.
		/// </summary>
		private void OnSeparateThermostateChanging(string value)
		{
			base.AddActionLog("SeparateThermostate", this.SeparateThermostate, value, ActionType.Update);
		}
		private void OnSeparateThermostateChanged()
		{
			base.CommitActionLog("SeparateThermostate");
		}
		private void OnACUnitsChanging(string value)
		{
			base.AddActionLog("ACUnits", this.ACUnits, value, ActionType.Update);
		}
		private void OnACUnitsChanged()
		{
			base.CommitActionLog("ACUnits");
		}
		private void OnAirFilterChanging(string value)
		{
			base.AddActionLog("AirFilter", this.AirFilter, value, ActionType.Update);
		}
		private void OnAirFilterChanged()
		{
			base.CommitActionLog("AirFilter");
		}
		private void OnAlarmSystemChanging(string value)
		{
			base.AddActionLog("AlarmSystem", this.AlarmSystem, value, ActionType.Update);
		}
		private void OnAlarmSystemChanged()
		{
			base.CommitActionLog("AlarmSystem");
		}
		private void OnAwningChanging(string value)
		{
			base.AddActionLog("Awning", this.Awning, value, ActionType.Update);
		}
		private void OnAwningChanged()
		{
			base.CommitActionLog("Awning");
		}
		private void OnCeilingFanChanging(string value)
		{
			base.AddActionLog("CeilingFan", this.CeilingFan, value, ActionType.Update);
		}
		private void OnCeilingFanChanged()
		{
			base.CommitActionLog("CeilingFan");
		}
		private void OnCentralVacuumChanging(string value)
		{
			base.AddActionLog("CentralVacuum", this.CentralVacuum, value, ActionType.Update);
		}
		private void OnCentralVacuumChanged()
		{
			base.CommitActionLog("CentralVacuum");
		}
		private void OnChandelierChanging(string value)
		{
			base.AddActionLog("Chandelier", this.Chandelier, value, ActionType.Update);
		}
		private void OnChandelierChanged()
		{
			base.CommitActionLog("Chandelier");
		}
		private void OnConvectionOvenChanging(string value)
		{
			base.AddActionLog("ConvectionOven", this.ConvectionOven, value, ActionType.Update);
		}
		private void OnConvectionOvenChanged()
		{
			base.CommitActionLog("ConvectionOven");
		}
		private void OnDisposalChanging(string value)
		{
			base.AddActionLog("Disposal", this.Disposal, value, ActionType.Update);
		}
		private void OnDisposalChanged()
		{
			base.CommitActionLog("Disposal");
		}
		private void OnDoorHardwareChanging(string value)
		{
			base.AddActionLog("DoorHardware", this.DoorHardware, value, ActionType.Update);
		}
		private void OnDoorHardwareChanged()
		{
			base.CommitActionLog("DoorHardware");
		}
		private void OnEntertainCabinetChanging(string value)
		{
			base.AddActionLog("EntertainCabinet", this.EntertainCabinet, value, ActionType.Update);
		}
		private void OnEntertainCabinetChanged()
		{
			base.CommitActionLog("EntertainCabinet");
		}
		private void OnFireplaceEquipmentChanging(string value)
		{
			base.AddActionLog("FireplaceEquipment", this.FireplaceEquipment, value, ActionType.Update);
		}
		private void OnFireplaceEquipmentChanged()
		{
			base.CommitActionLog("FireplaceEquipment");
		}
		private void OnFlatScrnTVBracketChanging(string value)
		{
			base.AddActionLog("FlatScrnTVBracket", this.FlatScrnTVBracket, value, ActionType.Update);
		}
		private void OnFlatScrnTVBracketChanged()
		{
			base.CommitActionLog("FlatScrnTVBracket");
		}
		private void OnFreezerChanging(string value)
		{
			base.AddActionLog("Freezer", this.Freezer, value, ActionType.Update);
		}
		private void OnFreezerChanged()
		{
			base.CommitActionLog("Freezer");
		}
		/// <summary>
		/// From here down the pattern does not change: each hook pair serves one string column of
		/// NVarChar(50).
		/// </summary>
		private void OnGarageDoorOpenerChanging(string value)
		{
			base.AddActionLog("GarageDoorOpener", this.GarageDoorOpener, value, ActionType.Update);
		}
		private void OnGarageDoorOpenerChanged()
		{
			base.CommitActionLog("GarageDoorOpener");
		}
		private void OnGarageRemotesChanging(string value)
		{
			base.AddActionLog("GarageRemotes", this.GarageRemotes, value, ActionType.Update);
		}
		private void OnGarageRemotesChanged()
		{
			base.CommitActionLog("GarageRemotes");
		}
		private void OnIntercomChanging(string value)
		{
			base.AddActionLog("Intercom", this.Intercom, value, ActionType.Update);
		}
		private void OnIntercomChanged()
		{
			base.CommitActionLog("Intercom");
		}
		private void OnLightFixtureChanging(string value)
		{
			base.AddActionLog("LightFixture", this.LightFixture, value, ActionType.Update);
		}
		private void OnLightFixtureChanged()
		{
			base.CommitActionLog("LightFixture");
		}
		private void OnMailboxChanging(string value)
		{
			base.AddActionLog("Mailbox", this.Mailbox, value, ActionType.Update);
		}
		private void OnMailboxChanged()
		{
			base.CommitActionLog("Mailbox");
		}
		private void OnMicrowaveChanging(string value)
		{
			base.AddActionLog("Microwave", this.Microwave, value, ActionType.Update);
		}
		private void OnMicrowaveChanged()
		{
			base.CommitActionLog("Microwave");
		}
		private void OnPoolEquipCoverChanging(string value)
		{
			base.AddActionLog("PoolEquipCover", this.PoolEquipCover, value, ActionType.Update);
		}
		private void OnPoolEquipCoverChanged()
		{
			base.CommitActionLog("PoolEquipCover");
		}
		private void OnRangeChanging(string value)
		{
			base.AddActionLog("Range", this.Range, value, ActionType.Update);
		}
		private void OnRangeChanged()
		{
			base.CommitActionLog("Range");
		}
		private void OnSateliteDishChanging(string value)
		{
			base.AddActionLog("SateliteDish", this.SateliteDish, value, ActionType.Update);
		}
		private void OnSateliteDishChanged()
		{
			base.CommitActionLog("SateliteDish");
		}
		private void OnScreensChanging(string value)
		{
			base.AddActionLog("Screens", this.Screens, value, ActionType.Update);
		}
		private void OnScreensChanged()
		{
			base.CommitActionLog("Screens");
		}
		private void OnShadesBlindsChanging(string value)
		{
			base.AddActionLog("ShadesBlinds", this.ShadesBlinds, value, ActionType.Update);
		}
		/// <summary>
		/// This is the last hook pair. A new mapped column needs its own pair with matching name
		/// strings, plus a setter that calls them in the same order as the others.
		/// </summary>
		private void OnShadesBlindsChanged()
		{
			base.CommitActionLog("ShadesBlinds");
		}
		#endregion

		/// <summary>
		/// Used both by callers and by LINQ to SQL when it creates instances for query results.
		/// </summary>
		public Utility()
		{
			// Resets the reference to empty, so a new Utility starts with no Aux, and MeteringId
			// can be set freely until Metering is assigned or loaded.
			this._metering = default(EntityRef<Aux>);
			// Called last, so the hook sees every field already initialized.
			OnCreated();
		}
		
		/// <summary>
		/// The database generates the key (IsDbGenerated), and AutoSync.OnInsert copies it back
		/// into _id after an insert. UpdateCheck.Never keeps the key out of the optimistic
		/// concurrency check, while the other columns use the default check against their original
		/// values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="UtilityID", Storage="_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this._id;
			}
			set
			{
				// Equal values return at once with no log entry and no event. For example, setting
				// Id to 5 when it is already 5 does nothing.
				if ((this._id != value))
				{
					// The order matters. The hook must read the old value before the write,
					// SendPropertyChanging must fire while the field still holds it so a change
					// tracker can capture the original, and the Changed side runs only after the
					// new value is in place.
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}

		/// <summary>
		/// The Bit column maps to bool?, so a NULL in the database reads as null, not false.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hasCoolingSystem", DbType="Bit")]
		public System.Nullable<bool> HasCoolingSystem
		{
			get
			{
				return this._hasCoolingSystem;
			}
			set
			{
				// Uses the lifted comparison: null != false is true, so moving from null to false
				// is logged, while null to null is not.
				if ((this._hasCoolingSystem != value))
				{
					this.OnHasCoolingSystemChanging(value);
					this.SendPropertyChanging();
					this._hasCoolingSystem = value;
					this.SendPropertyChanged("HasCoolingSystem");
					this.OnHasCoolingSystemChanged();
				}
			}
		}
		
		/// <summary>
		/// The setter does not check the string's length against the NVarChar(150) column size.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_coolingType", DbType="NVarChar(150)")]
		public string CoolingType
		{
			get
			{
				return this._coolingType;
			}
			set
			{
				if ((this._coolingType != value))
				{
					this.OnCoolingTypeChanging(value);
					this.SendPropertyChanging();
					this._coolingType = value;
					this.SendPropertyChanged("CoolingType");
					this.OnCoolingTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_coolingTypeFuel", DbType="NVarChar(150)")]
		public string CoolingTypeFuel
		{
			get
			{
				return this._coolingTypeFuel;
			}
			set
			{
				if ((this._coolingTypeFuel != value))
				{
					this.OnCoolingTypeFuelChanging(value);
					this.SendPropertyChanging();
					this._coolingTypeFuel = value;
					this.SendPropertyChanged("CoolingTypeFuel");
					this.OnCoolingTypeFuelChanged();
				}
			}
		}
		
		/// <summary>
		/// Maps to a Bit column like HasCoolingSystem and follows the same null, false and true
		/// rules.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hasHeatingSystem", DbType="Bit")]
		public System.Nullable<bool> HasHeatingSystem
		{
			get
			{
				return this._hasHeatingSystem;
			}
			set
			{
				if ((this._hasHeatingSystem != value))
				{
					this.OnHasHeatingSystemChanging(value);
					this.SendPropertyChanging();
					this._hasHeatingSystem = value;
					this.SendPropertyChanged("HasHeatingSystem");
					this.OnHasHeatingSystemChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_heatingType", DbType="NVarChar(150)")]
		public string HeatingType
		{
			get
			{
				return this._heatingType;
			}
			set
			{
				if ((this._heatingType != value))
				{
					this.OnHeatingTypeChanging(value);
					this.SendPropertyChanging();
					this._heatingType = value;
					this.SendPropertyChanged("HeatingType");
					this.OnHeatingTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_heatingTypeFuel", DbType="NVarChar(150)")]
		public string HeatingTypeFuel
		{
			get
			{
				return this._heatingTypeFuel;
			}
			set
			{
				if ((this._heatingTypeFuel != value))
				{
					this.OnHeatingTypeFuelChanging(value);
					this.SendPropertyChanging();
					this._heatingTypeFuel = value;
					this.SendPropertyChanged("HeatingTypeFuel");
					this.OnHeatingTypeFuelChanged();
				}
			}
		}
		
		/// <summary>
		/// The column and property names differ here: SQL uses WaterHeating, while code, the log
		/// and PropertyChanged use WaterHeatingId.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="WaterHeating", Storage="_waterHeatingId", DbType="Int")]
		public System.Nullable<int> WaterHeatingId
		{
			get
			{
				return this._waterHeatingId;
			}
			set
			{
				if ((this._waterHeatingId != value))
				{
					this.OnWaterHeatingIdChanging(value);
					this.SendPropertyChanging();
					this._waterHeatingId = value;
					this.SendPropertyChanged("WaterHeatingId");
					this.OnWaterHeatingIdChanged();
				}
			}
		}
		
		/// <summary>
		/// Sewer and Water map to the widest text columns in this entity, NVarChar(250).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sewer", DbType="NVarChar(250)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_water", DbType="NVarChar(250)")]
		public string Water
		{
			get
			{
				return this._water;
			}
			set
			{
				if ((this._water != value))
				{
					this.OnWaterChanging(value);
					this.SendPropertyChanging();
					this._water = value;
					this.SendPropertyChanged("Water");
					this.OnWaterChanged();
				}
			}
		}
		
		/// <summary>
		/// Column "Metering" holds the key of the associated Aux row. It is also the ThisKey of the
		/// Metering association below, so it can be changed from either side, but only through
		/// Metering once that reference has been loaded or assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="Metering", Storage="_meteringId", DbType="Int")]
		public System.Nullable<int> MeteringId
		{
			get
			{
				return this._meteringId;
			}
			set
			{
				if ((this._meteringId != value))
				{
					// Throws before any hook or event runs, so a rejected assignment leaves the
					// key, the log and any listeners untouched.
					if (this._metering.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnMeteringIdChanging(value);
					this.SendPropertyChanging();
					this._meteringId = value;
					this.SendPropertyChanged("MeteringId");
					this.OnMeteringIdChanged();
				}
			}
		}
		
		/// <summary>
		/// The appliance and fixture columns from here on use NVarChar(50) unless their attribute
		/// says otherwise.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_windowUnits", DbType="NVarChar(50)")]
		public string WindowUnits
		{
			get
			{
				return this._windowUnits;
			}
			set
			{
				if ((this._windowUnits != value))
				{
					this.OnWindowUnitsChanging(value);
					this.SendPropertyChanging();
					this._windowUnits = value;
					this.SendPropertyChanged("WindowUnits");
					this.OnWindowUnitsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_stove", DbType="NVarChar(50)")]
		public string Stove
		{
			get
			{
				return this._stove;
			}
			set
			{
				if ((this._stove != value))
				{
					this.OnStoveChanging(value);
					this.SendPropertyChanging();
					this._stove = value;
					this.SendPropertyChanged("Stove");
					this.OnStoveChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_refrigerator", DbType="NVarChar(50)")]
		public string Refrigerator
		{
			get
			{
				return this._refrigerator;
			}
			set
			{
				if ((this._refrigerator != value))
				{
					this.OnRefrigeratorChanging(value);
					this.SendPropertyChanging();
					this._refrigerator = value;
					this.SendPropertyChanged("Refrigerator");
					this.OnRefrigeratorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dishWasher", DbType="NVarChar(50)")]
		public string DishWasher
		{
			get
			{
				return this._dishWasher;
			}
			set
			{
				if ((this._dishWasher != value))
				{
					this.OnDishWasherChanging(value);
					this.SendPropertyChanging();
					this._dishWasher = value;
					this.SendPropertyChanged("DishWasher");
					this.OnDishWasherChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_dryer", DbType="NVarChar(50)")]
		public string Dryer
		{
			get
			{
				return this._dryer;
			}
			set
			{
				if ((this._dryer != value))
				{
					this.OnDryerChanging(value);
					this.SendPropertyChanging();
					this._dryer = value;
					this.SendPropertyChanged("Dryer");
					this.OnDryerChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_washer", DbType="NVarChar(50)")]
		public string Washer
		{
			get
			{
				return this._washer;
			}
			set
			{
				if ((this._washer != value))
				{
					this.OnWasherChanging(value);
					this.SendPropertyChanging();
					this._washer = value;
					this.SendPropertyChanged("Washer");
					this.OnWasherChanged();
				}
			}
		}
		
		/// <summary>
		/// A plain Int column. The setter accepts any int, including zero or negative counts, as
		/// well as null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_heatingZones", DbType="Int")]
		public System.Nullable<int> HeatingZones
		{
			get
			{
				return this._heatingZones;
			}
			set
			{
				if ((this._heatingZones != value))
				{
					this.OnHeatingZonesChanging(value);
					this.SendPropertyChanging();
					this._heatingZones = value;
					this.SendPropertyChanged("HeatingZones");
					this.OnHeatingZonesChanged();
				}
			}
		}
		
		/// <summary>
		/// Storage points at _sepHwWater while the property is named SepHwHeater. LINQ to SQL
		/// resolves Storage by member name, so renaming the field means updating this string as
		/// well.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sepHwWater", DbType="NVarChar(100)")]
		public string SepHwHeater
		{
			get
			{
				return this._sepHwWater;
			}
			set
			{
				if ((this._sepHwWater != value))
				{
					this.OnSepHwHeaterChanging(value);
					this.SendPropertyChanging();
					this._sepHwWater = value;
					this.SendPropertyChanged("SepHwHeater");
					this.OnSepHwHeaterChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_electric", DbType="NVarChar(50)")]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_gas", DbType="NVarChar(50)")]
		public string Gas
		{
			get
			{
				return this._gas;
			}
			set
			{
				if ((this._gas != value))
				{
					this.OnGasChanging(value);
					this.SendPropertyChanging();
					this._gas = value;
					this.SendPropertyChanged("Gas");
					this.OnGasChanged();
				}
			}
		}
		
		/// <summary>
		/// Maps to an NVarChar(20) column, narrower than the appliance columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_well", DbType="NVarChar(20)")]
		public string Well
		{
			get
			{
				return this._well;
			}
			set
			{
				if ((this._well != value))
				{
					this.OnWellChanging(value);
					this.SendPropertyChanging();
					this._well = value;
					this.SendPropertyChanged("Well");
					this.OnWellChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_garbageRemoval", DbType="NVarChar(100)")]
		public string GarbageRemoval
		{
			get
			{
				return this._garbageRemoval;
			}
			set
			{
				if ((this._garbageRemoval != value))
				{
					this.OnGarbageRemovalChanging(value);
					this.SendPropertyChanging();
					this._garbageRemoval = value;
					this.SendPropertyChanged("GarbageRemoval");
					this.OnGarbageRemovalChanged();
				}
			}
		}
		
		/// <summary>
		/// GroundCare, PoolCare and SeparateThermostate map to the narrowest text columns,
		/// NVarChar(10).
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_groundCare", DbType="NVarChar(10)")]
		public string GroundCare
		{
			get
			{
				return this._groundCare;
			}
			set
			{
				if ((this._groundCare != value))
				{
					this.OnGroundCareChanging(value);
					this.SendPropertyChanging();
					this._groundCare = value;
					this.SendPropertyChanged("GroundCare");
					this.OnGroundCareChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_poolCare", DbType="NVarChar(10)")]
		public string PoolCare
		{
			get
			{
				return this._poolCare;
			}
			set
			{
				if ((this._poolCare != value))
				{
					this.OnPoolCareChanging(value);
					this.SendPropertyChanging();
					this._poolCare = value;
					this.SendPropertyChanged("PoolCare");
					this.OnPoolCareChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_separateThermostate", DbType="NVarChar(10)")]
		public string SeparateThermostate
		{
			get
			{
				return this._separateThermostate;
			}
			set
			{
				if ((this._separateThermostate != value))
				{
					this.OnSeparateThermostateChanging(value);
					this.SendPropertyChanging();
					this._separateThermostate = value;
					this.SendPropertyChanged("SeparateThermostate");
					this.OnSeparateThermostateChanged();
				}
			}
		}
		
		/// <summary>
		/// The backing field is _aCUnits, with a lowercase a; the Storage string must keep that
		/// spelling.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_aCUnits", DbType="NVarChar(50)")]
		public string ACUnits
		{
			get
			{
				return this._aCUnits;
			}
			set
			{
				if ((this._aCUnits != value))
				{
					this.OnACUnitsChanging(value);
					this.SendPropertyChanging();
					this._aCUnits = value;
					this.SendPropertyChanged("ACUnits");
					this.OnACUnitsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_airFilter", DbType="NVarChar(50)")]
		public string AirFilter
		{
			get
			{
				return this._airFilter;
			}
			set
			{
				if ((this._airFilter != value))
				{
					this.OnAirFilterChanging(value);
					this.SendPropertyChanging();
					this._airFilter = value;
					this.SendPropertyChanged("AirFilter");
					this.OnAirFilterChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_alarmSystem", DbType="NVarChar(50)")]
		public string AlarmSystem
		{
			get
			{
				return this._alarmSystem;
			}
			set
			{
				if ((this._alarmSystem != value))
				{
					this.OnAlarmSystemChanging(value);
					this.SendPropertyChanging();
					this._alarmSystem = value;
					this.SendPropertyChanged("AlarmSystem");
					this.OnAlarmSystemChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_awning", DbType="NVarChar(50)")]
		public string Awning
		{
			get
			{
				return this._awning;
			}
			set
			{
				if ((this._awning != value))
				{
					this.OnAwningChanging(value);
					this.SendPropertyChanging();
					this._awning = value;
					this.SendPropertyChanged("Awning");
					this.OnAwningChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ceilingFan", DbType="NVarChar(50)")]
		public string CeilingFan
		{
			get
			{
				return this._ceilingFan;
			}
			set
			{
				if ((this._ceilingFan != value))
				{
					this.OnCeilingFanChanging(value);
					this.SendPropertyChanging();
					this._ceilingFan = value;
					this.SendPropertyChanged("CeilingFan");
					this.OnCeilingFanChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_centralVacuum", DbType="NVarChar(50)")]
		public string CentralVacuum
		{
			get
			{
				return this._centralVacuum;
			}
			set
			{
				if ((this._centralVacuum != value))
				{
					this.OnCentralVacuumChanging(value);
					this.SendPropertyChanging();
					this._centralVacuum = value;
					this.SendPropertyChanged("CentralVacuum");
					this.OnCentralVacuumChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_chandelier", DbType="NVarChar(50)")]
		public string Chandelier
		{
			get
			{
				return this._chandelier;
			}
			set
			{
				if ((this._chandelier != value))
				{
					this.OnChandelierChanging(value);
					this.SendPropertyChanging();
					this._chandelier = value;
					this.SendPropertyChanged("Chandelier");
					this.OnChandelierChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_convectionOven", DbType="NVarChar(50)")]
		public string ConvectionOven
		{
			get
			{
				return this._convectionOven;
			}
			set
			{
				if ((this._convectionOven != value))
				{
					this.OnConvectionOvenChanging(value);
					this.SendPropertyChanging();
					this._convectionOven = value;
					this.SendPropertyChanged("ConvectionOven");
					this.OnConvectionOvenChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_disposal", DbType="NVarChar(50)")]
		public string Disposal
		{
			get
			{
				return this._disposal;
			}
			set
			{
				if ((this._disposal != value))
				{
					this.OnDisposalChanging(value);
					this.SendPropertyChanging();
					this._disposal = value;
					this.SendPropertyChanged("Disposal");
					this.OnDisposalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_doorHardware", DbType="NVarChar(50)")]
		public string DoorHardware
		{
			get
			{
				return this._doorHardware;
			}
			set
			{
				if ((this._doorHardware != value))
				{
					this.OnDoorHardwareChanging(value);
					this.SendPropertyChanging();
					this._doorHardware = value;
					this.SendPropertyChanged("DoorHardware");
					this.OnDoorHardwareChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_entertainCabinet", DbType="NVarChar(50)")]
		public string EntertainCabinet
		{
			get
			{
				return this._entertainCabinet;
			}
			set
			{
				if ((this._entertainCabinet != value))
				{
					this.OnEntertainCabinetChanging(value);
					this.SendPropertyChanging();
					this._entertainCabinet = value;
					this.SendPropertyChanged("EntertainCabinet");
					this.OnEntertainCabinetChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fireplaceEquipment", DbType="NVarChar(50)")]
		public string FireplaceEquipment
		{
			get
			{
				return this._fireplaceEquipment;
			}
			set
			{
				if ((this._fireplaceEquipment != value))
				{
					this.OnFireplaceEquipmentChanging(value);
					this.SendPropertyChanging();
					this._fireplaceEquipment = value;
					this.SendPropertyChanged("FireplaceEquipment");
					this.OnFireplaceEquipmentChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_flatScrnTVBracket", DbType="NVarChar(50)")]
		public string FlatScrnTVBracket
		{
			get
			{
				return this._flatScrnTVBracket;
			}
			set
			{
				if ((this._flatScrnTVBracket != value))
				{
					this.OnFlatScrnTVBracketChanging(value);
					this.SendPropertyChanging();
					this._flatScrnTVBracket = value;
					this.SendPropertyChanged("FlatScrnTVBracket");
					this.OnFlatScrnTVBracketChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_freezer", DbType="NVarChar(50)")]
		public string Freezer
		{
			get
			{
				return this._freezer;
			}
			set
			{
				if ((this._freezer != value))
				{
					this.OnFreezerChanging(value);
					this.SendPropertyChanging();
					this._freezer = value;
					this.SendPropertyChanged("Freezer");
					this.OnFreezerChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_garageDoorOpener", DbType="NVarChar(50)")]
		public string GarageDoorOpener
		{
			get
			{
				return this._garageDoorOpener;
			}
			set
			{
				if ((this._garageDoorOpener != value))
				{
					this.OnGarageDoorOpenerChanging(value);
					this.SendPropertyChanging();
					this._garageDoorOpener = value;
					this.SendPropertyChanged("GarageDoorOpener");
					this.OnGarageDoorOpenerChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_garageRemotes", DbType="NVarChar(50)")]
		public string GarageRemotes
		{
			get
			{
				return this._garageRemotes;
			}
			set
			{
				if ((this._garageRemotes != value))
				{
					this.OnGarageRemotesChanging(value);
					this.SendPropertyChanging();
					this._garageRemotes = value;
					this.SendPropertyChanged("GarageRemotes");
					this.OnGarageRemotesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_intercom", DbType="NVarChar(50)")]
		public string Intercom
		{
			get
			{
				return this._intercom;
			}
			set
			{
				if ((this._intercom != value))
				{
					this.OnIntercomChanging(value);
					this.SendPropertyChanging();
					this._intercom = value;
					this.SendPropertyChanged("Intercom");
					this.OnIntercomChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_lightFixture", DbType="NVarChar(50)")]
		public string LightFixture
		{
			get
			{
				return this._lightFixture;
			}
			set
			{
				if ((this._lightFixture != value))
				{
					this.OnLightFixtureChanging(value);
					this.SendPropertyChanging();
					this._lightFixture = value;
					this.SendPropertyChanged("LightFixture");
					this.OnLightFixtureChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mailbox", DbType="NVarChar(50)")]
		public string Mailbox
		{
			get
			{
				return this._mailbox;
			}
			set
			{
				if ((this._mailbox != value))
				{
					this.OnMailboxChanging(value);
					this.SendPropertyChanging();
					this._mailbox = value;
					this.SendPropertyChanged("Mailbox");
					this.OnMailboxChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_microwave", DbType="NVarChar(50)")]
		public string Microwave
		{
			get
			{
				return this._microwave;
			}
			set
			{
				if ((this._microwave != value))
				{
					this.OnMicrowaveChanging(value);
					this.SendPropertyChanging();
					this._microwave = value;
					this.SendPropertyChanged("Microwave");
					this.OnMicrowaveChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_poolEquipCover", DbType="NVarChar(50)")]
		public string PoolEquipCover
		{
			get
			{
				return this._poolEquipCover;
			}
			set
			{
				if ((this._poolEquipCover != value))
				{
					this.OnPoolEquipCoverChanging(value);
					this.SendPropertyChanging();
					this._poolEquipCover = value;
					this.SendPropertyChanged("PoolEquipCover");
					this.OnPoolEquipCoverChanged();
				}
			}
		}
		
		/// <summary>
		/// The property named Range maps to a column of the same name and behaves like the other
		/// string columns.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_range", DbType="NVarChar(50)")]
		public string Range
		{
			get
			{
				return this._range;
			}
			set
			{
				if ((this._range != value))
				{
					this.OnRangeChanging(value);
					this.SendPropertyChanging();
					this._range = value;
					this.SendPropertyChanged("Range");
					this.OnRangeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sateliteDish", DbType="NVarChar(50)")]
		public string SateliteDish
		{
			get
			{
				return this._sateliteDish;
			}
			set
			{
				if ((this._sateliteDish != value))
				{
					this.OnSateliteDishChanging(value);
					this.SendPropertyChanging();
					this._sateliteDish = value;
					this.SendPropertyChanged("SateliteDish");
					this.OnSateliteDishChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_screens", DbType="NVarChar(50)")]
		public string Screens
		{
			get
			{
				return this._screens;
			}
			set
			{
				if ((this._screens != value))
				{
					this.OnScreensChanging(value);
					this.SendPropertyChanging();
					this._screens = value;
					this.SendPropertyChanged("Screens");
					this.OnScreensChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_shadesBlinds", DbType="NVarChar(50)")]
		public string ShadesBlinds
		{
			get
			{
				return this._shadesBlinds;
			}
			set
			{
				if ((this._shadesBlinds != value))
				{
					this.OnShadesBlindsChanging(value);
					this.SendPropertyChanging();
					this._shadesBlinds = value;
					this.SendPropertyChanged("ShadesBlinds");
					this.OnShadesBlindsChanged();
				}
			}
		}
		
		/// <summary>
		/// The foreign-key side of Aux_Utility: MeteringId on this row is matched against Id on
		/// Aux. This class holds the key column, and Aux holds the Meterings collection of
		/// dependent rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Aux_Utility", Storage="_metering", ThisKey="MeteringId", OtherKey="Id", IsForeignKey=true)]
		public Aux Metering
		{
			get
			{
				// On an entity that a DataContext has loaded, reading Entity can trigger a
				// deferred load of the related Aux row.
				return this._metering.Entity;
			}
			set
			{
				// Captured before anything changes so the old parent can be detached below.
				// Reading Entity here may itself load the reference.
				Aux previousValue = this._metering.Entity;
				// The second test lets an assignment run when the reference was never loaded or
				// assigned, even if the value equals the current one. For example, setting null on
				// a fresh Utility still marks the reference as assigned and resets MeteringId to
				// null, after which the MeteringId setter throws on any different value.
				if (((previousValue != value) 
							|| (this._metering.HasLoadedOrAssignedValue == false)))
				{
					// Only one PropertyChanging fires for the whole swap, and it uses the shared
					// empty-name event args.
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this row is removed from the old
						// parent's Meterings, so the old link is already gone when that collection
						// changes.
						this._metering.Entity = null;
						previousValue.Meterings.Remove(this);
					}
					this._metering.Entity = value;
					if ((value != null))
					{
						// The new parent's Meterings receives this row before the key is copied
						// from value.Id.
						value.Meterings.Add(this);
						// Written to the field, not through MeteringId, so the MeteringId hooks,
						// the action log and a MeteringId PropertyChanged all stay silent; only
						// Metering is announced below.
						this._meteringId = value.Id;
					}
					else
					{
						// Clearing the reference also clears the key, so a later submit writes
						// NULL to the Metering column.
						this._meteringId = default(Nullable<int>);
					}
					this.SendPropertyChanged("Metering");
				}
			}
		}
		
		/// <summary>
		/// Raised before any mapped value or the Metering reference changes. A DataContext that
		/// tracks this entity relies on it to capture original values.
		/// </summary>
		public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after a change, with the property's name, or with Metering for reference swaps.
		/// </summary>
		public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Virtual, so a derived class can extend or replace how notifications are raised. With no
		/// subscriber it does nothing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Creates a new event args object for each call. Names must match the property names
		/// exactly, because listeners look properties up by them.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Internal, so only code in this assembly can trigger it. It hands the current Id to
		/// SetObjectId first and then calls AddLogsToCurrentTransaction.
		/// </summary>
		internal void Save()
        {
            // For a new row, Id is 0 until the insert syncs the generated key back, so calling
            // Save before the insert passes 0 here.
            this.SetObjectId(this.Id);

            // Runs after SetObjectId, so the id has already been handed over before the logs are
            // added.
            this.AddLogsToCurrentTransaction();
        }
	}
}
#pragma warning restore 1591
