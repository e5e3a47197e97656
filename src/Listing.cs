/*
 * Maps one row of the dbo.Listings table to an object that LINQ to SQL can load, track and save,
 * and records an audit entry when some of its values change. Each column has a private backing
 * field and a property whose ColumnAttribute links it to the column. Each related table is held in
 * an EntitySet (one-to-many) or an EntityRef (single related row). The setters of audited
 * properties call a private Changing hook before the field is overwritten, which hands the field
 * name, old value and new value to AddActionLog in ActionLogBase. After the store they call a
 * Changed hook that passes the same name to CommitActionLog. The constructor creates every child
 * collection and then calls OnCreated, so any partial extension sees a fully built object.
 */
namespace ralmeVio.Data.Entities
{
    using ralmeVio.Log.DAO;
    using ralmeVio.Log;
    using System;
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Linq.Expressions;
    using ralmeVio.DataCore;

    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Listings")]
    public partial class Listing : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {
        /// <summary>
        /// Backing field for Id. It stays 0 on a new object until the database generates the key on
        /// insert and LINQ to SQL copies it back.
        /// </summary>
        private int id;
        /// <summary>
        /// Backing field for PropertyId. The column is NOT NULL, so this is a plain int, and a new
        /// Listing holds 0 until a value is assigned.
        /// </summary>
        private int propertyId;
        /// <summary>
        /// Backing field for LastModified, mapped to the ModificationTimestamp column. Nothing in
        /// the shown setters refreshes it when other properties change.
        /// </summary>
        private System.Nullable<System.DateTime> lastModified;
        private string listingName;
        private string privateAddress;
        private System.Nullable<int> siteId;
        /// <summary>
        /// The status and substatus fields share the ListingStatus enum type and are stored as Int
        /// columns. Only Status is passed through the audit hooks.
        /// </summary>
        private ListingStatus status;
        private ListingStatus substatus;
        private ListingType listingType;
        private ListingServiceType serviceType;
        /// <summary>
        /// The pricing fields are nullable decimals, so "no price" (null) stays distinct from a
        /// price of 0 and maps to SQL NULL in the Money columns.
        /// </summary>
        private System.Nullable<decimal> listingPricingListPrice;
        private System.Nullable<decimal> listingPricingOldListPrice;
        private System.Nullable<decimal> listingPricingListPricePerUnit;
        private System.Nullable<decimal> listingPricingOriginalListPrice;
        /// <summary>
        /// The High and Low fields are held independently. No code here checks that low is not
        /// above high or ties them to listingPriceHasPriceRange.
        /// </summary>
        private System.Nullable<decimal> listingPricingListPriceHigh;
        private System.Nullable<decimal> listingPricingListPriceLow;
        private System.Nullable<decimal> listingPricingClosePrice;
        private System.Nullable<System.DateTime> listingDatesStatusChangeDateTime;
        private System.Nullable<System.DateTime> listingDatesListDateTime;
        private System.Nullable<System.DateTime> listingDatesExpirationDateTime;
        private System.Nullable<System.DateTime> listingDatesContractDateTime;
        private System.Nullable<System.DateTime> listingDatesCloseDateTime;
        private System.Nullable<System.DateTime> listingDatesCancelledDateTime;
        private System.Nullable<System.DateTime> listingDatesWithdrawnDateTime;
        private System.Nullable<decimal> daysOnMarket;
        private System.Nullable<int> showingAccessShowingInstructionsId;
        private string showingAccessLockbox;
        private string showingAccessLockboxLocation;
        private string exclusions;
        private string resourceHyperlinks;
        private string listingServiceName;
        private string listingAreaMajor;
        private string listingAreaMinor;
        private string copyrightNotice;
        private string reportsAvailable;
        private string contingencyInformationFinancing;
        private string contingencyInformationHomeInspection;
        private string contingencyInformationAppraisal;
        private string contingencyInformationFirstRightOfRefusal;
        private System.Nullable<int> contractInformationId;
        private string hoaDocuments;
        private System.Nullable<int> listingOfficeId;
        private System.Nullable<int> sellingOfficeId;
        private System.Nullable<int> entryOfficeId;
        private System.Nullable<int> otherOfficeId;
        private System.Nullable<int> timesViewed;
        private string brsRltr;
        private string rentalType;
        private System.Nullable<decimal> contractInformationAdditionalTaxes;
        /// <summary>
        /// A nullable bool, so it has three states: true, false, or unknown (null).
        /// </summary>
        private System.Nullable<bool> listingPriceHasPriceRange;
        private System.Nullable<decimal> rentIncome;
        private System.Nullable<bool> alsoForRent;
        private System.Nullable<decimal> listingPriceRentalPrice;
        private string excluded;
        private System.Nullable<bool> supersedes;
        private string supersedesMLnr;
        private string foreclosure;
        private System.Nullable<bool> showAddressOnline;
        private System.Nullable<bool> showPriceOnline;
        /// <summary>
        /// Unlike the other flags this is a non-nullable bool, so it always reads false until set.
        /// </summary>
        private bool callForPrice;
        private System.Nullable<int> taxId;
        private System.Nullable<int> approvalId;
        private System.Nullable<int> mortgageInformationId;
        private string cashDown;
        private System.Nullable<int> rentPerSqFt;
        private string saleOrRent;
        private System.Nullable<int> businessId;
        private ListingSource listingSource;
        private System.Nullable<int> mlsId;
        private System.Nullable<bool> isForeclose;
        private System.Nullable<bool> isShortsale;
        private System.Nullable<System.DateTime> priceChangedDate;
        private System.Nullable<System.DateTime> foreclosureChangedDateTime;
        /// <summary>
        /// The media counters are non-nullable ints starting at 0. Nothing in this class increments
        /// them when ListingMedia items are added.
        /// </summary>
        private int howManyPictures;
        private int howManyVirtualTours;
        private int howManyVideos;
        private int howManyFloorPlans;
        private System.Nullable<bool> showOnline;
        /// <summary>
        /// The member id fields are each nullable, so any role can be left unassigned independently
        /// of the others.
        /// </summary>
        private System.Nullable<int> listingMemberId;
        private System.Nullable<int> coListingMemberId;
        private System.Nullable<int> secondCoListingMemberId;
        private System.Nullable<int> sellingMemberId;
        private System.Nullable<int> coSellingMemberId;
        private System.Nullable<int> rentingMemberId;
        private System.Nullable<int> coRentingMemberId;
        private System.Nullable<int> duplicateOfficeId;
        private string webId;
        private System.Nullable<int> forSaleCount;
        private System.Nullable<int> forRentCount;
        private System.Nullable<int> soldCount;
        private System.Nullable<bool> hideFromZillow;
        private string brsRltrContact;
        private System.Nullable<int> listingComputedId;
        /// <summary>
        /// The one-to-many collections are created in the constructor with attach/detach callbacks,
        /// so they are never null on an object built through it.
        /// </summary>
        private global::System.Data.Linq.EntitySet<EnhancedListing> _EnhancedListings;
        private global::System.Data.Linq.EntitySet<Participant> listingParticipants;
        private global::System.Data.Linq.EntitySet<ListingMedia> _ListingMedias;
        private global::System.Data.Linq.EntitySet<ListingEvent> _ListingEvents;
        private global::System.Data.Linq.EntitySet<ListingRemark> _ListingRemarks;
        private global::System.Data.Linq.EntitySet<Income> incomes;
        private global::System.Data.Linq.EntitySet<ListingException> _ListingExceptions;
        /// <summary>
        /// The EntityRef fields are structs that the constructor never assigns, so each starts at
        /// its default, holding no related entity, until set or loaded.
        /// </summary>
        private global::System.Data.Linq.EntityRef<ListingCraiglist> _ListingCraiglist;
        private global::System.Data.Linq.EntitySet<ContactActivitiesSentListing> _ContactActivitiesSentListings;
        private global::System.Data.Linq.EntitySet<PostedToSocialNetwork> _PostedToSocialNetworks;
        /// <summary>
        /// Several Member references are kept apart by role (listing, co-listing, second
        /// co-listing, selling, co-selling, renting), each beside its own member id field above.
        /// </summary>
        private global::System.Data.Linq.EntityRef<Member> listingMember;
        private global::System.Data.Linq.EntityRef<Member> coListingMember;
        private global::System.Data.Linq.EntityRef<Member> secondCoListingMember;
        private global::System.Data.Linq.EntityRef<Member> sellingMember;
        private global::System.Data.Linq.EntityRef<Member> coSellingMember;
        private global::System.Data.Linq.EntityRef<Member> rentingMember;
        private global::System.Data.Linq.EntityRef<MlsSystem> _MlsSystem;
        /// <summary>
        /// Four Office references: entry, listing (the field named office), other and selling. Each
        /// has a matching nullable id field.
        /// </summary>
        private global::System.Data.Linq.EntityRef<Office> entryOffice;
        private global::System.Data.Linq.EntityRef<Office> office;
        private global::System.Data.Linq.EntityRef<Office> otherOffice;
        private global::System.Data.Linq.EntityRef<Office> sellingOffice;
        private global::System.Data.Linq.EntityRef<Property> property;
        private global::System.Data.Linq.EntityRef<Remark> _Remark;
        private global::System.Data.Linq.EntityRef<ContractInformation> contractInformation;
        private global::System.Data.Linq.EntityRef<Taxes> taxes;
        private global::System.Data.Linq.EntityRef<Approval> approval;
        private global::System.Data.Linq.EntityRef<MortgageInformation> mortgageInformation;
        private global::System.Data.Linq.EntityRef<Business> business;
        private global::System.Data.Linq.EntityRef<ListingComputed> listingComputed;
        /// <summary>
        /// A partial method with no body here. If no other part of Listing implements it, the call
        /// at the end of the constructor does nothing.
        /// </summary>
        partial void OnCreated();
        /// <summary>
        /// Called before the new value is stored, so this.ListingName still returns the old value.
        /// AddActionLog therefore receives the pair (old, new) under the key "ListingName".
        /// </summary>
        private void OnListingNameChanging(string value)
        {
            base.AddActionLog("ListingName", this.ListingName, value, ActionType.Update);
        }
        /// <summary>
        /// Called after the field is overwritten. It closes the entry opened by
        /// OnListingNameChanging under the same key, so the two names must stay identical.
        /// </summary>
        private void OnListingNameChanged()
        {
            base.CommitActionLog("ListingName");
        }
        /// <summary>
        /// Same pairing for Status. The old enum value is read before the setter stores the new
        /// one, so swapping the order of the calls in the setter would log new against new.
        /// </summary>
        private void OnStatusChanging(ListingStatus value)
        {
            base.AddActionLog("Status", this.Status, value, ActionType.Update);
        }
        private void OnStatusChanged()
        {
            base.CommitActionLog("Status");
        }
        /// <summary>
        /// Logs the ListingType change as an Update, with the previous enum value captured from the
        /// property before it is overwritten.
        /// </summary>
        private void OnListingTypeChanging(ListingType value)
        {
            base.AddActionLog("ListingType", this.ListingType, value, ActionType.Update);
        }
        private void OnListingTypeChanged()
        {
            base.CommitActionLog("ListingType");
        }
        /// <summary>
        /// Example: a price moving from 250000 to 240000 logs ("ListingPricingListPrice", 250000,
        /// 240000, Update). Clearing it to null logs 250000 against null, since the setter's lifted
        /// != treats value-to-null as a change.
        /// </summary>
        private void OnListingPricingListPriceChanging(System.Nullable<decimal> value)
        {
            base.AddActionLog("ListingPricingListPrice", this.ListingPricingListPrice, value, ActionType.Update);
        }
        /// <summary>
        /// Commits the price entry. The key string must match the one passed to AddActionLog in the
        /// Changing hook.
        /// </summary>
        private void OnListingPricingListPriceChanged()
        {
            base.CommitActionLog("ListingPricingListPrice");
        }
        /// <summary>
        /// The date hooks follow the same two-step pattern. The Changing side reads the property's
        /// current value as the old value, so it must run while the field still holds it.
        /// </summary>
        private void OnListingDatesStatusChangeDateTimeChanging(System.Nullable<System.DateTime> value)
        {
            base.AddActionLog("ListingDatesStatusChangeDateTime", this.ListingDatesStatusChangeDateTime, value, ActionType.Update);
        }
        private void OnListingDatesStatusChangeDateTimeChanged()
        {
            base.CommitActionLog("ListingDatesStatusChangeDateTime");
        }
        private void OnListingDatesListDateTimeChanging(System.Nullable<System.DateTime> value)
        {
            base.AddActionLog("ListingDatesListDateTime", this.ListingDatesListDateTime, value, ActionType.Update);
        }
        private void OnListingDatesListDateTimeChanged()
        {
            base.CommitActionLog("ListingDatesListDateTime");
        }
        private void OnListingDatesExpirationDateTimeChanging(System.Nullable<System.DateTime> value)
        {
            base.AddActionLog("ListingDatesExpirationDateTime", this.ListingDatesExpirationDateTime, value, ActionType.Update);
        }
        private void OnListingDatesExpirationDateTimeChanged()
        {
            base.CommitActionLog("ListingDatesExpirationDateTime");
        }
        private void OnListingDatesContractDateTimeChanging(System.Nullable<System.DateTime> value)
        {
            base.AddActionLog("ListingDatesContractDateTime", this.ListingDatesContractDateTime, value, ActionType.Update);
        }
        private void OnListingDatesContractDateTimeChanged()
        {
            base.CommitActionLog("ListingDatesContractDateTime");
        }
        private void OnListingDatesCloseDateTimeChanging(System.Nullable<System.DateTime> value)
        {
            base.AddActionLog("ListingDatesCloseDateTime", this.ListingDatesCloseDateTime, value, ActionType.Update);
        }
        private void OnListingDatesCloseDateTimeChanged()
        {
            base.CommitActionLog("ListingDatesCloseDateTime");
        }
        private void OnListingDatesCancelledDateTimeChanging(System.Nullable<System.DateTime> value)
        {
            base.AddActionLog("ListingDatesCancelledDateTime", this.ListingDatesCancelledDateTime, value, ActionType.Update);
        }
        private void OnListingDatesCancelledDateTimeChanged()
        {
            base.CommitActionLog("ListingDatesCancelledDateTime");
        }
        private void OnListingDatesWithdrawnDateTimeChanging(System.Nullable<System.DateTime> value)
        {
            base.AddActionLog("ListingDatesWithdrawnDateTime", this.ListingDatesWithdrawnDateTime, value, ActionType.Update);
        }
        private void OnListingDatesWithdrawnDateTimeChanged()
        {
            base.CommitActionLog("ListingDatesWithdrawnDateTime");
        }
        /// <summary>
        /// DaysOnMarket is a nullable decimal, so both the old and new values passed to the log may
        /// be null.
        /// </summary>
        private void OnDaysOnMarketChanging(System.Nullable<decimal> value)
        {
            base.AddActionLog("DaysOnMarket", this.DaysOnMarket, value, ActionType.Update);
        }
        private void OnDaysOnMarketChanged()
        {
            base.CommitActionLog("DaysOnMarket");
        }
        private void OnExclusionsChanging(string value)
        {
            base.AddActionLog("Exclusions", this.Exclusions, value, ActionType.Update);
        }
        private void OnExclusionsChanged()
        {
            base.CommitActionLog("Exclusions");
        }
        /// <summary>
        /// Audits the foreign key id rather than the related ContractInformation entity itself, so
        /// the log shows numeric ids.
        /// </summary>
        private void OnContractInformationIdChanging(System.Nullable<int> value)
        {
            base.AddActionLog("ContractInformationId", this.ContractInformationId, value, ActionType.Update);
        }
        private void OnContractInformationIdChanged()
        {
            base.CommitActionLog("ContractInformationId");
        }
        private void OnHOADocumentsChanging(string value)
        {
            base.AddActionLog("HOADocuments", this.HOADocuments, value, ActionType.Update);
        }
        private void OnHOADocumentsChanged()
        {
            base.CommitActionLog("HOADocuments");
        }
        /// <summary>
        /// The office id hooks log only the id column. A change made by assigning an Office through
        /// the EntityRef is logged here only if that path also sets the id through the audited
        /// setter.
        /// </summary>
        private void OnListingOfficeIdChanging(System.Nullable<int> value)
        {
            base.AddActionLog("ListingOfficeId", this.ListingOfficeId, value, ActionType.Update);
        }
        private void OnListingOfficeIdChanged()
        {
            base.CommitActionLog("ListingOfficeId");
        }
        private void OnSellingOfficeIdChanging(System.Nullable<int> value)
        {
            base.AddActionLog("SellingOfficeId", this.SellingOfficeId, value, ActionType.Update);
        }
        private void OnSellingOfficeIdChanged()
        {
            base.CommitActionLog("SellingOfficeId");
        }
        private void OnEntryOfficeIdChanging(System.Nullable<int> value)
        {
            base.AddActionLog("EntryOfficeId", this.EntryOfficeId, value, ActionType.Update);
        }
        private void OnEntryOfficeIdChanged()
        {
            base.CommitActionLog("EntryOfficeId");
        }
        private void OnOtherOfficeIdChanging(System.Nullable<int> value)
        {
            base.AddActionLog("OtherOfficeId", this.OtherOfficeId, value, ActionType.Update);
        }
        private void OnOtherOfficeIdChanged()
        {
            base.CommitActionLog("OtherOfficeId");
        }
        /// <summary>
        /// Records the BrsRltr string under its property name, with the string value read from the
        /// property before the change.
        /// </summary>
        private void OnBrsRltrChanging(string value)
        {
            base.AddActionLog("BrsRltr", this.BrsRltr, value, ActionType.Update);
        }
        private void OnBrsRltrChanged()
        {
            base.CommitActionLog("BrsRltr");
        }
        private void OnRentalTypeChanging(string value)
        {
            base.AddActionLog("RentalType", this.RentalType, value, ActionType.Update);
        }
        private void OnRentalTypeChanged()
        {
            base.CommitActionLog("RentalType");
        }
        private void OnContractInformationAdditionalTaxesChanging(System.Nullable<decimal> value)
        {
            base.AddActionLog("ContractInformationAdditionalTaxes", this.ContractInformationAdditionalTaxes, value, ActionType.Update);
        }
        private void OnContractInformationAdditionalTaxesChanged()
        {
            base.CommitActionLog("ContractInformationAdditionalTaxes");
        }
        /// <summary>
        /// Logs under the key "ListRentIncome" and reads this.ListRentIncome as the old value. Its
        /// Changed hook commits under the same key.
        /// </summary>
        private void OnListRentIncomeChanging(System.Nullable<decimal> value)
        {
            base.AddActionLog("ListRentIncome", this.ListRentIncome, value, ActionType.Update);
        }
        private void OnListRentIncomeChanged()
        {
            base.CommitActionLog("ListRentIncome");
        }
        /// <summary>
        /// AlsoForRent is a nullable bool, so the old and new values may each be true, false or
        /// null.
        /// </summary>
        private void OnAlsoForRentChanging(System.Nullable<bool> value)
        {
            base.AddActionLog("AlsoForRent", this.AlsoForRent, value, ActionType.Update);
        }
        private void OnAlsoForRentChanged()
        {
            base.CommitActionLog("AlsoForRent");
        }
        private void OnListingPriceRentalPriceChanging(System.Nullable<decimal> value)
        {
            base.AddActionLog("ListingPriceRentalPrice", this.ListingPriceRentalPrice, value, ActionType.Update);
        }
        private void OnListingPriceRentalPriceChanged()
        {
            base.CommitActionLog("ListingPriceRentalPrice");
        }
        private void OnExcludedChanging(string value)
        {
            base.AddActionLog("Excluded", this.Excluded, value, ActionType.Update);
        }
        private void OnExcludedChanged()
        {
            base.CommitActionLog("Excluded");
        }
        private void OnForeclosureChanging(string value)
        {
            base.AddActionLog("Foreclosure", this.Foreclosure, value, ActionType.Update);
        }
        private void OnForeclosureChanged()
        {
            base.CommitActionLog("Foreclosure");
        }
        /// <summary>
        /// The two online-visibility flags are audited separately, each under its own property
        /// name.
        /// </summary>
        private void OnShowAddressOnlineChanging(System.Nullable<bool> value)
        {
            base.AddActionLog("ShowAddressOnline", this.ShowAddressOnline, value, ActionType.Update);
        }
        private void OnShowAddressOnlineChanged()
        {
            base.CommitActionLog("ShowAddressOnline");
        }
        private void OnShowPriceOnlineChanging(System.Nullable<bool> value)
        {
            base.AddActionLog("ShowPriceOnline", this.ShowPriceOnline, value, ActionType.Update);
        }
        private void OnShowPriceOnlineChanged()
        {
            base.CommitActionLog("ShowPriceOnline");
        }
        /// <summary>
        /// The TaxId, ApprovalId and MortgageInformationId hooks audit foreign key ids to single
        /// related rows held in the taxes, approval and mortgageInformation references.
        /// </summary>
        private void OnTaxIdChanging(System.Nullable<int> value)
        {
            base.AddActionLog("TaxId", this.TaxId, value, ActionType.Update);
        }
        private void OnTaxIdChanged()
        {
            base.CommitActionLog("TaxId");
        }
        private void OnApprovalIdChanging(System.Nullable<int> value)
        {
            base.AddActionLog("ApprovalId", this.ApprovalId, value, ActionType.Update);
        }
        private void OnApprovalIdChanged()
        {
            base.CommitActionLog("ApprovalId");
        }
        private void OnMortgageInformationIdChanging(System.Nullable<int> value)
        {
            base.AddActionLog("MortgageInformationId", this.MortgageInformationId, value, ActionType.Update);
        }
        private void OnMortgageInformationIdChanged()
        {
            base.CommitActionLog("MortgageInformationId");
        }
        private void OnCashDownChanging(string value)
        {
            base.AddActionLog("CashDown", this.CashDown, value, ActionType.Update);
        }
        private void OnCashDownChanged()
        {
            base.CommitActionLog("CashDown");
        }
        private void OnRentPerSqFtChanging(System.Nullable<int> value)
        {
            base.AddActionLog("RentPerSqFt", this.RentPerSqFt, value, ActionType.Update);
        }
        private void OnRentPerSqFtChanged()
        {
            base.CommitActionLog("RentPerSqFt");
        }
        private void OnSaleOrRentChanging(string value)
        {
            base.AddActionLog("SaleOrRent", this.SaleOrRent, value, ActionType.Update);
        }
        private void OnSaleOrRentChanged()
        {
            base.CommitActionLog("SaleOrRent");
        }
        private void OnBusinessIdChanging(System.Nullable<int> value)
        {
            base.AddActionLog("BusinessId", this.BusinessId, value, ActionType.Update);
        }
        private void OnBusinessIdChanged()
        {
            base.CommitActionLog("BusinessId");
        }
        /// <summary>
        /// ListingSource is a non-nullable enum, so both logged values are always enum members.
        /// </summary>
        private void OnListingSourceChanging(ListingSource value)
        {
            base.AddActionLog("ListingSource", this.ListingSource, value, ActionType.Update);
        }
        private void OnListingSourceChanged()
        {
            base.CommitActionLog("ListingSource");
        }
        /// <summary>
        /// Last audited pair. Like every hook in this class, it passes the property name as a
        /// string literal, so renaming a property does not rename its log key.
        /// </summary>
        private void OnShowOnlineChanging(System.Nullable<bool> value)
        {
            base.AddActionLog("ShowOnline", this.ShowOnline, value, ActionType.Update);
        }
        private void OnShowOnlineChanged()
        {
            base.CommitActionLog("ShowOnline");
        }
        /// <summary>
        /// Builds only the collection fields, then hands off to OnCreated. Scalar fields keep their
        /// type defaults (0, null, false, first enum value) until set or loaded.
        /// </summary>
        public Listing()
        {
            // The EntitySet(onAdd, onRemove) constructor makes LINQ to SQL call the first delegate
            // for each item added and the second for each item removed. This is the hook for
            // keeping each child's back-reference in step.
            this._EnhancedListings = new EntitySet<EnhancedListing>(new Action<EnhancedListing>(this.attach_EnhancedListings), new Action<EnhancedListing>(this.detach_EnhancedListings));
            this.listingParticipants = new EntitySet<Participant>(new Action<Participant>(this.attachlistingParticipants), new Action<Participant>(this.detachlistingParticipants));
            this._ListingMedias = new EntitySet<ListingMedia>(new Action<ListingMedia>(this.attach_ListingMedias), new Action<ListingMedia>(this.detach_ListingMedias));
            this._ListingEvents = new EntitySet<ListingEvent>(new Action<ListingEvent>(this.attach_ListingEvents), new Action<ListingEvent>(this.detach_ListingEvents));
            this._ListingRemarks = new EntitySet<ListingRemark>(new Action<ListingRemark>(this.attach_ListingRemarks), new Action<ListingRemark>(this.detach_ListingRemarks));
            // The incomes and listingParticipants sets use attach/detach methods named without the
            // underscore prefix. Their delegates are bound here in the same way as the others.
            this.incomes = new EntitySet<Income>(new Action<Income>(this.attachincomes), new Action<Income>(this.detachincomes));
            this._ListingExceptions = new EntitySet<ListingException>(new Action<ListingException>(this.attach_ListingExceptions), new Action<ListingException>(this.detach_ListingExceptions));
            this._ContactActivitiesSentListings = new EntitySet<ContactActivitiesSentListing>(new Action<ContactActivitiesSentListing>(this.attach_ContactActivitiesSentListings), new Action<ContactActivitiesSentListing>(this.detach_ContactActivitiesSentListings));
            this._PostedToSocialNetworks = new EntitySet<PostedToSocialNetwork>(new Action<PostedToSocialNetwork>(this.attach_PostedToSocialNetworks), new Action<PostedToSocialNetwork>(this.detach_PostedToSocialNetworks));
            // Runs last so an implementation of OnCreated can rely on all nine EntitySet fields
            // already existing.
            OnCreated();
        }
        
        /// <summary>
        /// Primary key on column ListingID. IsDbGenerated means the database assigns it on insert,
        /// and AutoSync.OnInsert makes LINQ to SQL read the generated value back into id
        /// afterwards.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="ListingID", Storage="id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true)]
        public int Id
        {
            get
            {
                return this.id;
            }
            set
            {
                // Assigning the value already held is a no-op: no notifications and no change
                // tracking.
                if ((this.id != value))
                {
                    // SendPropertyChanging runs before the store and SendPropertyChanged after it,
                    // giving listeners the value before and after the change.
                    this.SendPropertyChanging();
                    this.id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }
        
        /// <summary>
        /// NOT NULL int column. UpdateCheck.Never leaves it out of the optimistic-concurrency
        /// comparison when the row is updated, as with the other non-key columns here.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="PropertyID", Storage="propertyId", DbType="Int NOT NULL", UpdateCheck=UpdateCheck.Never)]
        public int PropertyId
        {
            get
            {
                return this.propertyId;
            }
            set
            {
                if ((this.propertyId != value))
                {
                    this.SendPropertyChanging();
                    this.propertyId = value;
                    this.SendPropertyChanged("PropertyId");
                }
            }
        }
        
        /// <summary>
        /// Maps to the column ModificationTimestamp rather than a column named LastModified.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="ModificationTimestamp", Storage="lastModified", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<System.DateTime> LastModified
        {
            get
            {
                return this.lastModified;
            }
            set
            {
                // Lifted != on Nullable<DateTime>: null vs a date counts as a change, null vs null
                // does not.
                if ((this.lastModified != value))
                {
                    this.SendPropertyChanging();
                    this.lastModified = value;
                    this.SendPropertyChanged("LastModified");
                }
            }
        }
        
        /// <summary>
        /// NVarChar(50) is only the column's declared size. This setter neither trims nor checks
        /// length before the value reaches the database.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="listingName", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
        public string ListingName
        {
            get
            {
                return this.listingName;
            }
            set
            {
                // String != compares contents, so assigning an equal string held in a different
                // instance does not fire the hooks or add a log entry.
                if ((this.listingName != value))
                {
                    // The audit hook runs first, before the change notification and the store, so
                    // it is the one point in the sequence that still sees the old value.
                    this.OnListingNameChanging(value);
                    this.SendPropertyChanging();
                    this.listingName = value;
                    this.SendPropertyChanged("ListingName");
                    // Commit comes after the property-changed notification. Handlers of that
                    // notification therefore run while the log entry is still pending.
                    this.OnListingNameChanged();
                }
            }
        }
        
        /// <summary>
        /// Not routed through the audit hooks, so changes to PrivateAddress leave no action log
        /// entry.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="privateAddress", DbType="NVarChar(512)", UpdateCheck=UpdateCheck.Never)]
        public string PrivateAddress
        {
            get
            {
                return this.privateAddress;
            }
            set
            {
                if ((this.privateAddress != value))
                {
                    this.SendPropertyChanging();
                    this.privateAddress = value;
                    this.SendPropertyChanged("PrivateAddress");
                }
            }
        }
        
        /// <summary>
        /// Nullable int column. Setting it to null writes SQL NULL, and null vs null is not a
        /// change.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="siteId", DbType="int", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<int> SiteId
        {
            get
            {
                return this.siteId;
            }
            set
            {
                if ((this.siteId != value))
                {
                    this.SendPropertyChanging();
                    this.siteId = value;
                    this.SendPropertyChanged("SiteId");
                }
            }
        }
        
        /// <summary>
        /// Enum stored as Int. CanBeNull=true describes the column, while the property itself is
        /// the non-nullable ListingStatus.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="status", DbType="Int", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
        public ListingStatus Status
        {
            get
            {
                return this.status;
            }
            set
            {
                if ((this.status != value))
                {
                    // Audits the status change with the previous value before notifying listeners.
                    this.OnStatusChanging(value);
                    this.SendPropertyChanging();
                    this.status = value;
                    this.SendPropertyChanged("Status");
                    this.OnStatusChanged();
                }
            }
        }
        
        /// <summary>
        /// Same enum type as Status but with no audit hooks, so only Status changes are logged.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="substatus", DbType="Int", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
        public ListingStatus SubStatus
        {
            get
            {
                return this.substatus;
            }
            set
            {
                if ((this.substatus != value))
                {
                    this.SendPropertyChanging();
                    this.substatus = value;
                    this.SendPropertyChanged("SubStatus");
                }
            }
        }
        
        /// <summary>
        /// ListingType uses the same audit sequence as Status: Changing hook, notifications around
        /// the store, then Changed hook.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="listingType", DbType="Int", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
        public ListingType ListingType
        {
            get
            {
                return this.listingType;
            }
            set
            {
                if ((this.listingType != value))
                {
                    this.OnListingTypeChanging(value);
                    this.SendPropertyChanging();
                    this.listingType = value;
                    this.SendPropertyChanged("ListingType");
                    this.OnListingTypeChanged();
                }
            }
        }
        
        /// <summary>
        /// ServiceType is stored as Int like the other enums, but its changes are not audited.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="serviceType", DbType="Int", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
        public ListingServiceType ServiceType
        {
            get
            {
                return this.serviceType;
            }
            set
            {
                if ((this.serviceType != value))
                {
                    this.SendPropertyChanging();
                    this.serviceType = value;
                    this.SendPropertyChanged("ServiceType");
                }
            }
        }
        
        /// <summary>
        /// The property name differs from the column it maps to, ListingPrice. Queries on
        /// ListingPricingListPrice are translated against that column.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="ListingPrice", Storage="listingPricingListPrice", DbType="Money", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> ListingPricingListPrice
        {
            get
            {
                return this.listingPricingListPrice;
            }
            set
            {
                // Example: 240000m vs 240000.00m compare equal as decimals, so that assignment
                // neither notifies nor logs.
                if ((this.listingPricingListPrice != value))
                {
                    // Only the list price among the Money properties is audited. The setter does
                    // not copy the old value into ListingPricingOldListPrice.
                    this.OnListingPricingListPriceChanging(value);
                    this.SendPropertyChanging();
                    this.listingPricingListPrice = value;
                    this.SendPropertyChanged("ListingPricingListPrice");
                    this.OnListingPricingListPriceChanged();
                }
            }
        }
        
        /// <summary>
        /// Maps to the OldPrice column and is set independently. Nothing here fills it when the
        /// list price changes.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="OldPrice", Storage="listingPricingOldListPrice", DbType="Money", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> ListingPricingOldListPrice
        {
            get
            {
                return this.listingPricingOldListPrice;
            }
            set
            {
                if ((this.listingPricingOldListPrice != value))
                {
                    this.SendPropertyChanging();
                    this.listingPricingOldListPrice = value;
                    this.SendPropertyChanged("ListingPricingOldListPrice");
                }
            }
        }
        
        /// <summary>
        /// Per-unit price stored in a Money column. No code here derives it from the list price.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="ListingPricePerUnit", Storage="listingPricingListPricePerUnit", DbType="Money", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> ListingPricingListPricePerUnit
        {
            get
            {
                return this.listingPricingListPricePerUnit;
            }
            set
            {
                if ((this.listingPricingListPricePerUnit != value))
                {
                    this.SendPropertyChanging();
                    this.listingPricingListPricePerUnit = value;
                    this.SendPropertyChanged("ListingPricingListPricePerUnit");
                }
            }
        }
        
        /// <summary>
        /// Original list price, mapped to OriginalListPrice. It is an ordinary settable column with
        /// no audit and no write-once guard.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="OriginalListPrice", Storage="listingPricingOriginalListPrice", DbType="Money", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> ListingPricingOriginalListPrice
        {
            get
            {
                return this.listingPricingOriginalListPrice;
            }
            set
            {
                if ((this.listingPricingOriginalListPrice != value))
                {
                    this.SendPropertyChanging();
                    this.listingPricingOriginalListPrice = value;
                    this.SendPropertyChanged("ListingPricingOriginalListPrice");
                }
            }
        }
        
        /// <summary>
        /// Upper bound of a price range, mapped to ListPriceHigh.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="ListPriceHigh", Storage="listingPricingListPriceHigh", DbType="Money", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> ListingPricingListPriceHigh
        {
            get
            {
                return this.listingPricingListPriceHigh;
            }
            set
            {
                if ((this.listingPricingListPriceHigh != value))
                {
                    this.SendPropertyChanging();
                    this.listingPricingListPriceHigh = value;
                    this.SendPropertyChanged("ListingPricingListPriceHigh");
                }
            }
        }
        
        /// <summary>
        /// Lower bound of a price range, mapped to ListPriceLow. Like the High value it is set on
        /// its own, with no check against the other bound.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="ListPriceLow", Storage="listingPricingListPriceLow", DbType="Money", UpdateCheck=UpdateCheck.Never)]
        public System.Nullable<decimal> ListingPricingListPriceLow
        {
            get
            {
                return this.listingPricingListPriceLow;
            }
            set
            {
                // Same no-op rule as the other setters: an equal value, including null to null,
                // returns without notifying.
                if ((this.listingPricingListPriceLow != value))
                {
                    this.SendPropertyChanging();
                    this.listingPricingListPriceLow = value;
                    this.SendPropertyChanged("ListingPricingListPriceLow");
                }
            }
        }
    }
}
