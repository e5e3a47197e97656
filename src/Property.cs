/*
 * Maps one row of dbo.Properties to an object for LINQ to SQL, and reports edits both to the data
 * context and to the action log inherited from ActionLogBase. Most column setters follow one
 * sequence: compare with the stored value, call an On...Changing hook that passes the field name,
 * old value and new value to AddActionLog, raise PropertyChanging, write the backing field, raise
 * PropertyChanged, then call an On...Changed hook that calls CommitActionLog with the same name.
 * Foreign-key columns are paired with EntityRef fields, and the AreaTotal setter also keeps the
 * other side's Properties collection and its own key in step. Save passes the id and pending logs
 * to the base class, then calls Save on each related entity that is not null. The remaining
 * helpers count or list the rooms of the associated Building.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Reflection;
using System.Data.Linq.SqlClient;
using System.ComponentModel;


namespace ralmeVio.Data.Entities
{
	/// <summary>
	/// The table mapping and the Column attributes below drive how LINQ to SQL reads and writes
	/// this type. Because every mapping names a Storage field, LINQ to SQL fills the private fields
	/// directly when it loads rows. As a result, the logging hooks and change events run only for
	/// assignments made through the public properties. They do not run for values that come from
	/// the database.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Properties")]
	public class Property : ralmeVio.Log.DAO.ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, ralmeVio.DataCore.IIdentifier<int>
	{

		/// <summary>
		/// Filled by the database on insert. Until the row is inserted it holds the int default of
		/// 0.
		/// </summary>
		private int _Id;

		private System.Nullable<int> _BuildingId;

		/// <summary>
		/// Holds the rowversion bytes that LINQ to SQL uses as this row's version for optimistic
		/// concurrency.
		/// </summary>
		private System.Data.Linq.Binary _PropertyModificationTimestamp;

		/// <summary>
		/// This key is not nullable, unlike the other foreign keys here. A new Property therefore
		/// starts at 0, which OnPropertyTypeIdChanged treats as "no type".
		/// </summary>
		private int _PropertyTypeId;

		private System.Nullable<int> _PropertySubTypeId;

		private System.Nullable<int> _AddressId;

		private System.Nullable<int> _AreaTotalId;

		private string _MLSAreaMajor;

		private string _MLSAreaMinor;

		private System.Nullable<int> _OwnerId;

		private System.Nullable<int> _OccupantId;

		private string _Laundry;

		private System.Nullable<bool> _AreAnimalsPermitted;

		private System.Nullable<bool> _IsDepositRequired;

		private string _AnimalPolicyPermittedTypes;

		private System.Nullable<decimal> _AnimalPolicyWeightLimit;

		private System.Nullable<decimal> _AnimalPolicyPetDepositAmount;

		private System.Nullable<decimal> _AnimalPolicyPetAdditionalFee;

		private System.Nullable<CurrencyPeriod> _AnimalPolicyPetAdditionalFeeCurrencyPeriod;

		private System.Nullable<double> _GeographicDataLatitude;

		private System.Nullable<double> _GeographicDataLongitude;

		private string _GeographicDataElevation;

		private string _GeographicDataMapCoordinate;

		private string _GeographicDataDirections;

		private string _GeographicDataSource;

		private string _GeographicDataAccuracy;

		private string _GeographicDataUrl;

		private string _GeographicDataCrossStreet;

		private string _GeographicDataFloodPlain;

		private System.Nullable<int> _GeographicDataExposure;

		private string _ParcelAccess;

		private string _PresentUse;

		private string _ComplexBuildingType;

		private System.Nullable<int> _ComplexUnitsTotal;

		private string _ComplexBuildingName;

		private string _ComplexComplexFeatures;

		private string _ResourceHyperlinks;

		private string _PropertyView;

		private System.Nullable<int> _CommunityId;

		private System.Nullable<int> _LotId;

		private System.Nullable<int> _TotalBeds;

		private System.Nullable<int> _TotalBaths;

		private System.Nullable<int> _FullBaths;

		private System.Nullable<int> _HalfBaths;

		/// <summary>
		/// Backs PriceAnnualTax. The field name and the property name differ, so a search for one
		/// will not find the other.
		/// </summary>
		private System.Nullable<decimal> _annualTax;

		private string _typeSale;

		private System.Nullable<int> _numberOfFamilies;

		private string _detachedAttached;

		private string _typeOwnership;

		private string _modelName;

		private string _occupancy;

		private System.Nullable<int> _numberOfUnits;

		/// <summary>
		/// Backs PropertyTypeOther, which is mapped to the database column named PropertyType. That
		/// column is a free-text value, separate from the PropertyType association that is reached
		/// through PropertyTypeId.
		/// </summary>
		private string _propertyTypeOther;
 
		private string _subwayStations;
 
		private string _subwayLines;
 
		private string _busStops;

		/// <summary>
		/// Each EntityRef holds one related entity and pairs with the nullable Id field of the same
		/// stem. Once one of them has been loaded or assigned, LINQ to SQL treats the related
		/// object as the source of the relationship.
		/// </summary>
		private EntityRef<Building> _Building;

		private EntityRef<Community> _Community;

		private EntityRef<ContactablePerson> _Owner;

		private EntityRef<ContactablePerson> _Occupant;

		private EntityRef<Lot> _Lot;

		private EntityRef<PropertySubType> _PropertySubType;

		private EntityRef<PropertyType> _PropertyType;

		private EntityRef<Address> _Address;

		/// <summary>
		/// This is the only reference whose setter also updates its key field (_AreaTotalId) and
		/// the other side's Properties collection.
		/// </summary>
		private EntityRef<AreaTotal> _AreaTotal;



    #region Extensibility Method Definitions
    /// <summary>
    /// Called at the end of the constructor. It does nothing, so construction has no side effects
    /// beyond the EntityRef defaults.
    /// </summary>
    private void OnCreated()
    {
    }
    private void OnBuildingIdChanging(System.Nullable<int> value)
    {
        // Runs before the field is overwritten, so BuildingId still returns the old value here.
        // For example, going from 4 to 9 logs ("BuildingId", 4, 9, Update). The same shape repeats
        // in every Changing hook below.
        AddActionLog("BuildingId", BuildingId, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnBuildingIdChanged()
    {
        // Runs after the new value is stored and after PropertyChanged has been raised.
        // CommitActionLog receives the same field name that AddActionLog received, so the names in
        // each Changing/Changed pair must match.
        CommitActionLog("BuildingId");
    }
    private void OnPropertyModificationTimestampChanging(System.Data.Linq.Binary value)
    {
        // Timestamp values come from the database. Loads write the storage field directly, so this
        // hook fires only if code assigns PropertyModificationTimestamp itself.
        AddActionLog("PropertyModificationTimestamp", PropertyModificationTimestamp, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnPropertyModificationTimestampChanged()
    {
        CommitActionLog("PropertyModificationTimestamp");
    }
    private void OnPropertyTypeIdChanging(int value)
    {
        // PropertyTypeId is an int rather than int?, so the old value logged when the first type
        // is set is 0, not null.
        AddActionLog("PropertyTypeId", PropertyTypeId, value, ralmeVio.Log.ActionType.Update);
    }
    /// <summary>
    /// Unlike the other Changed hooks, this one does more than commit a log. It also resolves the
    /// new key into the PropertyType association before the log is committed.
    /// </summary>
    private void OnPropertyTypeIdChanged()
    {
        // A value of 0 is the non-nullable default and means "no type". In that case the lookup is
        // skipped and whatever PropertyType already holds is left unchanged.
        if (PropertyTypeId != 0)
        {
            // Assigning through the PropertyType property raises that property's own
            // PropertyChanging and PropertyChanged. A single change to PropertyTypeId therefore
            // produces two pairs of notifications. For example, 0 → 2 fetches the type with id 2
            // and stores it in _PropertyType.
            this.PropertyType = ralmeVio.Data.Entities.PropertyType.GetByPropertyTypeId(PropertyTypeId);
        }
        // The commit happens after the association is updated. Any listener that reacts to the
        // commit will see both the new key and the new PropertyType.
        CommitActionLog("PropertyTypeId");
    }
    private void OnAddressIdChanging(System.Nullable<int> value)
    {
        AddActionLog("AddressId", AddressId, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnAddressIdChanged()
    {
        CommitActionLog("AddressId");
    }
    private void OnAreaTotalIdChanging(System.Nullable<int> value)
    {
        AddActionLog("AreaTotalId", AreaTotalId, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnAreaTotalIdChanged()
    {
        CommitActionLog("AreaTotalId");
    }
    private void OnMLSAreaMajorChanging(string value)
    {
        AddActionLog("MLSAreaMajor", MLSAreaMajor, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnMLSAreaMajorChanged()
    {
        CommitActionLog("MLSAreaMajor");
    }
    private void OnMLSAreaMinorChanging(string value)
    {
        AddActionLog("MLSAreaMinor", MLSAreaMinor, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnMLSAreaMinorChanged()
    {
        CommitActionLog("MLSAreaMinor");
    }
    private void OnOwnerIdChanging(System.Nullable<int> value)
    {
        AddActionLog("OwnerId", OwnerId, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnOwnerIdChanged()
    {
        CommitActionLog("OwnerId");
    }
    private void OnOccupantIdChanging(System.Nullable<int> value)
    {
        AddActionLog("OccupantId", OccupantId, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnOccupantIdChanged()
    {
        CommitActionLog("OccupantId");
    }
    private void OnLaundryChanging(string value)
    {
        AddActionLog("Laundry", Laundry, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnLaundryChanged()
    {
        CommitActionLog("Laundry");
    }
    private void OnAreAnimalsPermittedChanging(System.Nullable<bool> value)
    {
        AddActionLog("AreAnimalsPermitted", AreAnimalsPermitted, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnAreAnimalsPermittedChanged()
    {
        CommitActionLog("AreAnimalsPermitted");
    }
    private void OnIsDepositRequiredChanging(System.Nullable<bool> value)
    {
        AddActionLog("IsDepositRequired", IsDepositRequired, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnIsDepositRequiredChanged()
    {
        CommitActionLog("IsDepositRequired");
    }
    private void OnAnimalPolicyPermittedTypesChanging(string value)
    {
        AddActionLog("AnimalPolicyPermittedTypes", AnimalPolicyPermittedTypes, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnAnimalPolicyPermittedTypesChanged()
    {
        CommitActionLog("AnimalPolicyPermittedTypes");
    }
    private void OnAnimalPolicyWeightLimitChanging(System.Nullable<decimal> value)
    {
        // Old and new decimals are passed as nullables. Clearing a weight limit of 20 logs (20,
        // null), and setting one for the first time logs (null, value).
        AddActionLog("AnimalPolicyWeightLimit", AnimalPolicyWeightLimit, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnAnimalPolicyWeightLimitChanged()
    {
        CommitActionLog("AnimalPolicyWeightLimit");
    }
    private void OnAnimalPolicyPetDepositAmountChanging(System.Nullable<decimal> value)
    {
        AddActionLog("AnimalPolicyPetDepositAmount", AnimalPolicyPetDepositAmount, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnAnimalPolicyPetDepositAmountChanged()
    {
        CommitActionLog("AnimalPolicyPetDepositAmount");
    }
    private void OnAnimalPolicyPetAdditionalFeeChanging(System.Nullable<decimal> value)
    {
        AddActionLog("AnimalPolicyPetAdditionalFee", AnimalPolicyPetAdditionalFee, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnAnimalPolicyPetAdditionalFeeChanged()
    {
        CommitActionLog("AnimalPolicyPetAdditionalFee");
    }
    private void OnAnimalPolicyPetAdditionalFeeCurrencyPeriodChanging(System.Nullable<CurrencyPeriod> value)
    {
        AddActionLog("AnimalPolicyPetAdditionalFeeCurrencyPeriod", AnimalPolicyPetAdditionalFeeCurrencyPeriod, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnAnimalPolicyPetAdditionalFeeCurrencyPeriodChanged()
    {
        CommitActionLog("AnimalPolicyPetAdditionalFeeCurrencyPeriod");
    }
    private void OnGeographicDataLatitudeChanging(System.Nullable<double> value)
    {
        AddActionLog("GeographicDataLatitude", GeographicDataLatitude, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnGeographicDataLatitudeChanged()
    {
        CommitActionLog("GeographicDataLatitude");
    }
    private void OnGeographicDataLongitudeChanging(System.Nullable<double> value)
    {
        AddActionLog("GeographicDataLongitude", GeographicDataLongitude, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnGeographicDataLongitudeChanged()
    {
        CommitActionLog("GeographicDataLongitude");
    }
    private void OnGeographicDataElevationChanging(string value)
    {
        AddActionLog("GeographicDataElevation", GeographicDataElevation, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnGeographicDataElevationChanged()
    {
        CommitActionLog("GeographicDataElevation");
    }
    private void OnGeographicDataMapCoordinateChanging(string value)
    {
        AddActionLog("GeographicDataMapCoordinate", GeographicDataMapCoordinate, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnGeographicDataMapCoordinateChanged()
    {
        CommitActionLog("GeographicDataMapCoordinate");
    }
    private void OnGeographicDataDirectionsChanging(string value)
    {
        AddActionLog("GeographicDataDirections", GeographicDataDirections, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnGeographicDataDirectionsChanged()
    {
        CommitActionLog("GeographicDataDirections");
    }
    private void OnGeographicDataSourceChanging(string value)
    {
        AddActionLog("GeographicDataSource", GeographicDataSource, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnGeographicDataSourceChanged()
    {
        CommitActionLog("GeographicDataSource");
    }
    private void OnGeographicDataAccuracyChanging(string value)
    {
        AddActionLog("GeographicDataAccuracy", GeographicDataAccuracy, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnGeographicDataAccuracyChanged()
    {
        CommitActionLog("GeographicDataAccuracy");
    }
    private void OnGeographicDataUrlChanging(string value)
    {
        AddActionLog("GeographicDataUrl", GeographicDataUrl, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnGeographicDataUrlChanged()
    {
        CommitActionLog("GeographicDataUrl");
    }
    private void OnGeographicDataCrossStreetChanging(string value)
    {
        AddActionLog("GeographicDataCrossStreet", GeographicDataCrossStreet, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnGeographicDataCrossStreetChanged()
    {
        CommitActionLog("GeographicDataCrossStreet");
    }
    private void OnGeographicDataFloodPlainChanging(string value)
    {
        AddActionLog("GeographicDataFloodPlain", GeographicDataFloodPlain, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnGeographicDataFloodPlainChanged()
    {
        CommitActionLog("GeographicDataFloodPlain");
    }
    private void OnParcelAccessChanging(string value)
    {
        AddActionLog("ParcelAccess", ParcelAccess, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnParcelAccessChanged()
    {
        CommitActionLog("ParcelAccess");
    }
    private void OnPresentUseChanging(string value)
    {
        AddActionLog("PresentUse", PresentUse, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnPresentUseChanged()
    {
        CommitActionLog("PresentUse");
    }
    private void OnComplexBuildingTypeChanging(string value)
    {
        AddActionLog("ComplexBuildingType", ComplexBuildingType, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnComplexBuildingTypeChanged()
    {
        CommitActionLog("ComplexBuildingType");
    }
    private void OnComplexUnitsTotalChanging(System.Nullable<int> value)
    {
        AddActionLog("ComplexUnitsTotal", ComplexUnitsTotal, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnComplexUnitsTotalChanged()
    {
        CommitActionLog("ComplexUnitsTotal");
    }
    private void OnComplexBuildingNameChanging(string value)
    {
        AddActionLog("ComplexBuildingName", ComplexBuildingName, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnComplexBuildingNameChanged()
    {
        CommitActionLog("ComplexBuildingName");
    }
    private void OnComplexComplexFeaturesChanging(string value)
    {
        AddActionLog("ComplexComplexFeatures", ComplexComplexFeatures, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnComplexComplexFeaturesChanged()
    {
        CommitActionLog("ComplexComplexFeatures");
    }
    private void OnResourceHyperlinksChanging(string value)
    {
        AddActionLog("ResourceHyperlinks", ResourceHyperlinks, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnResourceHyperlinksChanged()
    {
        CommitActionLog("ResourceHyperlinks");
    }
    private void OnPropertyViewChanging(string value)
    {
        AddActionLog("PropertyView", PropertyView, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnPropertyViewChanged()
    {
        CommitActionLog("PropertyView");
    }
    private void OnCommunityIdChanging(System.Nullable<int> value)
    {
        AddActionLog("CommunityId", CommunityId, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnCommunityIdChanged()
    {
        CommitActionLog("CommunityId");
    }
    private void OnLotIdChanging(System.Nullable<int> value)
    {
        AddActionLog("LotId", LotId, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnLotIdChanged()
    {
        CommitActionLog("LotId");
    }
    private void OnTotalBedsChanging(System.Nullable<int> value)
    {
        AddActionLog("TotalBeds", TotalBeds, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnTotalBedsChanged()
    {
        CommitActionLog("TotalBeds");
    }
    private void OnTotalBathsChanging(System.Nullable<int> value)
    {
        AddActionLog("TotalBaths", TotalBaths, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnTotalBathsChanged()
    {
        CommitActionLog("TotalBaths");
    }
    /// <summary>
    /// The log name is "PriceAnnualTax", not the field name _annualTax. It matches the property
    /// name used in SendPropertyChanged.
    /// </summary>
    private void OnPriceAnnualTaxChanging(System.Nullable<decimal> value)
    {
        AddActionLog("PriceAnnualTax", PriceAnnualTax, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnPriceAnnualTaxChanged()
    {
        CommitActionLog("PriceAnnualTax");
    }
    private void OnTypeSaleChanging(string value)
    {
        // The old value is read through the getter just as in the other hooks. The this. prefix
        // does not change behaviour.
        AddActionLog("TypeSale", this.TypeSale, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnTypeSaleChanged()
    {
        CommitActionLog("TypeSale");
    }
    private void OnNumberOfFamiliesChanging(System.Nullable<int> value)
    {
        AddActionLog("NumberOfFamilies", NumberOfFamilies, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnNumberOfFamiliesChanged()
    {
        CommitActionLog("NumberOfFamilies");
    }
    private void OnDetachedAttachedChanging(string value)
    {
        AddActionLog("DetachedAttached", DetachedAttached, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnDetachedAttachedChanged()
    {
        CommitActionLog("DetachedAttached");
    }
    private void OnTypeOwnershipChanging(string value)
    {
        AddActionLog("TypeOwnership", this.TypeOwnership, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnTypeOwnershipChanged()
    {
        CommitActionLog("TypeOwnership");
    }
    private void OnModelNameChanging(string value)
    {
        AddActionLog("ModelName", ModelName, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnModelNameChanged()
    {
        CommitActionLog("ModelName");
    }
    private void OnOccupancyChanging(string value)
    {
        AddActionLog("Occupancy", Occupancy, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnOccupancyChanged()
    {
        CommitActionLog("Occupancy");
    }
    private void OnNumberOfUnitsChanging(System.Nullable<int> value)
    {
        AddActionLog("NumberOfUnits", NumberOfUnits, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnNumberOfUnitsChanged()
    {
        CommitActionLog("NumberOfUnits");
    }
    private void OnPropertyTypeOtherChanging(string value)
    {
        // Logged under the property name PropertyTypeOther even though the database column is
        // named PropertyType.
        AddActionLog("PropertyTypeOther", this.PropertyTypeOther, value, ralmeVio.Log.ActionType.Update);
    }
    private void OnPropertyTypeOtherChanged()
    {
        CommitActionLog("PropertyTypeOther");
    }
    #endregion
		
		/// <summary>
		/// EntityRef is a struct. Assigning default leaves each reference empty with
		/// HasLoadedOrAssignedValue false, which is the state in which the BuildingId and
		/// AreaTotalId setters accept direct key changes.
		/// </summary>
		public Property()
		{ 
			this._Building = default(EntityRef<Building>);
			this._Community = default(EntityRef<Community>);
			this._Owner = default(EntityRef<ContactablePerson>);
			this._Occupant = default(EntityRef<ContactablePerson>);
			this._Lot = default(EntityRef<Lot>);
			this._PropertySubType = default(EntityRef<PropertySubType>);
			this._PropertyType = default(EntityRef<PropertyType>);
			this._Address = default(EntityRef<Address>);
			this._AreaTotal = default(EntityRef<AreaTotal>);
			// Called last so that any future logic in OnCreated sees the references already reset.
			OnCreated();
		}

		/// <summary>
		/// The database generates the key. AutoSync.OnInsert makes LINQ to SQL read it back after
		/// insert, and UpdateCheck.Never leaves it out of update conflict checks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="PropertyID", Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Setting Id does not call the logging hooks, so id assignments never reach the
				// action log. The data context is still notified through the PropertyChanging and
				// PropertyChanged events.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// The column name is not given, so it maps to a column named BuildingId.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BuildingId", DbType="Int")]
		public System.Nullable<int> BuildingId
		{
			get
			{
				return this._BuildingId;
			}
			set
			{
				// Lifted nullable comparison: null to null counts as equal and does nothing, while
				// null to 5 counts as a change.
				if ((this._BuildingId != value))
				{
					// Once Building has been loaded or assigned, the key can no longer be changed
					// directly. The exception is thrown before any hook or event runs, so nothing
					// is logged. To move the property, assign Building instead.
					if (this._Building.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					// The hook runs before SendPropertyChanging, so AddActionLog is called even if
					// a PropertyChanging listener later throws.
					this.OnBuildingIdChanging(value);
					// LINQ to SQL listens to PropertyChanging to capture the original state before
					// a field changes. This call must therefore come before the field is written
					// in every setter.
					this.SendPropertyChanging();
					this._BuildingId = value;
					this.SendPropertyChanged("BuildingId");
					this.OnBuildingIdChanged();
				}
			}
		}
		
		/// <summary>
		/// AutoSync.Always refreshes this value from the database after both insert and update.
		/// IsVersion makes it the column LINQ to SQL compares when it checks for conflicting
		/// updates.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PropertyModificationTimestamp", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary PropertyModificationTimestamp
		{
			get
			{
				return this._PropertyModificationTimestamp;
			}
			set
			{
				if ((this._PropertyModificationTimestamp != value))
				{
					this.OnPropertyModificationTimestampChanging(value);
					this.SendPropertyChanging();
					this._PropertyModificationTimestamp = value;
					this.SendPropertyChanged("PropertyModificationTimestamp");
					this.OnPropertyModificationTimestampChanged();
				}
			}
		}
		
		/// <summary>
		/// Unlike BuildingId, this setter does not check whether PropertyType is already loaded.
		/// Instead, OnPropertyTypeIdChanged reassigns the association to match the new key.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="PropertyTypeID", Storage="_PropertyTypeId", DbType="Int NOT NULL")]
		public int PropertyTypeId
		{
			get
			{
				return this._PropertyTypeId;
			}
			set
			{
				if ((this._PropertyTypeId != value))
				{
					this.OnPropertyTypeIdChanging(value);
					this.SendPropertyChanging();
					this._PropertyTypeId = value;
					this.SendPropertyChanged("PropertyTypeId");
					this.OnPropertyTypeIdChanged();
				}
			}
		}

		/// <summary>
		/// Has no logging hooks, so changes to the subtype key are not recorded in the action log.
		/// The PropertySubType reference is also not refreshed here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name = "PropertySubTypeID", Storage = "_PropertySubTypeId", DbType = "Int")]
		public System.Nullable<int> PropertySubTypeId
		{
			get
			{
				return this._PropertySubTypeId;
			}
			set
			{
				if ((this._PropertySubTypeId != value))
				{
					this.SendPropertyChanging();
					this._PropertySubTypeId = value;
					this.SendPropertyChanged("PropertySubTypeId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="AddressID", Storage="_AddressId", DbType="Int")]
		public System.Nullable<int> AddressId
		{
			get
			{
				return this._AddressId;
			}
			set
			{
				if ((this._AddressId != value))
				{
					this.OnAddressIdChanging(value);
					this.SendPropertyChanging();
					this._AddressId = value;
					this.SendPropertyChanged("AddressId");
					this.OnAddressIdChanged();
				}
			}
		}
		
		/// <summary>
		/// Follows the same guard as BuildingId. Once AreaTotal has been loaded or assigned, change
		/// the area total through the AreaTotal property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AreaTotalId", DbType="Int")]
		public System.Nullable<int> AreaTotalId
		{
			get
			{
				return this._AreaTotalId;
			}
			set
			{
				if ((this._AreaTotalId != value))
				{
					if (this._AreaTotal.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnAreaTotalIdChanging(value);
					this.SendPropertyChanging();
					this._AreaTotalId = value;
					this.SendPropertyChanged("AreaTotalId");
					this.OnAreaTotalIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MLSAreaMajor", DbType="NVarChar(50)")]
		public string MLSAreaMajor
		{
			get
			{
				return this._MLSAreaMajor;
			}
			set
			{
				// String != compares contents ordinally. "Garden" to "garden" is a change and is
				// logged, and so is null to "", because null and the empty string are different
				// values.
				if ((this._MLSAreaMajor != value))
				{
					this.OnMLSAreaMajorChanging(value);
					this.SendPropertyChanging();
					this._MLSAreaMajor = value;
					this.SendPropertyChanged("MLSAreaMajor");
					this.OnMLSAreaMajorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MLSAreaMinor", DbType="NVarChar(50)")]
		public string MLSAreaMinor
		{
			get
			{
				return this._MLSAreaMinor;
			}
			set
			{
				if ((this._MLSAreaMinor != value))
				{
					this.OnMLSAreaMinorChanging(value);
					this.SendPropertyChanging();
					this._MLSAreaMinor = value;
					this.SendPropertyChanged("MLSAreaMinor");
					this.OnMLSAreaMinorChanged();
				}
			}
		}
		
		/// <summary>
		/// OwnerId and OccupantId have no guard for an already-loaded reference. Changing either
		/// key leaves the Owner or Occupant reference as it was.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="OwnerID", Storage="_OwnerId", DbType="Int")]
		public System.Nullable<int> OwnerId
		{
			get
			{
				return this._OwnerId;
			}
			set
			{
				if ((this._OwnerId != value))
				{
					this.OnOwnerIdChanging(value);
					this.SendPropertyChanging();
					this._OwnerId = value;
					this.SendPropertyChanged("OwnerId");
					this.OnOwnerIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="OccupantID", Storage="_OccupantId", DbType="Int")]
		public System.Nullable<int> OccupantId
		{
			get
			{
				return this._OccupantId;
			}
			set
			{
				if ((this._OccupantId != value))
				{
					this.OnOccupantIdChanging(value);
					this.SendPropertyChanging();
					this._OccupantId = value;
					this.SendPropertyChanged("OccupantId");
					this.OnOccupantIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Laundry", DbType="NVarChar(50)")]
		public string Laundry
		{
			get
			{
				return this._Laundry;
			}
			set
			{
				if ((this._Laundry != value))
				{
					this.OnLaundryChanging(value);
					this.SendPropertyChanging();
					this._Laundry = value;
					this.SendPropertyChanged("Laundry");
					this.OnLaundryChanged();
				}
			}
		}
		
		/// <summary>
		/// AP_ columns hold the animal policy. Both flags are three-state: true, false, or null
		/// when the policy was never filled in.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="AP_AnimalsPermitted", Storage="_AreAnimalsPermitted", DbType="Bit")]
		public System.Nullable<bool> AreAnimalsPermitted
		{
			get
			{
				return this._AreAnimalsPermitted;
			}
			set
			{
				if ((this._AreAnimalsPermitted != value))
				{
					this.OnAreAnimalsPermittedChanging(value);
					this.SendPropertyChanging();
					this._AreAnimalsPermitted = value;
					this.SendPropertyChanged("AreAnimalsPermitted");
					this.OnAreAnimalsPermittedChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="AP_DepositRequired", Storage="_IsDepositRequired", DbType="Bit")]
		public System.Nullable<bool> IsDepositRequired
		{
			get
			{
				return this._IsDepositRequired;
			}
			set
			{
				if ((this._IsDepositRequired != value))
				{
					this.OnIsDepositRequiredChanging(value);
					this.SendPropertyChanging();
					this._IsDepositRequired = value;
					this.SendPropertyChanged("IsDepositRequired");
					this.OnIsDepositRequiredChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="AP_PermittedTypes", Storage="_AnimalPolicyPermittedTypes", DbType="NVarChar(50)")]
		public string AnimalPolicyPermittedTypes
		{
			get
			{
				return this._AnimalPolicyPermittedTypes;
			}
			set
			{
				if ((this._AnimalPolicyPermittedTypes != value))
				{
					this.OnAnimalPolicyPermittedTypesChanging(value);
					this.SendPropertyChanging();
					this._AnimalPolicyPermittedTypes = value;
					this.SendPropertyChanged("AnimalPolicyPermittedTypes");
					this.OnAnimalPolicyPermittedTypesChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,0) keeps no digits after the decimal point, so a value such as 12.5 cannot be
		/// stored with its fraction.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="AP_WeightLimit", Storage="_AnimalPolicyWeightLimit", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> AnimalPolicyWeightLimit
		{
			get
			{
				return this._AnimalPolicyWeightLimit;
			}
			set
			{
				// Decimal equality ignores scale: 20m and 20.00m are equal, so assigning 20.00
				// over 20 skips the hooks and events.
				if ((this._AnimalPolicyWeightLimit != value))
				{
					this.OnAnimalPolicyWeightLimitChanging(value);
					this.SendPropertyChanging();
					this._AnimalPolicyWeightLimit = value;
					this.SendPropertyChanged("AnimalPolicyWeightLimit");
					this.OnAnimalPolicyWeightLimitChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="AP_PetDepositAmount", Storage="_AnimalPolicyPetDepositAmount", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> AnimalPolicyPetDepositAmount
		{
			get
			{
				return this._AnimalPolicyPetDepositAmount;
			}
			set
			{
				if ((this._AnimalPolicyPetDepositAmount != value))
				{
					this.OnAnimalPolicyPetDepositAmountChanging(value);
					this.SendPropertyChanging();
					this._AnimalPolicyPetDepositAmount = value;
					this.SendPropertyChanged("AnimalPolicyPetDepositAmount");
					this.OnAnimalPolicyPetDepositAmountChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="AP_PetAdditionalFee", Storage="_AnimalPolicyPetAdditionalFee", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> AnimalPolicyPetAdditionalFee
		{
			get
			{
				return this._AnimalPolicyPetAdditionalFee;
			}
			set
			{
				if ((this._AnimalPolicyPetAdditionalFee != value))
				{
					this.OnAnimalPolicyPetAdditionalFeeChanging(value);
					this.SendPropertyChanging();
					this._AnimalPolicyPetAdditionalFee = value;
					this.SendPropertyChanged("AnimalPolicyPetAdditionalFee");
					this.OnAnimalPolicyPetAdditionalFeeChanged();
				}
			}
		}
		
		/// <summary>
		/// The enum is stored as its underlying int value; null when no period is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="AP_PAF_CurrencyPeriod", Storage="_AnimalPolicyPetAdditionalFeeCurrencyPeriod", DbType="Int", CanBeNull = true)]
		public System.Nullable<CurrencyPeriod> AnimalPolicyPetAdditionalFeeCurrencyPeriod
		{
			get
			{
				return this._AnimalPolicyPetAdditionalFeeCurrencyPeriod;
			}
			set
			{
				if ((this._AnimalPolicyPetAdditionalFeeCurrencyPeriod != value))
				{
					this.OnAnimalPolicyPetAdditionalFeeCurrencyPeriodChanging(value);
					this.SendPropertyChanging();
					this._AnimalPolicyPetAdditionalFeeCurrencyPeriod = value;
					this.SendPropertyChanged("AnimalPolicyPetAdditionalFeeCurrencyPeriod");
					this.OnAnimalPolicyPetAdditionalFeeCurrencyPeriodChanged();
				}
			}
		}
		
		/// <summary>
		/// GD_ columns hold location data. Latitude and longitude are stored as SQL Float, which
		/// maps to double.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="GD_Latitude", Storage="_GeographicDataLatitude", DbType="Float")]
		public System.Nullable<double> GeographicDataLatitude
		{
			get
			{
				return this._GeographicDataLatitude;
			}
			set
			{
				// Lifted double comparison treats NaN as unequal to everything, including NaN.
				// Assigning NaN over NaN therefore runs the hooks and events every time.
				if ((this._GeographicDataLatitude != value))
				{
					this.OnGeographicDataLatitudeChanging(value);
					this.SendPropertyChanging();
					this._GeographicDataLatitude = value;
					this.SendPropertyChanged("GeographicDataLatitude");
					this.OnGeographicDataLatitudeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="GD_Longitude", Storage="_GeographicDataLongitude", DbType="Float")]
		public System.Nullable<double> GeographicDataLongitude
		{
			get
			{
				return this._GeographicDataLongitude;
			}
			set
			{
				if ((this._GeographicDataLongitude != value))
				{
					this.OnGeographicDataLongitudeChanging(value);
					this.SendPropertyChanging();
					this._GeographicDataLongitude = value;
					this.SendPropertyChanged("GeographicDataLongitude");
					this.OnGeographicDataLongitudeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="GD_Elevation", Storage="_GeographicDataElevation", DbType="NVarChar(50)")]
		public string GeographicDataElevation
		{
			get
			{
				return this._GeographicDataElevation;
			}
			set
			{
				if ((this._GeographicDataElevation != value))
				{
					this.OnGeographicDataElevationChanging(value);
					this.SendPropertyChanging();
					this._GeographicDataElevation = value;
					this.SendPropertyChanged("GeographicDataElevation");
					this.OnGeographicDataElevationChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="GD_MapCoordinate", Storage="_GeographicDataMapCoordinate", DbType="NVarChar(50)")]
		public string GeographicDataMapCoordinate
		{
			get
			{
				return this._GeographicDataMapCoordinate;
			}
			set
			{
				if ((this._GeographicDataMapCoordinate != value))
				{
					this.OnGeographicDataMapCoordinateChanging(value);
					this.SendPropertyChanging();
					this._GeographicDataMapCoordinate = value;
					this.SendPropertyChanged("GeographicDataMapCoordinate");
					this.OnGeographicDataMapCoordinateChanged();
				}
			}
		}
		
		/// <summary>
		/// This is the longest text column here at 350 characters. Most of the other strings are
		/// limited to 50.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="GD_Directions", Storage="_GeographicDataDirections", DbType="NVarChar(350)")]
		public string GeographicDataDirections
		{
			get
			{
				return this._GeographicDataDirections;
			}
			set
			{
				if ((this._GeographicDataDirections != value))
				{
					this.OnGeographicDataDirectionsChanging(value);
					this.SendPropertyChanging();
					this._GeographicDataDirections = value;
					this.SendPropertyChanged("GeographicDataDirections");
					this.OnGeographicDataDirectionsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="GD_Source", Storage="_GeographicDataSource", DbType="NVarChar(50)")]
		public string GeographicDataSource
		{
			get
			{
				return this._GeographicDataSource;
			}
			set
			{
				if ((this._GeographicDataSource != value))
				{
					this.OnGeographicDataSourceChanging(value);
					this.SendPropertyChanging();
					this._GeographicDataSource = value;
					this.SendPropertyChanged("GeographicDataSource");
					this.OnGeographicDataSourceChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="GD_Accuracy", Storage="_GeographicDataAccuracy", DbType="NVarChar(50)")]
		public string GeographicDataAccuracy
		{
			get
			{
				return this._GeographicDataAccuracy;
			}
			set
			{
				if ((this._GeographicDataAccuracy != value))
				{
					this.OnGeographicDataAccuracyChanging(value);
					this.SendPropertyChanging();
					this._GeographicDataAccuracy = value;
					this.SendPropertyChanged("GeographicDataAccuracy");
					this.OnGeographicDataAccuracyChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="GD_Url", Storage="_GeographicDataUrl", DbType="NVarChar(256)")]
		public string GeographicDataUrl
		{
			get
			{
				return this._GeographicDataUrl;
			}
			set
			{
				if ((this._GeographicDataUrl != value))
				{
					this.OnGeographicDataUrlChanging(value);
					this.SendPropertyChanging();
					this._GeographicDataUrl = value;
					this.SendPropertyChanged("GeographicDataUrl");
					this.OnGeographicDataUrlChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="GD_CrossStreet", Storage="_GeographicDataCrossStreet", DbType="NVarChar(50)")]
		public string GeographicDataCrossStreet
		{
			get
			{
				return this._GeographicDataCrossStreet;
			}
			set
			{
				if ((this._GeographicDataCrossStreet != value))
				{
					this.OnGeographicDataCrossStreetChanging(value);
					this.SendPropertyChanging();
					this._GeographicDataCrossStreet = value;
					this.SendPropertyChanged("GeographicDataCrossStreet");
					this.OnGeographicDataCrossStreetChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="GD_FloodPlain", Storage="_GeographicDataFloodPlain", DbType="NVarChar(50)")]
		public string GeographicDataFloodPlain
		{
			get
			{
				return this._GeographicDataFloodPlain;
			}
			set
			{
				if ((this._GeographicDataFloodPlain != value))
				{
					this.OnGeographicDataFloodPlainChanging(value);
					this.SendPropertyChanging();
					this._GeographicDataFloodPlain = value;
					this.SendPropertyChanged("GeographicDataFloodPlain");
					this.OnGeographicDataFloodPlainChanged();
				}
			}
		}
		
		/// <summary>
		/// One of several columns whose setter skips the logging hooks, along with
		/// PropertySubTypeId, FullBaths, HalfBaths, SubwayStations, SubwayLines and BusStops.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="GD_Exposure", Storage="_GeographicDataExposure", DbType="Int")]
		public System.Nullable<int> GeographicDataExposure
		{
			get
			{
				return this._GeographicDataExposure;
			}
			set
			{
				if ((this._GeographicDataExposure != value))
				{
					this.SendPropertyChanging();
					this._GeographicDataExposure = value;
					this.SendPropertyChanged("GeographicDataExposure");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ParcelAccess", DbType="NVarChar(50)")]
		public string ParcelAccess
		{
			get
			{
				return this._ParcelAccess;
			}
			set
			{
				if ((this._ParcelAccess != value))
				{
					this.OnParcelAccessChanging(value);
					this.SendPropertyChanging();
					this._ParcelAccess = value;
					this.SendPropertyChanged("ParcelAccess");
					this.OnParcelAccessChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PresentUse", DbType="NVarChar(50)")]
		public string PresentUse
		{
			get
			{
				return this._PresentUse;
			}
			set
			{
				if ((this._PresentUse != value))
				{
					this.OnPresentUseChanging(value);
					this.SendPropertyChanging();
					this._PresentUse = value;
					this.SendPropertyChanged("PresentUse");
					this.OnPresentUseChanged();
				}
			}
		}
		
		/// <summary>
		/// C_ columns describe the complex the property belongs to.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="C_BuildingType", Storage="_ComplexBuildingType", DbType="NVarChar(100)")]
		public string ComplexBuildingType
		{
			get
			{
				return this._ComplexBuildingType;
			}
			set
			{
				if ((this._ComplexBuildingType != value))
				{
					this.OnComplexBuildingTypeChanging(value);
					this.SendPropertyChanging();
					this._ComplexBuildingType = value;
					this.SendPropertyChanged("ComplexBuildingType");
					this.OnComplexBuildingTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="C_UnitsTotal", Storage="_ComplexUnitsTotal", DbType="Int")]
		public System.Nullable<int> ComplexUnitsTotal
		{
			get
			{
				return this._ComplexUnitsTotal;
			}
			set
			{
				if ((this._ComplexUnitsTotal != value))
				{
					this.OnComplexUnitsTotalChanging(value);
					this.SendPropertyChanging();
					this._ComplexUnitsTotal = value;
					this.SendPropertyChanged("ComplexUnitsTotal");
					this.OnComplexUnitsTotalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="C_BuildingName", Storage="_ComplexBuildingName", DbType="NVarChar(50)")]
		public string ComplexBuildingName
		{
			get
			{
				return this._ComplexBuildingName;
			}
			set
			{
				if ((this._ComplexBuildingName != value))
				{
					this.OnComplexBuildingNameChanging(value);
					this.SendPropertyChanging();
					this._ComplexBuildingName = value;
					this.SendPropertyChanged("ComplexBuildingName");
					this.OnComplexBuildingNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="C_ComplexFeatures", Storage="_ComplexComplexFeatures", DbType="NVarChar(50)")]
		public string ComplexComplexFeatures
		{
			get
			{
				return this._ComplexComplexFeatures;
			}
			set
			{
				if ((this._ComplexComplexFeatures != value))
				{
					this.OnComplexComplexFeaturesChanging(value);
					this.SendPropertyChanging();
					this._ComplexComplexFeatures = value;
					this.SendPropertyChanged("ComplexComplexFeatures");
					this.OnComplexComplexFeaturesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ResourceHyperlinks", DbType="NVarChar(256)")]
		public string ResourceHyperlinks
		{
			get
			{
				return this._ResourceHyperlinks;
			}
			set
			{
				if ((this._ResourceHyperlinks != value))
				{
					this.OnResourceHyperlinksChanging(value);
					this.SendPropertyChanging();
					this._ResourceHyperlinks = value;
					this.SendPropertyChanged("ResourceHyperlinks");
					this.OnResourceHyperlinksChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PropertyView", DbType="NVarChar(50)")]
		public string PropertyView
		{
			get
			{
				return this._PropertyView;
			}
			set
			{
				if ((this._PropertyView != value))
				{
					this.OnPropertyViewChanging(value);
					this.SendPropertyChanging();
					this._PropertyView = value;
					this.SendPropertyChanged("PropertyView");
					this.OnPropertyViewChanged();
				}
			}
		}
		
		/// <summary>
		/// CommunityId and LotId have no loaded-reference guard. They log their change but do not
		/// touch the Community or Lot reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CommunityID", Storage="_CommunityId", DbType="Int")]
		public System.Nullable<int> CommunityId
		{
			get
			{
				return this._CommunityId;
			}
			set
			{
				if ((this._CommunityId != value))
				{
					this.OnCommunityIdChanging(value);
					this.SendPropertyChanging();
					this._CommunityId = value;
					this.SendPropertyChanged("CommunityId");
					this.OnCommunityIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="LotID", Storage="_LotId", DbType="Int")]
		public System.Nullable<int> LotId
		{
			get
			{
				return this._LotId;
			}
			set
			{
				if ((this._LotId != value))
				{
					this.OnLotIdChanging(value);
					this.SendPropertyChanging();
					this._LotId = value;
					this.SendPropertyChanged("LotId");
					this.OnLotIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalBeds", DbType="Int")]
		public System.Nullable<int> TotalBeds
		{
			get
			{
				return this._TotalBeds;
			}
			set
			{
				// Example: TotalBeds 3 → 4 logs ("TotalBeds", 3, 4, Update), stores 4, raises both
				// events, then commits. Setting 4 again changes nothing.
				if ((this._TotalBeds != value))
				{
					this.OnTotalBedsChanging(value);
					this.SendPropertyChanging();
					this._TotalBeds = value;
					this.SendPropertyChanged("TotalBeds");
					this.OnTotalBedsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TotalBaths", DbType="Int")]
		public System.Nullable<int> TotalBaths
		{
			get
			{
				return this._TotalBaths;
			}
			set
			{
				if ((this._TotalBaths != value))
				{
					this.OnTotalBathsChanging(value);
					this.SendPropertyChanging();
					this._TotalBaths = value;
					this.SendPropertyChanged("TotalBaths");
					this.OnTotalBathsChanged();
				}
			}
		}
		
		/// <summary>
		/// The stored FullBaths and HalfBaths values are separate from TotalFullBaths and
		/// TotalHalfBaths further down, which are counted from Building.Rooms. Nothing in this type
		/// keeps the two in step.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FullBaths", DbType="Int")]
		public System.Nullable<int> FullBaths
		{
			get
			{
				return this._FullBaths;
			}
			set
			{
				if ((this._FullBaths != value))
				{
					this.SendPropertyChanging();
					this._FullBaths = value;
					this.SendPropertyChanged("FullBaths");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HalfBaths", DbType="Int")]
		public System.Nullable<int> HalfBaths
		{
			get
			{
				return this._HalfBaths;
			}
			set
			{
				if ((this._HalfBaths != value))
				{
					this.SendPropertyChanging();
					this._HalfBaths = value;
					this.SendPropertyChanged("HalfBaths");
				}
			}
		}

		/// <summary>
		/// From here down, the columns use UpdateCheck.Never, so their values are left out of the
		/// conflict check when LINQ to SQL updates the row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_annualTax", DbType = "Money", UpdateCheck = UpdateCheck.Never)]
		public decimal? PriceAnnualTax
		{
			get
			{
				return this._annualTax;
			}
			set
			{
				if (_annualTax != value)
				{
					OnPriceAnnualTaxChanging(value);
					SendPropertyChanging();
					_annualTax = value;
					SendPropertyChanged("PriceAnnualTax");
					OnPriceAnnualTaxChanged();
				}
			}
		}

		/// <summary>
		/// The column name is not given, so it maps to a column named after the storage field
		/// rather than after the property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_typeSale", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
		public string TypeSale
		{
			get
			{
				return this._typeSale;
			}
			set
			{
				if (_typeSale != value)
				{
					OnTypeSaleChanging(value);
					SendPropertyChanging();
					_typeSale = value;
					SendPropertyChanged("TypeSale");
					OnTypeSaleChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_numberOfFamilies", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? NumberOfFamilies
		{
			get
			{
				return this._numberOfFamilies;
			}
			set
			{
				if (_numberOfFamilies != value)
				{
					OnNumberOfFamiliesChanging(value);
					SendPropertyChanging();
					_numberOfFamilies = value;
					SendPropertyChanged("NumberOfFamilies");
					OnNumberOfFamiliesChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_detachedAttached", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
		public string DetachedAttached
		{
			get
			{
				return this._detachedAttached;
			}
			set
			{
				if (_detachedAttached != value)
				{
					OnDetachedAttachedChanging(value);
					SendPropertyChanging();
					_detachedAttached = value;
					SendPropertyChanged("DetachedAttached");
					OnDetachedAttachedChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_typeOwnership", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
		public string TypeOwnership
		{
			get
			{
				return this._typeOwnership;
			}
			set
			{
				if (_typeOwnership != value)
				{
					OnTypeOwnershipChanging(value);
					SendPropertyChanging();
					_typeOwnership = value;
					SendPropertyChanged("TypeOwnership");
					OnTypeOwnershipChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_modelName", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
		public string ModelName
		{
			get
			{
				return this._modelName;
			}
			set
			{
				if (_modelName != value)
				{
					OnModelNameChanging(value);
					SendPropertyChanging();
					_modelName = value;
					SendPropertyChanged("ModelName");
					OnModelNameChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_occupancy", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
		public string Occupancy
		{
			get
			{
				return this._occupancy;
			}
			set
			{
				if (_occupancy != value)
				{
					OnOccupancyChanging(value);
					SendPropertyChanging();
					_occupancy = value;
					SendPropertyChanged("Occupancy");
					OnOccupancyChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_numberOfUnits", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? NumberOfUnits
		{
			get
			{
				return this._numberOfUnits;
			}
			set
			{
				if (_numberOfUnits != value)
				{
					OnNumberOfUnitsChanging(value);
					SendPropertyChanging();
					_numberOfUnits = value;
					SendPropertyChanged("NumberOfUnits");
					OnNumberOfUnitsChanged();
				}
			}
		}

		/// <summary>
		/// Name="PropertyType" maps this text to that column. The PropertyType association is
		/// separate and is keyed through PropertyTypeId.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_propertyTypeOther", Name="PropertyType", DbType = "NVarChar(20)", UpdateCheck = UpdateCheck.Never)]
		public string PropertyTypeOther
		{
			get
			{
				return this._propertyTypeOther;
			}
			set
			{
				if (_propertyTypeOther != value)
				{
					OnPropertyTypeOtherChanging(value);
					SendPropertyChanging();
					_propertyTypeOther = value;
					SendPropertyChanged("PropertyTypeOther");
					OnPropertyTypeOtherChanged();
				}
			}
		}

		/// <summary>
		/// The transit fields raise change events but bypass the action log entirely.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_subwayStations", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
		public string SubwayStations
		{
			get
			{
				return this._subwayStations;
			}
			set
			{
				if (_subwayStations != value)
				{
					SendPropertyChanging();
					_subwayStations = value;
					SendPropertyChanged("SubwayStations");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_subwayLines", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
		public string SubwayLines
		{
			get
			{
				return this._subwayLines;
			}
			set
			{
				if (_subwayLines != value)
				{
					SendPropertyChanging();
					_subwayLines = value;
					SendPropertyChanged("SubwayLines");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_busStops", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
		public string BusStops
		{
			get
			{
				return this._busStops;
			}
			set
			{
				if (_busStops != value)
				{
					SendPropertyChanging();
					_busStops = value;
					SendPropertyChanged("BusStops");
				}
			}
		}


		/// <summary>
		/// The Building, Community, Owner, Occupant, Lot, PropertySubType, PropertyType and Address
		/// setters store only the reference. They do not write the matching Id field or update the
		/// other side, and they do not log.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Building_Property", Storage="_Building", ThisKey="BuildingId", OtherKey="Id", IsForeignKey=true)]
		public Building Building
		{
			get
			{
				return this._Building.Entity;
			}
			set
			{
				// The comparison is by reference. Assigning a different object that represents the
				// same building still counts as a change.
				if ((this._Building.Entity != value))
				{
					this.SendPropertyChanging();
					// After this assignment HasLoadedOrAssignedValue is true, even for null. From
					// then on, setting BuildingId throws.
					this._Building.Entity = value;
					this.SendPropertyChanged("Building");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Community_Property", Storage="_Community", ThisKey="CommunityId", OtherKey="Id", IsForeignKey=true)]
		public Community Community
		{
			get
			{
				return this._Community.Entity;
			}
			set
			{
				if ((this._Community.Entity != value))
				{
					this.SendPropertyChanging();
					this._Community.Entity = value;
					this.SendPropertyChanged("Community");
				}
			}
		}

		/// <summary>
		/// Owner and Occupant both point at ContactablePerson. They are told apart only by their
		/// keys (OwnerId, OccupantId) and association names.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ContactablePerson_Property", Storage="_Owner", ThisKey="OwnerId", OtherKey="Id", IsForeignKey=true)]
		public ContactablePerson Owner
		{
			get
			{
				return this._Owner.Entity;
			}
			set
			{
				if ((this._Owner.Entity != value))
				{
					this.SendPropertyChanging();
					this._Owner.Entity = value;
					this.SendPropertyChanged("Owner");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ContactablePerson_Property1", Storage="_Occupant", ThisKey="OccupantId", OtherKey="Id", IsForeignKey=true)]
		public ContactablePerson Occupant
		{
			get
			{
				return this._Occupant.Entity;
			}
			set
			{
				if ((this._Occupant.Entity != value))
				{
					this.SendPropertyChanging();
					this._Occupant.Entity = value;
					this.SendPropertyChanged("Occupant");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Lot_Property", Storage="_Lot", ThisKey="LotId", OtherKey="Id", IsForeignKey=true)]
		public Lot Lot
		{
			get
			{
				return this._Lot.Entity;
			}
			set
			{
				if ((this._Lot.Entity != value))
				{
					this.SendPropertyChanging();
					this._Lot.Entity = value;
					this.SendPropertyChanged("Lot");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PropertySubType_Property", Storage="_PropertySubType", ThisKey="PropertySubTypeId", OtherKey="Id", IsForeignKey=true)]
		public PropertySubType PropertySubType
		{
			get
			{
				return this._PropertySubType.Entity;
			}
			set
			{
				if ((this._PropertySubType.Entity != value))
				{
					this.SendPropertyChanging();
					this._PropertySubType.Entity = value;
					this.SendPropertyChanged("PropertySubType");
				}
			}
		}

		/// <summary>
		/// Besides direct assignment, this setter is also called from OnPropertyTypeIdChanged
		/// whenever PropertyTypeId changes to a non-zero value.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PropertyType_Property", Storage="_PropertyType", ThisKey="PropertyTypeId", OtherKey="Id", IsForeignKey=true)]
		public PropertyType PropertyType
		{
			get
			{
				return this._PropertyType.Entity;
			}
			set
			{
				if ((this._PropertyType.Entity != value))
				{
					this.SendPropertyChanging();
					this._PropertyType.Entity = value;
					this.SendPropertyChanged("PropertyType");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Address_Property", Storage="_Address", ThisKey="AddressId", OtherKey="Id", IsForeignKey=true)]
		public Address Address
		{
			get
			{
				return this._Address.Entity;
			}
			set
			{
				if ((this._Address.Entity != value))
				{
					this.SendPropertyChanging();
					this._Address.Entity = value;
					this.SendPropertyChanged("Address");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="AreaTotal_Property", Storage="_AreaTotal", ThisKey="AreaTotalId", OtherKey="Id", IsForeignKey=true)]
		public AreaTotal AreaTotal
		{
			get
			{
				return this._AreaTotal.Entity;
			}
			set
			{
				// The old value is captured first because the reference is cleared before the old
				// AreaTotal's collection is updated.
				AreaTotal previousValue = this._AreaTotal.Entity;
				// The second condition lets the first assignment go through even when the value
				// equals the current one. For example, assigning null to a never-loaded reference
				// still marks it as assigned and sets _AreaTotalId to null.
				if (((previousValue != value) 
							|| (this._AreaTotal.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so while Remove runs this
						// Property no longer points at the old AreaTotal.
						this._AreaTotal.Entity = null;
						// Keeps the old AreaTotal's Properties collection from still listing this
						// Property.
						previousValue.Properties.Remove(this);
					}
					this._AreaTotal.Entity = value;
					if ((value != null))
					{
						// Adds this Property to the new side's collection so both directions
						// agree. This happens after the reference is set, so the new AreaTotal is
						// already current when Add runs.
						value.Properties.Add(this);
						// Writes the key field directly. This skips the AreaTotalId setter, so
						// there is no exception and no action log entry. Example: moving from
						// AreaTotal 3 to AreaTotal 7 sets _AreaTotalId to 7.
						this._AreaTotalId = value.Id;
					}
					else
					{
						// Clearing the reference also clears the key, so AreaTotalId reads null
						// afterwards.
						this._AreaTotalId = default(Nullable<int>);
					}
					// Only "AreaTotal" is announced. No separate PropertyChanged is raised for
					// AreaTotalId even though its value changed.
					this.SendPropertyChanged("AreaTotal");
				}
			}
		}
		
		/// <summary>
		/// LINQ to SQL subscribes to PropertyChanging through INotifyPropertyChanging to track
		/// edits. Other listeners may subscribe as well.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// The shared empty-name args mean PropertyChanging listeners are not told which property
		/// is about to change. Only PropertyChanged carries the name.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Reuses one static args instance rather than allocating a new one for each
				// change.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Receives the property name from each setter, including association names such as
		/// "AreaTotal". The name must match the property exactly for data binding to pick it up.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				// A new args object is created on every call because each one carries a different
				// property name.
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// Internal, so only code in this assembly can trigger the save chain. It works on whatever
		/// references are currently set, not on the key fields.
		/// </summary>
		internal void Save()
		{
			// The id is handed to the base class before the pending logs are added, so the logs
			// are added after the object id is set. For a Property that has not been inserted, Id
			// is still 0 at this point.
			SetObjectId(Id);

			// Adds the logs collected by the Changing and Changed hooks.
			AddLogsToCurrentTransaction();

			// Reading each association may load it from the database if it has not been loaded
			// yet. A Property whose related rows were never touched can therefore cause several
			// queries here.
			if (Building != null)
			{
				Building.Save();
			}

			if (Community != null)
			{
				Community.Save();
			}

			if (Owner != null)
			{
				Owner.Save();
			}

			if (Occupant != null)
			{
				Occupant.Save();
			}

			if (Lot != null)
			{
				Lot.Save();
			}

			if (PropertySubType != null)
			{
				PropertySubType.Save();
			}

			if (PropertyType != null)
			{
				PropertyType.Save();
			}

			if (Address != null)
			{
				Address.Save();
			}

			// AreaTotal is saved last, after PropertyType and Address, following the order in
			// which the associations are declared.
			if (AreaTotal != null)
			{
				AreaTotal.Save();
			}
		}



        /// <summary>
        /// The lookup goes through the calviNoDataContext factory and returns the entity or a new
        /// one.
        /// </summary>
        public static Property GetByPropertyId(int propertyId)
        {
            return DataCore.Factory<DataContext.calviNoDataContext>.GetEntityOrNew<Property, int>(propertyId);
        }

        /// <summary>
        /// Returns the same object as the Building property, which is null when there is no
        /// BuildingId or no matching row.
        /// </summary>
        public Building GetBuilding()
        {
            return Building;
        }

        /// <summary>
        /// Returns true when at least one room of the Building has a category whose Name equals
        /// roomCategory exactly, compared ordinally and case-sensitively. A Building with no rooms
        /// returns false. A null Building, or a room whose RoomCategory is null, throws
        /// NullReferenceException.
        /// </summary>
        public bool HasRoom(string roomCategory)
        {
            var v = false;
            // Walks the rooms in the order the Rooms collection yields them. Reaching Rooms may
            // load them from the database.
            foreach (Room r in this.Building.Rooms)
            {
                if (r.RoomCategory.Name == roomCategory)
                {
                    v = true;
                    // Stops at the first match, so duplicate categories do not change the result.
                    break;
                }
            }
            return v;
        }

        /// <summary>
        /// Joins the category names of the rooms on one level with "; ". For example, with a
        /// Kitchen and a Bath on level 1 in that order, GetRoomsByLevel(1) returns "Kitchen; Bath".
        /// A level with no rooms returns "".
        /// </summary>
        public string GetRoomsByLevel(int level)
        {

            var roomCategories = "";
            foreach (Room r in this.Building.Rooms)
            {
                // The level is compared as text, so level 2 matches a RoomLevel of "2".
                if (r.RoomLevel == level.ToString())
                {
                    // The separator is added only when something has already been collected, so
                    // there is no leading "; ". Duplicate names are repeated, not merged.
                    roomCategories = roomCategories + (roomCategories != string.Empty ? "; " : "") + r.RoomCategory.Name.ToString();
                }
            }
            return roomCategories;
        }

        /// <summary>
        /// Looks up a public instance property of the Building by name, using reflection. It
        /// returns that property's value as text, or "" when no such property exists. Building must
        /// not be null.
        /// </summary>
        public string GetBuidingsValue(string property)
        {

            var value = "";
            // GetProperty uses the runtime type of Building and matches the name case-sensitively.
            var p = Building.GetType().GetProperty(property);
            if (p != null)
            {
                // Since value is empty at this point, the result is just the property value's
                // text. A value of 3 gives "3", and a null value gives "" because concatenating
                // null with a string yields the string.
                value = value + (value != string.Empty ? "; " : "") + p.GetValue(Building, null);
            }
            return value;
        }

        /// <summary>
        /// Counts the Building's rooms whose RoomCategory equals the category that
        /// Aux.GetEntityByName&lt;RoomCategory&gt; returns for roomType. Equality is decided by
        /// RoomCategory.Equals.
        /// </summary>
        private int TotalRoomsByType(string roomType)
        {
            // The lookup sits inside the lambda, so it runs once for each room rather than once
            // per call. A Building with 10 rooms performs 10 lookups.
            return Building.Rooms.Count(room => room.RoomCategory.Equals(Aux.GetEntityByName<RoomCategory>(roomType)));
        }

        /// <summary>
        /// Counts every room regardless of category, so it can differ from the stored TotalBeds and
        /// TotalBaths columns.
        /// </summary>
        public int TotalRooms { get { return Building.Rooms.Count; } }

        /// <summary>
        /// The category names below are passed to Aux.GetEntityByName exactly as written.
        /// </summary>
        public int TotalFullBaths { get { return TotalRoomsByType("FullBath"); } }

        /// <summary>
        /// Uses the same category name as TotalBathsRo, so the two properties return the same
        /// count.
        /// </summary>
        public int TotalFullBathsRo { get { return TotalRoomsByType("Baie"); } }

        public int TotalHalfBaths { get { return TotalRoomsByType("HalfBath"); } }

        public int TotalKitchens { get { return TotalRoomsByType("Kitchen"); } }

        /// <summary>
        /// These "Ro" counters follow the same pattern as the ones above, using their own set of
        /// category names. Each read runs a full count over Building.Rooms.
        /// </summary>
        public int TotalRoomsRo { get { return TotalRoomsByType("Camera"); } }
        public int TotalBathsRo { get { return TotalRoomsByType("Baie"); } }
        public int TotalKitchensRo { get { return TotalRoomsByType("Bucatarie"); } }
        public int TotalBalconiesRo { get { return TotalRoomsByType("Balcon"); } }
        public int TotalGaragesRo { get { return TotalRoomsByType("Garaj"); } }


        /// <summary>
        /// Static and shared by every Property instance. Its empty property name is what
        /// SendPropertyChanging passes to all PropertyChanging listeners.
        /// </summary>
        static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
	}
}
