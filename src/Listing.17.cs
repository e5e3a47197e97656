namespace ralmeVio.Data.Entities
{
	using EntityCore.DesignPatterns;
	using Log.DAO;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data.Linq.SqlClient;
	using System.Linq;
	using System.Linq.Dynamic;
	using System.Linq.Expressions;
	using System.Text.RegularExpressions;
	using ralmeVio.DataCore;
	using Resources;


	public partial class Listing : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		/// <summary>
		/// Lists the inventory stats.
		/// </summary>
		/// <param name="searchCriteria">The search criteria.</param>
		/// <param name="defaultExpression">The default expression.</param>
		/// <param name="orderBy">The order by.</param>
		/// <param name="siteId">The site id.</param>
		/// <returns></returns>
		public static CustomDataSource ListInventoryStats(List<Criteria> searchCriteria, string defaultExpression,
															List<OrderByStruct> orderBy, int siteId)
		{
			var cacheKey = "InventoryStats-DefaultExpression-" + defaultExpression;
			var cacheUtil = new CacheUtil(StorageFile);
			CustomDataSource customDataSource = null;

			customDataSource = cacheUtil.GetFromCache<CustomDataSource>(cacheKey, () =>
			{
				var predicate = Create(defaultExpression);
				// The context is disposed as soon as this delegate returns. GetAllRecords must
				// therefore execute the query here, since a deferred query carried out of this
				// block would outlive its context.
				using (var f = new Factory())
				{
					var queryable = f.FactoryContext.Listings.Where(predicate).AsNoTracking<Listing>();
					// In the projection, an off-market listing reports PreviousListPrice as
					// ListPrice. SalesPriceOverListPrice is a percentage of the previous list
					// price: a sale at 95,000 against 100,000 gives 95. DaysOnMarket for an active
					// listing counts days from the contract date to DateTime.Now at query time,
					// and cached results keep that count. Other listings count up to
					// StatusContractualSearchDate.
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
						DaysOnMarket = item.Status == "Active" ? (DateTime.Now - item.ListingContractDate).Value.Days : (item.Status == "OffMarket" || item.StatusContractualSearchDate != null ? (item.StatusContractualSearchDate - item.ListingContractDate).Value.Days : 0),
					});

					// Criteria are applied as a Dynamic LINQ string against the projected
					// InventoryStatsResults, not against Listing. They must therefore name
					// projection members such as ListPrice or DaysOnMarket rather than
					// Property.ListPrice. An empty generated string adds no filter.
					if (searchCriteria != null)
					{
						var queryString = ExpressionBuilder.GenerateLinqQuery(searchCriteria, "AND");

						if (queryString != "")
						{
							getQueryable = getQueryable.Where(queryString);
						}
					}

					var totalRowsCount = 0;
					if (orderBy != null)
					{
						// Ordering is applied after the criteria filter, with one OrderBy call per
						// entry in list order.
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
			return customDataSource;
		}

		/// <summary>
		/// Lists the RSS feed.
		/// </summary>
		/// <param name="searchCriteria">The search criteria.</param>
		/// <param name="defaultExpression">The default expression.</param>
		/// <param name="orderBy">The order by.</param>
		/// <param name="siteId">The site id.</param>
		/// <returns></returns>
		public static CustomDataSource ListRssFeed(List<Criteria> searchCriteria, string defaultExpression,
															List<OrderByStruct> orderBy, int siteId,
															string firstWebsiteListingsExpression, string websiteListings, int rssLookbackPeriod)
		{

			var cacheKey = string.Format("RssFeed-DefaultExpression-{0}-SiteId-{1}-Period-{2}", defaultExpression, siteId, rssLookbackPeriod);
			var cacheUtil = new CacheUtil(StorageFile);
			CustomDataSource customDataSource = null;
			customDataSource = cacheUtil.GetFromCache<CustomDataSource>(cacheKey, () =>
			{
				var predicate = Create(defaultExpression);
				using (var f = new Factory())
				{
					// Both expressions become predicates over listing images. The first decides
					// only whether an image URL is emitted, and the second decides which image is
					// used.
					var firstWHListingExpPredicate = Create(firstWebsiteListingsExpression);
					var websiteListingsExpPredicate = Create(websiteListings);
					var queryable = f.FactoryContext.Listings.Where(predicate).AsNoTracking<Listing>();

					// Listing_images is the Medium of the image with the lowest
					// DefaultOrderNumber, ties going to the highest Id, among images matching
					// websiteListings with a non-empty Medium, prefixed with the photo host. It is
					// an empty string when no image matching firstWebsiteListingsExpression has a
					// Medium. Offer_name joins four parts with "||", with building stories in
					// parentheses and empty when null. Property_id is 0 when PMAccountID1 is null.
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

					// Criteria are applied to the projected PropertyRssFeed, so they must name its
					// members, such as Address_city, and not Listing paths. An empty generated
					// string adds no filter.
					if (searchCriteria != null)
					{
						var queryString = ExpressionBuilder.GenerateLinqQuery(searchCriteria, "AND");

						if (queryString != "")
						{
							getQueryable = getQueryable.Where(queryString);
						}
					}

					var totalRowsCount = 0;
					if (orderBy != null)
					{
						var queryableWithEager = getQueryable.Eagerly();
						foreach (var order in orderBy)
						{
							// Ordering is applied after the criteria filter, with one OrderBy call
							// per entry in list order.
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
			return customDataSource;


		}
		/// <summary>
		/// Returns false only when the listing exists and matches hideMapExpression. An unknown
		/// listingId or a non-matching listing leaves the map shown.
		/// </summary>
		public static bool DisplayMap(int listingId, string hideMapExpression)
		{
			bool displayMap = true;
			var f = new Factory();
			var q = f.FactoryContext.Listings
			   .Where(l => l.Id == listingId)
			   .AsEnumerable()
			   .Where(x => QueryExtensions.Evaluate(hideMapExpression, x, typeof(Listing)));
			var result = q.ToList();
			if (result.Count > 0)
			{
				displayMap = false;
			}
			return displayMap;
		}
		/// <summary>
		/// Gets the count.
		/// </summary>
		/// <param name="siteId">The site id.</param>
		/// <returns></returns>
		public static int Count(string defaultExpression, int siteId)
		{
			// No criteria and no ordering are passed. The fingerprint identifies the count by
			// expression and site alone.
			var queryable = IQueryableListing(null, defaultExpression, null, siteId);

			var searchFingerPrint = string.Format("DefaultExpression-{0}_SiteId{1}", defaultExpression, siteId);

			int output = GetAllRecordsCount(queryable, searchFingerPrint);
			return output;
		}


		/// <summary>
		/// Snapshots the by town.
		/// </summary>
		/// <param name="town">The town.</param>
		/// <param name="daysToLookBehind">The days to look behind.</param>
		/// <param name="siteId">The site id.</param>
		/// <returns></returns>
		public static CustomDataSource SnapshotByTown(List<Criteria> defaultCriteria, string searchExpression, string town,
													  int daysToLookBehind, int siteId)
		{
			// A null town and an empty town both produce an empty key segment, and both take the
			// pattern branch below.
			var cacheKey = string.Format("MarketSnapshot-Towns-{0}-SiteId-{1}-Period-{2}", (town ?? string.Empty).Replace(" ", "_"), siteId, daysToLookBehind);
			var cacheUtil = new CacheUtil(StorageFile);

			CustomDataSource customDataSource = null;
			customDataSource = cacheUtil.GetFromCache<CustomDataSource>(cacheKey, () =>
			{
				using (var f = new Factory())
				{

					var predicate = Create(searchExpression);

					IQueryable<InventoryStatsResults> getQueryable;
					// A named town is matched by exact equality on City. Both branches drop
					// listings flagged LimitSearchInventory and sort by newest contract date
					// first, and GetAllRecords receives that order.
					if (!string.IsNullOrEmpty(town))
					{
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
							DaysOnMarket = item.Status == "Active" ? (DateTime.Now - item.ListingContractDate).Value.Days : (item.Status == "OffMarket" || item.StatusContractualSearchDate != null ? (item.StatusContractualSearchDate - item.ListingContractDate).Value.Days : 0),
						}).AsQueryable<InventoryStatsResults>();
					}
					else
					{
						// With no town, the first default criterion's comma-separated value
						// becomes a regex alternation, so "Kent,Auburn" gives "(Kent|Auburn)".
						// defaultCriteria must then hold at least one entry with a non-null Value.
						// Spaces after commas are kept in the pattern. The pattern has no anchors,
						// so a city matches if it contains any listed name.
						string cityName = "(" + string.Join("|", defaultCriteria[0].Value.Split(',')) + ")";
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
							DaysOnMarket = item.Status == "Active" ? (DateTime.Now - item.ListingContractDate).Value.Days : (item.Status == "OffMarket" || item.StatusContractualSearchDate != null ? (item.StatusContractualSearchDate - item.ListingContractDate).Value.Days : 0)
						}).AsQueryable<InventoryStatsResults>();
					}

					var totalRowsCount = 0;
					return GetAllRecords(getQueryable.AsQueryable<InventoryStatsResults>(), ref totalRowsCount);

				}
			});
			return customDataSource;
		}

		/// <summary>
		/// Batch-fetches one office participant per listing for a list of listing IDs.
		/// </summary>
		private static Dictionary<int, List<ParticipantDataForListingResults>> BatchFetchParticipants(
			Factory f,
			List<int> listingIds)
		{
			// Null or empty input returns an empty dictionary without querying the database.
			if ((listingIds == null) || (listingIds.Count == 0))
			{
				return new Dictionary<int, List<ParticipantDataForListingResults>>();
			}

			// Guard against exceeding SQL Server's 2100-parameter limit in IN clauses.
			if (listingIds.Count > 500)
			{
				// Callers must split larger sets into batches of at most 500 ids, because each id
				// becomes one SQL parameter in the IN clause.
				throw new InvalidOperationException(
					"BatchFetchParticipants: listingIds exceeds safe IN-clause limit (500).");
			}

			// This IN clause carries one parameter per listing id. The office queries below use
			// the distinct office ids, at most one per listing, so they stay within the same
			// bound.
			var listingScope = f.FactoryContext.Listings.Where(l => listingIds.Contains(l.Id));

			// Listing ID with its listing office ID, or selling office ID when no listing office is set.
			var listingOfficeMap = listingScope
				.Select(l => new { Id = l.Id, ListingOfficeId = l.ListingOfficeId, SellingOfficeId = l.SellingOfficeId })
				.ToList()
				.Where(x => x.ListingOfficeId.HasValue || x.SellingOfficeId.HasValue)
				.ToList();

			// Listings with neither a listing nor a selling office never get a key in the result,
			// so callers must treat a missing key as no participant.
			if (listingOfficeMap.Count == 0)
			{
				return new Dictionary<int, List<ParticipantDataForListingResults>>();
			}

			// Distinct ensures an office shared by several listings is looked up only once.
			var officeIds = listingOfficeMap.Select(x =>
			{
				// Prefer the listing office; fall back to the selling office if listing office not set.
				if (x.ListingOfficeId.HasValue)
				{
					return x.ListingOfficeId.Value;
				}
				return x.SellingOfficeId.Value;
			}).Distinct().ToList();

			// Office names for all resolved office IDs.
			var officeNames = f.FactoryContext.Offices
				.Where(o => officeIds.Contains(o.Id))
				.Select(o => new { o.Id, o.OfficeName })
				.ToDictionary(o => o.Id, o => o.OfficeName);

			// JOIN OfficeEmails to Emails in a single SQL trip; first email per office.
			var officeEmails = (from oe in f.FactoryContext.OfficeEmails
								join eml in f.FactoryContext.Emails on oe.EmailId equals eml.Id
								where officeIds.Contains(oe.OfficeId) &&
									  eml.ImportedFromMLSId == (int)ImportedFromMLS.NWMLSRETS
								select new { OfficeId = oe.OfficeId, EmailAddres = eml.EmailAddres, EmailType = eml.EmailType })
				.ToList()
				.GroupBy(x => x.OfficeId)
				.ToDictionary(g => g.Key, g => g.First());

			// JOIN OfficePhones to Phones in a single SQL trip; first phone per office.
			var officePhones = (from op in f.FactoryContext.OfficePhones
								join phn in f.FactoryContext.Phones on op.PhoneId equals phn.Id
								where officeIds.Contains(op.OfficeId) &&
									  phn.ImportedFromMLSId == (int)ImportedFromMLS.NWMLSRETS &&
									  phn.PhoneType == PhoneType.Office1
								select new { OfficeId = op.OfficeId, PhoneType = phn.PhoneType, LocalNumber = phn.LocalNumber })
				.ToList()
				.GroupBy(x => x.OfficeId)
				.ToDictionary(g => g.Key, g => g.First());

			// Assemble one participant per listing row using the already-fetched caches.
			var result = new Dictionary<int, List<ParticipantDataForListingResults>>();

			foreach (var listing in listingOfficeMap)
			{
				int oid;
				// Prefer the listing office; fall back to the selling office if listing office not set.
				if (listing.ListingOfficeId.HasValue)
				{
					oid = listing.ListingOfficeId.Value;
				}
				else
				{
					oid = listing.SellingOfficeId.Value;
				}
				// Any of these three lookups can miss, leaving null or the defaults below. Only
				// emails and phones imported from NWMLSRETS count, and only phones of type
				// Office1. No ordering is applied, so which matching row counts as first depends
				// on the order the database returns.
				officeEmails.TryGetValue(oid, out var eml);
				officePhones.TryGetValue(oid, out var phn);
				officeNames.TryGetValue(oid, out var firstName);

				// FirstName carries the office name, which is null when the office row is absent.
				// LastName, ParticipantRole and SiteId take the same fixed values for every
				// participant built here.
				var participant = new ParticipantDataForListingResults
				{
					FirstName = firstName,
					LastName = string.Empty,
					EmailAddress = eml?.EmailAddres,
					// EmailType defaults to Office when no email record is found.
					EmailType = (eml != null) ? eml.EmailType : EmailType.Office,
					PhoneType = (phn != null) ? phn.PhoneType : PhoneType.Voice,
					LocalNumber = phn?.LocalNumber,
					ParticipantRole = (ParticipantRole)99,
					SiteId = 0
				};

				// The list shape allows several participants per listing, and this loop adds one
				// for each row of listingOfficeMap with that id.
				if (!result.ContainsKey(listing.Id))
				{
					result[listing.Id] = new List<ParticipantDataForListingResults>();
				}

				result[listing.Id].Add(participant);
			}

			return result;
		}
	}
}
