/*
 * Holds one row of listing search results with the listing and its flattened address, property,
 * price, media, contact, open house and temporary off-market fields. It is declared to implement
 * IPriceModel, IContactablePersons, IOpenHouses, ITemporaryOffMarket and IListingAddress, the same
 * set as ListDetailsModel, so code written against those interfaces can take either model. Like
 * ListDetailsModel, it keeps open house, participant and off-market data as IQueryable collections
 * beside single start, end and description values.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ralmeVio.Data.Entities
{
    /// <summary>
    /// Represents a result item for listings search results
    /// </summary>
    public class SearchResultsModel : IPriceModel, IContactablePersons, IOpenHouses, ITemporaryOffMarket, IListingAddress
    {
        /// <summary>
        /// Position of the row in a result set; a plain int, so 0 when unset.
        /// </summary>
        public int RowNumber { get; set; }
        public Listing Listing { get; set; }
        /// <summary>
        /// A nullable int here, while XpressdocsModel keeps MlsId as a string.
        /// </summary>
        public int? MlsId { get; set; }
        public ListingStatus ListingStatus { get; set; }
        public bool WebsiteListing { get; set; }
        public bool ShowOpenHouses { get; set; }
        public string ListingFullAddress { get; set; }
        public string MapAddress { get; set; }
        public bool UseLatLongForMapping { get; set; }

        public string ListingPropertyAddress { get; set; }
        /// <summary>
        /// The entries are nullable ints, so the list can contain nulls, and the list itself is
        /// null until assigned.
        /// </summary>
        public List<int?> ContactSavedNotes { get; set; }
        public string ListingPropertyStreetAddress { get; set; }
        public string ListingPropertyAddressCity { get; set; }
        public string ListingPropertyAddressCounty { get; set; }
        public string ListingPropertyAddressStateOrProvince { get; set; }
        public string ListingPropertyAddressZip { get; set; }
        public string ListingPropertyAddressStreetNumber { get; set; }
        public string ListingPropertyAddressStreetDirPrefix { get; set; }
        public string ListingPropertyAddressStreetName { get; set; }
        public string ListingPropertyAddressStreetSuffix { get; set; }
        public string ListingPropertyAddressUnitNumber { get; set; }
        public string ListingPropertyAddressFullAddress { get; set; }
        public string PropertySubTypeName { get; set; }
        public string PropertyTypeName { get; set; }
        public int? ListingPropertyTotalBeds { get; set; }
        public int? ListingPropertyTotalBaths { get; set; }
        public int? FullBaths { get; set; }
        public int? HalfBaths { get; set; }
        /// <summary>
        /// The area value and its measurement unit are stored apart; a value with a null unit has
        /// nothing saying which unit it is in.
        /// </summary>
        public decimal? ListingPropertyAreaTotalValue { get; set; }
        public string ListingPropertyAreaTotalMeasurementUnit { get; set; }
        public string ListingListingName { get; set; }
        public string Title { get; set; }
        /// <summary>
        /// ListingId sits beside the Listing entity; nothing here checks that they refer to the
        /// same listing.
        /// </summary>
        public int ListingId { get; set; }
        public int ListingOfficeId { get; set; }
        public string ListingMedias { get; set; }
        public string DefaultListingMedia { get; set; }
        public string DefaultListingMediaImage { get; set; }

        public decimal? ListingPricingListPrice { get; set; }
        /// <summary>
        /// PriceReduction is a plain bool set by whoever fills the row; nothing in this class
        /// derives it from the price fields.
        /// </summary>
        public bool PriceReduction { get; set; }
        public bool? ListingPricingHasPriceRange { get; set; }
        public decimal? ListingPricingPriceHigh { get; set; }
        public decimal? ListingPricingPriceLow { get; set; }
        /// <summary>
        /// Non-nullable, so an unset row reads 0 for both coordinates.
        /// </summary>
        public double GeographicDataLatitude { get; set; }
        public double GeographicDataLongitude { get; set; }
        #region Search engine integration section
        public string Description { get; set; }
        public string AdvertisingDescription { get; set; }
        #endregion
        public string ContactablePersons { get; set; }
        public string ContactablePersonsWithRole { get; set; }
        /// <summary>
        /// The counts read 0 when unset; the VirtualTours and ListingVideo strings below are held
        /// separately.
        /// </summary>
        public int HowManyPictures { get; set; }
        public int HowManyVirtualTours { get; set; }
        public int HowManyVideos { get; set; }
        /// <summary>
        /// Typed as IQueryable rather than a list, so what enumerating it does depends on how it
        /// was built.
        /// </summary>
        public IQueryable<OpenHousesForListingResults> OpenHousesForListing { get; set; }
        public IQueryable<ParticipantDataForListingResults> ParticipantDataForListing { get; set; }
        public DateTime? OpenHouseStartDate { get; set; }
        public DateTime? OpenHouseEndDate { get; set; }
        public string OpenHouseTime { get; set; }
        public string OpenHouseDescription { get; set; }
        public IQueryable<TempOffMarketForListingResults> TempOffMarketForListing { get; set; }
        public DateTime? TempOffMarketStartDate { get; set; }
        public DateTime? TempOffMarketEndDate { get; set; }
        /// <summary>
        /// Available is a free string with no link in this class to ShowTempOffMarket or the
        /// off-market dates.
        /// </summary>
        public string Available { get; set; }
        public bool ShowTempOffMarket { get; set; }
        public string VirtualTours { get; set; }
        public string ListingVideo { get; set; }
        public string BrsRltr { get; set; }
        public string BrsRltrContact { get; set; }
        public bool CallForPrice { get; set; }
    }
}
