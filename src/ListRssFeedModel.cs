/*
 * Holds the values for one listing item in an RSS feed: name, title, id, last update, description,
 * pricing, map and address data, property types and default media.
 */
using System;

namespace ralmeVio.Data.Entities
{
    public class ListRssFeedModel
    {
        public string ListingName {get;set;} 
        public string ListingTitle {get;set;} 
        public int ListingId {get;set;} 
        /// <summary>
        /// Nullable, so an item can have no last-update time.
        /// </summary>
        public DateTime? LastUpdate {get;set;} 
        public string Description {get;set;} 
        public decimal? ListingPricingListPrice {get;set;} 
        /// <summary>
        /// The range flag is nullable and the high and low bounds are separate, so a null flag
        /// leaves it to the reader whether to show a range.
        /// </summary>
        public bool? ListingPricingHasPriceRange {get;set;} 
        public decimal? ListingPricingPriceHigh {get;set;} 
        public decimal? ListingPricingPriceLow {get;set;} 
        public string MapAddress {get;set;} 
        public bool UseLatLongForMapping {get;set;} 
        public string ListingPropertyAddressCity {get;set;} 
        public string ListingPropertyAddressStateOrProvince {get;set;} 
        public string ListingPropertyAddressZip {get;set;} 
        public string ListingPropertyAddressFullAddress {get;set;} 
        public string PropertySubTypeName {get;set;}
        public string PropertyTypeName { get; set; }
        public string DefaultListingMedia { get; set; }
    }
}
