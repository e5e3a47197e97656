/*
 * Adds static search queries to the partial Listing entity. Each returns one page of rows in a
 * CustomDataSource together with a total record count. The map search builds a query from the
 * criteria, may rework its order and counts matches through a cache. It then pages the query and
 * projects each listing into a flat MapSearchResultsModel, running it with retries on
 * SqlException. The ListDetails overloads fill in defaults one step at a time and end in
 * ListSearchResults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ralmeVio.DataCore;
using System.Data.Linq.Mapping;
using System.Data.Linq;
using System.Linq.Expressions;
using System.Security.Cryptography;
using System.Data;
using System.Data.SqlClient;
using ralmeVio.Log.DAO;
using System.ComponentModel;

namespace ralmeVio.Data.Entities
{
    public partial class Listing : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {
        #region Properties
        /// <summary>
        /// Materialises the query with ToList. On SqlException it calls itself with the retry count
        /// raised by one and rethrows once the incoming count exceeds 5. Starting from 0, a query
        /// that keeps failing runs seven times (counts 0 to 6) before the exception reaches the
        /// caller. Exceptions of other types are not caught here.
        /// </summary>
        private static List<T> RunQueryAndReturnResults<T>(IQueryable<T> query, int allRecords, int howManyRetries = 0)
        {
            try
            {
                return query.ToList();
            }
            catch (SqlException)
            {
                // A bare throw rethrows the original SqlException with its stack trace, so the
                // caller sees the last database failure.
                if (howManyRetries > 5) throw;
                // The prefix increment passes the already-raised count, so each recursive call
                // sees one more than its caller.
                return RunQueryAndReturnResults<T>(query, allRecords, ++howManyRetries);
            }
        }
        #endregion

        #region Methods
        #region Static Methods
        #region Map search results
        /// <summary>
        /// Returns one page of map pins plus the number of all matching listings. The order of
        /// steps matters: build the base query, optionally reorder it, count it, then page and
        /// project it. Counting after paging would report only the page size.
        /// </summary>
        public static CustomDataSource ListMapSearchResults(List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy, int currentPage, int pageSize, int siteId, string firstWebsiteListingsExpression, string websiteListings, bool showAddressForListings, int? parentSiteId = null)
        {
            DateTime dateTime = DateTime.Now;

            Factory c = new Factory();

            // The returned IQueryable keeps the search criteria and the orderBy sorting. The
            // database is queried only when it is counted or listed below.
            var results = IQueryableListing(c, searchCriteria, defaultExpression, orderBy, siteId, true, parentSiteId);

            // AddListingOrder reworks the order only when a first-listings expression is given. A
            // null or empty expression keeps the ordering from orderBy.
            if (!string.IsNullOrEmpty(firstWebsiteListingsExpression))
            {
                results = results.AddListingOrder(firstWebsiteListingsExpression, false, siteId);
            }
            // The count is cached per criteria, default expression, site and parent site.
            var cacheKey = SearchCountCacheKey(searchCriteria, defaultExpression, siteId, parentSiteId);
            // The count is taken from results before PaginateQuery, so allRecords covers every
            // page. For example, 230 matches with a page size of 20 give 20 rows but allRecords =
            // 230.
            var allRecords = GetAllRecordsCount(results, cacheKey);

            IQueryable<Listing> secondResults;

            secondResults = IQueryableListing(c, null, websiteListings, null, siteId, true, parentSiteId);

            // PaginateQuery narrows the reordered query to the page selected by currentPage and
            // pageSize.
            var orderresults = PaginateQuery(results, currentPage, pageSize);

            // The Select runs inside the query, so only the projected columns come back from the
            // database. The display name is the WebId of this site's enhanced listing, falling
            // back to ListingName when there is none or its WebId is null. For a sold listing the
            // price is the close price, then the list price, then the per-unit price; for any
            // other status the close price is skipped. For example, a sold listing with no close
            // price and a list price of 250000 shows 250000. A null UseLatLongForMapping becomes
            // false, and missing latitude or longitude becomes 0.
            List<MapSearchResultsModel> finalResults = RunQueryAndReturnResults(orderresults.Select(
                l => new MapSearchResultsModel
                {
                    ListingStatus = l.Status,
                    MapAddress = l.Property.Address.CompleteAddress,
                    UseLatLongForMapping = l.Property.Address.UseLatLongForMapping ?? false,
                    ListingPropertyAddressCity = l.Property.Address.City,
                    ListingPropertyAddressStateOrProvince = l.Property.Address.StateOrProvince,
                    ListingPropertyAddressZip = l.Property.Address.Zip,
                    PropertySubTypeName = l.Property.PropertySubType.Name,
                    PropertyTypeName = l.Property.PropertyType.Name,
                    ListingPropertyTotalBeds = l.Property.TotalBeds,
                    ListingPropertyTotalBaths = l.Property.TotalBaths,
                    FullBaths = l.Property.FullBaths,
                    HalfBaths = l.Property.HalfBaths,						
                    ListingListingName =
                        l.EnhancedListings.FirstOrDefault(el => el.SiteId == siteId).WebId ?? l.ListingName,
                    DefaultListingMedia = l.ListingComputed.DefaultListingMediaUrl,
                    ListingPricingListPrice = l.Status == ListingStatus.Sold ? l.ListingPricingClosePrice ?? l.ListingPricingListPrice ?? l.ListingPricingListPricePerUnit : l.ListingPricingListPrice ?? l.ListingPricingListPricePerUnit,
                    ListingPricingHasPriceRange = l.ListingPriceHasPriceRange,
                    ListingPricingPriceHigh = l.ListingPricingListPriceHigh,
                    ListingPricingPriceLow = l.ListingPricingListPriceLow,
                    GeographicDataLatitude = l.Property.Address.Latitude ?? 0,
                    GeographicDataLongitude = l.Property.Address.Longitude ?? 0
                }
                ), allRecords, 0);

            // Pairs the page rows with the full match count so callers can compute the number of
            // pages.
            return new CustomDataSource(finalResults, allRecords);
        }
        #endregion

        #region List
        /// <summary>
        /// Performs a search using the criteria defines by the client and returns the resultant listings.
        /// </summary>
        /// <param name="orderBy">
        /// definition of how the result should be ordered.  Controlled by the query string variable 'sortby'
        /// </param>
        /// <param name="currentPage">
        /// initial record to retrieve
        /// </param>
        /// <param name="pageSize">
        /// total number of record to retrieve
        /// </param>
        public static CustomDataSource ListDetails(List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy, int currentPage, int pageSize, int siteId, int? parentSiteId = null)
        {
            // This is the shortest overload. It forwards with an empty first-listings expression,
            // so no reordering is requested.
            return ListDetails(searchCriteria, defaultExpression, orderBy, currentPage, pageSize, siteId, string.Empty, parentSiteId);
        }

        public static CustomDataSource ListDetails(List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy, int currentPage, int pageSize, int siteId, string firstWebsiteListingsExpression, int? parentSiteId = null)
        {
            // Forwards with an empty websiteListings value while keeping the given first-listings
            // expression.
            return ListDetails(searchCriteria, defaultExpression, orderBy, currentPage, pageSize, siteId, firstWebsiteListingsExpression, string.Empty, parentSiteId);
        }

        public static CustomDataSource ListDetails(List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy, int currentPage, int pageSize, int siteId, string firstWebsiteListingsExpression, string websiteListings, int? parentSiteId = null)
        {
            // Turns both address flags off. It passes websiteListings again as the
            // openHousesToShow argument, so the same value fills both parameters from here on.
            return ListDetails(searchCriteria,
                                defaultExpression,
                                orderBy,
                                currentPage,
                                pageSize,
                                siteId,
                                firstWebsiteListingsExpression,
                                websiteListings,
                                false,
                                false,
                                websiteListings,
                                parentSiteId);
        }

        /// <summary>
        /// Takes the address flags and open-house selection explicitly; callers that need a custom
        /// order use the next overload.
        /// </summary>
        public static CustomDataSource ListDetails(List<Criteria> searchCriteria,
                                                                      string defaultExpression,
                                                                      List<OrderByStruct> orderBy,
                                                                      int currentPage,
                                                                      int pageSize,
                                                                      int siteId,
                                                                      string firstWebsiteListingsExpression,
                                                                      string websiteListings,
                                                                      bool showAddressForListings,
                                                                      bool showAddressForBRSListings,
                                                                      string openHousesToShow,
                                                                      int? parentSiteId = null)
        {
            // Forwards every argument with an empty custom order.
            return ListDetails(searchCriteria,
                                defaultExpression,
                                orderBy,
                                currentPage,
                                pageSize,
                                siteId,
                                firstWebsiteListingsExpression,
                                websiteListings,
                                showAddressForListings,
                                showAddressForBRSListings,
                                openHousesToShow,
                                string.Empty,
                                parentSiteId);
        }

        /// <summary>
        /// This is the last ListDetails step. Every argument goes on to ListSearchResults
        /// unchanged, with 0 added after customOrderString. All ListDetails overloads reach the
        /// database only through this call.
        /// </summary>
        public static CustomDataSource ListDetails(List<Criteria> searchCriteria,
                                                                       string defaultExpression,
                                                                       List<OrderByStruct> orderBy,
                                                                       int currentPage,
                                                                       int pageSize,
                                                                       int siteId,
                                                                       string firstWebsiteListingsExpression,
                                                                       string websiteListings,
                                                                       bool showAddressForListings,
                                                                       bool showAddressForBRSListings,
                                                                       string openHousesToShow,
                                                                       string customOrderString,
                                                                       int? parentSiteId = null)
        {
            return ListSearchResults(searchCriteria,
                                defaultExpression,
                                orderBy,
                                currentPage,
                                pageSize,
                                siteId,
                                firstWebsiteListingsExpression,
                                websiteListings,
                                showAddressForListings,
                                showAddressForBRSListings,
                                openHousesToShow,
                                customOrderString,
                                0,
                                parentSiteId);
        }
        #endregion
        #endregion
        #endregion
    }
}
