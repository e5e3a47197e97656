namespace ralmeVio.Data.Entities
{
	using Log.DAO;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data.Linq.SqlClient;
	using System.Linq;
	using System.Linq.Expressions;
	using System.Text.RegularExpressions;
	using ralmeVio.DataCore;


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
			var cacheKey = "InventoryStats-DefaultExpression-" + defaultExpression + "_SiteId-" + siteId;
			var cacheUtil = new CacheUtil(StorageFile);
			return cacheUtil.GetFromCache<CustomDataSource>(cacheKey, () => GetCityListingsInventoryStats(searchCriteria, defaultExpression, orderBy, siteId));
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
			return cacheUtil.GetFromCache<CustomDataSource>(cacheKey, () => GetListingView(searchCriteria, defaultExpression, orderBy, siteId, firstWebsiteListingsExpression, rssLookbackPeriod, cacheKey, websiteListings));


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

			return cacheUtil.GetFromCache<CustomDataSource>(cacheKey, () => LatestSnapShotCountByCity(defaultCriteria, searchExpression, town, daysToLookBehind, siteId));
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
