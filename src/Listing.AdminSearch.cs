/*
 * Runs the admin listing search for one site and returns one page of result rows together with the
 * count of all matching listings. The filtered, ordered listing query is counted under a cache key
 * before it is cut to a page. Each row on the page is then projected into a flat model carrying
 * edit and view flags, address, pricing and media fields. The edit and view flags come from two
 * further listing queries, built with the same factory and tested per row by listing id.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Data.Linq.SqlClient;
using ralmeVio.Log.DAO;
using ralmeVio.DataCore;
using ralmeVio.Data.DataContext;

namespace ralmeVio.Data.Entities
{
    public partial class Listing : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {
        /// <summary>
        /// Builds the query and count first, then pages and projects it; the returned source pairs
        /// the page rows with the unpaged total.
        /// </summary>
        public static CustomDataSource AdminListSearchResults(List<Criteria> searchCriteria, string defaultExpression, string canEditCondition, string canViewCondition, List<OrderByStruct> orderBy, int currentPage, int pageSize, int siteId, string customOrderString, bool agentListingsFirst, int? parentSiteId = null)
        {
            var factory = new Factory();
            // This query carries the search criteria, default expression, requested ordering and
            // site scope; the paging, count and projection below all start from it.
            var resultsQueryable = Listing.IQueryableListing(factory, searchCriteria, defaultExpression, orderBy, siteId, false, parentSiteId);

            // Extra ordering by the edit condition is added only when agent listings come first
            // and there is an edit condition to order by; otherwise this step is skipped.
            if (agentListingsFirst && !String.IsNullOrEmpty(canEditCondition))
                resultsQueryable = resultsQueryable.AddListingOrder(canEditCondition, false, siteId);

            // The custom order string is applied in every case, after any agent-first ordering.
            resultsQueryable = resultsQueryable.AddCustomOrder(customOrderString);

            // The key holds the admin search marker, the criteria, the default expression, the site
            // and the parent site, so searches that differ in any of these never share a cached count.
            var searchCriteriaCachedKey = string.Format("AdminSearch_SearchCriteria-{0}_DefaultExpression-{1}_SiteId{2}_ParentSiteId{3}", searchCriteria.CacheKey(), defaultExpression, siteId, parentSiteId);
            // Counting happens before paging, so the total covers every matching listing and not
            // just this page. Ordering is not part of the key, since it does not change the count.
            var allRecordsResults = GetAllRecordsCount(resultsQueryable, searchCriteriaCachedKey);

            // Neither condition query is run here. Both are built with no criteria and the same
            // factory, and are used as subqueries inside the projection below.
            var editCondition = IQueryableListing(factory, null, canEditCondition, null, siteId, false, parentSiteId);
            var viewCondition = IQueryableListing(factory, null, canViewCondition, null, siteId, false, parentSiteId);

            // Paging comes after ordering and counting, so a page is a slice of the fully ordered
            // results.
            var paginatedResultsQuery = PaginateQuery(resultsQueryable, currentPage, pageSize);

            // The query runs when ToList is called. CanEdit and CanView are true when that
            // listing's id appears in the matching condition query. For a sold listing the shown
            // price is the close price, then the list price, then the per-unit price. For example,
            // a sold listing with no close price and a list price of 500000 shows 500000. Listing
            // name is the site's web id when one exists, else the listing name. Known media hosts
            // are rewritten to the configured files base. Missing office id and coordinates become
            // 0, and a missing lat/long flag becomes false.
            var results = paginatedResultsQuery.Select(l => new AdminListSearchResultsModel
            {
                Id = l.Id,
                Listing = l,
                CanEdit = editCondition.Where(c => c.Id == l.Id).Any(),
                CanView = viewCondition.Where(c => c.Id == l.Id).Any(),
                PostedToPingFM = factory.FactoryContext.PostedToSocialNetworks.Any(ptsn => ptsn.ListingId == l.Id && ptsn.SocialNetwork == SocialNetworks.PingFM),
                ListingListingSource = l.ListingSource,
                DefaultListingMedia = l.ListingComputed.DefaultListingMediaUrl.Replace("http://photos.mlsli.com/", ConfigurationManager.AppSettings["FilesUrlBase"]).Replace("http://mls.sibor.com/", ConfigurationManager.AppSettings["FilesUrlBase"]).Replace("http://ygl-photos.s3.amazonaws.com/", ConfigurationManager.AppSettings["FilesUrlBase"] + "ygl-photos/"),
                DefaultListingMediaImage = l.ListingComputed.DefaultListingMedia,
                ListingListingName = l.EnhancedListings.FirstOrDefault(el => el.SiteId == siteId).WebId ?? l.ListingName,
                PropertyTypeName = l.Property.PropertyType.Name,
                PropertySubTypeName = l.Property.PropertySubType.Name,
                MapAddress = l.Property.Address.CompleteAddress,
                UseLatLongForMapping = l.Property.Address.UseLatLongForMapping.HasValue ? l.Property.Address.UseLatLongForMapping.Value : false,
                ListingPrivateAddress = l.PrivateAddress,
                ListingPropertyAddressFullAddress = l.ListingComputed.FullAddress,
                ListingPropertyAddressStreet = l.Property.Address.StreetName,
                ListingPropertyAddressCity = l.Property.Address.City,
                ListingPropertyAddressCounty = l.Property.Address.County,
                ListingPropertyAddressStateOrProvince = l.Property.Address.StateOrProvince,
                ListingPropertyAddressZip = l.Property.Address.Zip,
                ListingPropertyAddressStreetNumber = l.Property.Address.StreetNumber,
                ListingPropertyAddressStreetDirPrefix = l.Property.Address.StreetDirPrefix,
                ListingPropertyAddressStreetName = l.Property.Address.StreetName,
                ListingPropertyAddressStreetSuffix = l.Property.Address.StreetSuffix,
                ListingPropertyAddressUnitNumber = l.Property.Address.UnitNumber,
                ListingPropertyTotalBeds = l.Property.TotalBeds,
                ListingPropertyTotalBaths = l.Property.TotalBaths,
                FullBaths = l.Property.FullBaths,
                HalfBaths = l.Property.HalfBaths,
                ListingPropertyAreaTotalValue = l.Property.AreaTotal.Value,
                ListingPropertyAreaTotalMeasurementUnit = l.Property.AreaTotal.MeasurementUnit,
                ListingPricingListPrice = (((ListingStatus)l.Status) == ListingStatus.Sold) ? l.ListingPricingClosePrice ?? l.ListingPricingListPrice ?? l.ListingPricingListPricePerUnit : l.ListingPricingListPrice ?? l.ListingPricingListPricePerUnit,
                ListingPricingHasPriceRange = l.ListingPriceHasPriceRange,
                ListingPricingPriceHigh = l.ListingPricingListPriceHigh,
                ListingPricingPriceLow = l.ListingPricingListPriceLow,
                CallForPrice = l.CallForPrice,
                ListingStatus = l.Status,
                PriceChangedDate = l.PriceChangedDate,
                ListingOfficeId = l.ListingOfficeId ?? 0,
                Listingtype = l.ListingType,
                ListDateTime = l.ListingDatesListDateTime,
                ExpListDateTime = l.ListingDatesExpirationDateTime,
                ListingDatesCloseDateTime = l.ListingDatesCloseDateTime,
                ContactablePersons = factory.FactoryContext.ParticipantsName(l.Id, siteId),
                OfficeName = l.Office.OfficeName ?? l.BrsRltr,
                GeographicDataLatitude = l.Property.Address.Latitude ?? 0,
                GeographicDataLongitude = l.Property.Address.Longitude ?? 0
            }).ToList();

            // The result list is passed as an object together with the total from the cached
            // count, for use in paging.
            return new CustomDataSource((object)results, allRecordsResults);
        }
    }
}
