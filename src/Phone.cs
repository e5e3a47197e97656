/*
 * Maps one row of dbo.Phones for LINQ to SQL and keeps an action log of edits to it. A logged
 * column setter only acts when the new value differs. It then calls its Changing hook, which hands
 * AddActionLog the column name, the value still held and the incoming value. Next it raises
 * PropertyChanging, stores the field, raises PropertyChanged with the column name, and calls its
 * Changed hook, which commits the entry under the same name. ImportedFromMLSId and SiteId skip the
 * hooks, so they are not logged. Save attaches the key and moves pending entries into the current
 * transaction, and the static helpers load a phone by key or insert and submit one.
 */
using System.Data.Linq;
using System.Data.Linq.Mapping;
using ralmeVio.Data.DataContext;
using ralmeVio.DataCore;

namespace ralmeVio.Data.Entities
{
    #region DataContext Reference

    using ralmeVio.Log;
    using ralmeVio.Log.DAO;

    using System;
    using System.ComponentModel;

    #endregion

    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.Phones")]
    public partial class Phone : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {
        #region Local Variables

        /// <summary>
        /// One shared args instance with an empty property name is reused for every
        /// PropertyChanging raise, so handlers of that event are not told which column is about to
        /// change; PropertyChanged, by contrast, always receives the column name.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
        /// <summary>
        /// The backing fields are named by each column's Storage setting, so LINQ to SQL fills them
        /// directly when materializing a row and the setters, with their logging hooks, do not run
        /// on load.
        /// </summary>
        private int id;
        private string privacyType;
        /// <summary>
        /// Nullable columns use Nullable&lt;T&gt; so a database NULL stays distinct from 0 or
        /// false.
        /// </summary>
        private System.Nullable<int> preferenceOrder;
        private string prefix;
        private string countryCode;
        private string areaCode;
        private string localNumber;
        private string extension;
        private string suffix;
        private PhoneType phoneType;
        private string category;
        private string description;
        private System.Nullable<bool> showOnline;
        private System.Nullable<int> importedFromMLSId;
        private System.Nullable<int> siteId;

        #endregion

        #region Extensibility Method Definitions
        /// <summary>
        /// Declared without a body, so under C# partial-method rules the constructor's call to it
        /// has no effect.
        /// </summary>
        partial void OnCreated();
        /// <summary>
        /// Defining declarations for the per-column hooks; each pair gets an implementing body
        /// further down, and those bodies are what connect every logged setter to the action log.
        /// </summary>
        partial void OnIdChanging(int value);
        partial void OnIdChanged();
        partial void OnPrivacyTypeChanging(string value);
        partial void OnPrivacyTypeChanged();
        partial void OnPreferenceOrderChanging(System.Nullable<int> value);
        partial void OnPreferenceOrderChanged();
        partial void OnPrefixChanging(string value);
        partial void OnPrefixChanged();
        partial void OnCountryCodeChanging(string value);
        partial void OnCountryCodeChanged();
        partial void OnAreaCodeChanging(string value);
        partial void OnAreaCodeChanged();
        partial void OnLocalNumberChanging(string value);
        partial void OnLocalNumberChanged();
        partial void OnExtensionChanging(string value);
        partial void OnExtensionChanged();
        partial void OnSuffixChanging(string value);
        partial void OnSuffixChanged();
        partial void OnPhoneTypeChanging(PhoneType value);
        partial void OnPhoneTypeChanged();
        partial void OnCategoryChanging(string value);
        partial void OnCategoryChanged();
        partial void OnDescriptionChanging(string value);
        partial void OnDescriptionChanged();
        partial void OnShowOnlineChanging(System.Nullable<bool> value);
        partial void OnShowOnlineChanged();
        /// <summary>
        /// Runs before the field is assigned, so this.Id still returns the old value and the log
        /// receives both old and new; moving the call after the assignment would record the new
        /// value in both places.
        /// </summary>
        partial void OnIdChanging(int value)
        {
            AddActionLog("Id", this.Id, value, ActionType.Update);
        }

        /// <summary>
        /// Runs after the field is stored and PropertyChanged is raised; the key "Id" must match
        /// the string passed to AddActionLog so the pending entry for this column is the one
        /// committed.
        /// </summary>
        partial void OnIdChanged()
        {
            this.CommitActionLog("Id");
        }
        /// <summary>
        /// Same pairing as for Id: the old value is read through the getter before the assignment
        /// and committed afterwards under the identical column-name string.
        /// </summary>
        partial void OnPrivacyTypeChanging(string value)
        {
            AddActionLog("PrivacyType", this.PrivacyType, value, ActionType.Update);
        }

        partial void OnPrivacyTypeChanged()
        {
            this.CommitActionLog("PrivacyType");
        }
        partial void OnPreferenceOrderChanging(System.Nullable<int> value)
        {
            AddActionLog("PreferenceOrder", this.PreferenceOrder, value, ActionType.Update);
        }

        partial void OnPreferenceOrderChanged()
        {
            this.CommitActionLog("PreferenceOrder");
        }
        partial void OnPrefixChanging(string value)
        {
            AddActionLog("Prefix", this.Prefix, value, ActionType.Update);
        }

        partial void OnPrefixChanged()
        {
            this.CommitActionLog("Prefix");
        }
        partial void OnCountryCodeChanging(string value)
        {
            AddActionLog("CountryCode", this.CountryCode, value, ActionType.Update);
        }

        partial void OnCountryCodeChanged()
        {
            this.CommitActionLog("CountryCode");
        }
        partial void OnAreaCodeChanging(string value)
        {
            AddActionLog("AreaCode", this.AreaCode, value, ActionType.Update);
        }

        partial void OnAreaCodeChanged()
        {
            this.CommitActionLog("AreaCode");
        }
        partial void OnLocalNumberChanging(string value)
        {
            AddActionLog("LocalNumber", this.LocalNumber, value, ActionType.Update);
        }

        partial void OnLocalNumberChanged()
        {
            this.CommitActionLog("LocalNumber");
        }
        partial void OnExtensionChanging(string value)
        {
            AddActionLog("Extension", this.Extension, value, ActionType.Update);
        }

        partial void OnExtensionChanged()
        {
            this.CommitActionLog("Extension");
        }
        partial void OnSuffixChanging(string value)
        {
            AddActionLog("Suffix", this.Suffix, value, ActionType.Update);
        }

        partial void OnSuffixChanged()
        {
            this.CommitActionLog("Suffix");
        }
        partial void OnPhoneTypeChanging(PhoneType value)
        {
            AddActionLog("PhoneType", this.PhoneType, value, ActionType.Update);
        }

        partial void OnPhoneTypeChanged()
        {
            this.CommitActionLog("PhoneType");
        }
        partial void OnCategoryChanging(string value)
        {
            AddActionLog("Category", this.Category, value, ActionType.Update);
        }

        partial void OnCategoryChanged()
        {
            this.CommitActionLog("Category");
        }
        partial void OnDescriptionChanging(string value)
        {
            AddActionLog("Description", this.Description, value, ActionType.Update);
        }

        partial void OnDescriptionChanged()
        {
            this.CommitActionLog("Description");
        }
        /// <summary>
        /// A change from null to true is logged with null as the old value; null to null never
        /// reaches this hook because the setter's inequality test stops it first.
        /// </summary>
        partial void OnShowOnlineChanging(System.Nullable<bool> value)
        {
            AddActionLog("ShowOnline", this.ShowOnline, value, ActionType.Update);
        }

        partial void OnShowOnlineChanged()
        {
            this.CommitActionLog("ShowOnline");
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of Phone class.
        /// </summary>
        public Phone()
        {
            // Fields keep their defaults after construction, so Id is 0 until the database assigns
            // a key.
            OnCreated();
        }

        #region Columns

        /// <summary>
        /// Id of Phone.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never, Name="PhoneID")]
        public int Id
        {
            get
            {
                return this.id;
            }
            // The key is database-generated and, with AutoSync.OnInsert, copied back into the
            // storage field after insert, so that path bypasses this setter; only code that
            // assigns Id itself comes through here, and such an assignment is logged like any
            // other column.
            set
            {
                // Equality guard: assigning the current value raises no events and writes no log
                // entry.
                if ((this.id != value))
                {
                    this.OnIdChanging(value);
                    // Raised before the field changes, as INotifyPropertyChanging expects, so
                    // listeners such as LINQ to SQL change tracking see the entity before it is
                    // altered.
                    this.SendPropertyChanging();
                    this.id = value;
                    this.SendPropertyChanged("Id");
                    this.OnIdChanged();
                }
            }
        }

        /// <summary>
        /// The Phone PrivacyType.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "privacyType", DbType = "NVarChar(50)")]
        public string PrivacyType
        {
            get
            {
                return this.privacyType;
            }
            set
            {
                // String != compares contents, so assigning an equal string is treated as no
                // change, while null and "" count as different and do produce a log entry.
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

        /// <summary>
        /// The Phone PreferenceOrder.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "preferenceOrder", DbType = "Int")]
        public System.Nullable<int> PreferenceOrder
        {
            get
            {
                return this.preferenceOrder;
            }
            set
            {
                // Lifted != on int?: null against null is equal, but null against 0 is not, so
                // clearing a value to null is logged as a change.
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

        /// <summary>
        /// The Phone Prefix.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "prefix", DbType = "NVarChar(10)")]
        public string Prefix
        {
            get
            {
                return this.prefix;
            }
            set
            {
                if ((this.prefix != value))
                {
                    this.OnPrefixChanging(value);
                    this.SendPropertyChanging();
                    this.prefix = value;
                    this.SendPropertyChanged("Prefix");
                    this.OnPrefixChanged();
                }
            }
        }

        /// <summary>
        /// The Phone CountryCode.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "countryCode", DbType = "NVarChar(10)")]
        public string CountryCode
        {
            get
            {
                return this.countryCode;
            }
            set
            {
                if ((this.countryCode != value))
                {
                    this.OnCountryCodeChanging(value);
                    this.SendPropertyChanging();
                    this.countryCode = value;
                    this.SendPropertyChanged("CountryCode");
                    this.OnCountryCodeChanged();
                }
            }
        }

        /// <summary>
        /// The Phone AreaCode.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "areaCode", DbType = "NVarChar(10)")]
        public string AreaCode
        {
            get
            {
                return this.areaCode;
            }
            set
            {
                if ((this.areaCode != value))
                {
                    this.OnAreaCodeChanging(value);
                    this.SendPropertyChanging();
                    this.areaCode = value;
                    this.SendPropertyChanged("AreaCode");
                    this.OnAreaCodeChanged();
                }
            }
        }

        /// <summary>
        /// The Phone LocalNumber.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "localNumber", DbType = "NVarChar(500)")]
        public string LocalNumber
        {
            get
            {
                return this.localNumber;
            }
            set
            {
                if ((this.localNumber != value))
                {
                    this.OnLocalNumberChanging(value);
                    this.SendPropertyChanging();
                    this.localNumber = value;
                    this.SendPropertyChanged("LocalNumber");
                    this.OnLocalNumberChanged();
                }
            }
        }

        /// <summary>
        /// The Phone Extension.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "extension", DbType = "NVarChar(50)")]
        public string Extension
        {
            get
            {
                return this.extension;
            }
            set
            {
                if ((this.extension != value))
                {
                    this.OnExtensionChanging(value);
                    this.SendPropertyChanging();
                    this.extension = value;
                    this.SendPropertyChanged("Extension");
                    this.OnExtensionChanged();
                }
            }
        }

        /// <summary>
        /// The Phone Suffix.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "suffix", DbType = "NVarChar(50)")]
        public string Suffix
        {
            get
            {
                return this.suffix;
            }
            set
            {
                if ((this.suffix != value))
                {
                    this.OnSuffixChanging(value);
                    this.SendPropertyChanging();
                    this.suffix = value;
                    this.SendPropertyChanged("Suffix");
                    this.OnSuffixChanged();
                }
            }
        }

        /// <summary>
        /// The Phone PhoneType.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "phoneType", DbType = "int", CanBeNull = true)]
        public PhoneType PhoneType
        {
            get
            {
                return this.phoneType;
            }
            set
            {
                if ((this.phoneType != value))
                {
                    this.OnPhoneTypeChanging(value);
                    this.SendPropertyChanging();
                    this.phoneType = value;
                    this.SendPropertyChanged("PhoneType");
                    this.OnPhoneTypeChanged();
                }
            }
        }

        /// <summary>
        /// The Phone Category.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "category", DbType = "NVarChar(50)")]
        public string Category
        {
            get
            {
                return this.category;
            }
            set
            {
                if ((this.category != value))
                {
                    this.OnCategoryChanging(value);
                    this.SendPropertyChanging();
                    this.category = value;
                    this.SendPropertyChanged("Category");
                    this.OnCategoryChanged();
                }
            }
        }

        /// <summary>
        /// The Phone Description.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "description", DbType = "NVarChar(50)")]
        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                if ((this.description != value))
                {
                    this.OnDescriptionChanging(value);
                    this.SendPropertyChanging();
                    this.description = value;
                    this.SendPropertyChanged("Description");
                    this.OnDescriptionChanged();
                }
            }
        }

        /// <summary>
        /// The Phone ShowOnline.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "showOnline", DbType = "bit")]
        public System.Nullable<bool> ShowOnline
        {
            get
            {
                return this.showOnline;
            }
            set
            {
                if ((this.showOnline != value))
                {
                    this.OnShowOnlineChanging(value);
                    this.SendPropertyChanging();
                    this.showOnline = value;
                    this.SendPropertyChanged("ShowOnline");
                    this.OnShowOnlineChanged();
                }
            }
        }

        /// <summary>
        /// The Phone ImportedFromMLSId.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "importedFromMLSId", DbType = "Int")]
        public System.Nullable<int> ImportedFromMLSId
        {
            get
            {
                return this.importedFromMLSId;
            }
            set
            {
                // No Changing or Changed hooks are called here, so edits to this column raise both
                // notifications but add nothing to the action log.
                if ((this.importedFromMLSId != value))
                {
                    this.SendPropertyChanging();
                    this.importedFromMLSId = value;
                    this.SendPropertyChanged("ImportedFromMLSId");
                }
            }
        }
        
        /// <summary>
        /// The Phone SiteId.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "siteId", DbType = "Int")]
        public System.Nullable<int> SiteId
        {
            get
            {
                return this.siteId;
            }
            set
            {
                // Like ImportedFromMLSId, this setter notifies listeners but writes no action log
                // entry.
                if ((this.siteId != value))
                {
                    this.SendPropertyChanging();
                    this.siteId = value;
                    this.SendPropertyChanged("SiteId");
                }
            }
        }

        #endregion

        #region PropertyChanged Methods

        /// <summary>
        /// An event raised upon a property changing of Phone.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

        /// <summary>
        /// An event raised upon a property changed of Phone.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Notify the property changing of Phone.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            // Raised only when a handler is subscribed; every call passes the shared empty-name
            // args from the static field.
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Notify the property changed of Phone.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                // A fresh args object is built per call, carrying the name the setter passed in,
                // which must match the property name for bound listeners to react.
                this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        /// <summary>
        /// Passes the current Id to the base before handing pending log entries to the current
        /// transaction; once an insert has synced the key back, Id holds the database value, while
        /// before that it is still 0.
        /// </summary>
        internal void Save()
        {
            SetObjectId(Id);
            AddLogsToCurrentTransaction();
        }

        /// <summary>
        /// The lookup names the property as the string "Id", so renaming the property requires
        /// changing this literal; what is returned for an unknown id is up to GetByProperty.
        /// </summary>
        public static Phone GetPhoneByID(int phoneID)
        {
            return Factory<calviNoDataContext>.GetByProperty<Phone>("Id", phoneID);
        }

      
        public string FullPhoneNumber
        {
            get
            {
                // IsNullOrEmpty treats null and "" alike: AreaCode "555" with LocalNumber "1234"
                // gives "555-1234", while a null or empty area code gives just "1234"; a null
                // LocalNumber formats as empty, giving "555-".
                if (!string.IsNullOrEmpty(this.AreaCode))
                    return string.Format("{0}-{1}", this.AreaCode, this.LocalNumber);
                else
                    return string.Format("{0}", this.LocalNumber);
            }
        }

        public static void SaveOrUpdate(Phone phone)
        {
            var factory = new Factory();
            // A zero id means the database has not yet assigned a key, so the phone is queued with
            // InsertOnSubmit on the new factory's context; for any other id no insert is queued
            // and only SubmitChanges runs.
            if (phone.id == 0)
            {
                factory.FactoryContext.Phones.InsertOnSubmit(phone);
            }
            Factory<calviNoDataContext>.SubmitChanges();
        }
    }
}
