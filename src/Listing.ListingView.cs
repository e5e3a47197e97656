/*
 * Builds a site's RSS listing feed. It starts from the listing query shaped by the search
 * criteria, default expression and ordering, and adds the website-listings order when an
 * expression is given. It keeps only recent listings and counts them, then projects each into a
 * ListRssFeedModel sorted newest first. The rows and the count are returned together in a
 * CustomDataSource.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using ralmeVio.Data.DataContext;
using ralmeVio.DataCore;
using ralmeVio.Log.DAO;
using File = System.IO.File;
using System.Runtime.CompilerServices;
using Irony.Parsing;

namespace ralmeVio.Data.Entities
{
    public partial class Listing : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {
        public static CustomDataSource GetListingView(List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy, int siteId, String firstWebsiteListingsExpression, int rssLookbackPeriod, string cacheKey, string websiteListings)
        {
            // The lookback is in days and counts backward from local now; a period of 7 gives a
            // cutoff seven days ago.
            var modifiedAfter = DateTime.Now.AddDays(rssLookbackPeriod * -1); // used to get only recently modified listings
            var f = new Factory();
            var queryMLS = IQueryableListing(f, searchCriteria, defaultExpression, orderBy, siteId);
            
            if (!String.IsNullOrEmpty(firstWebsiteListingsExpression)) {
                queryMLS = queryMLS.AddListingOrder(firstWebsiteListingsExpression, siteId: siteId);
            }

            if (modifiedAfter != null) {
                // A listing stays if either its last modification or its list date is on or after
                // the cutoff.
                queryMLS = queryMLS.Where(l => l.LastModified >= modifiedAfter || l.ListingDatesListDateTime >= modifiedAfter);
            }
            // The count is taken from the filtered query before projection, with the cache key
            // passed through to it.
            int recordsCount = GetAllRecordsCount(queryMLS, cacheKey);

            IQueryableListing(f, null, websiteListings, null, siteId);

            // The name is the site's WebId when that site has an enhanced listing, else the
            // listing name. LastUpdate is the later of last-modified and list date. Closed
            // listings show close price, then list price, then price per unit. Other listings
            // start from list price. Title and description come from context functions for the
            // current culture and site.
            var query =
                queryMLS.Select(l => new ListRssFeedModel
                {
                    ListingName = l.EnhancedListings.FirstOrDefault(el => el.SiteId == siteId).WebId ?? l.ListingName,
                    ListingTitle = f.FactoryContext.ListingTitle(l.Id, CultureInfo.CurrentCulture.Name, siteId),
                    ListingId = l.Id,
                    LastUpdate = l.LastModified >= l.ListingDatesListDateTime ? l.LastModified : l.ListingDatesListDateTime,
                    Description = f.FactoryContext.DefaultDescription(l.Id, CultureInfo.CurrentCulture.Name, siteId),
                    ListingPricingListPrice = l.Status == ListingStatus.Closed ? l.ListingPricingClosePrice ?? l.ListingPricingListPrice ?? l.ListingPricingListPricePerUnit : l.ListingPricingListPrice ?? l.ListingPricingListPricePerUnit,
                    ListingPricingHasPriceRange = l.ListingPriceHasPriceRange,
                    ListingPricingPriceHigh = l.ListingPricingListPriceHigh,
                    ListingPricingPriceLow = l.ListingPricingListPriceLow,
                    MapAddress = l.Property.Address.CompleteAddress,
                    UseLatLongForMapping = l.Property.Address.UseLatLongForMapping ?? false,
                    ListingPropertyAddressCity = l.Property.Address.City,
                    ListingPropertyAddressStateOrProvince = l.Property.Address.StateOrProvince,
                    ListingPropertyAddressZip = l.Property.Address.Zip,
                    ListingPropertyAddressFullAddress = l.ListingComputed.FullAddress,
                    PropertySubTypeName = l.Property.PropertySubType.Name,
                    PropertyTypeName = l.Property.PropertyType.Name,
                    DefaultListingMedia = l.ListingComputed.DefaultListingMediaUrl
                }).OrderByDescending(qds => qds.LastUpdate);
            // ToList runs the query here, so the data source holds materialized rows beside the
            // earlier count.
            CustomDataSource customDataSource = new CustomDataSource(query.ToList(), recordsCount);
            return customDataSource;
        }
    }
}
