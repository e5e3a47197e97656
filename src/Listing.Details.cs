/*
 * Builds the detail view of one listing for one site and returns it, or null when the listing is
 * not found. A query over the filtered listings projects each listing into a ListDetailsModel. The
 * projection mixes listing columns, per-site enhanced-listing overrides, grouped room counts and
 * calls on the shared FactoryContext for descriptions, participants, open-house and temporary
 * off-market data. The query runs when the first result is read, and only a found listing has its
 * view count updated.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using ralmeVio.DataCore;
using ralmeVio.Log.DAO;

namespace ralmeVio.Data.Entities
{
    public partial class Listing : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<Int32>
    {
        /// <summary>
        /// Returns a ListDetailsModel typed as object, or null. The siteId both narrows the base
        /// query and picks which enhanced listing, descriptions and participants apply.
        /// </summary>
        public static object ListDetails(int listingId, int siteId)
        {
            // The same factory supplies the base query and the FactoryContext calls made inside
            // the projection below.
            var f = new Factory();
            // The filter string limits the query to the requested listing id within the given
            // site.
            var qlist =
                IQueryableListing(f, null,
                    $"(Id@Equal@{listingId})",
                    null,
                    siteId);


            // The cutoff is local midnight seven days ago. If it is now the 10th at 15:00, the
            // cutoff is the 3rd at 00:00, so a price cut on the 3rd at 09:00 still counts as a
            // recent reduction.
            DateTime cutoff = DateTime.Now.AddDays(-7.0).Date;
            // The query is deferred, so nothing runs until FirstOrDefault below. WebId from the
            // site's enhanced listing replaces the listing name when present. Hiding MLS photos
            // switches media to uploaded files or an empty string, and with no enhanced listing
            // the computed media is used. A sold listing reports close price first, then list
            // price, then per-unit price. PriceReduction needs all three price and date values, a
            // current price below the old one, and a change on or after the cutoff.
            var s =
            from l in qlist
            select new ListDetailsModel
            {
                //Important: l used in other places in this query
                Listing = l,

                ListingName = l.EnhancedListings.FirstOrDefault(el => el.SiteId == siteId)
                    .WebId ?? l.ListingName,
                ContractInformation = l.ContractInformation,
                ListingStatus = l.Status,
                ListingSubStatus = l.SubStatus,
                Id = l.Id,
                MapAddress = l.Property.Address.CompleteAddress,
                UseLatLongForMapping = l.Property.Address.UseLatLongForMapping ?? false,
                ListingFullAddress = l.ListingComputed.FullAddress,
                ListingPropertyAddress = l.ListingComputed.CityStateZipAddress,
                StreetAddress = l.ListingComputed.FullStreetAddress,

                ListingMedias = l.EnhancedListings.Where(el => el.SiteId == siteId)
                    .Select(el =>
                        el.HideMLSPhotos.HasValue && el.HideMLSPhotos.Value
                            ? l.ListingComputed.ListingMediasUploaded ?? String.Empty
                            : l.ListingComputed.ListingMedias
                    ).FirstOrDefault() ?? l.ListingComputed.ListingMedias,
                DefaultListingMedia = l.ListingComputed.DefaultListingMedia,
                
                PropertySubTypeName = l.Property.PropertySubType.Name,
                PropertyTypeName = l.Property.PropertyType.Name,

                GeographicDataLatitude = l.Property.Address.Latitude ?? 0,
                GeographicDataLongitude = l.Property.Address.Longitude ?? 0,
                CommunitySchool = l.Property.Community.CommunitySchools
                    .FirstOrDefault(cs => cs.SchoolCategory.Equals(SchoolCategory.SchoolDistrict)),
                Title = l.ListingComputed.ListingTitle,

                AdvertisingDescription = f.FactoryContext.AdvertisingDescription(l.Id,
                        CultureInfo.CurrentCulture.Name, siteId),
                    
                Description = f.FactoryContext.Description(
                    l.Id, CultureInfo.CurrentCulture.Name, siteId, 2),

                EnhancedDescription = f.FactoryContext.Description(
                    l.Id, CultureInfo.CurrentCulture.Name, siteId, 4),

                PropertyWebsiteDescription = f.FactoryContext.Description(
                    l.Id, CultureInfo.CurrentCulture.Name, siteId, 6),

                ContactablePersons = f.FactoryContext.ParticipantIdsConcat(l.Id, siteId),
                ContactablePersonsWithRole = f.FactoryContext.ParticipantIdsAndTypeConcat(l.Id, siteId),

                ListingOfficeId = l.ListingOfficeId ?? 0,
                BrsRltr = l.BrsRltr ?? l.Office.OfficeName,
                BrsRltrContact = l.BrsRltrContact,
                //ListingComputed.ListingPricingListPrice set when Status == Sold are from Listing.ListingPricingClosePrice 
                ListingPricingListPrice = l.Status == ListingStatus.Sold
                    ? l.ListingPricingClosePrice ?? l.ListingPricingListPrice ??
                        l.ListingPricingListPricePerUnit
                    : l.ListingPricingListPrice ?? l.ListingPricingListPricePerUnit,
                PriceReduction = l.ListingPricingListPrice.HasValue &&
                    l.ListingPricingOldListPrice.HasValue && l.PriceChangedDate.HasValue &&
                    //Current price less than old price
                    (l.ListingPricingListPrice.Value < l.ListingPricingOldListPrice.Value
                        //considered recent?
                        && l.PriceChangedDate.Value >= cutoff),
                ListingPricingHasPriceRange = l.ListingPriceHasPriceRange,

                ListingPricingPriceLow = l.ListingPricingListPriceLow,
                ListingPricingPriceHigh = l.ListingPricingListPriceHigh,

                BuildingFloors = l.ListingComputed.BuildingFloors,
                Rooms =
                (from r in l.Property.Building.Rooms
                 group r by r.RoomCategory.Name into rc
                 select new RoomsModel
                 {
                     // Rooms are grouped by category name, so three rooms in one category give one
                     // entry with HowMany 3.
                     Name = rc.Key,
                     HowMany = rc.Count()
                 }
                ).ToList(),
                FullBaths = l.Property.FullBaths,
                HalfBaths = l.Property.HalfBaths,

                OpenHouseStartDate = f.FactoryContext.OpenHouseStartDate(l.Id),
                OpenHouseEndDate = f.FactoryContext.OpenHouseEndDate(l.Id),
                OpenHouseTime = f.FactoryContext.OpenHouseTime(l.Id),
                OpenHouseDescription = f.FactoryContext.OpenHouseDescription(l.Id),
                OpenHouseLocation = f.FactoryContext.OpenHouseLocation(l.Id),

                TempOffMarketForListing = f.FactoryContext.TempOffMarketForListing(l.Id),
                TempOffMarketStartDate = f.FactoryContext.TOMStartDate(l.Id),
                TempOffMarketEndDate = f.FactoryContext.TOMEndDate(l.Id),

                HowManyPictures = l.HowManyPictures,
                HowManyVirtualTours = l.HowManyVirtualTours,
                HowManyFloorplans = l.HowManyFloorPlans,
                HowManyVideos = l.HowManyVideos,
                VirtualTours = l.ListingComputed.VirtualTours,
                ListingVideo = l.ListingComputed.ListingVideo,
                FloorPlans = l.ListingComputed.FloorPlans,
                Files = l.ListingComputed.Files
            };


            // Executing here takes at most one projected row; when no listing matches, detail is
            // null.
            var detail = s.FirstOrDefault();

            // The view counter is bumped only for a listing that matched the site filter, so
            // unknown ids are never counted.
            if (detail != null)
            {
                // This runs after the query has completed, so the returned model does not include
                // this view.
                UpdateHowManyTimesViewed(listingId);

            }

            // Callers get an object and must cast it to ListDetailsModel after checking for null.
            return detail;
        }
    }
}
