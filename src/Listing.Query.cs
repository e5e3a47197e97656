/*
 * Builds site-scoped listing queries and the results served from them: sitemap url elements, paged
 * search results, an edit check, autocomplete suggestions, plain lists and per-town counts. Most
 * public methods go through the private IQueryableListing core. That core removes County criteria
 * when City is present, applies the per-site source rule and criteria, and may join an address
 * full-text search and filter on ShowOnline. Autocomplete repeats the same site rule itself,
 * without the ShowOnline filter. Each public method creates its own Factory, and the queries stay
 * deferred until a count, ToList or pagination runs them. ChangeStatus is the one write path: it
 * loads, logs, refreshes storage and saves a listing.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Linq.Expressions;
using ralmeVio.Data.DataContext;
using ralmeVio.Data.Helper;
using ralmeVio.DataCore;
using ralmeVio.Log;
using ralmeVio.Log.DAO;
using System.Web;
using System.Xml.Linq;
using Irony.Parsing;

namespace ralmeVio.Data.Entities
{
    public partial class Listing : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {
        /// <summary>
        /// Builds sitemap url entries for the listings matching the search criteria.
        /// </summary>
        /// <returns></returns>
        public static List<XElement> SiteMapFeed(string searchCriteria, int siteId, Func<string, string, string> detailsPage)
        {
            // The criteria string goes in as the default expression, with no criteria list and no
            // ordering, so the ShowOnline filter applies and hidden listings are left out of the
            // sitemap.
            Factory factory = new Factory();
            var q = Listing.IQueryableListing(factory, null, searchCriteria, null, siteId);
            // ToList runs the query and yields one url element per listing. The loc comes from the
            // caller's detailsPage, given the listing name and the full address string. Changefreq
            // and priority are the same fixed values for every entry, and lastmod keeps only the
            // date part of LastModified.
            return q
                .Select(
                    l =>
                    new XElement("url",
                        new XElement("loc",
                            detailsPage(l.ListingName, factory.FactoryContext.FullAddress(l.Property.AddressId))
                        ),
                        new XElement("changefreq", "daily"),
                        new XElement("priority", 1),
                        new XElement("lastmod", String.Format("{0:yyyy-MM-dd}", l.LastModified))
                        )
                    ).ToList();
        }

        /// <summary>
        /// Returns true only when Property and Building both exist and one of the two exterior text
        /// fields contains the feature as a substring.
        /// </summary>
        private static bool HasFeature(Listing l, string feature)
        {
            bool hasFeature = false;
            //we might have split description and features in building record but we need to check them from time to time all around
            if (l.Property != null && l.Property.Building != null && !String.IsNullOrEmpty(l.Property.Building.BuildingConstructionExterior))
            { hasFeature = l.Property.Building.BuildingConstructionExterior.Contains(feature); }

            // The features field is checked only when the construction field did not match. The
            // match is an ordinal, case-sensitive substring test, so "Brick" matches "Brick,
            // Stone" but not "brick".
            if (!hasFeature && l.Property != null && l.Property.Building != null && !String.IsNullOrEmpty(l.Property.Building.BuildingConstructionExteriorFeatures))
            { hasFeature = l.Property.Building.BuildingConstructionExteriorFeatures.Contains(feature); }

            return hasFeature;
        }

        /// <summary>
        /// A non-empty explicit title wins, and a null or empty one falls back to the composed
        /// title.
        /// </summary>
        private static string GetTitle(string listingTitle, Listing l, string propertyType)
        {
            if (!String.IsNullOrEmpty(listingTitle))
            {
                return listingTitle;
            }
            else
            {
                return ComposeTitle(l, propertyType);
            }
        }

        /// <summary>
        /// Appends each non-empty address part after the property type with ", ". For example
        /// "Condo" with city "Springfield", no state and zip "12345" gives "Condo, Springfield,
        /// 12345". Address may be null, but l.Property must not be.
        /// </summary>
        private static string ComposeTitle(Listing l, string propertyType)
        {
            string title = propertyType;

            if (!String.IsNullOrEmpty(l.Property.Address?.City))
                title += ", " + l.Property.Address?.City;
            if (!String.IsNullOrEmpty(l.Property.Address?.StateOrProvince))
                title += ", " + l.Property.Address?.StateOrProvince;
            if (!String.IsNullOrEmpty(l.Property.Address?.Zip))
                title += ", " + l.Property.Address?.Zip;

            return title;
        }

        /// <summary>
        /// listSearchResultsByAddress
        /// </summary>
        /// <param name="siteId"></param>
        /// <param name="searchText"></param>
        /// <param name="defaultExpression"></param>
        /// <param name="currentPage"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public static CustomDataSource ListSearchResultsByAddress(string searchText, string defaultExpression, int currentPage, int pageSize, int siteId, int? MlsId)
        {
            Factory factory = new Factory();

            // This is the base query: the default expression, site scope and ShowOnline filter,
            // with no criteria list and no explicit ordering.
            IQueryable<Listing> query = IQueryableListing(factory, null, defaultExpression, null, siteId);

            // MlsId is optional; without it, listings from every MLS in scope stay in the query.
            if (MlsId.HasValue) { query = query.Where(l => l.MlsId == MlsId); }
            // Example: searchText "main", defaultExpression "x", site 12 and no MlsId give
            // "SearchText-main_DefaultExpression-x_SiteId12_MlsId".
            string qsValue = string.Format("SearchText-{0}_DefaultExpression-{1}_SiteId{2}_MlsId{3}", searchText, defaultExpression, siteId, MlsId);
            if (!string.IsNullOrEmpty(searchText))
            {
                // An inner join with the limited full-text result, with 1000 passed as the limit,
                // so listings whose address is not in that result drop out. Ordering by RANK
                // descending becomes the primary sort and puts the best-matching addresses first.
                query = query.Join(factory.FactoryContext.AddressFullTextSearchLimit(searchText, 1000), l => l.Property.AddressId, a => a.AddressID, (l, a) => new { l, a })
                    .OrderByDescending(la => la.a.RANK).Select(la => la.l);
            }
            // The total is counted on the whole filtered query before paging. The key is built
            // from every input, and the "ListingAddress_" prefix keeps it apart from the name
            // search for the same inputs.
            int allRecords = GetAllRecordsCount(query, "ListingAddress_" + qsValue);
            return GetCustomDatasource(query, allRecords, currentPage, pageSize, factory);
        }

        /// <summary>
        /// listSearchResultsByListingName
        /// </summary>
        /// <param name="siteId"></param>
        /// <param name="searchText"></param>
        /// <param name="defaultExpression"></param>
        /// <param name="currentPage"></param>
        /// <param name="pageSize"></param>
        /// <returns></returns>
        public static CustomDataSource ListSearchResultsByListingName(string searchText, string defaultExpression, int currentPage, int pageSize, int siteId, int? MlsId)
        {
            Factory factory = new Factory();

            IQueryable<Listing> query = IQueryableListing(factory, null, defaultExpression, null, siteId);
            if (MlsId.HasValue) { query = query.Where(l => l.MlsId == MlsId); }

            // Same key format as the address search, so the two are told apart only by the prefix
            // added at the count call.
            string qsValue = string.Format("SearchText-{0}_DefaultExpression-{1}_SiteId{2}_MlsId{3}", searchText, defaultExpression, siteId, MlsId);

            // The substring match runs in the database, and an empty search text leaves all
            // in-scope listings.
            if (!String.IsNullOrEmpty(searchText))
                query = query.Where(l => l.ListingName.Contains(searchText));

            int allRecords = GetAllRecordsCount(query, "ListingName_" + qsValue);
            return GetCustomDatasource(query, allRecords, currentPage, pageSize, factory);
        }

        /// <summary>
        /// Uses a new Factory just for this lookup; the overload below takes one so a caller can
        /// reuse its context.
        /// </summary>
        public static string GetListingAddress(int? addressId)
        {
            return GetListingAddress(addressId, new Factory());
        }

        public static string GetListingAddress(int? addressId, Factory f)
        {
            return f.FactoryContext.FullAddress(addressId);
        }

        private static CustomDataSource GetCustomDatasource(IQueryable<Listing> query, int allRecords, int currentPage, int pageSize, Factory f)
        {
            // Pages the query and maps each listing to a row model, while allRecords still holds
            // the unpaged total. A co-agent or second co-agent, both name and id, comes out null
            // when its id is missing or equals the listing member's id. The list price falls back
            // to the per-unit price. The default image and the full address are looked up through
            // the context for each row.
            var dataSource = new CustomDataSource(
   PaginateQuery(query, currentPage, pageSize)
   .Select(l => new ListSearchResultsByAddressModel()
   {
       Agent = string.Format("{0} {1}", l.ListingMember.Person.FirstName, l.ListingMember.Person.LastName),
       AgentId = l.ListingMemberId,
       CallForPrice = l.CallForPrice,
       City = l.Property.Address.City,
       CoAgent = l.CoListingMemberId.HasValue ? l.ListingMemberId.HasValue && l.CoListingMemberId == l.ListingMemberId ? null : string.Format("{0} {1}", l.CoListingMember.Person.FirstName, l.CoListingMember.Person.LastName) : null,
       CoAgentId = l.CoListingMemberId.HasValue ? l.ListingMemberId.HasValue && l.CoListingMemberId == l.ListingMemberId ? null : l.CoListingMemberId : null,
       SecondCoAgent = l.SecondCoListingMemberId.HasValue ? l.ListingMemberId.HasValue && l.SecondCoListingMemberId == l.ListingMemberId ? null : string.Format("{0} {1}", l.SecondCoListingMember.Person.FirstName, l.SecondCoListingMember.Person.LastName) : null,
       SecondCoAgentId = l.SecondCoListingMemberId.HasValue ? l.ListingMemberId.HasValue && l.SecondCoListingMemberId == l.ListingMemberId ? null : l.SecondCoListingMemberId : null,
       DefaultListingMedia = f.FactoryContext.DefaultListingMediaImage(l.Id),
       FullBaths = l.Property.FullBaths,
       HalfBaths = l.Property.HalfBaths,
       ListingId = l.Id,
       ListingListingName = l.ListingName,
       ListingPricingHasPriceRange = l.ListingPriceHasPriceRange,
       ListingPricingListPrice = (l.ListingPricingListPrice ?? l.ListingPricingListPricePerUnit),
       ListingPricingPriceHigh = l.ListingPricingListPriceHigh,
       ListingPricingPriceLow = l.ListingPricingListPriceLow,
       ListingPropertyAddress = GetListingAddress(l.Property.AddressId, f),
       ListingPropertyTotalBeds = l.Property.TotalBeds,
       Office = l.Office.OfficeName,
       OfficeId = l.ListingOfficeId,
       PropertySubTypeName = l.Property.PropertySubType.Name,
       PropertyTypeName = l.Property.PropertyType.Name,
       State = l.Property.Address.StateOrProvince,
       StreetDirPrefix = l.Property.Address.StreetDirPrefix,
       StreetName = l.Property.Address.StreetName,
       StreetNumber = l.Property.Address.StreetNumber,
       StreetSuffix = l.Property.Address.StreetSuffix,
       MlsId = l.MlsId
   }), allRecords);
            return dataSource;
        }

        /// <summary>
        /// Returns false both when no listing has this id and when the save throws.
        /// </summary>
        public static bool ChangeStatus(int siteId, int listingId, ListingStatus status)
        {
            bool saved = false;
            var listingToChange = Factory.GetEntity<Listing, int>(listingId);
            if (listingToChange != null)
            {
                // The status is set on the loaded entity before the log entry is added, so the log
                // is written for a status the save has not yet stored.
                listingToChange.Status = status;
                GenericActionLog newLog = new GenericActionLog();
                newLog.AddLog("Listing Status Changed", listingId, null, Log.ActionType.Update);
                // The log entry and the storage refresh both happen before the save, so they have
                // already happened even when the save then fails.
                Listing.RefreshStorageFile();

                // A failed save is logged with the listing id and swallowed, so callers see it
                // only as a false result.
                try
                {

                    listingToChange.Save(siteId);
                    saved = true;

                }
                catch (Exception ex)
                {
                    ObjectDumper.Error("Listing.ChangeStatus save failed listingId=" + listingId, ex);
                }
            }
            return saved;
        }

        public static bool CanEditListing(int listingId, string defaultExpression, int siteId, int? parentSiteId = null)
        {
            // This uses the same site scope as the searches, without the ShowOnline filter. A
            // listing hidden online therefore still reports as editable.
            IQueryable<Listing> query = IQueryableListing(new Factory(), null, defaultExpression, null, siteId, false, parentSiteId);
            return query.Where(c => c.Id == listingId).Any();
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="searchCriteria"></param>
        /// <param name="siteId"></param>
        /// <returns></returns>
        private static IQueryable<Listing> IQueryableListing(List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy, int siteId, bool useShowOnline, int? parentSiteId = null)
        {
            // Uses a new Factory and passes the caller's ShowOnline choice.
            return IQueryableListing(new Factory(), searchCriteria, defaultExpression, orderBy, siteId, useShowOnline, parentSiteId);
        }

        private static IQueryable<Listing> IQueryableListing(List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy, int siteId, int? parentSiteId = null)
        {
            // Uses a new Factory and always applies the ShowOnline filter.
            return IQueryableListing(new Factory(), searchCriteria, defaultExpression, orderBy, siteId, true, parentSiteId);
        }

        private static IQueryable<Listing> IQueryableListing(Factory f, List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy, int siteId, int? parentSiteId = null)
        {
            // Uses the caller's Factory and always applies the ShowOnline filter.
            return IQueryableListing(f, searchCriteria, defaultExpression, orderBy, siteId, true, parentSiteId);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="searchCriteria"></param>
        /// <param name="siteId"></param>
        /// <returns></returns>
        private static IQueryable<Listing> IQueryableListing(Factory f, List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy, int siteId, bool useShowOnline, int? parentSiteId = null)
        {

            // Fix for County and City searching, since they both are found on the same field, we only
            // need to search by one of them
            if (null != searchCriteria)
                if (searchCriteria.Any(sc => sc.ObjectKey.DBObject.Contains("City")))
                    if (searchCriteria.Any(sc => sc.ObjectKey.DBObject.Contains("County")))
                        foreach (Criteria c in searchCriteria.Where(sc => sc.ObjectKey.DBObject.Contains("County")).ToList())
                            searchCriteria.Remove(c);

            // Imported listings are visible to every site. Administration and Building listings
            // are visible only to the site that owns them.
            Expression<Func<Listing, bool>> OfficeExpression = l => l.ListingSource == ListingSource.Imported ||
                    (l.ListingSource == ListingSource.Administration && (l.SiteId == siteId)) ||
                    (l.ListingSource == ListingSource.Building && (l.SiteId == siteId));

            // With a parent site, listings owned by the parent site are visible as well.
            // parentSiteId.Value is read only in this branch, where it is known to have a value.
            if (parentSiteId.HasValue)
            {
                OfficeExpression = l => l.ListingSource == ListingSource.Imported ||
                    (l.ListingSource == ListingSource.Administration && (l.SiteId == siteId || l.SiteId == parentSiteId.Value)) ||
                    (l.ListingSource == ListingSource.Building && (l.SiteId == siteId || l.SiteId == parentSiteId.Value));
            }

            // Criteria, default expression, site rule and ordering are chained in this order, and
            // nothing runs against the database yet. The County removal above mutates the caller's
            // list, and ToList snapshots the matches first so the list is not changed while it is
            // being enumerated.
            IQueryable<Listing> query = f.FactoryContext.Listings
                .AddListingClause(searchCriteria, siteId, f)
                .AddListingCriteriaTree(defaultExpression, false, siteId)
                .Where(OfficeExpression)
                .AddListingOrder(orderBy);

            // The street text from the default expression is taken from its parsed tree. Other
            // parts of the expression are left out so they do not reach the street grammar parser.
            string searchStreetName = string.Empty;
            if (!string.IsNullOrEmpty(defaultExpression))
            {
                searchStreetName = defaultExpression.ToTreeFromInfix()?.StreetNameSearch();//get rid of state and other bool parts which cause issues in grammar parser
            }
            if (null != searchCriteria)
            {
                // A criteria list replaces the value from the default expression, even with null
                // when the list holds no StreetName or StreetAddress criterion. Only the first
                // such criterion is used.
                searchStreetName = searchCriteria
                                    .Where(sc => sc.ObjectKey.QSValue == "StreetName" || sc.ObjectKey.QSValue == "StreetAddress")
                                    .Select(sc => sc.Value.ToString())
                                    .FirstOrDefault();
            }

            if (!string.IsNullOrEmpty(searchStreetName))
            {
                // The raw street text is turned into a full-text search expression before it is
                // passed to the database function.
                string defaultExpStreet = Helper.FullTextSearchGrammar.ParseStreetNameSearch(searchStreetName);

                // The inner join keeps only listings whose property address appears in the
                // full-text result.
                query = query.Join(f.FactoryContext.udf_AddressFullTextSearch(defaultExpStreet), l => l.Property.AddressId, a => a.AddressID, (l, a) => l);
            }

            if (useShowOnline)
            {
                // A null ShowOnline counts as shown; only listings set to false are removed.
                query = query.Where(l =>
                        l.ShowOnline == null ||
                        l.ShowOnline == true);
            }
            return query;
        }

        /// <summary>
        /// Returns the Autocomplete names. City and zip names
        /// are being found within the Dictionaries of Aux, addresses within the database.
        /// </summary>
        /// <param name="defaultExpression"></param>
        /// <param name="searchTerm"></param>
        /// <param name="siteId"></param>
        /// <returns></returns>
        /// 
        public static Autocomplete Autocomplete(string defaultExpression, string searchTerm, int siteId, int? parentSiteId = null)
        {

            //return empty list if search term is empty
            if (string.IsNullOrEmpty(searchTerm))
            {
                // An empty search term returns an empty result with a zero address count, and runs
                // no query.
                return new Autocomplete() { HowManyAddresses = 0, Items = new List<AutocompleteItem>() };
            }

            if (!string.IsNullOrEmpty(searchTerm))
            {
                Factory f = new Factory();
                // The same site rule as the query core. It is applied without the criteria list or
                // the ShowOnline filter, so hidden listings can still be suggested.
                Expression<Func<Listing, bool>> OfficeExpresion = l => l.ListingSource == ListingSource.Imported ||
                    (l.ListingSource == ListingSource.Administration && (l.SiteId == siteId)) ||
                    (l.ListingSource == ListingSource.Building && (l.SiteId == siteId));
                if (parentSiteId.HasValue)
                {
                    OfficeExpresion = l => l.ListingSource == ListingSource.Imported ||
                        (l.ListingSource == ListingSource.Administration && (l.SiteId == siteId || l.SiteId == parentSiteId.Value)) ||
                        (l.ListingSource == ListingSource.Building && (l.SiteId == siteId || l.SiteId == parentSiteId.Value));
                }
                IQueryable<Listing> listingQuery = f.FactoryContext.Listings
                    .AddListingCriteriaTree(defaultExpression, false, siteId)
                    .Where(OfficeExpresion);

                // The term is parsed into a full-text expression, and each joined listing becomes
                // an item whose label is its complete address and whose value is the listing name.
                string defaultExpStreet = Helper.FullTextSearchGrammar.ParseStreetNameSearch(searchTerm);

                //Sorting by address
                var listingBestMatchQuery = listingQuery.Join(f.FactoryContext.udf_AddressFullTextSearch(defaultExpStreet), l => l.Property.AddressId, a => a.AddressID,
                    (l, a) => new AutocompleteItem()
                    {
                        Label = l.Property.Address.CompleteAddress,
                        Value = l.ListingName,
                        Type = AutocompleteType.Listing
                    });

                // Town and zip names come from in-memory dictionaries for the site and are matched
                // by a case-insensitive substring test.
                var cities = Aux.GetDictionary(AuxType.Town, siteId).Where(s => s.ToLower().Contains(searchTerm.ToLower())).Select(s => new AutocompleteItem { Label = s, Value = s, Type = AutocompleteType.City });
                var zips = Aux.GetDictionary(AuxType.Zip, siteId).Where(s => s.ToLower().Contains(searchTerm.ToLower())).Select(s => new AutocompleteItem { Label = s, Value = s, Type = AutocompleteType.Zip });

                // Counts the distinct address suggestions; this count decides whether addresses
                // are listed at all.
                int streetQueryCount = listingBestMatchQuery.Distinct().Count();
                // Up to five zips come first and up to five towns follow, merged with Union.
                List<AutocompleteItem> list = zips
                                    .Take(5)
                                    .Union(cities.Take(5)).ToList();


                // Addresses are added only when there are eight or fewer. With 12 matches, only
                // zips and towns are returned, and HowManyAddresses still reports 12.
                if (streetQueryCount <= 8)
                {
                    if (streetQueryCount > 0)
                    {
                        // A header item with HTML in its label and an empty value goes ahead of
                        // the addresses. It is added only when at least one address matched.
                        list.Add(new AutocompleteItem { Label = "<p><b class='ui-autocomplete-searchterm'>Address Suggestions</b></p>", Value = "", Type = AutocompleteType.None });
                    }
                    // The addresses are sorted by label, made distinct and limited to eight; with
                    // 3 matches the list gets the header plus those 3.
                    list = list.Union(listingBestMatchQuery.OrderBy(a => a.Label).Distinct().Take(8).ToList()).ToList();
                }

                // HowManyAddresses always carries the full distinct count, even when the addresses
                // themselves were left out.
                var auto = new Autocomplete()
                {
                    HowManyAddresses = streetQueryCount,
                    Items = list
                };
                return auto;
            }
            else
            {
                return new Autocomplete() { HowManyAddresses = 0, Items = new List<AutocompleteItem>() };
            }

        }

        public static List<Listing> List(List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy, int siteId, string customOrderString)
        {
            // Uses a new Factory with the ShowOnline filter, applies the custom order string on
            // top of the query ordering, and loads every match.
            return IQueryableListing(searchCriteria, defaultExpression, orderBy, siteId)
                .AddCustomOrder(customOrderString).ToList();
        }

        //Caching Functions
        public static IEnumerable GroupByTown(List<Criteria> searchCriteria, string defaultExpression, string linkUrl, int siteId, int? parentSiteId = null)
        {
            // Example: defaultExpression "x" gives "SearchCriteria-GroupByTown-" + the criteria
            // key + "_DefaultExpression-x", followed by the site, parent site and link url parts.
            string CK = "SearchCriteria-GroupByTown-" + searchCriteria.CacheKey() + "_DefaultExpression-" + defaultExpression
                + "_SiteId-" + siteId + "_ParentSiteId-" + parentSiteId + "_LinkUrl-" + linkUrl;

            // The cached value is stored through the class's StorageFile, and the factory below
            // runs only when the key is not already cached.
            CacheUtil cu = new CacheUtil(StorageFile);
            IEnumerable dataSource = null;

            return cu.GetFromCache<IEnumerable>(CK, () =>
            {
                // Only the first 500 listings of the query are grouped, so each Total counts
                // within those 500. Groups are keyed by city and state and ordered by size,
                // largest first. The same linkUrl is copied into every group.
                dataSource =
                    IQueryableListing(searchCriteria, defaultExpression, null, siteId, parentSiteId)
                            .Take(500)
                            .GroupBy(li => new
                            {
                                li.Property.Address.City,
                                li.Property.Address.StateOrProvince
                            })
                            .OrderByDescending(lg => lg.Count())
                            .Select(lg => new
                            {
                                Total = lg.Count(),
                                City = lg.Key.City,
                                State = lg.Key.StateOrProvince,
                                URL = linkUrl
                            }).ToList(); ;
                // The list is materialized before it is returned, so a cached value does not run
                // the query again.
                return dataSource;
            });
        }
    }
}
