/*
 * Defines plain data shapes used by the Xpressdocs classes: XpressdocsModel carries one listing
 * with address, price, status, rooms, media, office phone, email and address, community schools
 * and one participant, and the small classes hold each of those parts. The phone, email, address
 * and school parts carry an OfficeId or CommunityId of their own beside the ListingOfficeId and
 * CommunityId on XpressdocsModel. XpressDocsSignIn gathers agent and office details as strings
 * with lowercase names.
 */
using System;
using System.Collections.Generic;

namespace ralmeVio.Data.Entities
{
    public class XpressdocsMedia
    {
        public MediaType MediaType { get; set; }
        public int MediaId { get; set; }
        public string MediaUrl { get; set; }
        /// <summary>
        /// ShowOnline appears on media, phone and email entries; it is a plain bool, so an entry
        /// built without it reads false.
        /// </summary>
        public bool ShowOnline { get; set; }
    }
    
    public class XpressdocsPhones
    {
        public int OfficeId { get; set; }
        public string LocalNumber { get; set; }
        public PhoneType PhoneType { get; set; }
        public bool ShowOnline { get; set; }
    }
    
    public class XpressdocsEmails
    {
        public int OfficeId { get; set; }
        public string EmailAddress { get; set; }
        public EmailType EmailType { get; set; }
        public bool ShowOnline { get; set; }
    }

    public class XpressdocsOfficeAddress
    {
        public int OfficeId { get; set; }
        public string OfficeStreetAddress { get; set; }
        public string OfficeStreetUnitNumber { get; set; }
        public string OfficeStreetCity { get; set; }
        public string OfficeStreetState { get; set; }
        public string OfficeStreetZip { get; set; }
    }

    public class XpressdocsCommunitySchools
    {
        public int CommunityId { get; set; }
        public string SchoolName { get; set; }
        public SchoolCategory SchoolCategory { get; set; }
    }

    public class XpressdocsAgentInfo
    {
        public int MemberId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string MlsKey { get; set; }
        /// <summary>
        /// Nullable, so an agent can have no media id.
        /// </summary>
        public int? MediaId { get; set; }
        public string EmailAddress { get; set; }
        public string OfficeLineNumber { get; set; }
        public string MobilePhoneLineNumber { get; set; }
        public string FaxLineNumber { get; set; }
    }

    public class XpressdocsModel : IXpressdocsPriceModel, IXpressdocsListingAddress
    {
        public int RowNumber { get; set; }
        public Listing Listing { get; set; }
        /// <summary>
        /// Unlike the search models, ListingOfficeId is nullable here, so a listing can have no
        /// office id.
        /// </summary>
        public int? ListingOfficeId {get;set;}
        public int? CommunityId {get;set;}
        /// <summary>
        /// All five member ids are nullable; Participant below holds a single XpressdocsAgentInfo,
        /// and nothing here says which of these ids it belongs to.
        /// </summary>
        public int? ListingMemberId { get; set; }
        public int? CoListingMemberId { get; set; }
        public int? SellingMemberId { get; set; }
        public int? CoSellingMemberId { get; set; }
        public int? SecondCoListingMemberId { get; set; }
        public List<XpressdocsMedia> Medias {get;set;}
        public string ListingPropertyStreetAddress {get;set;}
        public string ListingPropertyCity {get;set;}
        public string ListingPropertyState {get;set;}
        public string ListingPropertyZip {get;set;}
        public string ListingPropertyUnitNumber {get;set;}
        /// <summary>
        /// Coordinates are nullable doubles here, unlike the non-nullable latitude and longitude on
        /// the search models, so a missing location is null rather than 0.
        /// </summary>
        public double? ListingPropertyLat {get;set;}
        public double? ListingPropertyLong {get;set;}
        /// <summary>
        /// A plain bool, so a model filled without it reads false.
        /// </summary>
        public bool DisplayAddress {get;set;}
        public ListingStatus ListingStatus {get;set;}
        /// <summary>
        /// Status is a free string kept beside the ListingStatus value; nothing here keeps the two
        /// consistent.
        /// </summary>
        public string Status {get;set;}
        public decimal? ListingPricingListPrice {get;set;}
        /// <summary>
        /// A string here, while SearchResultsModel keeps MlsId as a nullable int.
        /// </summary>
        public string MlsId {get;set;}
        public string MlsName {get;set;}
        public bool ShortSale {get;set;}
        public DateTime? DateListed {get;set;}
        public DateTime? DateSold {get;set;}
        public string ListingName {get;set;}
        public string PropertySubTypeName {get;set;}
        public string Title {get;set;}
        public string Description {get;set;}
        /// <summary>
        /// Room counts and Stories are non-nullable ints, so an unknown count reads 0, while
        /// LotSize, YearBuilt and Fireplace are nullable.
        /// </summary>
        public int Bedrooms {get;set;}
        public int Bathrooms {get;set;}
        public int FullBathrooms {get;set;}
        public int HalfBathrooms {get;set;}
        public decimal? LivingArea {get;set;}
        public int? LotSize {get;set;}
        public int? YearBuilt {get;set;}
        public string OfficeCorporateName {get;set;}
        /// <summary>
        /// A single office phone and email entry, each carrying its own OfficeId.
        /// </summary>
        public XpressdocsPhones OfficePhone {get;set;}
        public XpressdocsEmails OfficeEmail {get;set;}
        public XpressdocsOfficeAddress OfficeAddress {get;set;}
        public int? Fireplace {get;set;}
        /// <summary>
        /// Null until assigned, like Medias.
        /// </summary>
        public List<XpressdocsCommunitySchools> CommunitySchools {get;set;}
        public int Stories { get; set; }
        public XpressdocsAgentInfo Participant {get;set;}
    }

    public class XpressDocsSignIn
    {
        /// <summary>
        /// Every sign-in field is a string, including ids and phone numbers, so callers convert any
        /// numeric value before filling it.
        /// </summary>
        public string company { get; set; }
        public string officeid { get; set; }
        public string userid { get; set; }
        public string usertype { get; set; }
        public string region { get; set; }
        public string division { get; set; }
        public string firstname { get; set; }
        public string middlename { get; set; }
        public string lastname { get; set; }
        public string email { get; set; }
        public string webpage { get; set; }
        public string directphone { get; set; }
        public string officephone { get; set; }
        public string fax { get; set; }
        public string officename { get; set; }
        public string officeaddress1 { get; set; }
        public string officeaddress2 { get; set; }
        public string officecity { get; set; }
        public string officestate { get; set; }
        public string officezip { get; set; }
        public string officecountry { get; set; }
        public string headshot_url { get; set; }
        public string landing_page_url { get; set; }
    }
}
