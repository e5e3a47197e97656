/*
 * Summarises the listings that IQueryableListing selects from search criteria, for the site, into
 * grid-ready statistics. SearchGridCounts counts how many matching listings carry each kind of
 * media. GetCityListingsInventoryStats groups listings by city and then by building design style,
 * computing a count and the low, high and average list price at each level. It returns the city
 * rows together with their count in a CustomDataSource.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ralmeVio.DataCore;
using ralmeVio.Log.DAO;
using CustomDataSource = ralmeVio.DataCore.CustomDataSource;
using ListInventoryStatsDesign = ralmeVio.Data.Entities.ListInventoryStatsDesign;
using ListInventoryStatsModel = ralmeVio.Data.Entities.ListInventoryStatsModel;


namespace ralmeVio.Data.Entities
{
    public partial class Listing : ActionLogBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged, IIdentifier<int>
    {
        /// <summary>
        /// Always returns three entries, in picture, virtual tour, video order, each sharing the
        /// same linkUrl.
        /// </summary>
        public static ArrayList SearchGridCounts(List<ralmeVio.DataCore.Criteria> searchCriteria, string defaultExpression, int siteId, int? parentSiteId, string linkUrl)
        {
            var listings = IQueryableListing(searchCriteria, defaultExpression, null, siteId, true, parentSiteId);

            // The projection is materialised with ToList before grouping, so grouping runs in
            // memory. The constant key 1 puts every row into one group, so all three Count calls
            // total over the whole set. A listing counts for pictures only with two or more
            // pictures, so one with exactly 1 is skipped. With no matching listings there is no
            // group, and FirstOrDefault yields null.
            var listingCountsResult = listings
                .Select(l => new { GroupBy = 1, HowManyPictures = l.HowManyPictures, HowManyVirtualTours = l.HowManyVirtualTours, HowManyVideos = l.HowManyVideos }).ToList()
                .GroupBy(listing => listing.GroupBy).Select(grouped => new
                {
                    listingsWithMoreThan1Picture = grouped.Count(g => g.HowManyPictures > 1),
                    listingsWithVirtualTours = grouped.Count(g => g.HowManyVirtualTours > 0),
                    listingWithVideos = grouped.Count(g => g.HowManyVideos > 0),
                })
                .FirstOrDefault();

            // When listingCountsResult is null, the null-conditional access leaves every
            // TotalCount null rather than zero.
            return new ArrayList
            {
                new {MediaType = MediaType.Picture, TotalCount = listingCountsResult?.listingsWithMoreThan1Picture, LinkUrl = linkUrl},
                new {MediaType = MediaType.VirtualTour, TotalCount = listingCountsResult?.listingsWithVirtualTours, LinkUrl = linkUrl},
                new {MediaType = MediaType.ListingVideo, TotalCount = listingCountsResult?.listingWithVideos, LinkUrl = linkUrl},

            };            
        }

        /// <summary>
        /// Returns listing stats per city, with stats per design style for each city
        /// </summary>
        /// <returns></returns>
        public static ralmeVio.DataCore.CustomDataSource GetCityListingsInventoryStats(
            List<ralmeVio.DataCore.Criteria> searchCriteria,
            string defaultExpression,
            List<ralmeVio.DataCore.OrderByStruct> orderBy,
            int siteId)
        {
            // The "median" fields are filled with Average, which gives the mean: prices 100, 200
            // and 600 give 300, not 200. Cities are ordered by name, and design styles are ordered
            // within each city.
            var cityStats = IQueryableListing(searchCriteria, defaultExpression, orderBy, siteId, null)
                .GroupBy(l => l.Property.Address.City)
                .Select(cityListings => new ListInventoryStatsModel()
                {
                    City = cityListings.Key,
                    TotalPropertiesCount = cityListings.Count(),
                    TotalLowPrice = cityListings.Min(l => l.ListingPricingListPrice),
                    TotalHighPrice = cityListings.Max(l => l.ListingPricingListPrice),
                    TotalMedianPrice = cityListings.Average(l => l.ListingPricingListPrice),
                    CityStats = cityListings.GroupBy(l => l.Property.Building.BuildingDesignStyle).Select(designListings =>
                            new ListInventoryStatsDesign()
                            {
                                DesignStyle = designListings.Key,
                                PropertiesCount = designListings.Count(),
                                LowPrice = designListings.Min(l => l.ListingPricingListPrice),
                                HighPrice = designListings.Max(l => l.ListingPricingListPrice),
                                MedianPrice = designListings.Average(l => l.ListingPricingListPrice),
                            })
                        .OrderBy(designListings => designListings.DesignStyle)
                        .ToList()
                })
                .OrderBy(cityListings => cityListings.City);

            // totalCount is the number of city groups, not of listings.
            int totalCount = cityStats.Count();
            var cityStatsList = cityStats.ToList();

            var customDataSource = new CustomDataSource(cityStatsList, totalCount);
            return customDataSource;
        }
    }
}
