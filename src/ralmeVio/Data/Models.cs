/*
 * Defines the numeric enumerations of the data layer, a set of delegate types, and one enum and
 * one interface in the entities namespace. Most enums use sbyte, ContactActivityType uses byte,
 * and AuxType, SocialNetworks, ImportedFromMLS and AutocompleteType use int, so every member must
 * fit its type's range. Several enums leave gaps or pin catch-all members at high fixed numbers,
 * and SchoolCategory takes three of its values from AuxType by cast. The delegates only describe
 * callback shapes: feed formatting, a header name, site-id lookups, text transformation and file
 * deletion.
 */
using System.Web;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using ralmeVio.Data.DataContext;
using ralmeVio.Data.Entities;

namespace ralmeVio.Data
{
    /// <summary>
    /// Numbering starts at 1, so 0, the default of an unset field, has no named member; the values
    /// run 1 to 8.
    /// </summary>
    public enum CurrencyPeriod : sbyte
    {
        Daily = 1,
        Week = 2,
        BiWeekly = 3,
        Month = 4,
        BiMonthly = 5,
        Quarterly = 6,
        SemiAnnually = 7,
        Annually = 8
    }

    /// <summary>
    /// After the explicit LuxuryHomes = 1 the rest count on implicitly (Trulia 2, Xpressdocs 6,
    /// GoogleRealEstate 9), so inserting a member mid-list shifts every later number.
    /// </summary>
    public enum FeedType : sbyte
    {
        Zillow = 0,
        LuxuryHomes = 1,
        Trulia,
        RSS,
        NYState,
        StreetEasy,
        Xpressdocs,
        FireIsland,
        LibertyRental,
        GoogleRealEstate
    }

    public enum SocialNetworks
    {
        PingFM = 0
    }

    /// <summary>
    /// Values are mostly implicit and jump where a member is explicit: 21 is skipped before
    /// BasementType = 22, 37 to 39 before DetAtt = 40, and 63 and 64 before Electricity = 65.
    /// Counting on from DetAtt gives SchoolDistrict 41, ElementarySchool 42, HighSchool 43 and
    /// JrHighSchool 52, which SchoolCategory copies by cast, so an insertion here changes those
    /// too.
    /// </summary>
    public enum AuxType : int
    {
        Cooling = 1,
        Heating,

        State,
        County,
        Town,
        Zip,

        CoolingType,
        CoolingTypeFuel,
        HeatingType,
        HeatingTypeFuel,
        Metering,

        RoomCategory,

        Sewer,
        Water,
        WaterHeating,

        ActivityType,

        Languages,

        PropertyStyle,

        TypeSale,
        BusinessType,

        BasementType = 22,
        PoolType,
        RentalType,
        ElectricType,
        GasType,
        StreetDir,
        StreetSfx,

        Zoning,
        GarageType,
        NrOfFamilies,
        DiningRoom,
        
        OpenPrivateOrCMA,
        FinishedBsmt,
        Driveway,
        Lease,
        DetAtt = 40,
        SchoolDistrict,
        ElementarySchool,
        HighSchool,
        TypeOwnership,
        LevelRolling,
        PavedUnpaved,
        WoodedCleared,
        SaleRent,
        PropertyTypeOther,
        BankPrivate,
        Carpet,

        JrHighSchool,

        Showing,
        SaleInclude,
        EquipmentInclude,
        CurrentUse,
        TenantPays,
        Location,

        CMFeatures,
        CMExteriorFeat,
        RoadFrontage,
        ParkingGarage,
        /// <summary>
        /// The count restarts at 65 here, so WaterSewer is 66 and CommonAmenities ends the list at
        /// 82.
        /// </summary>
        Electricity = 65,
        WaterSewer,

        Construction,
        Foundation,
        Roof,
        Flooring,

        Documents,
        LotDescription,
        BuildingStyle,
        ExteriorFinish,
        ParkingAvailable,
        Basement,
        HeatingCooling,
        AppliancesIncluded,
        AmenitiesInclude,
        Miscellaneous,
        MaintenanceFeeIncludes,
        CommonAmenities
    }

    public enum AddressType : sbyte
    {
        Physical,
        Display,
        Mailing,
        Shipping,
        Billing,
        Legal,
        Tax
    }

    public enum ActivitySource : sbyte
    {
        BRS = 0,
        NonBRS = 1
    }

    public enum CommissionAmount : sbyte
    {
        Percent = 0,
        Currency
    }

    /// <summary>
    /// Values fall in blocks within the byte range: ContactForm to LandlordServices take 0 to 29,
    /// the Agent members 100 to 102, a block from 150 that reaches VendorOpportunities at 183,
    /// ViewedProperty to PageViewed 200 to 204, and OtherActivity 255.
    /// </summary>
    public enum ContactActivityType : byte
    {
        ContactForm = 0,
        SendListingToFriend,
        SaveListing,
        SaveSearch,
        RequestMoreDetails,
        ClientRegister,
        ClientScheduleAppointment,
        BuyersForm,
        SellersForm,
        QuickContactForm,
        MortgageInformationRequestForm,
        CareerForm,
        CmaForm,
        AgentSendEmail,
        LandlordsForm,
        BuyersWithMotivationForm,
        SellersWithMotivationForm,
        AgentSendEmailAutomatedNotification,
        SavedNotification,
        RelocationContactForm,
        QualifiedTenant,
        ContactUsModal,
        Newsletter,
        PropertyManagement,
        SellYourProperty,
        RentYourProperty,
        RequestShowing,
        LandlordReferral,
        WhyChooseUs,
        LandlordServices,

        /// <summary>
        /// The explicit 100 opens a new block, so members added to the first block can grow up to
        /// 99 without moving these numbers.
        /// </summary>
        AgentCreateContactAccount = 100,
        AgentSaveSearchToContact,
        AgentSaveListingToContact,

        /// <summary>
        /// The count restarts here: LeadClosed lands on 172 and VendorOpportunities on 183, below
        /// the block at 200.
        /// </summary>
        PropertWebsiteQuestionsForm = 150,
        PropertWebsiteContactForm,
        PropertWebsiteInquireForm,
        PropertWebsiteScheduleAppointment,
        PropertWebsiteSendListingToFriend,
        DailyAlert,
        HomepageSignUp,
        ShortSaleOffer,
        Homeowners,
        HomepageJoin,
        PartnersForm,
        Investors,
        LeadFeedback,
        LeadAccepted,
        LeadFollowUpSent24Hours,
        LeadFeedback24Hours,
        LeadFollowUpSent7Days,
        LeadFeedback7Days,
        LeadFollowUpSent14Days,
        LeadFeedback14Days,
        LeadFollowUpSent21Days,
        LeadFeedback21Days,
        LeadClosed,
        ContactAgent,
        FreeBuyerSellerGuide,
        FreeBuyerGuide,
        FreeSellerGuide,
        GiveUsAReview,
        AgentSendContactAccountDetails,
        NewDevelopmentContact,
        SellMyHomeFast,
        TextMessagedAgent,
        LetUsSearchForYou,
        VendorOpportunities,

        
        ViewedProperty = 200,
        PropertySearch,
        VisitedOpenHouse,
        AssignedWithAgent,
        PageViewed,

        /// <summary>
        /// 255 is byte.MaxValue, so no member can follow this one with an implicit value, because
        /// the compiler rejects 256.
        /// </summary>
        OtherActivity = 255,

    }
    
    public enum AgentSubsiteSlideType : sbyte
    {
        Agent = 0,
        SiteMostExpensive = 1
    }

    public enum AnniversaryType : sbyte
    {
        Birthday = 1,
        WeddingDay = 2,
        NameDay = 3
    }

    public enum BiographyType : sbyte
    {
        Default = 0,
        Enhanced = 1,
        Testimonials = 2
    }

    public enum ContactType : sbyte
    {
        Other = 0,
        Buyer,
        Seller,
        Renter,
        PropertyWebsite,
        Lead,
        HotProspect,
        Landlord,
        Vendor
    }

    public enum PhoneType : sbyte
    {
        Voice = 0,
        Fax,
        Pager,
        SMS,
        TTY,
        Office1,
        Office2,
        Other,
        Cell,
        TollFree
    }

    /// <summary>
    /// The MLS feeds that phones and e-mails are imported from (their ImportedFromMLSId).
    /// </summary>
    public enum ImportedFromMLS
    {
        NWMLSRETS = 1
    }

    public enum EmailType : sbyte
    {
        Office = 0,
        Personal,
        RequestMoreDetails,
        ScheduleAppointment,
        ContactOther,
        TextMessaging
    }

    public enum ListingStatus : sbyte
    {
        Active = 0,
        Closed,
        Sold,
        Expired,
        Withdrawn,
        Cancelled,
        Pending,
        Draft,
        UnderContract,
        Rented,
        PendingContract,
        Acceptance,
        PendingBankApproval,
        Unavailable,
        ComingSoon,
        /// <summary>
        /// 127 is sbyte.MaxValue, far past ComingSoon at 14, which leaves 15 to 126 free without
        /// touching this value.
        /// </summary>
        SubStatusEmpty = 127
    }

    /// <summary>
    /// Only 0 and 5 are named; 1 to 4 are still valid sbyte values a cast can produce.
    /// </summary>
    public enum ListingType : sbyte
    {
        ExclusiveAgency = 0,

        OpenListing = 5
    }

    public enum ActivityStatus : sbyte
    {
        New = 0,
        ToDo,
        Scheduled,
        Hold,
        Completed
    }

    public enum ListingServiceType : sbyte
    {
        FullService = 0,
        LimitedService,
        EntryOnly,
        Other
    }

    public enum ListingSource : sbyte
    {
        Imported = 0,
        Administration,
        Building
    }

    public enum ParticipantRole : sbyte
    {
        Listing = 0,
        CoListing,
        Selling,
        CoSelling,
        Entry,
        Assistant,
        Owner,
        Occupant,
        Buyer,
        Seller,
        Service,
        Renting,
        CoRenting,
        SecondCoSelling,
        /// <summary>
        /// Other is pinned at 100, so roles appended after SecondCoSelling (13) take 14 onward
        /// without colliding with it.
        /// </summary>
        Other = 100,
    }

    public enum ParticipantType : sbyte
    {
        Team = 0,
        Member,
        Person
    }

    public enum RemarkType : sbyte
    {
        Advertising = 0,
        Member,
        Public,
        Sales,
        Website,
        DescriptionTitle,
        PropertyWebsite,
        Testimonials
    }

    /// <summary>
    /// N starts at 1 so 0 is unnamed; after S = 2 the rest continue implicitly up to SW = 8.
    /// </summary>
    public enum ExposureType : sbyte
    {
        N = 1,
        S = 2,
        E,
        W,
        NE,
        NW,
        SE,
        SW
    }

    public enum TextFormatType : sbyte
    {
        PlainText = 0,
        HTML,
        Other
    }

    public enum MediaType : sbyte
    {
        Picture = 0,
        VirtualTour,
        Document,
        Floorplan,
        Brochure,
        ListingVideo,
        VirtualTour_3D,
        Calendar
    }

    public enum MediaSource : sbyte
    {
        Imported = 0,
        Uploaded
    }

    public enum EventType : sbyte
    {
        OpenHouse = 0,
        BrokerOpenHouse,
        TemporaryOffMarket
    }

    public enum TeamRole : sbyte
    {
        // Team roles
        TeamLead = 0,
        MarketingLead,
        Photographer,
        Member,
        MarketingMember,
        Other
    }

    public enum MateType : sbyte
    {
        TeamMember = 0,
        TeamPerson = 1,
    }

    public enum IncludeExclude : sbyte
    {
        Exclude = 0,
        Include
    }
    
    public enum LeadSource : sbyte
    {
        Other = 0,
        Referral,
        /// <summary>
        /// Only PhoneCall and OpenHouse carry a DescriptionAttribute with spaced text; a lookup of
        /// that attribute on Other, Referral or Website finds none.
        /// </summary>
        [Description("Phone Call")]
        PhoneCall,
        Website,
        [Description("Open House")]
        OpenHouse
    }

    public enum MediaUrl : sbyte
    {
        All = 0,
        With,
        Without
    }

    public enum OpenIn : sbyte
    {
        NewWindow = 0,
        SameWindow,
    }

    public enum SavedSearchSource : sbyte
    {
        Website = 0,
        Administration
    }

    public enum SchoolCategory : sbyte
    {
        /// <summary>
        /// Each value equals its AuxType number (41, 42, 43) and follows it if AuxType is
        /// renumbered; the constant cast compiles only while those values stay within -128 to 127.
        /// </summary>
        SchoolDistrict = (sbyte)AuxType.SchoolDistrict,
        ElementarySchool = (sbyte)AuxType.ElementarySchool,
        HighSchool = (sbyte)AuxType.HighSchool,
        /// <summary>
        /// 44 is a literal and not AuxType.JrHighSchool, which is 52; in AuxType, 44 is
        /// TypeOwnership. School rows keep 44 for a junior high.
        /// </summary>
        JuniorHigh = 44,
    }

    public enum TransactionHistoryType : sbyte
    {
        Purchase = 1,
        Sale,
        Lease
    }

    public enum UploadSource : sbyte
    {
        Website = 0,
        Import = 1,
        ManuallyAdded = 2
    }

    /// <summary>
    /// Returns the built elements as a List, so the caller receives the whole formatted output at
    /// once.
    /// </summary>
    public delegate List<System.Xml.Linq.XElement> FormatFeed(System.Linq.IQueryable<Listing> dataSource);
    /// <summary>
    /// Returns void, so its output reaches the caller through the given streaming root element
    /// rather than a return value; siteId and the data context are passed alongside the listings.
    /// </summary>
    public delegate void FormatFeedSerialize(calviNoDataContext context, System.Linq.IQueryable<Listing> dataSource, System.Xml.Linq.XStreamingElement root, int siteId);
    public delegate void ShowHeader(string headerName);
    public delegate string SiteUrl(int siteId);
    public delegate string SiteName(int siteId);
    public delegate string TransformMethod(string message);

    /// <summary>
    /// The id is nullable, so implementations must accept null as an input.
    /// </summary>
    public delegate void DeleteFile(int? fileId);
}

namespace ralmeVio.Data.Entities
{
    /// <summary>
    /// None is 9, leaving 3 to 8 unnamed.
    /// </summary>
    public enum AutocompleteType : int
    {
        Listing = 0,
        City = 1,
        Zip = 2,
        None = 9
    }

    public interface IContactablePersons
    {
        string ContactablePersons { get; set; }
    }
}
