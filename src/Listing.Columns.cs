/*
 * Maps price, date, id, flag and text columns of the listing table onto properties of the partial
 * Listing entity for LINQ to SQL. Each property reads and writes a private backing field named in
 * its Storage setting, and LINQ to SQL fills that field directly when it loads a row, so setters
 * run only when code assigns a value. A setter acts only when the new value differs from the
 * stored one. It then may call an On...Changing hook with the new value, calls
 * SendPropertyChanging while the old value is still stored, writes the field, calls
 * SendPropertyChanged with the property name, and may call an On...Changed hook. Every column here
 * sets UpdateCheck.Never, so none of them take part in optimistic concurrency checks when a row is
 * updated.
 */
using ralmeVio.Log.DAO;
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.Data.SqlClient;
using ralmeVio.DataCore;

namespace ralmeVio.Data.Entities
{
    public partial class Listing : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<Int32>
    {
        /// <summary>
        /// Name overrides the member name, so this property maps to the ClosePrice column. SQL
        /// Server money keeps four decimal places. Unlike most setters below, this one calls no
        /// Changing or Changed hook and only sends the two notifications.
        /// </summary>
        [Column(Storage = "listingPricingClosePrice", DbType = "Money", UpdateCheck = UpdateCheck.Never, Name = "ClosePrice")]
        public global::System.Nullable<decimal> ListingPricingClosePrice
        {
            get
            {
                return this.listingPricingClosePrice;
            }
            set
            {
                // For Nullable<decimal>, != is lifted. Null against null counts as equal and skips
                // the body. Null against 0 counts as different, so clearing a price of 0 to null
                // still notifies.
                if ((this.listingPricingClosePrice != value))
                {
                    // SendPropertyChanging runs before the assignment, so anything it triggers
                    // still sees the old price. Moving it below the assignment would hand
                    // listeners the new value as if it were the original.
                    this.SendPropertyChanging();
                    this.listingPricingClosePrice = value;
                    // The literal must match the property name exactly. If the property is renamed
                    // and this string is not, listeners keyed on the new name never hear of the
                    // change.
                    this.SendPropertyChanged("ListingPricingClosePrice");
                }
            }
        }

        /// <summary>
        /// Maps column LD_StatusChangeDateTime. Because of UpdateCheck.Never, this value is left
        /// out of the WHERE clause LINQ to SQL builds for an update. A change another writer made
        /// to this column is therefore not reported as a conflict.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "listingDatesStatusChangeDateTime", DbType = "DateTime", UpdateCheck = UpdateCheck.Never, Name = "LD_StatusChangeDateTime")]
        public global::System.Nullable<System.DateTime> ListingDatesStatusChangeDateTime
        {
            get
            {
                return this.listingDatesStatusChangeDateTime;
            }
            set
            {
                if ((this.listingDatesStatusChangeDateTime != value))
                {
                    // The Changing hook gets the incoming value while the field still holds the
                    // old one, so it can compare the two. It runs before SendPropertyChanging, so
                    // its work happens ahead of any change notification.
                    this.OnListingDatesStatusChangeDateTimeChanging(value);
                    this.SendPropertyChanging();
                    this.listingDatesStatusChangeDateTime = value;
                    this.SendPropertyChanged("ListingDatesStatusChangeDateTime");
                    // The Changed hook runs last, after the notification, when the field already
                    // holds the new date.
                    this.OnListingDatesStatusChangeDateTimeChanged();
                }
            }
        }

        /// <summary>
        /// Maps column LD_ListDateTime and follows the same order as the status-change date. Both
        /// hooks fire only when the value actually changes.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "listingDatesListDateTime", DbType = "DateTime", UpdateCheck = UpdateCheck.Never, Name = "LD_ListDateTime")]
        public global::System.Nullable<System.DateTime> ListingDatesListDateTime
        {
            get
            {
                return this.listingDatesListDateTime;
            }
            set
            {
                // Two DateTime? values compare equal when both are null or both hold the same
                // ticks. DateTime equality ignores Kind, so a UTC value and a local value with
                // equal ticks count as unchanged, and the assignment is skipped.
                if ((this.listingDatesListDateTime != value))
                {
                    this.OnListingDatesListDateTimeChanging(value);
                    this.SendPropertyChanging();
                    this.listingDatesListDateTime = value;
                    this.SendPropertyChanged("ListingDatesListDateTime");
                    this.OnListingDatesListDateTimeChanged();
                }
            }
        }

        /// <summary>
        /// Maps column LD_ExpirationDateTime. Nothing in this setter checks that the expiration
        /// falls after the list date; any ordering rule has to come from the hooks or from callers.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "listingDatesExpirationDateTime", DbType = "DateTime", UpdateCheck = UpdateCheck.Never, Name = "LD_ExpirationDateTime")]
        public global::System.Nullable<System.DateTime> ListingDatesExpirationDateTime
        {
            get
            {
                return this.listingDatesExpirationDateTime;
            }
            set
            {
                if ((this.listingDatesExpirationDateTime != value))
                {
                    this.OnListingDatesExpirationDateTimeChanging(value);
                    this.SendPropertyChanging();
                    this.listingDatesExpirationDateTime = value;
                    this.SendPropertyChanged("ListingDatesExpirationDateTime");
                    this.OnListingDatesExpirationDateTimeChanged();
                }
            }
        }

        /// <summary>
        /// Maps column LD_ContractDateTime, with the same hook and notification order as the other
        /// date columns.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "listingDatesContractDateTime", DbType = "DateTime", UpdateCheck = UpdateCheck.Never, Name = "LD_ContractDateTime")]
        public global::System.Nullable<System.DateTime> ListingDatesContractDateTime
        {
            get
            {
                return this.listingDatesContractDateTime;
            }
            set
            {
                if ((this.listingDatesContractDateTime != value))
                {
                    this.OnListingDatesContractDateTimeChanging(value);
                    this.SendPropertyChanging();
                    this.listingDatesContractDateTime = value;
                    this.SendPropertyChanged("ListingDatesContractDateTime");
                    this.OnListingDatesContractDateTimeChanged();
                }
            }
        }

        /// <summary>
        /// Maps column LD_CloseDateTime. This date and ListingPricingClosePrice are separate
        /// properties, so setting one never updates the other.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "listingDatesCloseDateTime", DbType = "DateTime", UpdateCheck = UpdateCheck.Never, Name = "LD_CloseDateTime")]
        public global::System.Nullable<System.DateTime> ListingDatesCloseDateTime
        {
            get
            {
                return this.listingDatesCloseDateTime;
            }
            set
            {
                if ((this.listingDatesCloseDateTime != value))
                {
                    this.OnListingDatesCloseDateTimeChanging(value);
                    this.SendPropertyChanging();
                    this.listingDatesCloseDateTime = value;
                    this.SendPropertyChanged("ListingDatesCloseDateTime");
                    this.OnListingDatesCloseDateTimeChanged();
                }
            }
        }

        /// <summary>
        /// Maps column LD_CancelledDateTime. Assigning null to a stored date counts as a change and
        /// runs both hooks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "listingDatesCancelledDateTime", DbType = "DateTime", UpdateCheck = UpdateCheck.Never, Name = "LD_CancelledDateTime")]
        public global::System.Nullable<System.DateTime> ListingDatesCancelledDateTime
        {
            get
            {
                return this.listingDatesCancelledDateTime;
            }
            set
            {
                if ((this.listingDatesCancelledDateTime != value))
                {
                    this.OnListingDatesCancelledDateTimeChanging(value);
                    this.SendPropertyChanging();
                    this.listingDatesCancelledDateTime = value;
                    this.SendPropertyChanged("ListingDatesCancelledDateTime");
                    this.OnListingDatesCancelledDateTimeChanged();
                }
            }
        }

        /// <summary>
        /// Maps column LD_WithdrawnDateTime, following the same hooked pattern as the other date
        /// columns.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "listingDatesWithdrawnDateTime", DbType = "DateTime", UpdateCheck = UpdateCheck.Never, Name = "LD_WithdrawnDateTime")]
        public global::System.Nullable<System.DateTime> ListingDatesWithdrawnDateTime
        {
            get
            {
                return this.listingDatesWithdrawnDateTime;
            }
            set
            {
                if ((this.listingDatesWithdrawnDateTime != value))
                {
                    this.OnListingDatesWithdrawnDateTimeChanging(value);
                    this.SendPropertyChanging();
                    this.listingDatesWithdrawnDateTime = value;
                    this.SendPropertyChanged("ListingDatesWithdrawnDateTime");
                    this.OnListingDatesWithdrawnDateTimeChanged();
                }
            }
        }

        /// <summary>
        /// No Name is given, so the column name comes from the member: DaysOnMarket. Decimal(18,0)
        /// has no fractional digits, so the column holds whole numbers even though the property
        /// type is decimal. Nothing in this setter rounds a value such as 12.5 before it is stored.
        /// </summary>
        [ColumnAttribute(Storage = "daysOnMarket", DbType = "Decimal(18,0)", UpdateCheck = UpdateCheck.Never)]
        public Nullable<decimal> DaysOnMarket
        {
            get
            {
                return this.daysOnMarket;
            }
            set
            {
                // Lifted comparison: a stored 30 and an incoming 30.0 are equal decimals, so the
                // hooks and notifications are skipped.
                if ((this.daysOnMarket != value))
                {
                    this.OnDaysOnMarketChanging(value);
                    this.SendPropertyChanging();
                    this.daysOnMarket = value;
                    this.SendPropertyChanged("DaysOnMarket");
                    this.OnDaysOnMarketChanged();
                }
            }
        }

        /// <summary>
        /// Maps the ShowingInstructionsID column; the property's prefix is not part of the column
        /// name. The value is only an integer key, and the setter calls no hooks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "showingAccessShowingInstructionsId", DbType = "Int", UpdateCheck = UpdateCheck.Never, Name = "ShowingInstructionsID")]
        public global::System.Nullable<int> ShowingAccessShowingInstructionsId
        {
            get
            {
                return this.showingAccessShowingInstructionsId;
            }
            set
            {
                if ((this.showingAccessShowingInstructionsId != value))
                {
                    this.SendPropertyChanging();
                    this.showingAccessShowingInstructionsId = value;
                    this.SendPropertyChanged("ShowingAccessShowingInstructionsId");
                }
            }
        }

        /// <summary>
        /// Maps column SA_Lockbox, declared as nvarchar(50). Assigning a string with equal contents
        /// is a no-op. Null versus the empty string counts as a change.
        /// </summary>
        [ColumnAttribute(Storage = "showingAccessLockbox", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never, Name = "SA_Lockbox")]
        public string ShowingAccessLockbox
        {
            get
            {
                return this.showingAccessLockbox;
            }
            set
            {
                // String != compares contents ordinally and case-sensitively, so changing "a" to
                // "A" counts as a change and notifies.
                if (this.showingAccessLockbox != value)
                {
                    this.SendPropertyChanging();
                    this.showingAccessLockbox = value;
                    this.SendPropertyChanged("ShowingAccessLockbox");
                }
            }
        }

        /// <summary>
        /// Maps column SA_LockboxLocation, also declared at 50 characters. It follows the same
        /// hookless pattern as SA_Lockbox.
        /// </summary>
        [ColumnAttribute(Storage = "showingAccessLockboxLocation", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never, Name = "SA_LockboxLocation")]
        public string ShowingAccessLockboxLocation
        {
            get
            {
                return this.showingAccessLockboxLocation;
            }
            set
            {
                if (this.showingAccessLockboxLocation != value)
                {
                    this.SendPropertyChanging();
                    this.showingAccessLockboxLocation = value;
                    this.SendPropertyChanged("ShowingAccessLockboxLocation");
                }
            }
        }

        /// <summary>
        /// The column is named Exclusions after the member and is declared at 256 characters.
        /// Unlike the neighbouring text columns, this setter calls Changing and Changed hooks
        /// around the assignment.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "exclusions", DbType = "NVarChar(256)", UpdateCheck = UpdateCheck.Never)]
        public string Exclusions
        {
            get
            {
                return this.exclusions;
            }
            set
            {
                if ((this.exclusions != value))
                {
                    // The hook sees the proposed string before the field changes. The old text is
                    // still readable through the getter at this point.
                    this.OnExclusionsChanging(value);
                    this.SendPropertyChanging();
                    this.exclusions = value;
                    this.SendPropertyChanged("Exclusions");
                    this.OnExclusionsChanged();
                }
            }
        }

        /// <summary>
        /// The column is named ResourceHyperlinks after the member and is declared at 256
        /// characters. The setter only sends notifications; it runs no hooks and no checks on the
        /// content.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "resourceHyperlinks", DbType = "NVarChar(256)", UpdateCheck = UpdateCheck.Never)]
        public string ResourceHyperlinks
        {
            get
            {
                return this.resourceHyperlinks;
            }
            set
            {
                if ((this.resourceHyperlinks != value))
                {
                    this.SendPropertyChanging();
                    this.resourceHyperlinks = value;
                    this.SendPropertyChanged("ResourceHyperlinks");
                }
            }
        }

        /// <summary>
        /// The column is named ListingServiceName after the member and is declared at 50
        /// characters. The setter calls no hooks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "listingServiceName", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
        public string ListingServiceName
        {
            get
            {
                return this.listingServiceName;
            }
            set
            {
                if ((this.listingServiceName != value))
                {
                    this.SendPropertyChanging();
                    this.listingServiceName = value;
                    this.SendPropertyChanged("ListingServiceName");
                }
            }
        }

        /// <summary>
        /// ListingAreaMajor and ListingAreaMinor are independent 50-character columns. Setting one
        /// leaves the other unchanged.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "listingAreaMajor", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
        public string ListingAreaMajor
        {
            get
            {
                return this.listingAreaMajor;
            }
            set
            {
                if ((this.listingAreaMajor != value))
                {
                    this.SendPropertyChanging();
                    this.listingAreaMajor = value;
                    this.SendPropertyChanged("ListingAreaMajor");
                }
            }
        }

        /// <summary>
        /// The column is named ListingAreaMinor after the member. The setter has the same hookless
        /// pattern as ListingAreaMajor.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "listingAreaMinor", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
        public string ListingAreaMinor
        {
            get
            {
                return this.listingAreaMinor;
            }
            set
            {
                if ((this.listingAreaMinor != value))
                {
                    this.SendPropertyChanging();
                    this.listingAreaMinor = value;
                    this.SendPropertyChanged("ListingAreaMinor");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "copyrightNotice", DbType = "NVarChar(256)", UpdateCheck = UpdateCheck.Never)]
        public string CopyrightNotice
        {
            get
            {
                return this.copyrightNotice;
            }
            set
            {
                if ((this.copyrightNotice != value))
                {
                    this.SendPropertyChanging();
                    this.copyrightNotice = value;
                    this.SendPropertyChanged("CopyrightNotice");
                }
            }
        }

        /// <summary>
        /// The column is named ReportsAvailable after the member and is declared at 256 characters.
        /// The setter calls no hooks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "reportsAvailable", DbType = "NVarChar(256)", UpdateCheck = UpdateCheck.Never)]
        public string ReportsAvailable
        {
            get
            {
                return this.reportsAvailable;
            }
            set
            {
                if ((this.reportsAvailable != value))
                {
                    this.SendPropertyChanging();
                    this.reportsAvailable = value;
                    this.SendPropertyChanged("ReportsAvailable");
                }
            }
        }

        /// <summary>
        /// Maps column CI_Financing, declared at 250 characters. The other three contingency
        /// columns allow only 50, so text copied from this one into them can exceed their declared
        /// width.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "contingencyInformationFinancing", DbType = "NVarChar(250)", UpdateCheck = UpdateCheck.Never, Name = "CI_Financing")]
        public string ContingencyInformationFinancing
        {
            get
            {
                return this.contingencyInformationFinancing;
            }
            set
            {
                if ((this.contingencyInformationFinancing != value))
                {
                    this.SendPropertyChanging();
                    this.contingencyInformationFinancing = value;
                    this.SendPropertyChanged("ContingencyInformationFinancing");
                }
            }
        }

        /// <summary>
        /// Maps column CI_HomeInspection, a 50-character text value with no hooks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "contingencyInformationHomeInspection", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never, Name = "CI_HomeInspection")]
        public string ContingencyInformationHomeInspection
        {
            get
            {
                return this.contingencyInformationHomeInspection;
            }
            set
            {
                if ((this.contingencyInformationHomeInspection != value))
                {
                    this.SendPropertyChanging();
                    this.contingencyInformationHomeInspection = value;
                    this.SendPropertyChanged("ContingencyInformationHomeInspection");
                }
            }
        }

        /// <summary>
        /// Maps column CI_Appraisal, a 50-character text value with no hooks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "contingencyInformationAppraisal", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never, Name = "CI_Appraisal")]
        public string ContingencyInformationAppraisal
        {
            get
            {
                return this.contingencyInformationAppraisal;
            }
            set
            {
                if ((this.contingencyInformationAppraisal != value))
                {
                    this.SendPropertyChanging();
                    this.contingencyInformationAppraisal = value;
                    this.SendPropertyChanged("ContingencyInformationAppraisal");
                }
            }
        }

        /// <summary>
        /// Maps column CI_FirstRightOfRefusal, a 50-character text value with no hooks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "contingencyInformationFirstRightOfRefusal", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never, Name = "CI_FirstRightOfRefusal")]
        public string ContingencyInformationFirstRightOfRefusal
        {
            get
            {
                return this.contingencyInformationFirstRightOfRefusal;
            }
            set
            {
                if ((this.contingencyInformationFirstRightOfRefusal != value))
                {
                    this.SendPropertyChanging();
                    this.contingencyInformationFirstRightOfRefusal = value;
                    this.SendPropertyChanged("ContingencyInformationFirstRightOfRefusal");
                }
            }
        }

        /// <summary>
        /// Maps column ContractInformationID as a nullable integer key. The setter wraps the
        /// assignment in Changing and Changed hooks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "contractInformationId", DbType = "Int", UpdateCheck = UpdateCheck.Never, Name = "ContractInformationID")]
        public global::System.Nullable<int> ContractInformationId
        {
            get
            {
                return this.contractInformationId;
            }
            set
            {
                if ((this.contractInformationId != value))
                {
                    this.OnContractInformationIdChanging(value);
                    this.SendPropertyChanging();
                    this.contractInformationId = value;
                    this.SendPropertyChanged("ContractInformationId");
                    this.OnContractInformationIdChanged();
                }
            }
        }

        /// <summary>
        /// The column is named HOADocuments after the member and is declared at 255 characters, one
        /// less than several other text columns here.
        /// </summary>
        [ColumnAttribute(Storage = "hoaDocuments", DbType = "NVarChar(255)", UpdateCheck = UpdateCheck.Never)]
        public string HOADocuments
        {
            get
            {
                return this.hoaDocuments;
            }
            set
            {
                if ((this.hoaDocuments != value))
                {
                    this.OnHOADocumentsChanging(value);
                    this.SendPropertyChanging();
                    this.hoaDocuments = value;
                    this.SendPropertyChanged("HOADocuments");
                    this.OnHOADocumentsChanged();
                }
            }
        }

        /// <summary>
        /// Maps column ListingOfficeID. This and the three office ids that follow are separate
        /// nullable integers, and each can be null on its own.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "listingOfficeId", DbType = "Int", UpdateCheck = UpdateCheck.Never, Name = "ListingOfficeID")]
        public global::System.Nullable<int> ListingOfficeId
        {
            get
            {
                return this.listingOfficeId;
            }
            set
            {
                if ((this.listingOfficeId != value))
                {
                    this.OnListingOfficeIdChanging(value);
                    this.SendPropertyChanging();
                    this.listingOfficeId = value;
                    this.SendPropertyChanged("ListingOfficeId");
                    this.OnListingOfficeIdChanged();
                }
            }
        }

        /// <summary>
        /// Maps column SellingOfficeID. It uses the same hooked setter as ListingOfficeId.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "sellingOfficeId", DbType = "Int", UpdateCheck = UpdateCheck.Never, Name = "SellingOfficeID")]
        public global::System.Nullable<int> SellingOfficeId
        {
            get
            {
                return this.sellingOfficeId;
            }
            set
            {
                if ((this.sellingOfficeId != value))
                {
                    this.OnSellingOfficeIdChanging(value);
                    this.SendPropertyChanging();
                    this.sellingOfficeId = value;
                    this.SendPropertyChanged("SellingOfficeId");
                    this.OnSellingOfficeIdChanged();
                }
            }
        }

        /// <summary>
        /// Maps column EntryOfficeID. It uses the same hooked setter as the other office ids.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "entryOfficeId", DbType = "Int", UpdateCheck = UpdateCheck.Never, Name = "EntryOfficeID")]
        public global::System.Nullable<int> EntryOfficeId
        {
            get
            {
                return this.entryOfficeId;
            }
            set
            {
                if ((this.entryOfficeId != value))
                {
                    this.OnEntryOfficeIdChanging(value);
                    this.SendPropertyChanging();
                    this.entryOfficeId = value;
                    this.SendPropertyChanged("EntryOfficeId");
                    this.OnEntryOfficeIdChanged();
                }
            }
        }

        /// <summary>
        /// Maps column OtherOfficeID. It uses the same hooked setter as the other office ids.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "otherOfficeId", DbType = "Int", UpdateCheck = UpdateCheck.Never, Name = "OtherOfficeID")]
        public global::System.Nullable<int> OtherOfficeId
        {
            get
            {
                return this.otherOfficeId;
            }
            set
            {
                if ((this.otherOfficeId != value))
                {
                    this.OnOtherOfficeIdChanging(value);
                    this.SendPropertyChanging();
                    this.otherOfficeId = value;
                    this.SendPropertyChanged("OtherOfficeId");
                    this.OnOtherOfficeIdChanged();
                }
            }
        }

        /// <summary>
        /// The column is named TimesViewed after the member. The setter replaces the count and
        /// never increments it, so a caller adds one and assigns: 41 becomes 42. If the stored
        /// value is null, TimesViewed + 1 is also null under lifted arithmetic, and assigning it
        /// changes nothing.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "timesViewed", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
        public global::System.Nullable<int> TimesViewed
        {
            get
            {
                return this.timesViewed;
            }
            set
            {
                if ((this.timesViewed != value))
                {
                    this.SendPropertyChanging();
                    this.timesViewed = value;
                    this.SendPropertyChanged("TimesViewed");
                }
            }
        }
        /// <summary>
        /// The column is named BrsRltr after the member and is declared at 256 characters. The
        /// setter calls Changing and Changed hooks around the assignment.
        /// </summary>
        [ColumnAttribute(Storage = "brsRltr", DbType = "NVarChar(256)", UpdateCheck = UpdateCheck.Never)]
        public String BrsRltr
        {
            get
            {
                return this.brsRltr;
            }
            set
            {
                if (this.brsRltr != value)
                {
                    this.OnBrsRltrChanging(value);
                    this.SendPropertyChanging();
                    this.brsRltr = value;
                    this.SendPropertyChanged("BrsRltr");
                    this.OnBrsRltrChanged();
                }
            }
        }
        /// <summary>
        /// The column is named RentalType after the member and is declared at 250 characters. The
        /// setter uses the same hooked pattern as BrsRltr.
        /// </summary>
        [ColumnAttribute(Storage = "rentalType", DbType = "NVarChar(250)", UpdateCheck = UpdateCheck.Never)]
        public String RentalType
        {
            get
            {
                return this.rentalType;
            }
            set
            {
                if (this.rentalType != value)
                {
                    this.OnRentalTypeChanging(value);
                    this.SendPropertyChanging();
                    this.rentalType = value;
                    this.SendPropertyChanged("RentalType");
                    this.OnRentalTypeChanged();
                }
            }
        }

        /// <summary>
        /// Maps column AdditionalTaxes, stored as money. The property name's prefix is not part of
        /// the column name.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "contractInformationAdditionalTaxes", DbType = "Money", UpdateCheck = UpdateCheck.Never, Name = "AdditionalTaxes")]
        public global::System.Nullable<decimal> ContractInformationAdditionalTaxes
        {
            get
            {
                return this.contractInformationAdditionalTaxes;
            }
            set
            {
                if ((this.contractInformationAdditionalTaxes != value))
                {
                    this.OnContractInformationAdditionalTaxesChanging(value);
                    this.SendPropertyChanging();
                    this.contractInformationAdditionalTaxes = value;
                    this.SendPropertyChanged("ContractInformationAdditionalTaxes");
                    this.OnContractInformationAdditionalTaxesChanged();
                }
            }
        }

        /// <summary>
        /// Maps column LP_PriceRangeListing. A nullable bool has three states, so going from null
        /// to false counts as a change and notifies even though neither value is true.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "listingPriceHasPriceRange", DbType = "Bit", UpdateCheck = UpdateCheck.Never, Name = "LP_PriceRangeListing")]
        public global::System.Nullable<bool> ListingPriceHasPriceRange
        {
            get
            {
                return this.listingPriceHasPriceRange;
            }
            set
            {
                if ((this.listingPriceHasPriceRange != value))
                {
                    this.SendPropertyChanging();
                    this.listingPriceHasPriceRange = value;
                    this.SendPropertyChanged("ListingPriceHasPriceRange");
                }
            }
        }

        /// <summary>
        /// No Name is given, so the column takes the member name, ListRentIncome, while the backing
        /// field is rentIncome. Storage must name that field exactly, or LINQ to SQL cannot find it
        /// to load the column.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "rentIncome", DbType = "Money", UpdateCheck = UpdateCheck.Never)]
        public global::System.Nullable<decimal> ListRentIncome
        {
            get
            {
                return this.rentIncome;
            }
            set
            {
                if ((this.rentIncome != value))
                {
                    this.OnListRentIncomeChanging(value);
                    this.SendPropertyChanging();
                    this.rentIncome = value;
                    // The notification uses the property name, not the field name, so listeners
                    // watch ListRentIncome.
                    this.SendPropertyChanged("ListRentIncome");
                    this.OnListRentIncomeChanged();
                }
            }
        }

        /// <summary>
        /// The column is named AlsoForRent after the member. It is a nullable Bit with Changing and
        /// Changed hooks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "alsoForRent", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
        public global::System.Nullable<bool> AlsoForRent
        {
            get
            {
                return this.alsoForRent;
            }
            set
            {
                if ((this.alsoForRent != value))
                {
                    this.OnAlsoForRentChanging(value);
                    this.SendPropertyChanging();
                    this.alsoForRent = value;
                    this.SendPropertyChanged("AlsoForRent");
                    this.OnAlsoForRentChanged();
                }
            }
        }

        /// <summary>
        /// Maps column RentalPrice as money. This value is separate from ListRentIncome, and
        /// setting one does not touch the other.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "listingPriceRentalPrice", DbType = "Money", UpdateCheck = UpdateCheck.Never, Name = "RentalPrice")]
        public global::System.Nullable<decimal> ListingPriceRentalPrice
        {
            get
            {
                return this.listingPriceRentalPrice;
            }
            set
            {
                if ((this.listingPriceRentalPrice != value))
                {
                    this.OnListingPriceRentalPriceChanging(value);
                    this.SendPropertyChanging();
                    this.listingPriceRentalPrice = value;
                    this.SendPropertyChanged("ListingPriceRentalPrice");
                    this.OnListingPriceRentalPriceChanged();
                }
            }
        }

        /// <summary>
        /// The column is named Excluded after the member and is declared at 255 characters. It is
        /// separate from the 256-character Exclusions column.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "excluded", DbType = "NVarChar(255)", UpdateCheck = UpdateCheck.Never)]
        public string Excluded
        {
            get
            {
                return this.excluded;
            }
            set
            {
                if ((this.excluded != value))
                {
                    this.OnExcludedChanging(value);
                    this.SendPropertyChanging();
                    this.excluded = value;
                    this.SendPropertyChanged("Excluded");
                    this.OnExcludedChanged();
                }
            }
        }

        /// <summary>
        /// The column is named Supersedes after the member; it is a nullable Bit. This flag and
        /// SupersedesMLnr are separate columns, so setting one never changes the other.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "supersedes", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
        public global::System.Nullable<bool> Supersedes
        {
            get
            {
                return this.supersedes;
            }
            set
            {
                if ((this.supersedes != value))
                {
                    this.SendPropertyChanging();
                    this.supersedes = value;
                    this.SendPropertyChanged("Supersedes");
                }
            }
        }

        /// <summary>
        /// The column is named SupersedesMLnr after the member and is declared at 50 characters.
        /// The setter calls no hooks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "supersedesMLnr", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
        public string SupersedesMLnr
        {
            get
            {
                return this.supersedesMLnr;
            }
            set
            {
                if ((this.supersedesMLnr != value))
                {
                    this.SendPropertyChanging();
                    this.supersedesMLnr = value;
                    this.SendPropertyChanged("SupersedesMLnr");
                }
            }
        }

        /// <summary>
        /// Foreclosure is a 50-character text column rather than a Bit, so its values are whatever
        /// strings callers store.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "foreclosure", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
        public string Foreclosure
        {
            get
            {
                return this.foreclosure;
            }
            set
            {
                if ((this.foreclosure != value))
                {
                    this.OnForeclosureChanging(value);
                    this.SendPropertyChanging();
                    this.foreclosure = value;
                    this.SendPropertyChanged("Foreclosure");
                    this.OnForeclosureChanged();
                }
            }
        }

        /// <summary>
        /// The column is named ShowAddressOnline after the member. Null, true and false are
        /// distinct, and each transition between them runs both hooks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "showAddressOnline", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
        public global::System.Nullable<bool> ShowAddressOnline
        {
            get
            {
                return this.showAddressOnline;
            }
            set
            {
                if ((this.showAddressOnline != value))
                {
                    this.OnShowAddressOnlineChanging(value);
                    this.SendPropertyChanging();
                    this.showAddressOnline = value;
                    this.SendPropertyChanged("ShowAddressOnline");
                    this.OnShowAddressOnlineChanged();
                }
            }
        }

        /// <summary>
        /// The column is named ShowPriceOnline after the member. It uses the same three-state
        /// hooked pattern as ShowAddressOnline.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "showPriceOnline", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
        public global::System.Nullable<bool> ShowPriceOnline
        {
            get
            {
                return this.showPriceOnline;
            }
            set
            {
                if ((this.showPriceOnline != value))
                {
                    this.OnShowPriceOnlineChanging(value);
                    this.SendPropertyChanging();
                    this.showPriceOnline = value;
                    this.SendPropertyChanged("ShowPriceOnline");
                    this.OnShowPriceOnlineChanged();
                }
            }
        }
        /// <summary>
        /// CallForPrice is a plain bool, unlike the other Bit-mapped flags here, so the property
        /// has no null state. The != compares two plain bools, and the setter calls no hooks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "callForPrice", DbType = "Bit", UpdateCheck = UpdateCheck.Never)]
        public bool CallForPrice
        {
            get
            {
                return this.callForPrice;
            }
            set
            {
                if ((this.callForPrice != value))
                {
                    this.SendPropertyChanging();
                    this.callForPrice = value;
                    this.SendPropertyChanged("CallForPrice");
                }
            }
        }

        /// <summary>
        /// Maps column TaxID as a nullable integer key, with Changing and Changed hooks.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "taxId", DbType = "Int", UpdateCheck = UpdateCheck.Never, Name = "TaxID")]
        public global::System.Nullable<int> TaxId
        {
            get
            {
                return this.taxId;
            }
            set
            {
                if ((this.taxId != value))
                {
                    this.OnTaxIdChanging(value);
                    this.SendPropertyChanging();
                    this.taxId = value;
                    this.SendPropertyChanged("TaxId");
                    this.OnTaxIdChanged();
                }
            }
        }

        /// <summary>
        /// Maps column ApprovalID. It uses the same hooked integer pattern as TaxId.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "approvalId", DbType = "Int", UpdateCheck = UpdateCheck.Never, Name = "ApprovalID")]
        public global::System.Nullable<int> ApprovalId
        {
            get
            {
                return this.approvalId;
            }
            set
            {
                if ((this.approvalId != value))
                {
                    this.OnApprovalIdChanging(value);
                    this.SendPropertyChanging();
                    this.approvalId = value;
                    this.SendPropertyChanged("ApprovalId");
                    this.OnApprovalIdChanged();
                }
            }
        }

        /// <summary>
        /// Maps column MortgageInformationID. It uses the same hooked integer pattern as TaxId and
        /// ApprovalId.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "mortgageInformationId", DbType = "Int", UpdateCheck = UpdateCheck.Never, Name = "MortgageInformationID")]
        public global::System.Nullable<int> MortgageInformationId
        {
            get
            {
                return this.mortgageInformationId;
            }
            set
            {
                if ((this.mortgageInformationId != value))
                {
                    this.OnMortgageInformationIdChanging(value);
                    this.SendPropertyChanging();
                    this.mortgageInformationId = value;
                    this.SendPropertyChanged("MortgageInformationId");
                    this.OnMortgageInformationIdChanged();
                }
            }
        }

        /// <summary>
        /// The column is named CashDown after the member and is declared as 50-character text, not
        /// a numeric type. Amounts are kept as entered strings, and nothing here parses or checks
        /// them.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "cashDown", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
        public string CashDown
        {
            get
            {
                return this.cashDown;
            }
            set
            {
                if ((this.cashDown != value))
                {
                    this.OnCashDownChanging(value);
                    this.SendPropertyChanging();
                    this.cashDown = value;
                    this.SendPropertyChanged("CashDown");
                    this.OnCashDownChanged();
                }
            }
        }
    }
}
