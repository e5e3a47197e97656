/*
 * Listing search helpers that cache their results in a store built from StorageFile, keyed on the
 * search criteria, default expression, site and parent site. Town summaries and media groupings
 * are computed only when their key is missing from the cache. Record counts go through three
 * layers: the current HTTP request's item collection, then a shared cache filled under a Redis
 * lock, then a direct Count() when neither layer can supply the value. The admin search overloads
 * fill in empty or null arguments and pass the call on to a longer overload.
 */
using ralmeVio.DataCore;
using ralmeVio.DataCore.RedisCache;
using ralmeVio.Log.DAO;
using Irony.Parsing;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.SymbolStore;
using System.Diagnostics.Tracing;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Metadata.W3cXsd2001;
using System.Security.Policy;
using System.Threading;
using System.Web;
using static ralmeVio.DataCore.CustomDataSource;
using static System.Collections.Specialized.BitVector32;

#pragma warning disable 1591

namespace ralmeVio.Data.Entities
{
    public partial class Listing : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {
        #region TownSummary
        public static IList TownSummary(string towncriteria, List<Criteria> searchCriteria, string defaultExpression, int siteId, int? parentSiteId = null)
        {
            // Every argument is part of the key, so a change in town, site or parent site gets its
            // own cache entry. A null parentSiteId interpolates as empty text after "ParentSite-".
            string cacheKey = $@"SearchCriteria-TownSummary-{searchCriteria.CacheKey()}_DefaultExpression-{defaultExpression}_Town-{towncriteria}_Site-{siteId}_ParentSite-{parentSiteId}";
            CacheUtil cu = new CacheUtil(StorageFile);

            // GetTownCounts runs only on a cache miss for this key.
            return cu.GetFromCache<IList>(cacheKey, () => new TownCountsScope { towncriteria = towncriteria, searchCriteria = searchCriteria, defaultExpression = defaultExpression, siteId = siteId, parentSiteId = parentSiteId }.GetTownCounts());
        }
        #endregion
        #region GroupByMedia
        public static IEnumerable GroupByMedia(List<Criteria> searchCriteria, string defaultExpression, string linkUrl, int siteId, int? parentSiteId = null)
        {
            // linkUrl is part of the key because SearchGridCounts receives it, so the same search
            // with different links is cached separately.
            string cacheKey = $@"SearchCriteria-GroupByMedia-{searchCriteria.CacheKey()}_DefaultExpression-{defaultExpression}_Link-{linkUrl}_Site-{siteId}_ParentSite-{parentSiteId}";
            CacheUtil cu = new CacheUtil(StorageFile);
            var summary = cu.GetFromCache<ArrayList>(cacheKey, () => SearchGridCounts(searchCriteria, defaultExpression, siteId, parentSiteId, linkUrl));

            return summary;
        }
        #endregion
        #region === Helpers ===
        private static IQueryable<Listing> PaginateQuery(IQueryable<Listing> query, int currentPage, int pageSize)
        {
            // Ensure skip value is non-negative.
            int skip = Math.Max(pageSize * currentPage, 0);
            // currentPage is used as a zero-based page index. For example, currentPage 2 with
            // pageSize 20 skips 40 rows and returns rows 41–60. A negative product is clamped to a
            // skip of 0, which yields the first page.
            return query.Skip(skip).Take(pageSize);
        }

        /// <summary>
        /// Returns the total row count of query. The first call in a request stores the result in
        /// HttpContext.Items, so later calls with the same cacheKey in that request skip both Redis
        /// and the database.
        /// </summary>
        private static int GetAllRecordsCount(IQueryable<Listing> query, string cacheKey)
        {
            // Use the current HTTP context item collection
            // to avoid recalculating Count() multiple times during the same request.
            var items = HttpContext.Current?.Items;  // items may be null on non-web threads
            string perRequestKey = "__cnt_" + cacheKey;

            // The pattern only matches a stored int, so a missing or differently typed entry falls
            // through to the shared cache.
            if (items != null && items[perRequestKey] is int fastCount)
                return fastCount;                    // early-exit

            CacheUtil cu = new CacheUtil(StorageFile);
            string lockKey = "lock:count:" + cacheKey;

            /* -------------------------------------------------
               1)  Grab *one* Redis lock around the expensive task
               ------------------------------------------------- */
            int result = 0;
            try
            {
                // The lambda assigns into the captured result, so result is set only when the lock
                // is acquired. Inside the lock, GetFromCache still returns a cached value if one
                // exists and runs Count() only on a miss.
                if (!RedisConnectionWrapper.Instance.PerformActionWithLock(
                        lockKey,
                        TimeSpan.FromSeconds(15),
                        () => result = cu.GetFromCache(                       // runs once globally
                                  cacheKey,
                                  () => query.Count())))
                {
                    // lock not acquired → somebody else is doing it;
                    // give them ≤1 s to populate the cache, then read it
                    for (int p = 0; p < 5; p++)
                    {
                        // Waits up to five times 100 ms and stops early once another caller has
                        // written the key.
                        Thread.Sleep(100);
                        if (cu.CheckIsInCache(cacheKey)) break;
                    }
                    // value may be in cache by now, otherwise fall back
                    result = cu.CheckIsInCache(cacheKey)
                              ? cu.GetFromCache(cacheKey, () => query.Count())
                              : query.Count();                                // worst-case fallback
                }
            }
            catch (Exception)
            {
                // safety-first fallback → never let a Redis hiccup break the page
                result = cu.GetFromCache(cacheKey, () => query.Count());
            }

            // Stored even when a fallback path produced the value, so the rest of the request
            // reuses it.
            if (items != null)
                items[perRequestKey] = result;                                // ← cache for request

            return result;
        }
        #endregion

        #region === Search ===
        public static CustomDataSource AdminListSearchResults(List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy, int currentPage, int pageSize, int siteId, bool agentListingsFirst, int? parentSiteId = null)
        {
            // Forwards with an empty canEditCondition. All other arguments pass through unchanged.
            return AdminListSearchResults(searchCriteria, defaultExpression, string.Empty, orderBy, currentPage, pageSize, siteId, agentListingsFirst, parentSiteId);
        }

        public static CustomDataSource AdminListSearchResults(
    List<Criteria> searchCriteria,
    string defaultExpression,
    string canEditCondition,
    List<OrderByStruct> orderBy,
    int currentPage,
    int pageSize,
    int siteId,
    bool agentListingsFirst,
    int? parentSiteId = null)
        {
            // Supplies string.Empty and null for the two extra parameters of the eleven-argument
            // overload.
            return AdminListSearchResults(
                searchCriteria,
                defaultExpression,
                canEditCondition,
                string.Empty,
                orderBy,
                currentPage,
                pageSize,
                siteId,
                null,
                agentListingsFirst,
                parentSiteId);
        }
        #endregion
    }
}
#pragma warning restore 1591
