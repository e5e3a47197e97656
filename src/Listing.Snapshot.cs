/*
 * Counts recent listing activity (price changes, new listings, foreclosure changes, sales and
 * contracts) whose dates fall on or after a look-back cutoff. The listings come from
 * IQueryableListing, filtered by criteria, search expression and site. They are then grouped into
 * one row per city in ascending order, or reduced to one row of overall totals, and wrapped in a
 * CustomDataSource with the row count.
 */
using ralmeVio.DataCore;
using ralmeVio.Log;
using ralmeVio.Log.DAO;
using Microsoft.SqlServer.Server;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;

namespace ralmeVio.Data.Entities
{
	public partial class Listing : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		/// <summary>
		/// Returns null when town is null or empty. Otherwise per-city rows or, for "ALL_LISTINGS",
		/// rows of overall totals.
		/// </summary>
		public static CustomDataSource LatestSnapShotCountByCity(List<Criteria> defaultCriteria, string searchExpression, string town, int daysToLookBehind, int siteId)
		{
			CustomDataSource customDataSource = null;
           // Check that town is not null/empty
			if (!string.IsNullOrEmpty(town))
			{
				var factoryContext = new Factory();

				//create a cutoff date
				var currentTime = DateTime.Now;
				// Negating the day count moves the cutoff back: with daysToLookBehind 7 it is the
				// current local time minus 7 days, and with 0 it is now.
				var modifiedAfter = currentTime.AddDays(daysToLookBehind * -1);

				// The match is exact and case sensitive; any other non-empty value takes the
				// per-city branch, where town itself does not filter the rows.
				if (town != "ALL_LISTINGS")
				{
					// Grouped rows are ordered ascending by key, which is the city.
					var cityGroups = IQueryableListing(
						factoryContext,
						searchCriteria: defaultCriteria,
						defaultExpression: searchExpression, orderBy: null,
					    siteId: siteId
					).GroupBy(l => l.Property.Address.City)
					.AddOrder(new OrderByStruct("Key", OrderDirection.Ascending));

                    // Projection of counts per city group
					var snapShotByCity = cityGroups.Select(cityListings =>
			 new SnapshotByTownModel {
				 City = cityListings.Key,
				 PriceChangedCount = cityListings.Count(l => l.PriceChangedDate >=    modifiedAfter),
				 NewListings = cityListings.Count(l => l.ListingDatesListDateTime >= modifiedAfter),
				 ForeclosuresCount = cityListings.Count(l => l.ForeclosureChangedDateTime >= modifiedAfter),
				 RecentlySoldCount = cityListings.Count(l => l.ListingDatesStatusChangeDateTime >= modifiedAfter && l.Status == ListingStatus.Sold),
				 UnderContractCount = cityListings.Count(l => l.ListingDatesStatusChangeDateTime >= modifiedAfter && l.Status == ListingStatus.UnderContract)
			}).ToList();

					// ToList has already run the query, so Count is the number of city rows.
					customDataSource = new CustomDataSource(snapShotByCity, snapShotByCity.Count());
				}
				else
				{
					var query1 = IQueryableListing(
						factoryContext,
						searchCriteria: defaultCriteria,
						defaultExpression: searchExpression, orderBy: null,
                          siteId: siteId
					);

					// The counts below read query1 rather than the group, so every row would hold
					// the same totals across all listings; only the first is kept.
					var query1Group = query1.GroupBy(l => l.MlsId);

					// Sold and under-contract counts need both a status change inside the window
					// and the current status, so with a 7-day window a listing sold 3 days ago
					// counts and one sold 10 days ago does not.
					var snapShotByCity = query1Group.Select(cityListings =>
				 new SnapshotByTownModel {
					 PriceChangedCount = query1.Count(l => l.PriceChangedDate >= modifiedAfter),
					 NewListings = query1.Count(l => l.ListingDatesListDateTime >= modifiedAfter),
					 ForeclosuresCount = query1.Count(l => l.ForeclosureChangedDateTime >= modifiedAfter),
					 RecentlySoldCount = query1.Count(l => l.ListingDatesStatusChangeDateTime >= modifiedAfter && l.Status == ListingStatus.Sold),
					 UnderContractCount = query1.Count(l => l.ListingDatesStatusChangeDateTime >= modifiedAfter && l.Status == ListingStatus.UnderContract)
				 }
				).Take(1).ToList();

					// An empty query1 gives no groups, so the list is empty with count 0 rather
					// than holding a row of zeros.
					customDataSource = new CustomDataSource(snapShotByCity, snapShotByCity.Count());
				}
			}

			return customDataSource;
		}
}
}
