/*
 * Builds one page of listing search results with their total count. A base listing query is
 * filtered by the criteria and default expression, then optionally ordered by a website-listings
 * expression and a custom order string. The total is counted on that unpaged query under a key
 * from SearchCountCacheKey, and only then is the query paged. The page's listing ids are read once
 * and passed to four batch fetches (open houses, participants, temporary off-market periods, saved
 * notes), each looked up by listing id. After the projection runs, a loop fills the placeholder
 * fields with those batches.
 */
using ralmeVio.Data.DataContext;
using ralmeVio.DataCore;
using ralmeVio.Log.DAO;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Linq.Expressions;

namespace ralmeVio.Data.Entities
{
    /// <summary>
    /// Class Listing.
    /// </summary>
    public partial class Listing : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {
        ///<summary>
        // Summary: SearchResults List and query
        ///<summary>

        #region SearchResults
        /// <summary>
        /// The cache key of a search's total, shared by the search, map and count jobs, whose
        /// queries filter alike. For siteId 12 and no parent site it ends in
        /// "_SiteId12_ParentSiteId".
        /// </summary>
        private static string SearchCountCacheKey(List<Criteria> searchCriteria, string defaultExpression, int siteId, int? parentSiteId)
        {
            // string.Format writes a null defaultExpression as empty text, so null and ""
            // expressions share one key.
            return string.Format("SearchCriteria-{0}_DefaultExpression-{1}_SiteId{2}_ParentSiteId{3}", searchCriteria.CacheKey(), defaultExpression, siteId, parentSiteId);
        }

        /// <summary>
        /// Returns the rows of one page together with the total for the whole search. When
        /// customAgentPOC is 0, contactable persons come from the listing's participants; any other
        /// value replaces them.
        /// </summary>
        public static CustomDataSource ListSearchResults(List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy, int currentPage, int pageSize, int siteId, string firstWebsiteListingsExpression, string websiteListings, bool showAddressForListings, bool showAddressForBRSListings, string openHousesToShow, string customOrderString, int customAgentPOC, int? parentSiteId = null)
        {
            var f = new Factory();
            // The query carries the criteria filter and the requested orderBy; the ordering steps
            // below are applied on top of it.
            var query = IQueryableListing(f, searchCriteria, defaultExpression, orderBy, siteId, true, parentSiteId);

            // The website-listings ordering is applied only when an expression is given; null or
            // empty skips it.
            if (!string.IsNullOrEmpty(firstWebsiteListingsExpression))
            {
                query = query.AddListingOrder(firstWebsiteListingsExpression, false, siteId);
            }
            // The custom order string is always applied, after any website-listings ordering.
            query = query.AddCustomOrder(customOrderString);
            // The key covers the criteria, default expression, site and parent site but not the
            // ordering or page, so every page and sort order of the same search shares one cached
            // total.
            string _cachekey = SearchCountCacheKey(searchCriteria, defaultExpression, siteId, parentSiteId);
            // The count is taken before PaginateQuery, so it is the size of the whole result set
            // and not of one page.
            int TotalRecordsListing = GetAllRecordsCount(query, _cachekey);

            // Built from the websiteListings expression with no criteria or ordering. It is used
            // only to test membership by Id, which sets WebsiteListing and decides whether the
            // full address may be shown.
            var editCondition = IQueryableListing(f, null, websiteListings, null, siteId, true, parentSiteId);

            // This one condition supplies both ShowOpenHouses and ShowTempOffMarket in the
            // projection.
            var openHousesToShowCondition = IQueryableListing(f, null, openHousesToShow, null, siteId, true, parentSiteId);
            
            // pagation
            var pageResults = PaginateQuery(query, currentPage, pageSize);
            // Reading the ids runs the page query here. The four batch fetches below receive only
            // these ids, so related rows are loaded for the current page only.
            var listingIds = pageResults.Select(l => l.Id).ToList();
            // Each batch result is looked up with TryGetValue by listing id, so a listing with no
            // related rows is simply missing from it.
            var openHousesByListing = BatchFetchOpenHouses(f, listingIds);
            var participantsByListing = BatchFetchParticipants(f, listingIds);
            var tempOffMarketByListing = BatchFetchTempOffMarket(f, listingIds);
            var savedNotesByListing = BatchFetchContactSavedNotes(f, listingIds);

            // The projection only builds a query; nothing runs until RunQueryAndReturnResults.
            // Fields set to null here are placeholders that the loop below fills from the batch
            // results.
            IQueryable<SearchResultsModel> view;
            // The full address is shown only when showAddressForListings is true and either
            // showAddressForBRSListings is set or the listing matches editCondition; otherwise the
            // city/state/zip form is used. For a Sold listing the price is the close price,
            // falling back to the list price and then to the per-unit price. PriceReduction is
            // true when the list price is below the old list price and the change date is on or
            // after the date seven days before now.
            view = from l in pageResults
                   select new SearchResultsModel
                   {
                       // The listing name uses the WebId of the listing's entry for this site when
                       // one exists, else ListingName. When that entry hides MLS photos, the
                       // uploaded media are used instead. A nonzero customAgentPOC such as 42
                       // becomes "|42|" in ContactablePersons.
                       Listing = l,

                       MlsId = l.MlsId,
                       ListingStatus = l.Status,
                       WebsiteListing = (from c in editCondition where c.Id == l.Id select c).Any(),
                       ShowOpenHouses = (from c in openHousesToShowCondition where c.Id == l.Id select c).Any(),
                       ShowTempOffMarket = (from c in openHousesToShowCondition where c.Id == l.Id select c).Any(),
                       ListingFullAddress = l.ListingComputed.FullAddress,
                       ListingPropertyStreetAddress = l.ListingComputed.FullStreetAddress,
                       MapAddress = l.Property.Address.CompleteAddress,
                       UseLatLongForMapping = l.Property.Address.UseLatLongForMapping ?? false,
                       ListingPropertyAddress = showAddressForListings && (showAddressForBRSListings || (from c in editCondition where c.Id == l.Id select c).Any()) ? l.ListingComputed.FullAddress : l.ListingComputed.CityStateZipAddress,
                       ContactSavedNotes = null,

                       ListingPropertyAddressCity = l.Property.Address.City,
                       ListingPropertyAddressCounty = l.Property.Address.County,
                       ListingPropertyAddressStateOrProvince = l.Property.Address.StateOrProvince,
                       ListingPropertyAddressZip = l.Property.Address.Zip,
                       ListingPropertyAddressStreetNumber = l.Property.Address.StreetNumber,
                       ListingPropertyAddressStreetDirPrefix = l.Property.Address.StreetDirPrefix,
                       ListingPropertyAddressStreetName = l.Property.Address.StreetName,
                       ListingPropertyAddressStreetSuffix = l.Property.Address.StreetSuffix,
                       ListingPropertyAddressUnitNumber = l.Property.Address.UnitNumber,
                       ListingPropertyAddressFullAddress = l.ListingComputed.FullAddress,
                       PropertySubTypeName = l.Property.PropertySubType.Name,
                       PropertyTypeName = l.Property.PropertyType.Name,
                       ListingPropertyTotalBeds = l.Property.TotalBeds,
                       ListingPropertyTotalBaths = l.Property.TotalBaths,
                       FullBaths = l.Property.FullBaths,
                       HalfBaths = l.Property.HalfBaths,
                       ListingPropertyAreaTotalValue = l.Property.AreaTotal.Value,
                       ListingPropertyAreaTotalMeasurementUnit = l.Property.AreaTotal.MeasurementUnit,
                       ListingListingName = l.EnhancedListings.FirstOrDefault(el => el.SiteId == siteId).WebId ?? l.ListingName,
                       Title = f.FactoryContext.ListingTitle(l.Id, System.Globalization.CultureInfo.CurrentCulture.Name, siteId),
                       ListingId = l.Id,
                       ListingOfficeId = l.ListingOfficeId ?? 0,
                       ListingMedias = l.EnhancedListings.Where(el => el.SiteId == siteId).Select(el => (el.HideMLSPhotos.HasValue && el.HideMLSPhotos.Value) ? (l.ListingComputed.ListingMediasUploaded ?? string.Empty) : l.ListingComputed.ListingMedias).FirstOrDefault() ?? l.ListingComputed.ListingMedias,
                       DefaultListingMedia = l.ListingComputed.DefaultListingMediaUrl,
                       DefaultListingMediaImage = l.ListingComputed.DefaultListingMedia,
                       ListingPricingListPrice = l.Status == ListingStatus.Sold ? ((l.ListingPricingClosePrice ?? (l.ListingPricingListPrice ?? l.ListingPricingListPricePerUnit))) : (l.ListingPricingListPrice ?? l.ListingPricingListPricePerUnit),
                       PriceReduction = l.ListingPricingListPrice.HasValue && l.ListingPricingOldListPrice.HasValue && l.PriceChangedDate.HasValue && l.ListingPricingListPrice.Value < l.ListingPricingOldListPrice.Value && l.PriceChangedDate.Value >= DateTime.Now.AddDays(-7).Date,
                       ListingPricingHasPriceRange = l.ListingPriceHasPriceRange,
                       ListingPricingPriceHigh = l.ListingPricingListPriceHigh,
                       ListingPricingPriceLow = l.ListingPricingListPriceLow,
                       CallForPrice = l.CallForPrice,
                       GeographicDataLatitude = (l.Property.Address.Latitude ?? 0),
                       GeographicDataLongitude = (l.Property.Address.Longitude ?? 0),
                       Description = f.FactoryContext.DefaultDescription(l.Id, System.Globalization.CultureInfo.CurrentCulture.Name, siteId),
                       AdvertisingDescription = f.FactoryContext.AdvertisingDescription(l.Id, System.Globalization.CultureInfo.CurrentCulture.Name, siteId),
                       ContactablePersons = (customAgentPOC != 0 ? string.Format("|{0}|", customAgentPOC) : f.FactoryContext.ParticipantIdsConcat(l.Id, siteId)),
                       ContactablePersonsWithRole = f.FactoryContext.ParticipantIdsAndTypeConcat(l.Id, siteId),

                       HowManyPictures = l.HowManyPictures,
                       HowManyVirtualTours = l.HowManyVirtualTours,
                       HowManyVideos = l.HowManyVideos,

                       OpenHousesForListing = null,
                       ParticipantDataForListing = null,
                       OpenHouseStartDate = null,
                       OpenHouseEndDate = null,
                       OpenHouseTime = null,
                       OpenHouseDescription = null,

                       TempOffMarketForListing = null,
                       TempOffMarketStartDate = null,
                       TempOffMarketEndDate = null,
                       Available = l.ContractInformation.Available,
                       VirtualTours = l.ListingComputed.VirtualTours,
                       ListingVideo = l.ListingComputed.ListingVideo,
                       BrsRltr = l.BrsRltr ?? l.Office.OfficeName,
                       BrsRltrContact = l.BrsRltrContact,
                   };

            // Materialises the projected page as a list, in the order produced by the sort steps
            // above.
            List<SearchResultsModel> results = RunQueryAndReturnResults<SearchResultsModel>(view, TotalRecordsListing, 0);
 
            for (int i = 0; i < results.Count; i++)
            {
                SearchResultsModel detailClass = results[i];
                // RowNumber is zero-based within the page and follows the order of the list.
                detailClass.RowNumber = i;

                int listingId = detailClass.ListingId;

                List<OpenHousesForListingResults> ohByListing;
                // TryGetValue leaves ohByListing null when the listing has no open houses; the
                // empty-list fallback means consumers always get a queryable and never null.
                openHousesByListing.TryGetValue(listingId, out ohByListing);
                detailClass.OpenHousesForListing = (ohByListing ?? new List<OpenHousesForListingResults>()).AsQueryable();
                // The flat open-house fields copy the earliest open house by StartDate. When there
                // are none, all four fields stay null.
                var firstOh = ohByListing != null ? ohByListing.OrderBy(oh => oh.StartDate).FirstOrDefault() : null;
                detailClass.OpenHouseStartDate = firstOh?.StartDate;
                detailClass.OpenHouseEndDate = firstOh?.EndDate;
                detailClass.OpenHouseTime = firstOh?.Time;
                detailClass.OpenHouseDescription = firstOh?.Description;

                List<ParticipantDataForListingResults> participantsByListingVal;
                participantsByListing.TryGetValue(listingId, out participantsByListingVal);
                // The participants list defaults to empty in the same way, so the field is never
                // null.
                detailClass.ParticipantDataForListing = (participantsByListingVal ?? new List<ParticipantDataForListingResults>()).AsQueryable();

                List<TempOffMarketForListingResults> toffByListing;
                tempOffMarketByListing.TryGetValue(listingId, out toffByListing);
                detailClass.TempOffMarketForListing = (toffByListing ?? new List<TempOffMarketForListingResults>()).AsQueryable();
                // Unlike open houses, this takes the first temporary off-market entry in the order
                // the batch fetch returned, without sorting.
                var firstToff = toffByListing?.FirstOrDefault();
                detailClass.TempOffMarketStartDate = firstToff?.StartDate;
                detailClass.TempOffMarketEndDate = firstToff?.EndDate;

                List<int?> savedNotesByListingVal;
                savedNotesByListing.TryGetValue(listingId, out savedNotesByListingVal);
                // A listing with no saved notes gets an empty list rather than null.
                detailClass.ContactSavedNotes = savedNotesByListingVal ?? new List<int?>();
            }

            // The page rows are returned together with the full search total from before paging,
            // which gives callers the number of pages.
            return new CustomDataSource(results, TotalRecordsListing);

        }
        #endregion

    }
}
