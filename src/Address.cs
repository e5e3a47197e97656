/*
 * Maps one row of dbo.Address to an object through LINQ to SQL attributes, and records field-level
 * edits through the AddActionLog and CommitActionLog helpers inherited from ActionLogBase. Each
 * audited property setter runs a fixed sequence: a Changing hook that passes the old and new
 * values to AddActionLog, the PropertyChanging event, the field write, the PropertyChanged event,
 * and then a Changed hook that calls CommitActionLog. SaveOrUpdate queues a new address for
 * insert, submits changes, and only then calls Save, so the action log receives the Id the
 * database assigned. GetStreet and GetFullAddress build display strings from the stored address
 * parts.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data.Linq.Mapping;
using System.Linq;
using System.ComponentModel;
using ralmeVio.Data;
using ralmeVio.Data.DataContext;
using ralmeVio.Log;
using ralmeVio.Log.DAO;
using ralmeVio.DataCore;

namespace ralmeVio.Data.Entities
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Address")]
	public partial class Address : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged
	{

		/// <summary>
		/// One shared instance with an empty property name is reused for every PropertyChanging
		/// event. Listeners of that event learn that the entity is about to change but not which
		/// property. PropertyChanged, by contrast, names the property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// LINQ to SQL writes this field directly, because the Id column's Storage setting names
		/// it. That includes copying back the key generated on insert, so such writes bypass the Id
		/// setter and its action log hooks.
		/// </summary>
		private int id;
		
		private string privacyType;
		
		private System.Nullable<int> preferenceOrder;
		
		/// <summary>
		/// The column is mapped as a nullable int (CanBeNull=true), while the field is typed
		/// AddressType.
		/// </summary>
		private AddressType addressCategory;

		private string streetNumber;
		
		private string streetDirPrefix;
		
		private string streetName;
		
		private string streetSuffix;
		
		private string streetDirSuffix;
		
		private string streetAdditionalInfo;
		
		private string unitNumber;
		
		private string boxNumber;
		
		private string city;
		
		private string county;
		
		private string zip;
		
		private string stateOrProvince;
		
		private string carrierRoute;
		
		private string country;

		/// <summary>
		/// Latitude and longitude are nullable doubles mapped to Float columns, and are null
		/// whenever the column holds NULL.
		/// </summary>
		private System.Nullable<double> latitude;
		
		private System.Nullable<double> longitude;
		
		private string zip4;
		
		private string secArea;
		
		private string zoning;
		
		private string district;
		
		private string section;
		
		private string compassPoints;

		/// <summary>
		/// completeAddress, displayAddress, useLatLongForMapping and zone have no Changing or
		/// Changed partial hooks. Edits to them still raise the notification events but never reach
		/// AddActionLog.
		/// </summary>
		private string completeAddress;
		
		private System.Nullable<bool> displayAddress;
		
		private System.Nullable<bool> useLatLongForMapping;
		
		private string zone;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// A partial method with no body anywhere in the class is a no-op. Calls to it, including the
    /// evaluation of their arguments, are dropped entirely.
    /// </summary>
    partial void OnCreated();
    /// <summary>
    /// Hooks come in pairs. Changing receives the proposed value while the field still holds the
    /// old one, and Changed runs after the field has been written and PropertyChanged raised.
    /// </summary>
    partial void OnIdChanging(int value);
    partial void OnIdChanged();
    partial void OnPrivacyTypeChanging(string value);
    partial void OnPrivacyTypeChanged();
    partial void OnPreferenceOrderChanging(System.Nullable<int> value);
    partial void OnPreferenceOrderChanged();
    partial void OnAddressCategoryChanging(AddressType value);
    partial void OnAddressCategoryChanged();
    partial void OnStreetNumberChanging(string value);
    partial void OnStreetNumberChanged();
    partial void OnStreetDirPrefixChanging(string value);
    partial void OnStreetDirPrefixChanged();
    partial void OnStreetNameChanging(string value);
    partial void OnStreetNameChanged();
    partial void OnStreetSuffixChanging(string value);
    partial void OnStreetSuffixChanged();
    partial void OnStreetDirSuffixChanging(string value);
    partial void OnStreetDirSuffixChanged();
    partial void OnStreetAdditionalInfoChanging(string value);
    partial void OnStreetAdditionalInfoChanged();
    partial void OnUnitNumberChanging(string value);
    partial void OnUnitNumberChanged();
    partial void OnBoxNumberChanging(string value);
    partial void OnBoxNumberChanged();
    partial void OnCityChanging(string value);
    partial void OnCityChanged();
    partial void OnCountyChanging(string value);
    partial void OnCountyChanged();
    partial void OnZipChanging(string value);
    partial void OnZipChanged();
    partial void OnStateOrProvinceChanging(string value);
    partial void OnStateOrProvinceChanged();
    partial void OnCarrierRouteChanging(string value);
    partial void OnCarrierRouteChanged();
    partial void OnCountryChanging(string value);
    partial void OnCountryChanged();
    partial void OnLatitudeChanging(System.Nullable<double> value);
    partial void OnLatitudeChanged();
    partial void OnLongitudeChanging(System.Nullable<double> value);
    partial void OnLongitudeChanged();
    partial void OnZip4Changing(string value);
    partial void OnZip4Changed();
    partial void OnSecAreaChanging(string value);
    partial void OnSecAreaChanged();
    partial void OnZoningChanging(string value);
    partial void OnZoningChanged();
    partial void OnDistrictChanging(string value);
    partial void OnDistrictChanged();
    partial void OnSectionChanging(string value);
    partial void OnSectionChanged();
    partial void OnCompassPointsChanging(string value);
    partial void OnCompassPointsChanged();
    #endregion

		#region Action Log Tracking
		/// <summary>
		/// Reads this.Id before the setter overwrites the field, so AddActionLog gets the old value
		/// first and the proposed value second. For example, changing 7 to 9 passes 7 and 9 under
		/// the name "Id".
		/// </summary>
		partial void OnIdChanging(int value)
		{
			this.AddActionLog("Id", this.Id, value, ActionType.Update);
		}

		/// <summary>
		/// Runs after the field write and the PropertyChanged event, and passes the same "Id"
		/// literal as OnIdChanging. Every hook pair below repeats this pattern with the property
		/// name, not the database column name (here AddressID). Keep both literals identical if a
		/// property is renamed.
		/// </summary>
		partial void OnIdChanged()
		{
			this.CommitActionLog("Id");
		}

		partial void OnPrivacyTypeChanging(string value)
		{
			this.AddActionLog("PrivacyType", this.PrivacyType, value, ActionType.Update);
		}

		partial void OnPrivacyTypeChanged()
		{
			this.CommitActionLog("PrivacyType");
		}

		/// <summary>
		/// PreferenceOrder is nullable, so on a fresh object the old value passed to AddActionLog
		/// is null.
		/// </summary>
		partial void OnPreferenceOrderChanging(System.Nullable<int> value)
		{
			this.AddActionLog("PreferenceOrder", this.PreferenceOrder, value, ActionType.Update);
		}

		partial void OnPreferenceOrderChanged()
		{
			this.CommitActionLog("PreferenceOrder");
		}

		/// <summary>
		/// AddActionLog receives AddressType values here rather than strings or numbers, so
		/// whatever it stores gets the old and new category as given.
		/// </summary>
		partial void OnAddressCategoryChanging(AddressType value)
		{
			this.AddActionLog("AddressCategory", this.AddressCategory, value, ActionType.Update);
		}

		partial void OnAddressCategoryChanged()
		{
			this.CommitActionLog("AddressCategory");
		}

		partial void OnStreetNumberChanging(string value)
		{
			this.AddActionLog("StreetNumber", this.StreetNumber, value, ActionType.Update);
		}

		partial void OnStreetNumberChanged()
		{
			this.CommitActionLog("StreetNumber");
		}

		partial void OnStreetDirPrefixChanging(string value)
		{
			this.AddActionLog("StreetDirPrefix", this.StreetDirPrefix, value, ActionType.Update);
		}

		partial void OnStreetDirPrefixChanged()
		{
			this.CommitActionLog("StreetDirPrefix");
		}

		partial void OnStreetNameChanging(string value)
		{
			this.AddActionLog("StreetName", this.StreetName, value, ActionType.Update);
		}

		partial void OnStreetNameChanged()
		{
			this.CommitActionLog("StreetName");
		}

		partial void OnStreetSuffixChanging(string value)
		{
			this.AddActionLog("StreetSuffix", this.StreetSuffix, value, ActionType.Update);
		}

		partial void OnStreetSuffixChanged()
		{
			this.CommitActionLog("StreetSuffix");
		}

		partial void OnStreetDirSuffixChanging(string value)
		{
			this.AddActionLog("StreetDirSuffix", this.StreetDirSuffix, value, ActionType.Update);
		}

		partial void OnStreetDirSuffixChanged()
		{
			this.CommitActionLog("StreetDirSuffix");
		}

		partial void OnStreetAdditionalInfoChanging(string value)
		{
			this.AddActionLog("StreetAdditionalInfo", this.StreetAdditionalInfo, value, ActionType.Update);
		}

		partial void OnStreetAdditionalInfoChanged()
		{
			this.CommitActionLog("StreetAdditionalInfo");
		}

		partial void OnUnitNumberChanging(string value)
		{
			this.AddActionLog("UnitNumber", this.UnitNumber, value, ActionType.Update);
		}

		partial void OnUnitNumberChanged()
		{
			this.CommitActionLog("UnitNumber");
		}

		partial void OnBoxNumberChanging(string value)
		{
			this.AddActionLog("BoxNumber", this.BoxNumber, value, ActionType.Update);
		}

		partial void OnBoxNumberChanged()
		{
			this.CommitActionLog("BoxNumber");
		}

		partial void OnCityChanging(string value)
		{
			this.AddActionLog("City", this.City, value, ActionType.Update);
		}

		partial void OnCityChanged()
		{
			this.CommitActionLog("City");
		}

		partial void OnCountyChanging(string value)
		{
			this.AddActionLog("County", this.County, value, ActionType.Update);
		}

		partial void OnCountyChanged()
		{
			this.CommitActionLog("County");
		}

		partial void OnZipChanging(string value)
		{
			this.AddActionLog("Zip", this.Zip, value, ActionType.Update);
		}

		partial void OnZipChanged()
		{
			this.CommitActionLog("Zip");
		}

		partial void OnStateOrProvinceChanging(string value)
		{
			this.AddActionLog("StateOrProvince", this.StateOrProvince, value, ActionType.Update);
		}

		partial void OnStateOrProvinceChanged()
		{
			this.CommitActionLog("StateOrProvince");
		}

		partial void OnCarrierRouteChanging(string value)
		{
			this.AddActionLog("CarrierRoute", this.CarrierRoute, value, ActionType.Update);
		}

		partial void OnCarrierRouteChanged()
		{
			this.CommitActionLog("CarrierRoute");
		}

		partial void OnCountryChanging(string value)
		{
			this.AddActionLog("Country", this.Country, value, ActionType.Update);
		}

		partial void OnCountryChanged()
		{
			this.CommitActionLog("Country");
		}

		/// <summary>
		/// Old and new values may each be null, for example when a coordinate is set for the first
		/// time or cleared.
		/// </summary>
		partial void OnLatitudeChanging(System.Nullable<double> value)
		{
			this.AddActionLog("Latitude", this.Latitude, value, ActionType.Update);
		}

		partial void OnLatitudeChanged()
		{
			this.CommitActionLog("Latitude");
		}

		partial void OnLongitudeChanging(System.Nullable<double> value)
		{
			this.AddActionLog("Longitude", this.Longitude, value, ActionType.Update);
		}

		partial void OnLongitudeChanged()
		{
			this.CommitActionLog("Longitude");
		}

		/// <summary>
		/// Zip4 is logged under its own name, separately from Zip. The two are independent fields,
		/// and neither setter touches the other.
		/// </summary>
		partial void OnZip4Changing(string value)
		{
			this.AddActionLog("Zip4", this.Zip4, value, ActionType.Update);
		}

		partial void OnZip4Changed()
		{
			this.CommitActionLog("Zip4");
		}

		partial void OnSecAreaChanging(string value)
		{
			this.AddActionLog("SecArea", this.SecArea, value, ActionType.Update);
		}

		partial void OnSecAreaChanged()
		{
			this.CommitActionLog("SecArea");
		}

		partial void OnZoningChanging(string value)
		{
			this.AddActionLog("Zoning", this.Zoning, value, ActionType.Update);
		}

		partial void OnZoningChanged()
		{
			this.CommitActionLog("Zoning");
		}

		partial void OnDistrictChanging(string value)
		{
			this.AddActionLog("District", this.District, value, ActionType.Update);
		}

		partial void OnDistrictChanged()
		{
			this.CommitActionLog("District");
		}

		partial void OnSectionChanging(string value)
		{
			this.AddActionLog("Section", this.Section, value, ActionType.Update);
		}

		partial void OnSectionChanged()
		{
			this.CommitActionLog("Section");
		}

		partial void OnCompassPointsChanging(string value)
		{
			this.AddActionLog("CompassPoints", this.CompassPoints, value, ActionType.Update);
		}

		partial void OnCompassPointsChanged()
		{
			this.CommitActionLog("CompassPoints");
		}
		#endregion

	
		/// <summary>
		/// Only calls OnCreated. All fields start at their defaults, so Id is 0 until the database
		/// assigns one, and SaveOrUpdate relies on that 0 to decide whether to insert.
		/// </summary>
		public Address()
		{
			OnCreated();
		}
		
		/// <summary>
		/// IsDbGenerated with AutoSync.OnInsert makes LINQ to SQL read back the identity value
		/// after an insert. UpdateCheck.Never leaves this column out of the optimistic concurrency
		/// comparison on updates.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="AddressID", Storage="id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this.id;
			}
			set
			{
				// The inequality guard means that assigning the current value raises no events and
				// creates no log entry.
				if ((this.id != value))
				{
					// The Changing hook must run before the field write because it reads the old
					// value through the getter. Moving it after the assignment would log the new
					// value as both old and new.
					this.OnIdChanging(value);
					// LINQ to SQL's change tracker listens to PropertyChanging to capture original
					// values, so this event must fire before the field changes.
					this.SendPropertyChanging();
					this.id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="privacyType", DbType="NVarChar(50)")]
		public string PrivacyType
		{
			get
			{
				return this.privacyType;
			}
			set
			{
				// String != compares contents, not references, so assigning an equal copy of the
				// text is skipped. null and "" count as different values and are logged as a
				// change.
				if ((this.privacyType != value))
				{
					this.OnPrivacyTypeChanging(value);
					this.SendPropertyChanging();
					this.privacyType = value;
					this.SendPropertyChanged("PrivacyType");
					this.OnPrivacyTypeChanged();
				}
			}
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "preferenceOrder", DbType = "Int")]
        public System.Nullable<int> PreferenceOrder
        {
            get
            {
                return this.preferenceOrder;
            }
            set
            {
                // Lifted != on int? treats null-to-null as equal and skips it, while null-to-0 is
                // a change and is logged.
                if ((this.preferenceOrder != value))
                {
                    this.OnPreferenceOrderChanging(value);
                    this.SendPropertyChanging();
                    this.preferenceOrder = value;
                    this.SendPropertyChanged("PreferenceOrder");
                    this.OnPreferenceOrderChanged();
                }
            }
        }
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="addressCategory", DbType="int", CanBeNull=true)]
		public AddressType AddressCategory
		{
			get
			{
				return this.addressCategory;
			}
			set
			{
				if ((this.addressCategory != value))
				{
					this.OnAddressCategoryChanging(value);
					this.SendPropertyChanging();
					this.addressCategory = value;
					this.SendPropertyChanged("AddressCategory");
					this.OnAddressCategoryChanged();
				}
			}
		}

		/// <summary>
		/// DbType lengths describe the column only. This setter does not check them, so a string
		/// longer than 25 characters is accepted here and can only be rejected by the database when
		/// changes are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="streetNumber", DbType="NVarChar(25)")]
		public string StreetNumber
		{
			get
			{
				return this.streetNumber;
			}
			set
			{
				if ((this.streetNumber != value))
				{
					this.OnStreetNumberChanging(value);
					this.SendPropertyChanging();
					this.streetNumber = value;
					this.SendPropertyChanged("StreetNumber");
					this.OnStreetNumberChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="streetDirPrefix", DbType="NVarChar(10)")]
		public string StreetDirPrefix
		{
			get
			{
				return this.streetDirPrefix;
			}
			set
			{
				if ((this.streetDirPrefix != value))
				{
					this.OnStreetDirPrefixChanging(value);
					this.SendPropertyChanging();
					this.streetDirPrefix = value;
					this.SendPropertyChanged("StreetDirPrefix");
					this.OnStreetDirPrefixChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="streetName", DbType="NVarChar(50)")]
		public string StreetName
		{
			get
			{
				return this.streetName;
			}
			set
			{
				if ((this.streetName != value))
				{
					this.OnStreetNameChanging(value);
					this.SendPropertyChanging();
					this.streetName = value;
					this.SendPropertyChanged("StreetName");
					this.OnStreetNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="streetSuffix", DbType="NVarChar(10)")]
		public string StreetSuffix
		{
			get
			{
				return this.streetSuffix;
			}
			set
			{
				if ((this.streetSuffix != value))
				{
					this.OnStreetSuffixChanging(value);
					this.SendPropertyChanging();
					this.streetSuffix = value;
					this.SendPropertyChanged("StreetSuffix");
					this.OnStreetSuffixChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="streetDirSuffix", DbType="NVarChar(10)")]
		public string StreetDirSuffix
		{
			get
			{
				return this.streetDirSuffix;
			}
			set
			{
				if ((this.streetDirSuffix != value))
				{
					this.OnStreetDirSuffixChanging(value);
					this.SendPropertyChanging();
					this.streetDirSuffix = value;
					this.SendPropertyChanged("StreetDirSuffix");
					this.OnStreetDirSuffixChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="streetAdditionalInfo", DbType="NVarChar(50)")]
		public string StreetAdditionalInfo
		{
			get
			{
				return this.streetAdditionalInfo;
			}
			set
			{
				if ((this.streetAdditionalInfo != value))
				{
					this.OnStreetAdditionalInfoChanging(value);
					this.SendPropertyChanging();
					this.streetAdditionalInfo = value;
					this.SendPropertyChanged("StreetAdditionalInfo");
					this.OnStreetAdditionalInfoChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="unitNumber", DbType="NVarChar(35)")]
		public string UnitNumber
		{
			get
			{
				return this.unitNumber;
			}
			set
			{
				if ((this.unitNumber != value))
				{
					this.OnUnitNumberChanging(value);
					this.SendPropertyChanging();
					this.unitNumber = value;
					this.SendPropertyChanged("UnitNumber");
					this.OnUnitNumberChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="boxNumber", DbType="NVarChar(50)")]
		public string BoxNumber
		{
			get
			{
				return this.boxNumber;
			}
			set
			{
				if ((this.boxNumber != value))
				{
					this.OnBoxNumberChanging(value);
					this.SendPropertyChanging();
					this.boxNumber = value;
					this.SendPropertyChanged("BoxNumber");
					this.OnBoxNumberChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="city", DbType="NVarChar(50)")]
		public string City
		{
			get
			{
				return this.city;
			}
			set
			{
				if ((this.city != value))
				{
					this.OnCityChanging(value);
					this.SendPropertyChanging();
					this.city = value;
					this.SendPropertyChanged("City");
					this.OnCityChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="county", DbType="NVarChar(50)")]
		public string County
		{
			get
			{
				return this.county;
			}
			set
			{
				if ((this.county != value))
				{
					this.OnCountyChanging(value);
					this.SendPropertyChanging();
					this.county = value;
					this.SendPropertyChanged("County");
					this.OnCountyChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="zip", DbType="NVarChar(50)")]
		public string Zip
		{
			get
			{
				return this.zip;
			}
			set
			{
				if ((this.zip != value))
				{
					this.OnZipChanging(value);
					this.SendPropertyChanging();
					this.zip = value;
					this.SendPropertyChanged("Zip");
					this.OnZipChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="stateOrProvince", DbType="NVarChar(50)")]
		public string StateOrProvince
		{
			get
			{
				return this.stateOrProvince;
			}
			set
			{
				if ((this.stateOrProvince != value))
				{
					this.OnStateOrProvinceChanging(value);
					this.SendPropertyChanging();
					this.stateOrProvince = value;
					this.SendPropertyChanged("StateOrProvince");
					this.OnStateOrProvinceChanged();
				}
			}
		}
		
		/// <summary>
		/// CarrierRoute allows up to 500 characters, far more than the other text columns, but the
		/// setter still enforces no limit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="carrierRoute", DbType="NVarChar(500)")]
		public string CarrierRoute
		{
			get
			{
				return this.carrierRoute;
			}
			set
			{
				if ((this.carrierRoute != value))
				{
					this.OnCarrierRouteChanging(value);
					this.SendPropertyChanging();
					this.carrierRoute = value;
					this.SendPropertyChanged("CarrierRoute");
					this.OnCarrierRouteChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="country", DbType="NVarChar(50)")]
		public string Country
		{
			get
			{
				return this.country;
			}
			set
			{
				if ((this.country != value))
				{
					this.OnCountryChanging(value);
					this.SendPropertyChanging();
					this.country = value;
					this.SendPropertyChanged("Country");
					this.OnCountryChanged();
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "latitude", DbType = "Float")]
        public System.Nullable<double> Latitude
        {
            get
            {
                return this.latitude;
            }
            set
            {
                // The comparison is on double values, so assigning NaN when the field already
                // holds NaN still counts as a change, because NaN is never equal to itself.
                if ((this.latitude != value))
                {
                    this.OnLatitudeChanging(value);
                    this.SendPropertyChanging();
                    this.latitude = value;
                    this.SendPropertyChanged("Latitude");
                    this.OnLatitudeChanged();
                }
            }
        }
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "longitude", DbType = "Float")]
        public System.Nullable<double> Longitude
        {
            get
            {
                return this.longitude;
            }
            set
            {
                if ((this.longitude != value))
                {
                    this.OnLongitudeChanging(value);
                    this.SendPropertyChanging();
                    this.longitude = value;
                    this.SendPropertyChanged("Longitude");
                    this.OnLongitudeChanged();
                }
            }
        }
		
		/// <summary>
		/// Zip4 is stored separately from Zip, and GetFullAddress does not include it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="zip4", DbType="NVarChar(10)")]
		public string Zip4
		{
			get
			{
				return this.zip4;
			}
			set
			{
				if ((this.zip4 != value))
				{
					this.OnZip4Changing(value);
					this.SendPropertyChanging();
					this.zip4 = value;
					this.SendPropertyChanged("Zip4");
					this.OnZip4Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="secArea", DbType="NVarChar(50)")]
		public string SecArea
		{
			get
			{
				return this.secArea;
			}
			set
			{
				if ((this.secArea != value))
				{
					this.OnSecAreaChanging(value);
					this.SendPropertyChanging();
					this.secArea = value;
					this.SendPropertyChanged("SecArea");
					this.OnSecAreaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="zoning", DbType="NVarChar(50)")]
		public string Zoning
		{
			get
			{
				return this.zoning;
			}
			set
			{
				if ((this.zoning != value))
				{
					this.OnZoningChanging(value);
					this.SendPropertyChanging();
					this.zoning = value;
					this.SendPropertyChanged("Zoning");
					this.OnZoningChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="district", DbType="NVarChar(50)")]
		public string District
		{
			get
			{
				return this.district;
			}
			set
			{
				if ((this.district != value))
				{
					this.OnDistrictChanging(value);
					this.SendPropertyChanging();
					this.district = value;
					this.SendPropertyChanged("District");
					this.OnDistrictChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="section", DbType="NVarChar(50)")]
		public string Section
		{
			get
			{
				return this.section;
			}
			set
			{
				if ((this.section != value))
				{
					this.OnSectionChanging(value);
					this.SendPropertyChanging();
					this.section = value;
					this.SendPropertyChanged("Section");
					this.OnSectionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="compassPoints", DbType="NVarChar(50)")]
		public string CompassPoints
		{
			get
			{
				return this.compassPoints;
			}
			set
			{
				if ((this.compassPoints != value))
				{
					this.OnCompassPointsChanging(value);
					this.SendPropertyChanging();
					this.compassPoints = value;
					this.SendPropertyChanged("CompassPoints");
					this.OnCompassPointsChanged();
				}
			}
		}

		/// <summary>
		/// Unlike the audited properties, this setter has no Changing or Changed hooks. Edits here
		/// notify listeners and LINQ to SQL but create no action log entry. GetFullAddress never
		/// reads this field, so it can differ from the computed address.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="completeAddress", DbType="NVarChar(250)")]
        public string CompleteAddress
        {
            get
            {
                return this.completeAddress;
            }
            set
            {
                if (this.completeAddress != value)
                {
                    this.SendPropertyChanging();
                    this.completeAddress = value;
                    this.SendPropertyChanged("CompleteAddress");
                }
            }
        }

        /// <summary>
        /// This property follows the same unaudited pattern as CompleteAddress. The guard treats
        /// null, false and true as three distinct values.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "displayAddress", DbType = "Bit")]
        public System.Nullable<bool> DisplayAddress
        {
            get
            {
                return this.displayAddress;
            }
            set
            {
                if ((this.displayAddress != value))
                {
                    this.SendPropertyChanging();
                    this.displayAddress = value;
                    this.SendPropertyChanged("DisplayAddress");
                }
            }
        }

        /// <summary>
        /// Also unaudited. Changing null to false counts as a change and raises both events.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "useLatLongForMapping", DbType = "Bit")]
        public System.Nullable<bool> UseLatLongForMapping
        {
            get
            {
                return this.useLatLongForMapping;
            }
            set
            {
                if ((this.useLatLongForMapping != value))
                {
                    this.SendPropertyChanging();
                    this.useLatLongForMapping = value;
                    this.SendPropertyChanged("UseLatLongForMapping");
                }
            }
        }
		
		/// <summary>
		/// Also unaudited, and separate from Zoning, which is logged.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="zone", DbType="NVarChar(50)")]
		public string Zone
		{
			get
			{
				return this.zone;
			}
			set
			{
				if ((this.zone != value))
				{
					this.SendPropertyChanging();
					this.zone = value;
					this.SendPropertyChanged("Zone");
				}
			}
		}

		#region INotifyPropertyChanging Members

		public event PropertyChangingEventHandler PropertyChanging;

		/// <summary>
		/// Raises the event only when at least one handler is subscribed. The call is synchronous,
		/// so handlers run before the setter writes the field. It is protected virtual so a
		/// subclass can change how the notification is sent.
		/// </summary>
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

		/// <summary>
		/// Allocates new event args on each call, carrying the property name the setter passes,
		/// such as "City".
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		#endregion

        #region FOR ACTIONLOG
        /// <summary>
        /// SetObjectId must receive the final key, so call Save only after the row has been
        /// submitted. On an address that has never been inserted, Id is still 0.
        /// </summary>
        internal void Save()
        {
            this.SetObjectId(this.Id);
            // Runs after SetObjectId, so the id has already been set on the log base by the time
            // the logs are added to the current transaction.
            AddLogsToCurrentTransaction();
        }

        #endregion

		#region Non-Generated Code
		/// <summary>
		/// Joins the non-empty street parts with single spaces in this order: number, direction
		/// prefix, name, direction suffix, suffix. Note that the direction suffix comes before the
		/// street suffix. For example, "12", "N", "Main" and suffix "St" with no direction suffix
		/// give "12 N Main St". Unit, box and additional-info fields are left out, and if every
		/// part is null or empty the result is "".
		/// </summary>
		public string GetStreet
        {
            get
            {
                string address = "";

                if (!string.IsNullOrEmpty(this.StreetNumber))
                {
                    address = address + this.StreetNumber;
                }

                if (!string.IsNullOrEmpty(this.StreetDirPrefix))
                {
                    // The space is added only when something already precedes it, so a missing
                    // StreetNumber leaves no leading space. For example, prefix "N" and name
                    // "Main" alone give "N Main".
                    address = address + (address != string.Empty ? " " : "") + this.StreetDirPrefix;
                }

                if (!string.IsNullOrEmpty(this.StreetName))
                {
                    address = address + (address != string.Empty ? " " : "") + this.StreetName;
                }

                if (!string.IsNullOrEmpty(this.StreetDirSuffix))
                {
                    address = address + (address != string.Empty ? " " : "") + this.StreetDirSuffix;
                }

                if (!string.IsNullOrEmpty(this.StreetSuffix))
                {
                    address = address + (address != string.Empty ? " " : "") + this.StreetSuffix;
                }

                return address;
            }
        }

        /// <summary>
        /// Appends City, StateOrProvince, County and Zip after the street, separated by ", " and
        /// skipping any part that is null or empty. County therefore appears after the state: "12 N
        /// Main St, Springfield, IL, Sangamon, 62701". Country and Zip4 are not included.
        /// </summary>
        public string GetFullAddress
        {
            get
            {
                string fullAddress = "";

                // GetStreet is rebuilt on every read, once for this test and once more for the
                // append.
                if (!string.IsNullOrEmpty(this.GetStreet))
                {
                    fullAddress = fullAddress + this.GetStreet;
                }

                if (!string.IsNullOrEmpty(this.City))
                {
                    // As in GetStreet, the separator is written only when text precedes it. An
                    // address with no street therefore starts directly with the city, for example
                    // "Springfield, IL".
                    fullAddress = fullAddress + (fullAddress != string.Empty ? ", " : "") + this.City;
                }

                if (!string.IsNullOrEmpty(this.StateOrProvince))
                {
                    fullAddress = fullAddress + (fullAddress != string.Empty ? ", " : "") + this.StateOrProvince;
                }

                if (!string.IsNullOrEmpty(this.County))
                {
                    fullAddress = fullAddress + (fullAddress != string.Empty ? ", " : "") + this.County;
                }

                if (!string.IsNullOrEmpty(this.Zip))
                {
                    fullAddress = fullAddress + (fullAddress != string.Empty ? ", " : "") + this.Zip;
                }

                return fullAddress;
            }
        }

        /// <summary>
        /// Handles both new and existing addresses with a single submit. The action log entries are
        /// attached only after that submit has completed.
        /// </summary>
        public static void SaveOrUpdate(Address address)
        {
            Factory factory = new Factory();
            // Id 0 marks an address that has never been inserted, because real keys come from the
            // database identity. Any non-zero Id skips InsertOnSubmit and only submits pending
            // changes.
            if (address.Id == 0)
            {
                factory.FactoryContext.Addresses.InsertOnSubmit(address);
            }

            // A newly inserted address receives its database Id during this submit through
            // AutoSync.OnInsert, provided the insert was queued on the context being submitted.
            Factory<calviNoDataContext>.SubmitChanges();

            // Must follow SubmitChanges so that Save passes the generated Id, not 0, to
            // SetObjectId.
            address.Save();
        }

        public static Address GetAddressByID(int addressId)
        {
            // Looks up by the property name "Id" rather than the column name AddressID. What comes
            // back when no row matches depends on GetByProperty.
            return Factory<calviNoDataContext>.GetByProperty<Address>("Id", addressId);
        }
		#endregion
	}
}
