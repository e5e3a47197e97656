/*
 * Runs admin and public listing searches over queries built by IQueryableListing.
 * AdminListSearchResultsCDDC filters the query, can reorder it by an edit condition, applies a
 * custom order and counts every match through a cache key. It then takes one page and maps each
 * row to a model that says whether the listing is editable. AdminListSearchResultsCount counts the
 * same base filter. Each ListSearchResults overload fills in default arguments and calls the next
 * longer overload.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Linq.Expressions;
using System.Web;

using ralmeVio.DataCore;
using ralmeVio.Log.DAO;

namespace ralmeVio.Data.Entities
{
    public partial class Listing : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {
        /// <summary>
        /// Returns one page of admin results plus the total count. The count is taken from the
        /// ordered query before paging, so it covers all pages and not just the current one.
        /// </summary>
        public static CustomDataSource AdminListSearchResultsCDDC(List<Criteria> searchCriteria, string defaultExpression, string canEditCondition, List<OrderByStruct> orderBy, int currentPage, int pageSize, int siteId, string customOrderString)
        {
            var editCondition = default(System.Linq.IQueryable<Listing>);

            var factory = new Factory();

            var query = IQueryableListing(factory, searchCriteria, defaultExpression, orderBy, siteId);

            // Without this guard an empty canEditCondition would reach AddListingOrder. When it is
            // empty, the query keeps the order IQueryableListing gave it.
            if (!string.IsNullOrEmpty(canEditCondition))
            {
                query = query.AddListingOrder(canEditCondition, siteId: siteId);
            }

            var customOrder = query.AddCustomOrder(customOrderString);

            // The key holds the criteria, the default expression and the site, but not the
            // ordering or canEditCondition, since these do not change how many rows match. For
            // siteId 5 the key ends "_SiteId5", with no separator before the number.
            var cacheKey = $"SearchCriteria-{searchCriteria.CacheKey()}_DefaultExpression-{defaultExpression}_SiteId{siteId}";
            var recordCount = GetAllRecordsCount(customOrder, cacheKey);

            // Built from canEditCondition alone, with no search criteria or ordering, and used
            // only inside the projection below. CanEdit is true for a row when its Id appears in
            // this query.
            editCondition = IQueryableListing(factory, null, canEditCondition, null, siteId);

            // Paging happens after the count, so the page is a slice of the same ordered query
            // that was counted.
            var paginatatedQuery = PaginateQuery(customOrder, currentPage, pageSize);

            // ToList runs the query for this page only. The name is the WebId of the listing's
            // enhanced listing for siteId, and ListingName is used when that WebId is null. A
            // missing latitude or longitude becomes 0.
            return new CustomDataSource(paginatatedQuery.Select(l => new AdminListSearchResultsCDDCModel()
            {
                Id = l.Id,
                Listing = l,
                CanEdit = editCondition.Where(c => c.Id == l.Id).Any(),
                ListingListingSource = l.ListingSource,
                DefaultListingMedia = l.ListingComputed.DefaultListingMediaUrl,
                ListingListingName = l.EnhancedListings.Where(el => el.SiteId == siteId).FirstOrDefault().WebId ?? l.ListingName,
                ListingPropertyAddressFullAddress = l.ListingComputed.FullAddress,
                ListingPropertyAddressFullStreetAddress = l.ListingComputed.FullStreetAddress,
                ListingPropertyAddressStreet = l.Property.Address.StreetName,
                ListingPropertyAddressCity = l.Property.Address.City,
                ListingPropertyAddressStateOrProvince = l.Property.Address.StateOrProvince,
                ListingStatus = l.Status,
                ListDateTime = l.ListingDatesListDateTime,
                ExpListDateTime = l.ListingDatesExpirationDateTime,
                GeographicDataLatitude = l.Property.Address.Latitude ?? 0,
                GeographicDataLongitude = l.Property.Address.Longitude ?? 0
            }).ToList(), recordCount);
        }

        /// <summary>
        /// Uses the same filter as the admin search, with parentSiteId passed on. Unlike the admin
        /// search it applies no edit condition and no custom order, and it does not cache the
        /// count, so every call runs Count against the query.
        /// </summary>
        public static int AdminListSearchResultsCount(List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy, int siteId, int? parentSiteId = null)
        {
            var factory = new Factory();

            var query = IQueryableListing(factory, searchCriteria, defaultExpression, orderBy, siteId, parentSiteId);

            return query.Count();
        }

        /// <summary>
        /// Calls the next overload with an empty firstWebsiteListingsExpression.
        /// </summary>
        public static CustomDataSource ListSearchResults(List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy, int currentPage, int pageSize, int siteId, int? parentSiteId = null)
        {
            return ListSearchResults(
                searchCriteria,
                defaultExpression,
                orderBy,
                currentPage,
                pageSize,
                siteId,
                string.Empty,
                parentSiteId
                );
        }

        /// <summary>
        /// Overload that accepts the firstWebsiteListingsExpression parameter
        /// </summary>
        public static CustomDataSource ListSearchResults(List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy, int currentPage, int pageSize, int siteId, string firstWebsiteListingsExpression, int? parentSiteId = null)
        {
            // Calls the next overload with an empty websiteListings string.
            return ListSearchResults(
                searchCriteria,
                defaultExpression,
                orderBy,
                currentPage,
                pageSize,
                siteId,
                firstWebsiteListingsExpression,
                string.Empty,
                parentSiteId
                );
        }

        public static CustomDataSource ListSearchResults(List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy, int currentPage, int pageSize, int siteId, string firstWebsiteListingsExpression, string websiteListings, int? parentSiteId = null)
        {
            // websiteListings is passed twice, once as itself and once as openHousesToShow, and
            // both address flags are false.
            return ListSearchResults(
                searchCriteria,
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
                parentSiteId
                );
        }

        public static CustomDataSource ListSearchResults(List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy, int currentPage, int pageSize, int siteId, string firstWebsiteListingsExpression, string websiteListings, bool showAddressForListings, bool showAddressForBRSListings, string openHousesToShow, int? parentSiteId = null)
        {
            // A null customOrderString means no custom order is given.
            return ListSearchResults(searchCriteria, defaultExpression, orderBy, currentPage, pageSize, siteId, firstWebsiteListingsExpression, websiteListings, showAddressForListings, showAddressForBRSListings, openHousesToShow, null, parentSiteId);
        }

        public static CustomDataSource ListSearchResults(List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy, int currentPage, int pageSize, int siteId, string firstWebsiteListingsExpression, string websiteListings, bool showAddressForListings, bool showAddressForBRSListings, string openHousesToShow, string customOrderString, int? parentSiteId = null)
        {
            // Passes 0 in the position before parentSiteId in the longer overload.
            return ListSearchResults(searchCriteria, defaultExpression, orderBy, currentPage, pageSize, siteId, firstWebsiteListingsExpression, websiteListings, showAddressForListings, showAddressForBRSListings, openHousesToShow, customOrderString, 0, parentSiteId);
        }
    }
}
