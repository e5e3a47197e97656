/*
 * Computes the same recent-activity snapshot as a parameterless instance method that reads town,
 * daysToLookBehind, defaultCriteria, searchExpression and siteId from the Listing object rather
 * than taking them as arguments. The result is stored in customDataSource as well as returned.
 * Rows are either per-city counts in ascending city order or, for ALL_LISTINGS, one row of totals.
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
			// customDataSource is not declared in this method, so with a null or empty town its
			// existing value is returned unchanged.
			if (!string.IsNullOrEmpty(town))
			{
				{
					var factoryContext = new Factory();

					//create a cutoff date
					var currentTime = DateTime.Now;
					// With daysToLookBehind 30 the cutoff is now minus 30 days; a negative value
					// puts the cutoff in the future, so only later dates would count.
					var modifiedAfter = currentTime.AddDays(daysToLookBehind * -1);

					if (town != "ALL_LISTINGS")
					{

						var cityGroups = IQueryableListing(
							factoryContext,
							defaultCriteria: defaultCriteria,
							search: searchExpression,
							siteId: siteId
						).GroupBy(l => l.Property.Address.City)
						.AddOrder(new OrderByStruct("Key", OrderDirection.Ascending));

						// Each count uses >=, so a date exactly at the cutoff is included, while a
						// null date fails the comparison and is not counted.
						var snapShotByCity = cityGroups.Select(cityListings =>
				 new SnapshotByTownModel {
					 City = cityListings.Key,
					 PriceChangedCount = cityListings.Count(l => l.PriceChangedDate >= modifiedAfter),
					 NewListings = cityListings.Count(l => l.ListingDatesListDateTime >= modifiedAfter),
					 ForeclosuresCount = cityListings.Count(l => l.ForeclosureChangedDateTime >= modifiedAfter),
					 RecentlySoldCount = cityListings.Count(l => l.ListingDatesStatusChangeDateTime >= modifiedAfter && l.Status == ListingStatus.Sold),
					 UnderContractCount = cityListings.Count(l => l.ListingDatesStatusChangeDateTime >= modifiedAfter && l.Status == ListingStatus.UnderContract)
				 }).ToList();

						customDataSource = new CustomDataSource(snapShotByCity, snapShotByCity.Count());
					}
					else
					{
						var query1 = IQueryableListing(
							factoryContext,
							defaultCriteria: defaultCriteria,
							search: searchExpression,
							siteId: siteId
						);

						var query1Group = query1.GroupBy(l => l.MlsId);

						// Each count is taken over query1 as a whole, so a single row of
						// totals is kept.
						var snapShotByCity = query1Group.Select(cityListings =>
					 new SnapshotByTownModel {
						 PriceChangedCount = query1.Count(l => l.PriceChangedDate >= modifiedAfter),
						 NewListings = query1.Count(l => l.ListingDatesListDateTime >= modifiedAfter),
						 ForeclosuresCount = query1.Count(l => l.ForeclosureChangedDateTime >= modifiedAfter),
						 RecentlySoldCount = query1.Count(l => l.ListingDatesStatusChangeDateTime >= modifiedAfter && l.Status == ListingStatus.Sold),
						 UnderContractCount = query1.Count(l => l.ListingDatesStatusChangeDateTime >= modifiedAfter && l.Status == ListingStatus.UnderContract)
					 }
					).Take(1).ToList();


						// The list holds one row when query1 has any listings and none when it is
						// empty.
						customDataSource = new CustomDataSource(snapShotByCity, snapShotByCity.Count());
					}
				}
			}

			return customDataSource;
		}
	}
}
