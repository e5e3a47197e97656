/*
 * Builds a per-city or overall snapshot of listing activity inside a recent window, using town,
 * daysToLookBehind, criteria, search text and siteId held on the Listing instance.
 * IQueryableListing supplies the filtered query. For a city request its rows are grouped by city
 * and counted per group. For ALL_LISTINGS a single row of totals is kept. Either list becomes a
 * CustomDataSource that is assigned to customDataSource and returned.
 */
using ralmeVio.DataCore;
using ralmeVio.Log;
using ralmeVio.Log.DAO;
using Microsoft.SqlServer.Server;
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;

namespace ralmeVio.Data.Entities
{
	public partial class Listing : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
        			public CustomDataSource LatestSnapShotCountByCity()
        			{
        				// The test on town is the only guard; when it fails nothing is assigned
        				// and customDataSource keeps whatever value it already held.
        				if (!string.IsNullOrEmpty(town))
        				{
        					{
        						var factoryContext = new Factory();

                                  //create a cutoff date
        						var currentTime = DateTime.Now;
        						// With daysToLookBehind 1 the cutoff is the current local time
        						// minus one day, so a listing listed 2 hours ago adds to
        						// NewListings and one listed 2 days ago does not.
        						var modifiedAfter = currentTime.AddDays(daysToLookBehind * -1);

        						// Only the exact, case-sensitive text ALL_LISTINGS selects the
        						// totals branch.
        						if (town != "ALL_LISTINGS")
        						{
                                      // Group by City and project counts.
        							var cityGroups = IQueryableListing(
        								factoryContext,
        								defaultCriteria: defaultCriteria,
        								search: searchExpression,
        							    siteId: siteId
        							).GroupBy(l => l.Property.Address.City)
        							.AddOrder(new OrderByStruct("Key", OrderDirection.Ascending));

        							// Price and foreclosure counts look only at dates, while the
        							// sold and under-contract counts also require the listing's
        							// current status to match.
        							var snapShotByCity = cityGroups.Select(cityListings =>
        					 new SnapshotByTownModel {
        						 City = cityListings.Key,  // Group key is the city name
        						 PriceChangedCount = cityListings.Count(l => l.PriceChangedDate >=    modifiedAfter),
        						 NewListings = cityListings.Count(l => l.ListingDatesListDateTime >= modifiedAfter),
        						 ForeclosuresCount = cityListings.Count(l => l.ForeclosureChangedDateTime >= modifiedAfter),
        						 RecentlySoldCount = cityListings.Count(l => l.ListingDatesStatusChangeDateTime >= modifiedAfter && l.Status == ListingStatus.Sold),
        						 UnderContractCount = cityListings.Count(l => l.ListingDatesStatusChangeDateTime >= modifiedAfter && l.Status == ListingStatus.UnderContract)
        					 }).ToList();

        							// The count here is the number of distinct cities returned.
        							customDataSource = new CustomDataSource(snapShotByCity, snapShotByCity.Count());
        						}
        						else
        						{
                                      // "ALL_LISTINGS" aggregates across all cities
        							var query1 = IQueryableListing(
        								factoryContext,
        								defaultCriteria: defaultCriteria,
        								search: searchExpression,
        							    siteId: siteId
        							);

        							// The counts below are over all of query1, so every row would
        							// repeat the same totals; only the first is kept.
        							var query1Group = query1.GroupBy(l => l.MlsId);

        							var snapShotByCity = query1Group.Select(cityListings =>
        						 new SnapshotByTownModel {
        							 PriceChangedCount = query1.Count(l => l.PriceChangedDate >= modifiedAfter),
        							 NewListings = query1.Count(l => l.ListingDatesListDateTime >= modifiedAfter),
        							 ForeclosuresCount = query1.Count(l => l.ForeclosureChangedDateTime >= modifiedAfter),
        							 RecentlySoldCount = query1.Count(l => l.ListingDatesStatusChangeDateTime >= modifiedAfter && l.Status == ListingStatus.Sold),
        							 UnderContractCount = query1.Count(l => l.ListingDatesStatusChangeDateTime >= modifiedAfter && l.Status == ListingStatus.UnderContract)
        						 }
        						).Take(1).ToList();


        							// Count is 0 or 1 here: Take(1) keeps at most one row, and an
        							// empty query1 gives no groups at all.
        							customDataSource = new CustomDataSource(snapShotByCity, snapShotByCity.Count());
        						}
        					}
        				}

        				return customDataSource;
        			}
	}
}
