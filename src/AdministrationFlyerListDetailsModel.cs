/*
 * Holds the data for one listing's administration detail view: next and previous link text, the
 * listing and contract objects, pricing, address parts, media counts, rooms and baths, open-house
 * and temporary off-market data, and contact text. It implements five interfaces, so code written
 * against pricing, contactable persons, open houses, temporary off-market or listing address can
 * take this model. No logic lives here: every member is an auto-property that the code building
 * the model fills.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace ralmeVio.Data.Entities
{
    public class AdministrationFlyerListDetailsModel : IPriceModel, IContactablePersons, IOpenHouses, ITemporaryOffMarket, IListingAddress
    {
        public string NextLink { get; set; }
        public string PrevLink { get; set; }
        public Listing Listing { get; set; }
        public string ListingName { get; set; }
        public ContractInformation ContractInformation { get; set; }
        public ListingStatus ListingStatus { get; set; }
        public ListingStatus ListingSubStatus { get; set; }
        public int Id { get; set; }
        public bool WebsiteListing { get; set; }
        public bool ShowOpenHouses { get; set; }
        public string MapAddress { get; set; }
        public bool UseLatLongForMapping { get; set; }
        public string ListingFullAddress { get; set; }
        public string ListingPropertyAddress { get; set; }
        public string ListingMedias { get; set; }
        public string DefaultListingMedia { get; set; }
        public string PropertySubTypeName { get; set; }
        public string PropertyTypeName { get; set; }
        /// <summary>
        /// The coordinates are non-nullable doubles, so an unset position reads as 0, 0 rather than
        /// null.
        /// </summary>
        public double GeographicDataLatitude { get; set; }
        public double GeographicDataLongitude { get; set; }
        public CommunitySchool CommunitySchool { get; set; }
        public string Description { get; set; }
        public string Title { get; set; }
        public string AdvertisingDescription { get; set; }
        public string ContactablePersons { get; set; }
        public string ContactablePersonsWithRole { get; set; }
        public int ListingOfficeId { get; set; }
        public string BrsRltr { get; set; }
        public string BrsRltrContact { get; set; }
        /// <summary>
        /// The price fields are nullable, so an absent price is null rather than zero.
        /// ListingPricingHasPriceRange is a nullable bool with three states, and the low and high
        /// prices are kept apart from ListingPricingListPrice.
        /// </summary>
        public decimal? ListingPricingListPrice { get; set; }
        public bool PriceReduction { get; set; }
        public bool? ListingPricingHasPriceRange { get; set; }
        public decimal? ListingPricingPriceLow { get; set; }
        public decimal? ListingPricingPriceHigh { get; set; }
        public string BuildingFloors { get; set; }
        public List<RoomsModel> Rooms { get; set; }
        public int? FullBaths { get; set; }
        public int? HalfBaths { get; set; }
        /// <summary>
        /// TotalRooms is a plain int while the bath counts are nullable, so a missing room total
        /// reads as 0 but missing bath counts read as null.
        /// </summary>
        public int TotalRooms { get; set; }
        public DateTime? OpenHouseStartDate { get; set; }
        public DateTime? OpenHouseEndDate { get; set; }
        public string OpenHouseTime { get; set; }
        public string OpenHouseDescription { get; set; }
        public string OpenHouseLocation { get; set; }
        /// <summary>
        /// This property and the other IQueryable properties hold queries rather than loaded rows.
        /// Each enumeration runs the query through its provider again, so two reads can return
        /// different results.
        /// </summary>
        public IQueryable<TempOffMarketForListingResults> TempOffMarketForListing { get; set; }
        public DateTime? TempOffMarketStartDate { get; set; }
        public DateTime? TempOffMarketEndDate { get; set; }
        public bool ShowTempOffMarket { get; set; }
        public int HowManyPictures { get; set; }
        public int HowManyVirtualTours { get; set; }
        public int HowManyFloorplans { get; set; }
        public int HowManyVideos { get; set; }
        public string ListingVideo { get; set; }
        public string VirtualTours { get; set; }
        public string FloorPlans { get; set; }
        public bool CallForPrice { get; set; }
        public IQueryable<OpenHousesForListingResults> OpenHousesForListing { get; set; }
        public IQueryable<ParticipantDataForListingResults> ParticipantDataForListing { get; set; }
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
        public int? ListingPropertyTotalBeds { get; set; }
    }
}
