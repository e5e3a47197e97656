/*
 * Defines one row of real-estate listing data whose columns carry display labels through
 * Description attributes, such as "Listing ID" for ListingId. Code can read these labels by
 * reflection or TypeDescriptor to title each column. Every property is a string, so values are
 * formatted before they are assigned.
 */
using System;
using System.ComponentModel;

namespace ralmeVio.Data.Entities
{
    public class GoogleRealEstateModel
    {
        [Description("Listing ID")]
        public string ListingId { get; set; }
        [Description("Listing Name")]
        public string ListingName { get; set; }
        [Description("Final URL")]
        public string FinalURL { get; set; }
        [Description("Image URL")]
        public string ImageURL { get; set; }
        [Description("City Name")]
        public string CityName { get; set; }
        [Description("Description")]
        public string Description { get; set; }
        /// <summary>
        /// Price is text, not a number, so any currency sign or formatting is already in the value,
        /// and nothing here checks it.
        /// </summary>
        [Description("Price")]
        public string Price { get; set; }
        [Description("Property Type")]
        public string PropertyType { get; set; }
        [Description("Listing Type")]
        public string ListingType { get; set; }
        [Description("Contextual Keywords")]
        public string ContextualKeywords { get; set; }
        [Description("Address")]
        public string Address { get; set; }
        [Description("Tracking template")]
        public string TrackingTemplate { get; set; }
        [Description("Custom parameter")]
        public string CustomParameter { get; set; }
        [Description("Destination URL")]
        public string DestinationURL { get; set; }
        [Description("Final Mobile URL")]
        public string FinalMobileURL { get; set; }
        [Description("Similar Listing IDs")]
        public string SimilarListingIDs { get; set; }
    }
}
