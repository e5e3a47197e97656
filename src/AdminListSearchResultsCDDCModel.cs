/*
 * Holds one row of an admin listing search result: the listing, an edit flag, its source and
 * status, address parts, list and expiry dates, and coordinates. It has no logic of its own.
 */
using System;

namespace ralmeVio.Data.Entities
{
    public class AdminListSearchResultsCDDCModel
    {
        public int Id { get; set; }
        public Listing Listing { get; set; }
        public bool CanEdit { get; set; }
        public ListingSource ListingListingSource { get; set; }
        public string DefaultListingMedia { get; set; }
        public string ListingListingName { get; set; }
        public string ListingPropertyAddressFullAddress { get; set; }
        public string ListingPropertyAddressFullStreetAddress { get; set; }
        public string ListingPropertyAddressStreet { get; set; }
        public string ListingPropertyAddressCity { get; set; }
        public string ListingPropertyAddressStateOrProvince { get; set; }
        public ListingStatus ListingStatus { get; set; }
        /// <summary>
        /// The dates are nullable, so a missing date reads as null, while the coordinate doubles
        /// below default to 0.
        /// </summary>
        public DateTime? ListDateTime { get; set; }
        public DateTime? ExpListDateTime { get; set; }
        public double GeographicDataLatitude { get; set; }
        public double GeographicDataLongitude { get; set; }
    }
}
