/*
 * Static query helpers for the partial Listing entity. Each method creates its own Factory. Some
 * methods build LINQ queries over listings: open houses due for a contact notification, paged grid
 * data, the cities and counties with the most listings, featured listings and listing counts.
 * Others forward one call to a FactoryContext method for view counts, coordinates, duplication,
 * building info, descriptions and media. Counting by a countBy criterion goes through CacheUtil,
 * which is built with the path that StorageFile resolves. RefreshStorageFile appends a line to
 * that same file. Defining TRACE here keeps the System.Diagnostics.Trace call below in the build,
 * because Trace methods are conditional on that symbol.
 */
#define TRACE

using System;
using System.Collections.Generic;
using System.Configuration;
using System.ComponentModel;
using System.Data.Linq.Mapping;
using System.Collections;
using ralmeVio.DataCore;
using System.Globalization;
using ralmeVio.Log.DAO;
using ralmeVio.Log;
using System.Data;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;

namespace ralmeVio.Data.Entities
{
    /// <summary>
    /// Listing Class - Represents Listing Table at Database
    /// </summary>
    public partial class Listing : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<Int32>{
        /// <summary>
        /// Static, so every Listing instance shares this one object; its property name is
        /// String.Empty.
        /// </summary>
        static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// LisntOpenHouseForNotification
        /// </summary>
        /// <param name="cn"></param>
        /// <param name="defaultExpression"></param>
        /// <param name="orderBy"></param>
        /// <param name="pageSize"></param>
        /// <param name="siteId"></param>
        /// <returns></returns>
        public static List<Listing> ListOpenHousesForNotification(ContactNotification cn, string defaultExpression,
            List<OrderByStruct> orderBy, int pageSize, int siteId, string firstWebsiteListingsExpression)
        {
            var factory = new Factory();
            // The query starts from the site-filtered listings with the default expression and
            // ordering applied. The null arguments mean no extra search criteria are passed.
            var allRecords = IQueryableListing(factory, null, defaultExpression, orderBy, siteId, null);
            // The extra ordering by firstWebsiteListingsExpression is added only when that string
            // is non-empty. Otherwise the orderBy ordering stands alone.
            if (!String.IsNullOrEmpty(firstWebsiteListingsExpression))
                allRecords = allRecords.AddListingOrder(firstWebsiteListingsExpression, false, siteId);

            IQueryable<Listing> newData = null;
            // LastSent has no value only before the first notification, so that case skips the
            // new-or-modified filter. An open house qualifies if it spans today (start ≤ today ≤
            // end) or starts between today and today+30 days. With today as day 0, a start on day
            // 30 qualifies and a start on day 31 does not.
            if (!cn.LastSent.HasValue) //First sent lets get all open houses for the next 30 days. After this send we only send what is new.
            {
                newData = allRecords.Where(l =>
                    l.ListingEvents.Where(le => le.Event.Type.Equals(EventType.OpenHouse) && 
                    ((le.Event.StartDate.Value.Date <= DateTime.Now.Date && le.Event.EndDate.Value.Date >= DateTime.Now.Date) ||
                    (le.Event.StartDate.Value.Date >= DateTime.Now.Date && le.Event.StartDate.Value.Date <= DateTime.Now.AddDays(30).Date))).Any());
            }
            else
            {
                // Later sends keep the same open-house window but also require the listing to be
                // new or changed since LastSent. The list date must be strictly after LastSent,
                // while LastModified may equal it.
                newData = allRecords.Where(l =>
                    (l.ListingDatesListDateTime.Value > cn.LastSent || (l.LastModified.HasValue && l.LastModified.Value >= cn.LastSent)) &&
                    l.ListingEvents.Where(le => le.Event.Type.Equals(EventType.OpenHouse) && 
                    ((le.Event.StartDate.Value.Date <= DateTime.Now.Date && le.Event.EndDate.Value.Date >= DateTime.Now.Date) ||
                    (le.Event.StartDate.Value.Date >= DateTime.Now.Date && le.Event.StartDate.Value.Date <= DateTime.Now.AddDays(30).Date))).Any());
            }

            // The query runs here. Only the first pageSize matches are returned, and no Skip is
            // applied, so there is no paging beyond the first batch.
            var fullListing = newData.Take(pageSize).ToList();
            return fullListing;
        }

        /// <summary>
        /// Returns custom data source for GridView paging
        /// </summary>
        /// <param name="searchCriteria"></param>
        /// <param name="orderBy"></param>
        /// <param name="currentPage"></param>
        /// <param name="pageSize"></param>
        /// <param name="siteId"></param>
        /// <returns></returns>
        public static CustomDataSource List(List<Criteria> searchCriteria, string defaultExpression,
            List<OrderByStruct> orderBy, int currentPage, int pageSize, int siteId)
        {
            Factory factory = new Factory();
            // currentPage is zero-based: page 2 with pageSize 20 skips 40 rows. Math.Max turns a
            // negative product into 0, so a negative page reads from the start.
            int skiprows = Math.Max(pageSize * currentPage, 0);
            var allInput = factory.FactoryContext.Listings.AddListingClause(searchCriteria, siteId, factory)
                .AddCriteriaTree(defaultExpression);
            // Counting happens before ordering and paging, so the total covers every match rather
            // than just one page. The count and the page each cost a separate database query.
            int total = allInput.Count();
            var output = allInput.AddListingOrder(orderBy).Skip(skiprows).Take(pageSize).ToList();
            return new CustomDataSource(output, total);
        }

        public static void UpdateHowManyTimesViewed(int listingId)
        {
            // The update is queued on the thread pool and this method returns at once. Callers get
            // no result and no error back.
            System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(state =>
            {
                // The catch matters because an unhandled exception on a thread-pool thread ends
                // the process. A failure is only traced, not rethrown.
                try
                {
                    var factory = new Factory();
                    factory.FactoryContext.UpdateListingHowManyTimesViewed(listingId);
                }
                catch (Exception ex)
                {
                    System.Diagnostics.Trace.TraceError("UpdateHowManyTimesViewed failed for listing {0}: {1}", listingId, ex.Message);
                }
            }));
        }

        /// <summary>
        /// Updates listing cordinate
        /// </summary>
        /// <param name="listingId"></param>
        /// <param name="latitude"></param>
        /// <param name="longitude"></param>
        public static void UpdateListingCoordinates(int listingId, double? latitude, double? longitude)
        {
            var factory = new Factory();
            factory.FactoryContext.UpdateListingCoordinates(listingId, latitude, longitude);
        }

        /// <summary>
        /// Duplicate a property 
        /// </summary>
        /// <param name="listingId"></param>
        /// <returns></returns>
        public static int DuplicateListing(int listingId, int siteId)
        {
            var factory = new Factory();
            int _return = 0;
            try
            {
                // If the context call succeeds, its integer result is returned unchanged.
                _return = factory.FactoryContext.DuplicateListing(listingId, siteId);
            }
            catch (Exception ex)
            {
                // On failure the error is logged and 0 is returned, so callers see 0 instead of an
                // exception.
                ObjectDumper.Error("Listing.DuplicateListing failed listingId=" + listingId, ex);
            }
            return _return;
        }

        /// <summary>
        /// Listing with most cities
        /// </summary>
        /// <param name="howMany"></param>
        /// <param name="defaultCriteria"></param>
        /// <returns></returns>
        public static System.Collections.IEnumerable ListCitiesWithMostListings(int howMany, string defaultCriteria)
        {
            // Listings whose city is the empty string are left out before grouping. The result
            // order comes from the later sort by count, not from this OrderByDescending.
            var allRecords = Factory<DataContext.calviNoDataContext>.GetEntities<Listing>(new List<Criteria>(), defaultCriteria)
                .Where(l => l.Property.Address.City != "").OrderByDescending(l => l.Property.Address.City).GroupBy(l => l.Property.Address.City);

            // Each group becomes an anonymous { City, Count } row, sorted by count descending and
            // cut to howMany. The rows are returned as a plain IEnumerable, so consumers have to
            // read City and Count by property name.
            var result = allRecords
                .Select(c => new { City = c.Key, Count = c.Count() })
                .OrderByDescending(c => c.Count).Take(howMany).ToList();
            return result;
        }

        public static System.Collections.IEnumerable ListCountiesWithMostListings(int howMany, string defaultCriteria)
        {
            // Same steps as ListCitiesWithMostListings, keyed on County. The result rows are {
            // County, Count }.
            var allRecords = Factory<DataContext.calviNoDataContext>.GetEntities<Listing>(new List<Criteria>(), defaultCriteria)
                .Where(l => l.Property.Address.County != "").OrderByDescending(l => l.Property.Address.County).GroupBy(l => l.Property.Address.County);
            var result = allRecords
                .Select(c => new { County = c.Key, Count = c.Count() })
                .OrderByDescending(c => c.Count).Take(howMany).ToList();

            return result;
        }
        /// <summary>
        /// This method list Featured Listings
        /// </summary>
        /// <param name="count"></param>
        /// <param name="siteId"></param>
        /// <returns></returns>
        public static System.Collections.IEnumerable ListFeaturedListings(int count, int siteId, string defaultCriteria)
        {
            var factory = new Factory();
            // Featured listings are simply the first page (page 0, count items) of a search with
            // no criteria, sorted by list price from high to low.
            var cd = ListSearchResults(null, defaultCriteria, new List<OrderByStruct> { new OrderByStruct("ListingPricingListPrice", OrderDirection.DESC) }, 0, count, siteId);
            // If DataSource is not an IEnumerable, the as cast gives null.
            return cd.DataSource as System.Collections.IEnumerable;
        }



        /// <summary>
        /// Pairs an item count with a list of map items. Nothing in the shown code sets
        /// HowManyItems from Items.
        /// </summary>
        public class InteractiveMapSearchResultsModel
        {
            public int HowManyItems { get; set; }
            public List<InteractiveMapItem> Items { get; set; }
        }

        public class InteractiveMapItem
        {
            public ListingStatus ListingStatus { get; set; }
            public int ListingId { get; set; }
            public Boolean WebsiteListing { get; set; }
            public Boolean ShowOpenHouses { get; set; }
            public string ListingPropertyAddress { get; set; }
            public string ListingPropertyAddressZip { get; set; }
            public double GeographicDataLatitude { get; set; }
            public double GeographicDataLongitude { get; set; }
            public string ListingPropertyAddressStateOrProvince { get; set; }
            public string ListingPropertyAddressCity { get; set; }
            public string MapAddress { get; set; }
            public Boolean UseLatLongForMapping { get; set; }
            public string PropertySubTypeName { get; set; }
            public string PropertyTypeName { get; set; }
            public int? ListingPropertyTotalBeds { get; set; }
            public int? ListingPropertyTotalBaths { get; set; }
            public int? FullBaths { get; set; }
            public int? HalfBaths { get; set; }
            public bool CallForPrice { get; set; }

            public bool? ListingPricingHasPriceRange { get; set; }
            public decimal? ListingPricingPriceHigh { get; set; }
            public decimal? ListingPricingPriceLow { get; set; }
            public decimal? ListingPricingListPrice { get; set; }
            public string ListingListingName { get; set; }

            public string DefaultListingMedia { get; set; }
            public string ContactablePersons { get; set; }
            public string ContactablePersonsWithRole { get; set; }
        }

        /// <summary>
        /// A flat map result row: it has the same fields as InteractiveMapItem plus
        /// ShowTempOffMarket.
        /// </summary>
        public class MapSearchResultsModel
        {
            public ListingStatus ListingStatus { get; set; }
            public int ListingId { get; set; }
            public Boolean WebsiteListing { get; set; }
            public Boolean ShowOpenHouses { get; set; }
            public Boolean ShowTempOffMarket { get; set; }
            public string ListingPropertyAddress { get; set; }
            public string ListingPropertyAddressZip { get; set; }
            public double GeographicDataLatitude { get; set; }
            public double GeographicDataLongitude { get; set; }
            public string ListingPropertyAddressStateOrProvince { get; set; }
            public string ListingPropertyAddressCity { get; set; }
            public string MapAddress { get; set; }
            public Boolean UseLatLongForMapping { get; set; }
            public string PropertySubTypeName { get; set; }
            public string PropertyTypeName { get; set; }
            public int? ListingPropertyTotalBeds { get; set; }
            public int? ListingPropertyTotalBaths { get; set; }
            public int? FullBaths { get; set; }
            public int? HalfBaths { get; set; }
            public bool CallForPrice { get; set; }

            public bool? ListingPricingHasPriceRange { get; set; }
            public decimal? ListingPricingPriceHigh { get; set; }
            public decimal? ListingPricingPriceLow { get; set; }
            public decimal? ListingPricingListPrice { get; set; }
            public string ListingListingName { get; set; }

            public string DefaultListingMedia { get; set; }
            public string ContactablePersons { get; set; }
            public string ContactablePersonsWithRole { get; set; }

        }


        private static string StorageFile
        {
            get
            {
                // During a web request, the CountListingsDependencyFile setting is mapped to a
                // physical path with Server.MapPath.
                if (System.Web.HttpContext.Current != null)
                {
                    return System.Web.HttpContext.Current.Server.MapPath(ConfigurationManager.AppSettings["CountListingsDependencyFile"]);
                    
                }
                else
                {
                    //if consolle
                    var keyBase = "CountListingsDependencyFile";
                    // Outside a web request, a machine-specific key is tried first. On a machine
                    // named BUILD01 that key is CountListingsDependencyFile_Local_BUILD01.
                    var local = ConfigurationManager.AppSettings[keyBase + "_Local_" + System.Environment.MachineName];
                    
                    if (string.IsNullOrEmpty(local))
                    {
                        // If the machine-specific key is missing or empty, this falls back to
                        // CountListingsDependencyFile_Local. When neither key is set, the property
                        // returns null.
                        local = ConfigurationManager.AppSettings[keyBase + "_Local"];
                    }

                    return local;
                }
            }
        }

        /// <summary>
        /// Updates the Storage file to refresh the cache of this class
        /// </summary>
        public static void RefreshStorageFile()
        {
            try
            {
                // Opening with append true creates the file if it is missing and otherwise adds to
                // its end. Each call adds one timestamped line.
                using (var test = new System.IO.StreamWriter(StorageFile, true))
                {
                    test.WriteLine("Cache Cleared {0};", DateTime.Now);
                    test.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors, including a null or unwritable path, are logged and swallowed, so
                // callers cannot tell whether the write happened.
                ObjectDumper.Error(ex);
            }
        }


        /// <summary>
        /// Returns the total count of listing for a given criteria 
        /// </summary>
        /// <param name="searchCriteria"></param>
        /// <param name="defaultExpression"></param>
        /// <param name="siteId"></param>
        /// <returns></returns>
        public static int CountListingByCriteria(List<Criteria> searchCriteria, string defaultExpression, int siteId, int? parentSiteId = null)
        {
            // The key holds the criteria, the default expression, the site id and the parent site
            // id, and GetAllRecordsCount uses it to look up or store the count.
            var cacheKey = SearchCountCacheKey(searchCriteria, defaultExpression, siteId, parentSiteId);
            // This overload does not use a countBy filter.
            var allRecords = IQueryableListing(searchCriteria, defaultExpression, null, siteId, true, parentSiteId);
            // The query is passed uncounted together with the key, and GetAllRecordsCount returns
            // the count.
            return GetAllRecordsCount(allRecords, cacheKey);
        }

        /// <summary>
        /// Returns the total count of listings
        /// </summary>
        /// <param name="searchCriteria"></param>
        /// <param name="defaultExpression"></param>
        /// <param name="orderBy"></param>
        /// <param name="siteId"></param>
        /// <param name="countBy"></param>
        /// <returns></returns>
        public static int CountListingByCriteria(List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy, int siteId, Criteria countBy)
        {
            // A null countBy gives 0 without touching the database.
            if (countBy == null)
                return 0;

            var factory = new Factory();
            Criteria criteria = new Criteria();

            // The loop looks for the first search criterion with the same query-string key as
            // countBy. If its value differs, that criterion is removed from the caller's own list
            // so countBy's value can take its place. For example, search AuxCity=A with countBy
            // AuxCity=B drops A, and the AuxCity case below then filters on B. The break comes
            // right after the removal, so the loop index never reads a shifted element.
            for (int i = 0; i < searchCriteria.Count; i++)
            {
                if (searchCriteria[i].ObjectKey.QSValue.Equals(countBy.ObjectKey.QSValue))
                {
                    criteria = searchCriteria[i];
                    if (!Equals(searchCriteria[i].Value, countBy.Value))
                        searchCriteria.Remove(searchCriteria[i]);
                    break;
                }
            }

            int listingsCount = 0;
            // The key is built after the removal, so it reflects the reduced criteria plus
            // countBy, the default expression and siteId. orderBy is not part of the key.
            var cacheKey = "SearchCriteria-" + searchCriteria.CacheKey() + "_CountBy-" + countBy.ToQueryString() + "_DefaultExpression-" + defaultExpression + "_SiteId" + siteId;
            var allRecords = IQueryableListing(factory, searchCriteria, defaultExpression, orderBy, siteId, true);
            System.Linq.IQueryable<Listing> queryToCount = allRecords;

            // The countBy key decides which extra filter goes on the base query. WithMorePhotos
            // and MultiplePhotos both mean more than one picture. UpcomingOpenHouse and any
            // unlisted key count the base query unchanged.
            switch (countBy.ObjectKey.QSValue)
            {
                case "AuxCity": queryToCount = allRecords.Where(l => l.Property.Address.City.Equals(countBy.Value.ToString())); break;
                case "WithPhotos": queryToCount = allRecords.Where(l => l.HowManyPictures > 0); break;
                case "WithMorePhotos": queryToCount = allRecords.Where(l => l.HowManyPictures > 1); break;
                case "WithVirtualTours": queryToCount = allRecords.Where(l => l.HowManyVirtualTours > 0); break;
                case "UpcomingOpenHouse": queryToCount = allRecords; break;
                case "MultiplePhotos": queryToCount = allRecords.Where(l => l.HowManyPictures > 1); break;
                // The bed, bath, date and DiningRoom cases wrap countBy in a one-item list, so
                // AddListingClause applies it just like a search criterion.
                case "TotalBeds": List<Criteria> beds = new List<Criteria>();
                    beds.Add(countBy);
                    queryToCount = allRecords.AddListingClause(beds, siteId, factory);
                    break;
                case "MinimumBeds": List<Criteria> beds2 = new List<Criteria>();
                    beds2.Add(countBy);
                    queryToCount = allRecords.AddListingClause(beds2, siteId, factory);
                    break;
                case "TotalBaths": List<Criteria> baths = new List<Criteria>();
                    baths.Add(countBy);
                    queryToCount = allRecords.AddListingClause(baths, siteId, factory);
                    break;
                case "MinimumBaths": List<Criteria> baths2 = new List<Criteria>();
                    baths2.Add(countBy);
                    queryToCount = allRecords.AddListingClause(baths2, siteId, factory);
                    break;
                case "BOHdate": List<Criteria> bohDate = new List<Criteria>();
                    bohDate.Add(countBy);
                    queryToCount = allRecords.AddListingClause(bohDate, siteId, factory);
                    break;
                case "COPdate": List<Criteria> copDate = new List<Criteria>();
                    copDate.Add(countBy);
                    queryToCount = allRecords.AddListingClause(copDate, siteId, factory);
                    break;
                case "DiningRoom": List<Criteria> diningRoom = new List<Criteria>();
                    diningRoom.Add(countBy);
                    queryToCount = allRecords.AddListingClause(diningRoom, siteId, factory);
                    break;
                default:
                    queryToCount = allRecords;
                    break;
            }

            // CacheUtil is constructed with the path from StorageFile, the same file
            // RefreshStorageFile appends to.
            var cacheUtil = new CacheUtil(StorageFile);
            // The delegate runs the COUNT query. GetFromCache decides, by cacheKey, whether to
            // call it or return a stored value.
            listingsCount = cacheUtil.GetFromCache<int>(cacheKey,
                () => {
                listingsCount = queryToCount.Count();
                return listingsCount;
                });


            return listingsCount;
        }


        /// <summary>
        /// Returns the complete information for the building view
        /// </summary>
        /// <param name="buildingId"></param>
        /// <returns></returns>
        public static List<BuildingInfoResults> GetBuildingInfo(int buildingId)
        {
            var factory = new Factory();
            // ToList materializes the rows while this method's factory is still in use.
            return factory.FactoryContext.GetBuildingInfo(buildingId).ToList();
        }

        #region Propierties

        /// <summary>
        /// Gets the contact person for the listing
        /// </summary>
        public string ListingDisplayContactName
        {
            get
            {
                // Assumes GetParticipantByRole returns a non-null participant. When it has a
                // Member, the result reads "First Last - OfficeName" and this.Office must then be
                // non-null. Without a Member, the fixed text "MLS" is returned.
                var contact = GetParticipantByRole(ParticipantRole.Listing);
                if (contact.Member != null)
                    return string.Format("{0} {1} - {2}", contact.Member.Person.FirstName ?? "", contact.Member.Person.LastName ?? "", this.Office.OfficeCorporateName ?? "");
                else
                    return "MLS";
            }
        }
        #endregion


        /// <summary>
        /// Listing DefaultDescription
        /// </summary>
        /// <param name="listingId"></param>
        /// <param name="siteId"></param>
        /// <returns></returns>
        public static string DefaultDescription(int listingId, int siteId)
        {
            var factory = new Factory();
            // The description is requested for the current thread's culture name, for example
            // "en-US".
            return factory.FactoryContext.DefaultDescription(listingId, CultureInfo.CurrentCulture.Name, siteId);
        }


        public static string PropertyWebsiteDescription(int listingId, int siteId)
        {
            var factory = new Factory();
            // Same culture lookup as DefaultDescription, but through the Description method, with
            // 6 passed as the last argument.
            return factory.FactoryContext.Description(listingId, CultureInfo.CurrentCulture.Name, siteId, 6);
        }

        /// <summary>
        /// Listing DefaultListingMedia Image
        /// </summary>
        /// <param name="listingId"></param>
        /// <returns></returns>
        public static string DefaultMediaUrl(int listingId)
        {
            Factory factory = new Factory();
            // The context returns the default media image for the listing. Utils.GetMediaImage
            // turns it into the value that is returned as a string.
            return Utils.GetMediaImage(factory.FactoryContext.DefaultListingMediaImage(listingId)).ToString();
        }

    }
}
