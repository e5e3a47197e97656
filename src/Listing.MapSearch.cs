/*
 * Builds the first page of map-search results for a site. It composes a filtered, ordered listing
 * query and two membership queries, all from the same Factory. It then projects each listing into
 * a MapSearchResultsModel row with flags, display address, coordinates, pricing and contact IDs.
 * The rows are wrapped in a CustomDataSource. All ordering is added before pagination, so the page
 * reflects the final order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using ralmeVio.DataCore;
using ralmeVio.Data.DataContext;

using System.Web;
using ralmeVio.Log;
using ralmeVio.Log.DAO;

namespace ralmeVio.Data.Entities
{
    public partial class Listing : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {
		/// <summary>
		/// The query always starts at offset 0 and takes pageSize rows, because there is no
		/// page-index parameter. A customAgentPOC of 0 means contacts come from the listing's own
		/// participants; any other value becomes the single contact "|id|".
		/// </summary>
		public static CustomDataSource ListMapSearchResults(
			List<Criteria> searchCriteria,
			string defaultExpression,
			List<OrderByStruct> orderBy,
			int pageSize,
			int siteId,
			string firstWebsiteListingsExpression,
			string websiteListings,
			bool showAddressForListings,
			bool showAddressForBRSListings,
			string openHousesToShow,
			string customOrderString,
			int customAgentPOC,
			int? parentSiteId = null
		)
		{
            // The same factory feeds every query below, and the projection calls functions on its
            // FactoryContext.
            var factory = new Factory();


			// The base query combines searchCriteria, defaultExpression and orderBy for siteId,
			// plus parentSiteId when given.
			IQueryable<Listing> listings = IQueryableListing(factory, searchCriteria, defaultExpression, orderBy, siteId, true, parentSiteId);

			// The pinned website-listing order is added only when the expression is non-empty.
			// Otherwise the base order stands, followed by any custom order.
			if (string.IsNullOrEmpty(firstWebsiteListingsExpression) == false)
				listings = listings.AddListingOrder(firstWebsiteListingsExpression, siteId: siteId);


			//adds other order criteria, could by custom search
			listings = listings.AddCustomOrder(customOrderString);

			// Both condition queries take only an expression, with no criteria or ordering. The
			// projection only checks them for membership by Id. For example, with
			// showAddressForListings true and showAddressForBRSListings false, a listing in
			// editCondition shows its full address, and any other listing shows only city, state
			// and zip.
			var editCondition = IQueryableListing(factory, null, websiteListings, null, siteId, true, parentSiteId);
			var openHousesToShowCondition = IQueryableListing(factory, null, openHousesToShow, null, siteId, true, parentSiteId);

			// check pagination
			listings = PaginateQuery(listings, 0, pageSize);


			// return
			var results = RunQueryAndReturnResults(listings.Select(l => new MapSearchResultsModel
			{
				ListingId = l.Id,
				WebsiteListing = editCondition.Any(c => c.Id == l.Id),
				ShowOpenHouses = openHousesToShowCondition.Any(c => c.Id == l.Id),
				ShowTempOffMarket = openHousesToShowCondition.Any(c => c.Id == l.Id),
				ListingPropertyAddress = (showAddressForListings && (showAddressForBRSListings || editCondition.Any(c => c.Id == l.Id))) ? l.ListingComputed.FullAddress : l.ListingComputed.CityStateZipAddress,
				GeographicDataLatitude = l.Property.Address.Latitude ?? 0,
				GeographicDataLongitude = l.Property.Address.Longitude ?? 0,
				ListingPropertyAddressStateOrProvince = l.Property.Address.StateOrProvince,
				ListingPropertyAddressCity = l.Property.Address.City,
				MapAddress = l.Property.Address.CompleteAddress.Replace("#", "").Replace(",", ", ").Replace("+", " ").Replace("--", " ").Replace("'", "").Replace("  ", " "),
				UseLatLongForMapping = (l.Property.Address.UseLatLongForMapping.HasValue ? l.Property.Address.UseLatLongForMapping.Value : false),
				PropertySubTypeName = l.Property.PropertySubType.Name,
				ListingPropertyTotalBeds = l.Property.TotalBeds,
				ListingPropertyTotalBaths = l.Property.TotalBaths,
				FullBaths = l.Property.FullBaths,
				HalfBaths = l.Property.HalfBaths,
                CallForPrice = l.CallForPrice,
                ListingPricingHasPriceRange = l.ListingPriceHasPriceRange,
                ListingPricingPriceHigh = l.ListingPricingListPriceHigh,
				ListingPricingPriceLow = l.ListingPricingListPriceLow,
				ListingPricingListPrice = ((l.Status == ListingStatus.Sold) ? (l.ListingPricingClosePrice ?? l.ListingPricingListPrice ?? l.ListingPricingListPricePerUnit) : (l.ListingPricingListPrice ?? l.ListingPricingListPricePerUnit)),
				ListingListingName = (l.EnhancedListings.FirstOrDefault(el => el.SiteId == siteId).WebId ?? l.ListingName),
				DefaultListingMedia = factory.FactoryContext.DefaultListingMediaUrl(l.Id),
				ContactablePersons = (customAgentPOC != 0 ? string.Format("|{0}|", customAgentPOC) : factory.FactoryContext.ParticipantIdsConcat(l.Id, siteId)),
				ContactablePersonsWithRole = factory.FactoryContext.ParticipantIdsAndTypeConcat(l.Id, siteId)

			}), pageSize, 0);

			// pageSize is passed on with the rows.
			return new CustomDataSource(results, pageSize);
		}
    }
}
