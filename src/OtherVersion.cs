// Left out of the build (see README): the bodies that Listing.StatsAndRss.cs held for ListInventoryStats,
// ListRssFeed and SnapshotByTown, written for another data model (Create, InventoryStatsResults,
// AsNoTracking, ExpressionBuilder, fields this schema lacks). Those jobs now run this version's
// GetCityListingsInventoryStats, GetListingView and LatestSnapShotCountByCity. Also MemberSite's
// PropertySitePOCs, which reads ListingPoc flags (ListingId, IsMarketingOnly, IsDisplayedPhone,
// IsBrokerPermitted) that this version's SitePOCs rows do not have; nothing calls it.
namespace ralmeVio.Data.Entities
{
	using EntityCore.DesignPatterns;
	using System.Linq.Dynamic;
	using Resources;

	public partial class Listing
	{
		// the cache loader of ListInventoryStats
		private static CustomDataSource OtherVersionListInventoryStats()
		{
			// The lambda is the loader handed to GetFromCache with cacheKey. Everything inside it
			// builds and runs the query whose result is stored under that key.
			return cacheUtil.GetFromCache<CustomDataSource>(cacheKey, () =>
			{
				// Create turns defaultExpression into the predicate that filters listings before
				// the site filter and the projection.
				var predicate = Create(defaultExpression);
				// Both return paths call GetAllRecords inside this block, so the query is run
				// while the context in f is still open.
				using (var f = new Factory())
				{
					// AsNoTracking reads the listings without change tracking, since the rows are
					// only projected and returned.
					var queryable = f.FactoryContext.Listings.Where(predicate).AsNoTracking<Listing>();
					// In the projection, an off-market listing reports PreviousListPrice as
					// ListPrice. SalesPriceOverListPrice is a percentage of the previous list
					// price: a sale at 95,000 against 100,000 gives 95. DaysOnMarket for an active
					// listing counts days from the contract date to DateTime.Now at query time,
					// and cached results keep that count. Other listings count up to
					// StatusContractualSearchDate, or give 0 when it is not set.
					var getQueryable = queryable.Where(x => x.SiteId == siteId).Select(item => new InventoryStatsResults
					{

						Id = item.Id,
						SiteId = item.SiteId,
						OfficeID = item.Office.Id,

						OfficeName = item.Office.OfficeName,
						IsHomesteaded = item.Property.IsHomesteaded.Value,

						ListPrice = item.Status == ListingStatus.OffMarket ? item.PreviousListPrice : item.Property.ListPrice,
						SalesPrice = item.SalesPrice,
						NumberOfBedrooms = item.Property.NumberOfBedrooms,
						BedroomsText = (item.Property.NumberOfBedrooms.HasValue ? item.Property.NumberOfBedrooms.ToString() : "0") + " BD",
						NumberOfBathrooms = item.Property.NumberOfFullBathrooms,
						NumberOfHalfBathrooms = item.Property.NumberOfHalfBathrooms,
						SquareFeet = SqlMethods.Like(item.Property.SQFTMainLevel.ToString(), item.Property.SQFTMainLevel.ToString().Contains('.') ? "0" : "%.0") ? item.Property.SQFTMainLevel.ToString().Replace(".0", "") :

							(item.Property.SQFTMainLevel != null ? item.Property.SQFTMainLevel.Value.ToString() : ""),

						YearBuild = item.Property.YearBuilt,
						ListingType = item.Property.ListingType,
						Status = item.Property.Status,
						ListingStatusText = StatusType.GetDisplayRepresentation(item.Property.Status),
						WaterFrontYN = item.Property.WaterFrontYN == null ? false : item.Property.WaterFrontYN.Value,
						PoolPrivateYN = item.Property.PoolPrivateYN == null ? false : item.Property.PoolPrivateYN.Value,
						Reductions = item.ListingReductions,
						ListDate = item.ListingContractDate,
						ListDateText = String.Format("{0:d}", item.ListingContractDate),
						ReductionHistoryExists = item.ListingReductions.Count == 0 ? false : true,
						BackOnMarketDate = item.BackOnMarketDate,
						BackOnMarketDateText = String.Format("{0:d}", item.BackOnMarketDate),
						ExpirationDate = item.ExpirationDate,
						ExpirationDateText = String.Format("{0:d}", item.ExpirationDate),
						WithdrawnDate = item.WithdrawnDate,
						WithdrawnDateText = String.Format("{0:d}", item.WithdrawnDate),
						RecentPriceReduction = item.ListingReductions.OrderByDescending(pr => pr.ReductionDate).FirstOrDefault() != null && item.Status == "Active" ? item.Property.ListPrice - item.PreviousListPrice : decimal.Zero,
						SalesPriceOverListPrice = item.SalesPrice.HasValue ? (item.SalesPrice / item.PreviousListPrice) * 100 : 0,
						OfficeStatistic = new List<Statistic>
						(
						 item.OfficeStatistics.AsQueryable().Where(item.ExpirationDate ?? DateTime.MaxValue,
						 item.PreviousListPrice ?? 0,
						 item.PreviousSalePrice ?? 0,
						 item.BackOnMarketDate ?? DateTime.MaxValue,
						 item.SalesPriceDate ?? DateTime.MaxValue,
						 item.ListingContractDate.Value).Select(r => new Statistic
						 {
							 StatisticsType = r.StatisticsType,
							 Month = r.Month,
							 Year = r.Year,
						 }).OrderByDescending(p => p.StatisticsType).ThenBy(p => p.Year).ThenBy(p => p.Month).ToList()
						),
						DaysOnMarket = item.Status == "Active" ? (DateTime.Now - item.ListingContractDate).Value.Days : (item.Status == "OffMarket" || item.StatusContractualSearchDate != null ? (item.StatusContractualSearchDate - item.ListingContractDate).GetValueOrDefault().Days : 0),
					});

					// The criteria are applied after the projection, so they name
					// InventoryStatsResults members such as ListPrice or DaysOnMarket, not Listing
					// columns.
					if (searchCriteria != null)
					{
						// GenerateLinqQuery joins the criteria with AND into one dynamic LINQ
						// string, which Where(string) parses against the projected type.
						var queryString = ExpressionBuilder.GenerateLinqQuery(searchCriteria, "AND");

						// An empty string means the criteria produced no condition, so no filter
						// is added.
						if (queryString != "")
						{
							getQueryable = getQueryable.Where(queryString);
						}
					}

					// GetAllRecords writes a row count through this ref, but the loader returns
					// only the records, so the count is dropped.
					var totalRowsCount = 0;
					if (orderBy != null)
					{
						var queryableWithEager = getQueryable.Eagerly();
						// Each entry adds an ordering by its column name and direction, in list
						// order. An empty orderBy list runs this branch with no ordering, which
						// matches the else branch.
						foreach (var order in orderBy)
						{
							queryableWithEager = queryableWithEager.OrderBy(order.column, order.direction);
						}
						return GetAllRecords(queryableWithEager, ref totalRowsCount);
					}
					else
					{
						var queryableWithEager = getQueryable.Eagerly();

						return GetAllRecords(queryableWithEager, ref totalRowsCount);
					}
				}
			});
		}

		// the cache loader of ListRssFeed
		private static CustomDataSource OtherVersionListRssFeed()
		{
			// Same cache-loader shape as the inventory stats loader, but the projection builds
			// PropertyRssFeed rows.
			return cacheUtil.GetFromCache<CustomDataSource>(cacheKey, () =>
			{
				var predicate = Create(defaultExpression);
				using (var f = new Factory())
				{
					// The two image predicates split the work: this one decides whether any image
					// with a non-empty Medium qualifies, and the next one chooses which image
					// supplies the link.
					var firstWHListingExpPredicate = Create(firstWebsiteListingsExpression);
					var websiteListingsExpPredicate = Create(websiteListings);
					// Listings are read without change tracking, filtered by defaultExpression and
					// then by siteId.
					var queryable = f.FactoryContext.Listings.Where(predicate).AsNoTracking<Listing>();

					// The offer label is chosen in order: rental-only gives the rent word,
					// rental-and-sale gives the combined word, and anything else gives the sale
					// word. Offer_name joins label, stories, city and company as "label ||
					// (stories)||city||company", with null stories giving "()". Yes/no fields give
					// "Y", "N", or "" when null. Property_id is 0 when PMAccountID1 is null. For
					// Listing_images, when images with order numbers 1 and 1 and Ids 7 and 9 both
					// qualify, the one with Id 9 wins because Id breaks ties in descending order.
					var getQueryable = queryable.Where(x => x.SiteId == siteId).Select(item => new PropertyRssFeed
					{
						Property_listing_id = item.Id,
						Property_listing_url = item.Office.Company.CompanyWebsite,
						Property_id = item.Office.Company.PMAccountID1 == null ? 0 : item.Office.Company.PMAccountID1.Value,
						Listing_position = "",
						Client_id = item.Office.Company.PMAccountID2 != null ? item.Office.Company.PMAccountID2.ToString() : "",
						Listing_dateposted = String.Format("{0:yyyy/MM/dd}", item.ListingContractDate),
						Offer_name = string.Format("{0} || ({1})||{2}||{3}", item.Property.IsRentalOnly ? ALVIVANVocabularyBase.Instance.ForRentVocab : item.Property.IsRentalAndSale ? ALVIVANVocabularyBase.Instance.ForRentAndSaleVocab : ALVIVANVocabularyBase.Instance.ForSaleVocab, item.Property.BuildingStories ?? "", item.Property.City, item.Office.Company.CompanyName),
						Listing_title = item.Property.IsRentalOnly ? ALVIVANVocabularyBase.Instance.ForRentVocab : item.Property.IsRentalAndSale ? ALVIVANVocabularyBase.Instance.ForRentAndSaleVocab : ALVIVANVocabularyBase.Instance.ForSaleVocab,
						Address_full = item.Property.Address1,
						Address_location = item.Property.City,
						Address_city = item.Property.City,
						Address_state = item.Property.StateOrProvince,
						Address_zip = item.Property.PostalCode,
						Address_website = item.Office.Company.CompanyWebsite,
						Address_MLS_id = "",
						Address_latitude = item.Property.Latitude,
						Address_longitude = item.Property.Longitude,
						Listing_values_body = item.Property.PublicRemarks,
						Listing_values_occupancy = item.Property.RestrictedtoWomenYN != null ? item.Property.RestrictedtoWomenYN.Value ? "Y" : "N" : "",
						Listing_values_occupancy_available = item.Property.DateAvailable != null ? item.Property.DateAvailable.Value.ToShortDateString() : "",
						Listing_values_occupant_type = item.Property.UndergraduateOnlyYN != null ? item.Property.UndergraduateOnlyYN.Value ? "Y" : "N" : "",
						Listing_values_number_beds = item.Property.NumberOfBedrooms != null ? item.Property.NumberOfBedrooms.ToString() : "",
						Listing_values_number_baths = item.Property.NumberOfFullBathrooms != null ? item.Property.NumberOfFullBathrooms.ToString() : "",
						Listing_values_furnished = item.Property.FurnishedPropertyYN != null ? item.Property.FurnishedPropertyYN.Value ? "Y" : "N" : "",
						Listing_values_pets = item.Property.PetsAllowedYN != null ? item.Property.PetsAllowedYN.Value ? "Y" : "N" : "",
						Listing_values_parking = item.Property.WaterFrontYN != null ? item.Property.WaterFrontYN.Value ? "Y" : "N" : "",
						Listing_values_internet = "",
						Listing_values_surface = item.Property.SQFTMainLevel != null ? item.Property.SQFTMainLevel.ToString() : "",
						Listing_values_lease_duration = "",
						Listing_prices_rate = item.Property.ListPrice != null ? item.Property.ListPrice.ToString() : "",
						Listing_prices_term = "12",
						Listing_images = item.ListingImages.AsQueryable().Any(x => (firstWHListingExpPredicate(x)) && x.Medium != null && x.Medium.Length > 0) ? "http://photos.example/" + item.ListingImages.OrderBy(i => i.DefaultOrderNumber).ThenByDescending(i => i.Id).AsQueryable().Where(x => (websiteListingsExpPredicate(x)) && x.Medium != null && x.Medium.Length > 0).FirstOrDefault().Medium : "",
					});

					// As in the stats loader, these criteria filter the projected feed members,
					// not Listing columns.
					if (searchCriteria != null)
					{
						var queryString = ExpressionBuilder.GenerateLinqQuery(searchCriteria, "AND");

						if (queryString != "")
						{
							getQueryable = getQueryable.Where(queryString);
						}
					}

					// The count filled in by GetAllRecords is not returned.
					var totalRowsCount = 0;
					if (orderBy != null)
					{
						var queryableWithEager = getQueryable.Eagerly();
						foreach (var order in orderBy)
						{
							queryableWithEager = queryableWithEager.OrderBy(order.column, order.direction);
						}
						return GetAllRecords(queryableWithEager, ref totalRowsCount);
					}
					else
					{
						var queryableWithEager = getQueryable.Eagerly();

						return GetAllRecords(queryableWithEager, ref totalRowsCount);
					}

				}

			});
		}

		// the cache loader of SnapshotByTown
		private static CustomDataSource OtherVersionSnapshotByTown()
		{
			// Loads listings for one site, either for a single town or for the default list of
			// towns, newest contract date first. The result is cached under cacheKey.
			return cacheUtil.GetFromCache<CustomDataSource>(cacheKey, () =>
			{
				using (var f = new Factory())
				{

					// Unlike the other two loaders, the base predicate here comes from
					// searchExpression.
					var predicate = Create(searchExpression);

					// Declared before the branch so both the single-town and the town-list query
					// end up in one IQueryable of the same row type.
					IQueryable<InventoryStatsResults> getQueryable;
					// A non-empty town uses an exact City match. Null or empty falls through to
					// the town list in defaultCriteria.
					if (!string.IsNullOrEmpty(town))
					{
						// Excludes listings flagged LimitSearchInventory. The projection has the
						// same fields and rules as the inventory stats loader.
						getQueryable = f.FactoryContext.Listings
						.Where(predicate)
						.Where(x => x.SiteId == siteId && (x.LimitSearchInventory == false))
						.Where(x => x.Property.City == town)
						.OrderByDescending(x => x.ListingContractDate)
						.Select(item => new InventoryStatsResults
						{
							Id = item.Id,
							SiteId = item.SiteId,
							OfficeID = item.Office.Id,
							OfficeName = item.Office.OfficeName,
							IsHomesteaded = item.Property.IsHomesteaded.Value,
							ListPrice = item.Status == ListingStatus.OffMarket ? item.PreviousListPrice : item.Property.ListPrice,
							SalesPrice = item.SalesPrice,
							NumberOfBedrooms = item.Property.NumberOfBedrooms,
							BedroomsText = (item.Property.NumberOfBedrooms.HasValue ? item.Property.NumberOfBedrooms.Value.ToString() : "0") + " BD",
							NumberOfBathrooms = item.Property.NumberOfFullBathrooms,
							NumberOfHalfBathrooms = item.Property.NumberOfHalfBathrooms,
							SquareFeet = SqlMethods.Like(item.Property.SQFTMainLevel.ToString(), item.Property.SQFTMainLevel.ToString().Contains('.') ? "0" : "%.0") ? item.Property.SQFTMainLevel.ToString().Replace(".0", "") :
							(item.Property.SQFTMainLevel != null ? item.Property.SQFTMainLevel.Value.ToString() : ""),
							YearBuild = item.Property.YearBuilt,
							ListingType = item.Property.ListingType,
							Status = item.Property.Status,
							ListingStatusText = StatusType.GetDisplayRepresentation(item.Property.Status),
							WaterFrontYN = item.Property.WaterFrontYN == null ? false : item.Property.WaterFrontYN.Value,
							PoolPrivateYN = item.Property.PoolPrivateYN == null ? false : item.Property.PoolPrivateYN.Value,
							Reductions = item.ListingReductions,
							ListDate = item.ListingContractDate,
							ListDateText = String.Format("{0:d}", item.ListingContractDate),
							ReductionHistoryExists = item.ListingReductions.Count == 0 ? false : true,
							BackOnMarketDate = item.BackOnMarketDate,
							BackOnMarketDateText = String.Format("{0:d}", item.BackOnMarketDate),
							ExpirationDate = item.ExpirationDate,
							ExpirationDateText = String.Format("{0:d}", item.ExpirationDate),
							WithdrawnDate = item.WithdrawnDate,
							WithdrawnDateText = String.Format("{0:d}", item.WithdrawnDate),
							RecentPriceReduction = item.ListingReductions.OrderByDescending(pr => pr.ReductionDate).FirstOrDefault() != null && item.Status == "Active" ? item.Property.ListPrice - item.PreviousListPrice : decimal.Zero,
							SalesPriceOverListPrice = item.SalesPrice.HasValue ? (item.SalesPrice / item.PreviousListPrice) * 100 : 0,
							OfficeStatistic = new List<Statistic>
						(
						 item.OfficeStatistics.AsQueryable().Where(item.ExpirationDate ?? DateTime.MaxValue,
						 item.PreviousListPrice ?? 0,
						 item.PreviousSalePrice ?? 0,
						 item.BackOnMarketDate ?? DateTime.MaxValue,
						 item.SalesPriceDate ?? DateTime.MaxValue,
						 item.ListingContractDate.Value).Select(r => new Statistic
						 {
							 StatisticsType = r.StatisticsType,
							 Month = r.Month,
							 Year = r.Year,
						 }).OrderByDescending(p => p.StatisticsType).ThenBy(p => p.Year).ThenBy(p => p.Month).ToList()
						),
							DaysOnMarket = item.Status == "Active" ? (DateTime.Now - item.ListingContractDate).Value.Days : (item.Status == "OffMarket" || item.StatusContractualSearchDate != null ? (item.StatusContractualSearchDate - item.ListingContractDate).GetValueOrDefault().Days : 0),
						}).AsQueryable<InventoryStatsResults>();
					}
					else
					{
						// The first default criterion's comma list becomes a regex alternation.
						// "Springfield, Shelbyville" becomes "(Springfield| Shelbyville)", and the
						// space after the comma stays part of the second name.
						string cityName = "(" + string.Join("|", defaultCriteria[0].Value.Split(',')) + ")";
						// Regex.IsMatch is unanchored, so a city containing any listed name
						// matches: "North Springfield" matches "(Springfield|Shelbyville)". All
						// the Where calls must hold, so their order does not change the rows.
						getQueryable = f.FactoryContext.Listings
						.Where(x => Regex.IsMatch(x.Property.City, cityName))
						.Where(predicate)
						.Where(x => x.SiteId == siteId && (x.LimitSearchInventory == false))
						.OrderByDescending(x => x.ListingContractDate)
						.Select(item => new InventoryStatsResults
						{
							Id = item.Id,
							SiteId = item.SiteId,
							OfficeID = item.Office.Id,
							OfficeName = item.Office.OfficeName,
							IsHomesteaded = item.Property.IsHomesteaded.Value,
							ListPrice = item.Status == ListingStatus.OffMarket ? item.PreviousListPrice : item.Property.ListPrice,
							SalesPrice = item.SalesPrice,
							NumberOfBedrooms = item.Property.NumberOfBedrooms,
							BedroomsText = (item.Property.NumberOfBedrooms.HasValue ? item.Property.NumberOfBedrooms.Value.ToString() : "0") + " BD",
							NumberOfBathrooms = item.Property.NumberOfFullBathrooms,
							NumberOfHalfBathrooms = item.Property.NumberOfHalfBathrooms,
							SquareFeet = SqlMethods.Like(item.Property.SQFTMainLevel.ToString(), item.Property.SQFTMainLevel.ToString().Contains('.') ? "0" : "%.0") ? item.Property.SQFTMainLevel.ToString().Replace(".0", "") :
							(item.Property.SQFTMainLevel != null ? item.Property.SQFTMainLevel.Value.ToString() : ""),
							YearBuild = item.Property.YearBuilt,
							ListingType = item.Property.ListingType,
							Status = item.Property.Status,
							ListingStatusText = StatusType.GetDisplayRepresentation(item.Property.Status),
							WaterFrontYN = item.Property.WaterFrontYN == null ? false : item.Property.WaterFrontYN.Value,
							PoolPrivateYN = item.Property.PoolPrivateYN == null ? false : item.Property.PoolPrivateYN.Value,
							Reductions = item.ListingReductions,
							ListDate = item.ListingContractDate,
							ListDateText = String.Format("{0:d}", item.ListingContractDate),
							ReductionHistoryExists = item.ListingReductions.Count == 0 ? false : true,
							BackOnMarketDate = item.BackOnMarketDate,
							BackOnMarketDateText = String.Format("{0:d}", item.BackOnMarketDate),
							ExpirationDate = item.ExpirationDate,
							ExpirationDateText = String.Format("{0:d}", item.ExpirationDate),
							WithdrawnDate = item.WithdrawnDate,
							WithdrawnDateText = String.Format("{0:d}", item.WithdrawnDate),
							RecentPriceReduction = item.ListingReductions.OrderByDescending(pr => pr.ReductionDate).FirstOrDefault() != null && item.Status == "Active" ? item.Property.ListPrice - item.PreviousListPrice : decimal.Zero,
							SalesPriceOverListPrice = item.SalesPrice.HasValue ? (item.SalesPrice / item.PreviousListPrice) * 100 : 0,
							OfficeStatistic = new List<Statistic>
						(
						 item.OfficeStatistics.AsQueryable().Where(item.ExpirationDate ?? DateTime.MaxValue,
						 item.PreviousListPrice ?? 0,
						 item.PreviousSalePrice ?? 0,
						 item.BackOnMarketDate ?? DateTime.MaxValue,
						 item.SalesPriceDate ?? DateTime.MaxValue,
						 item.ListingContractDate.Value).Select(r => new Statistic
						 {
							 StatisticsType = r.StatisticsType,
							 Month = r.Month,
							 Year = r.Year,
						 }).OrderByDescending(p => p.StatisticsType).ThenBy(p => p.Year).ThenBy(p => p.Month).ToList()
						),
							DaysOnMarket = item.Status == "Active" ? (DateTime.Now - item.ListingContractDate).Value.Days : (item.Status == "OffMarket" || item.StatusContractualSearchDate != null ? (item.StatusContractualSearchDate - item.ListingContractDate).GetValueOrDefault().Days : 0)
						}).AsQueryable<InventoryStatsResults>();
					}

					// No search criteria or caller orderings are applied here. Rows keep the
					// descending contract-date order set in the query.
					var totalRowsCount = 0;
					return GetAllRecords(getQueryable.AsQueryable<InventoryStatsResults>(), ref totalRowsCount);

				}
			});
		}

	}

	public partial class MemberSite
	{
        public static List<ListingPoc> PropertySitePOCs(int siteId, int propertyWebsiteId, int listingId,bool isBroker)
        {
            // Cached entries are kept in the storage that ListingPoc.StorageFile gives for this
            // site.
            CacheUtil cacheUtil = new CacheUtil(ListingPoc.StorageFile(siteId));
            // The key combines the type's full name, siteId and propertyWebsiteId. For site 3 and
            // website 12 it is PropertyWebsitePOC_ followed by the full name, then _3_12.
            string cacheKey = string.Format("PropertyWebsitePOC_{0}_{1}_{2}", typeof(ListingPoc).FullName, siteId,propertyWebsiteId);

            return cacheUtil.GetFromCache(cacheKey,
                () =>
                {
                    // Search for a point of contact from the agent list
                    List<ListingPoc> retVal = MemberSite. SitePOCs(siteId);

                    // A null or empty site list gives a new empty list, so callers never receive
                    // null from this path.
                    if (retVal == null || retVal.Count == 0) return new List<ListingPoc>();

                    // Keeps contacts for this listing that are not marketing-only and show their
                    // phone. The last condition passes only when isBroker and the row's
                    // IsBrokerPermitted are both true.
                    retVal = retVal.Where(
                        st => st.ListingId == listingId
                        && st.IsMarketingOnly == false
                        && st.IsDisplayedPhone
                        && (st.IsBrokerPermitted == isBroker && isBroker)
                        ).ToList();

                    return retVal;
                });
        }
	}
}
