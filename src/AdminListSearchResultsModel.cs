/*
 * Holds one row of listing search results for the CRM side as a flat set of properties with no
 * behavior: flattened listing, address, pricing, property, office and date columns sit beside the
 * Listing entity itself. The class is declared to implement IListingAddress and IPriceModel, so
 * any property those interfaces declare must keep its name and type here or the build fails.
 */
using System;

namespace ralmeVio.Data.Entities
{
    /// <summary>
    /// Use this for search results only when dealing with CRM and NOT with search pages
    /// Search pages use SearchResults class which is much more optimized and only returns what is needed for displaying
    /// search results on pages
    /// Ex. Search for CRM search page
    /// </summary>
    public class AdminListSearchResultsModel : IListingAddress, IPriceModel
    {
        public int Id { get; set; }
        /// <summary>
        /// Carries the full Listing object next to the flattened columns below; nothing in this
        /// class keeps the two in step, so the code that fills the row decides whether both are
        /// set.
        /// </summary>
        public Listing Listing { get; set; }

        /// <summary>
        /// Permission flags for this row; this class only stores them, so the code that builds the
        /// row decides their values.
        /// </summary>
        public bool CanEdit { get; set; }
        public bool CanView { get; set; }
        public bool PostedToPingFM { get; set; }
        public ListingSource ListingListingSource {get;set;} 
        public string DefaultListingMedia {get;set;} 
        public string DefaultListingMediaImage {get;set;} 
        public string ListingListingName {get;set;} 
        public string PropertyTypeName {get;set;} 
        public string PropertySubTypeName {get;set;} 
        public string MapAddress {get; set;}
        /// <summary>
        /// A plain bool paired with MapAddress, so it reads false when a row is built without
        /// setting it.
        /// </summary>
        public bool UseLatLongForMapping { get; set; }
        public string ListingPropertyAddressUnitNumber { get; set; }
        public string ListingPropertyAddressFullAddress { get; set; }

        public string ListingPropertyAddressStreet {get;set;} 
        public string ListingPropertyStreetAddress { get; set; }
        public string ListingPropertyAddress {get;set;} 
        public string ListingPropertyAddressCity {get;set;} 
        public string ListingPropertyAddressCounty {get;set;} 
        public string ListingPropertyAddressStateOrProvince {get;set;} 
        public string ListingPropertyAddressZip {get;set;} 
        public string ListingPropertyAddressStreetNumber {get;set;} 
        public string ListingPropertyAddressStreetDirPrefix {get;set;} 
        public string ListingPropertyAddressStreetName {get;set;} 
        public string ListingPropertyAddressStreetSuffix {get;set;} 
        /// <summary>
        /// Bed, bath and area figures are nullable, so a row can hold no value instead of zero, and
        /// readers must handle null before formatting.
        /// </summary>
        public int? ListingPropertyTotalBeds {get;set;} 
        public int? ListingPropertyTotalBaths {get;set;} 
        public int? FullBaths {get;set;} 
        public int? HalfBaths {get;set;} 
        public decimal? ListingPropertyAreaTotalValue {get;set;} 
        public string ListingPropertyAreaTotalMeasurementUnit {get;set;} 
        /// <summary>
        /// The list price is kept apart from an optional range: ListingPricingHasPriceRange is a
        /// nullable bool that can be true, false or unset, and the high and low bounds are separate
        /// nullable decimals.
        /// </summary>
        public decimal? ListingPricingListPrice {get;set;} 
        public bool? ListingPricingHasPriceRange {get;set;} 
        public decimal? ListingPricingPriceHigh {get;set;} 
        public decimal? ListingPricingPriceLow {get;set;}
        public bool CallForPrice { get; set; }
        public ListingStatus ListingStatus {get;set;} 
        public DateTime? PriceChangedDate {get;set;} 
        public int ListingOfficeId {get;set;} 
        public ListingType Listingtype {get;set;} 
        public DateTime? ListDateTime {get;set;}
        public DateTime? ExpListDateTime { get; set; }
        public string ContactablePersons {get;set;} 
        public string OfficeName {get;set;} 
        /// <summary>
        /// Latitude and longitude are non-nullable doubles, so an unset row reads 0 for both rather
        /// than null.
        /// </summary>
        public double GeographicDataLatitude {get;set;}
        public double GeographicDataLongitude { get; set; }
        public string ListingPrivateAddress { get; set; }
        public DateTime? ListingDatesCloseDateTime { get; set; }
    }
}
