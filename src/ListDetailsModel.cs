/*
 * Holds what the listing details page needs for one listing: identity, status, address parts,
 * pricing, media, rooms, contacts, open houses and temporary off-market periods. It is declared to
 * implement IPriceModel, IContactablePersons, IOpenHouses, ITemporaryOffMarket and
 * IListingAddress, so properties those interfaces require must keep their names and types. The
 * open house, participant and off-market collections are typed as IQueryable rather than lists, so
 * what enumerating them does depends on how they were built.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ralmeVio.Data.Entities
{
    /// <summary>
    /// The listing details page results
    /// </summary>
    public class ListDetailsModel : IPriceModel, IContactablePersons, IOpenHouses, ITemporaryOffMarket, IListingAddress
    {
        /// <summary>
        /// After the search results is executed, this is set
        /// </summary>
        public string NextLink { get; set; }
        /// <summary>
        /// After the search results is executed, this is set 
        /// </summary>
        public string PrevLink { get; set; }
        public string MapAddress { get; set; }
        public bool UseLatLongForMapping { get; set; }

        /// <summary>
        /// The full Listing entity kept beside the flattened columns; nothing here keeps the two in
        /// step.
        /// </summary>
        public Listing Listing {get;set;}
        public string ListingName {get;set;} 
        public ContractInformation ContractInformation {get;set;} 
        public ListingStatus ListingStatus {get;set;} 
        /// <summary>
        /// Status and sub-status share the ListingStatus type, so a sub-status takes its value from
        /// the same set as the main status.
        /// </summary>
        public ListingStatus ListingSubStatus {get;set;} 
        public int Id {get;set;}
        public bool WebsiteListing { get; set; }
        public bool ShowOpenHouses { get; set; }
        /// <summary>
        /// Several overlapping address strings exist here and in the part-by-part fields further
        /// down; each is set on its own and none is derived from the others in this class.
        /// </summary>
        public string ListingFullAddress {get;set;} 
        public string StreetAddress {get;set;} 
        public string ListingPropertyAddress {get;set;} 
        public string ListingMedias {get;set;} 
        public string DefaultListingMedia {get;set;} 
        public string DefaultListingMediaUrl {get;set;} 
        public string PropertySubTypeName {get;set;} 
        public string PropertyTypeName {get;set;} 
        /// <summary>
        /// Non-nullable doubles, so an unset location reads as 0, 0.
        /// </summary>
        public double GeographicDataLatitude {get;set;} 
        public double GeographicDataLongitude {get;set;}
        public CommunitySchool CommunitySchool { get; set; }

        #region Search engine integration section
        public string Description {get;set;} 
        public string Title {get;set;} 
        public string AdvertisingDescription {get;set;}
        #endregion

        public string ContactablePersons {get;set;} 
        public string ContactablePersonsWithRole {get;set;}
        public int ListingOfficeId {get;set;} 
        public string BrsRltr {get;set;} 
        public string BrsRltrContact {get;set;} 
        /// <summary>
        /// With ListingPricingHasPriceRange null, neither the single price nor the range is marked,
        /// so callers must choose how to show it.
        /// </summary>
        public decimal? ListingPricingListPrice {get;set;} 
        public bool PriceReduction {get;set;} 
        public bool? ListingPricingHasPriceRange {get;set;} 
        public decimal? ListingPricingPriceLow {get;set;} 
        public decimal? ListingPricingPriceHigh {get;set;} 
        public string BuildingFloors {get;set;} 
        /// <summary>
        /// Rooms has no initializer and is null until assigned.
        /// </summary>
        public List<RoomsModel> Rooms {get;set;} 
        public int? FullBaths {get;set;} 
        public int? HalfBaths {get;set;}

        public IQueryable<OpenHousesForListingResults> OpenHousesForListing { get; set; }
        public IQueryable<ParticipantDataForListingResults> ParticipantDataForListing { get; set; }
        /// <summary>
        /// These single open house values sit beside the OpenHousesForListing collection and are
        /// set separately; nothing here ties them to an item in it.
        /// </summary>
        public DateTime? OpenHouseStartDate {get;set;} 
        public DateTime? OpenHouseEndDate {get;set;} 
        public string OpenHouseTime {get;set;} 
        public string OpenHouseDescription {get;set;} 
        public string OpenHouseLocation {get;set;}

        public IQueryable<TempOffMarketForListingResults> TempOffMarketForListing { get; set; }
        /// <summary>
        /// The dates are nullable and ShowTempOffMarket is a plain bool, so a model filled without
        /// them shows no off-market period.
        /// </summary>
        public DateTime? TempOffMarketStartDate { get; set; }
        public DateTime? TempOffMarketEndDate { get; set; }
        public bool ShowTempOffMarket { get; set; }

        /// <summary>
        /// The HowMany counts read 0 when unset; the matching media strings below are held
        /// separately, and nothing here checks that they agree.
        /// </summary>
        public int HowManyPictures {get;set;} 
        public int HowManyVirtualTours {get;set;} 
        public int HowManyVideos {get;set;} 
        public int HowManyFloorplans {get;set;}
        public string VirtualTours {get;set;} 
        public string VirtualTours3D {get;set;} 
        public string ListingVideo {get;set;} 
        public string FloorPlans {get;set;} 
        public string Files {get;set;} 
        public bool CallForPrice {get;set;} 
        public string EnhancedDescription {get;set;} 
        public string PropertyWebsiteDescription {get;set;} 
        public string ListingPropertyAreaTotalMeasurementUnit {get;set;} 
        public decimal? ListingPropertyAreaTotalValue {get;set;} 
        public string ListingPropertyAddressCity {get;set;} 
        public string ListingPropertyAddressCounty {get;set;} 
        public string ListingPropertyAddressStateOrProvince {get;set;} 
        public string ListingPropertyAddressZip {get;set;} 
        public string ListingPropertyAddressStreetNumber {get;set;} 
        public string ListingPropertyAddressStreetDirPrefix {get;set;} 
        public string ListingPropertyAddressStreetName {get;set;} 
        public string ListingPropertyAddressStreetSuffix { get; set; }
        public string ListingPropertyAddressUnitNumber { get; set; }
        public string ListingPropertyAddressFullAddress { get; set; }
        public string ListingPropertyStreetAddress { get; set; }
    }
}
