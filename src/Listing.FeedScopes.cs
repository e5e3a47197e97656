/*
 * Nested helper classes of Listing that each hold the values one query or feed build needs: a site
 * id, delegates for site URLs and text transforms, search parameters, and query conditions.
 * XpressdocsFeedScope turns a listing model into an XML element for an Xpressdocs feed, using its
 * site URL delegate, sold-page alias, transform delegate and file URL base. TownLinksScope and
 * TownCountsScope run the filtered listing query and group it by city, caching the result in their
 * dataSource field. All fields must be set before a method is called, because the methods read
 * them without checks.
 */
#pragma warning restore 1591

namespace ralmeVio.Data.Entities {
	using System;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System.Collections;
	using System.Web.UI;
	using ralmeVio.DataCore;
	using ralmeVio.Log.DAO;
	using System.Xml.Linq;
	
	
	public partial class Listing : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		
		private sealed partial class XpressdocsFeedScope
		{
			/// <summary>
			/// Called with siteId to get the site's base URL; the listing URL appends a path to it.
			/// </summary>
			public SiteUrl siteUrl;

			public int siteId;

			public string soldDetailsAlias;

			/// <summary>
			/// Applied to the property subtype name, and the result is passed to GetTitleXpressDocs
			/// along with the title.
			/// </summary>
			public TransformMethod transformMethod;

			/// <summary>
			/// Used as a plain prefix in "{0}Media/Image/{1}", so it needs its own trailing
			/// separator: "files/" with media id 42 gives "files/Media/Image/42".
			/// </summary>
			public string filesUrlBase;

			/// <summary>
			/// Builds one Listing element with Location, ListingDetails, BasicDetails, Pictures,
			/// Agent, Office and RichDetails children; any child built as null is left out of the
			/// XML, which is how optional fields are omitted.
			/// </summary>
			internal XElement BuildListingElement(XpressdocsModel l)
			{
				// Lat and Long are left out when 0.0 and otherwise have six decimals, so 40.5
				// becomes "40.500000". Price uses "0.##", so 250000.5 becomes "250000.5". A Sold
				// listing links to the soldDetailsAlias path, and every other status links to
				// "/property/". BrokerPhone "(555) 123 4567" becomes "(555)-123-4567", then
				// "555)-123-4567", then "555--123-4567", and finally "555-123-4567". The office
				// address parts appear only when the street address is non-empty. Each school
				// element takes the first school of its category.
				return new XElement("Listing", new object[]
				{
					new XElement("Location", new object[]
					{
						new XElement("StreetAddress", l.ListingPropertyStreetAddress),
						new XElement("UnitNumber", l.ListingPropertyUnitNumber),
						new XElement("City", l.ListingPropertyCity),
						new XElement("State", l.ListingPropertyState),
						new XElement("Zip", l.ListingPropertyZip),
						((l.ListingPropertyLat != 0.0) ? new XElement("Lat", string.Format("{0:0.000000}", l.ListingPropertyLat)) : null),
						((l.ListingPropertyLong != 0.0) ? new XElement("Long", string.Format("{0:0.000000}", l.ListingPropertyLong)) : null),
						new XElement("DisplayAddress", l.DisplayAddress ? "1" : "0")
					}),
					new XElement("ListingDetails", new object[]
					{
						new XElement("Status", l.Status),
						new XElement("Price", string.Format("{0:0.##}", l.ListingPricingListPrice)),
						new XElement("ListingUrl", (l.ListingStatus == ListingStatus.Active) ? (siteUrl(siteId) + "/property/" + l.ListingName) : ((l.ListingStatus == ListingStatus.Sold) ? (siteUrl(siteId) + "/" + soldDetailsAlias + "/" + l.ListingName) : (siteUrl(siteId) + "/property/" + l.ListingName))),
						new XElement("MlsId", l.MlsId),
						new XElement("MlsName", l.MlsName),
						new XElement("ShortSale", l.ShortSale ? "Yes" : "No"),
						(l.Medias.Any((lm) => lm.MediaType == MediaType.VirtualTour && lm.ShowOnline) ? new XElement("VirtualTourUrl", l.Medias?.FirstOrDefault((lm) => lm.MediaType == MediaType.VirtualTour && lm.ShowOnline)?.MediaUrl) : null),
						l.DateListed.HasValue ? new XElement("DateListed", string.Format("{0:yyyy-MM-dd}", l.DateListed.Value)) : null,
						l.DateSold.HasValue ? new XElement("DateSold", string.Format("{0:yyyy-MM-dd}", l.DateSold.Value)) : null
					}),
					new XElement("BasicDetails", new object[]
					{
						new XElement("PropertyType", Listing.XpressDocsPropertyType(l.PropertySubTypeName)),
						new XElement("Title", Listing.GetTitleXpressDocs(l.Title, l, transformMethod(l.PropertySubTypeName))),
						string.IsNullOrEmpty(l.Description) ? null : new XElement("Description", new XCData(l.Description)),
						(l.Bedrooms != 0) ? new XElement("Bedrooms", l.Bedrooms) : null,
						(l.Bathrooms != 0) ? new XElement("Bathrooms", l.Bathrooms) : null,
						(l.FullBathrooms != 0) ? new XElement("FullBathrooms", l.FullBathrooms) : null,
						(l.HalfBathrooms != 0) ? new XElement("HalfBathrooms", l.HalfBathrooms) : null,
						((!l.LivingArea.HasValue || l.LivingArea.Value == 0m) ? null : new XElement("LivingArea", l.LivingArea)),
						((!l.LotSize.HasValue || l.LotSize.Value == 0) ? null : new XElement("LotSize", l.LotSize)),
						new XElement("YearBuilt", l.YearBuilt)
					}),
					new XElement("Pictures", from m in l.Medias
					where m.MediaType == MediaType.Picture && m.ShowOnline
					select new XElement("Picture", new XElement("PictureUrl", string.Format("{0}Media/Image/{1}", filesUrlBase, m.MediaId)))),
					new XElement("Agent", new object[]
					{
						new XElement("FirstName", l.Participant?.FirstName),
						new XElement("LastName", l.Participant?.LastName),
						new XElement("UserID", l.Participant?.MlsKey),
						(l.Participant?.MediaId != null) ? new XElement("PictureUrl", string.Format("{0}Media/Image/{1}", filesUrlBase, l.Participant?.MediaId)) : null,
						new XElement("EmailAddress", l.Participant?.EmailAddress),
						new XElement("OfficeLineNumber", l.Participant?.OfficeLineNumber),
						new XElement("MobilePhoneLineNumber", l.Participant?.MobilePhoneLineNumber),
						new XElement("FaxLineNumber", l.Participant?.FaxLineNumber)
					}),
					new XElement("Office", new object[]
					{
						new XElement("BrokerageName", l.OfficeCorporateName),
						new XElement("BrokerPhone", l.OfficePhone?.LocalNumber.Replace(" ", "-").Replace("(", "").Replace(")", "-").Replace("--", "-")),
						new XElement("BrokerEmail", l.OfficeEmail?.EmailAddress),
						!string.IsNullOrEmpty(l.OfficeAddress?.OfficeStreetAddress) ? new XElement("StreetAddress", l.OfficeAddress?.OfficeStreetAddress) : null,
						!string.IsNullOrEmpty(l.OfficeAddress?.OfficeStreetAddress) ? new XElement("UnitNumber", l.OfficeAddress?.OfficeStreetUnitNumber) : null,
						!string.IsNullOrEmpty(l.OfficeAddress?.OfficeStreetAddress) ? new XElement("City", l.OfficeAddress?.OfficeStreetCity) : null,
						!string.IsNullOrEmpty(l.OfficeAddress?.OfficeStreetAddress) ? new XElement("State", l.OfficeAddress?.OfficeStreetState) : null,
						!string.IsNullOrEmpty(l.OfficeAddress?.OfficeStreetAddress) ? new XElement("Zip", l.OfficeAddress?.OfficeStreetZip) : null
					}),
					new XElement("RichDetails", new object[]
					{
						(l.Fireplace > 0) ? new XElement("Fireplace", "Yes") : null,
						(l.Stories > 0) ? new XElement("stories", l.Stories) : null,
						l.CommunitySchools.Any((XpressdocsCommunitySchools s) => s.SchoolCategory == SchoolCategory.ElementarySchool) ? new XElement("elementary_school", l.CommunitySchools.FirstOrDefault((XpressdocsCommunitySchools s) => s.SchoolCategory == SchoolCategory.ElementarySchool)?.SchoolName) : null,
						l.CommunitySchools.Any((XpressdocsCommunitySchools s) => s.SchoolCategory == SchoolCategory.JuniorHigh) ? new XElement("junior_high_school", l.CommunitySchools.FirstOrDefault((XpressdocsCommunitySchools s) => s.SchoolCategory == SchoolCategory.JuniorHigh)?.SchoolName) : null,
						l.CommunitySchools.Any((XpressdocsCommunitySchools s) => s.SchoolCategory == SchoolCategory.HighSchool) ? new XElement("high_school", l.CommunitySchools.FirstOrDefault((XpressdocsCommunitySchools s) => s.SchoolCategory == SchoolCategory.HighSchool)?.SchoolName) : null,
						l.CommunitySchools.Any((XpressdocsCommunitySchools s) => s.SchoolCategory == SchoolCategory.SchoolDistrict) ? new XElement("school_district", l.CommunitySchools.FirstOrDefault((XpressdocsCommunitySchools s) => s.SchoolCategory == SchoolCategory.SchoolDistrict)?.SchoolName) : null
					})
				});
			}

			/// <summary>
			/// Builds the same Picture shape and URL pattern that BuildListingElement uses for each
			/// online picture.
			/// </summary>
			internal XElement BuildPictureElement(XpressdocsMedia m)
			{
				return new XElement("Picture", new XElement("PictureUrl", string.Format("{0}Media/Image/{1}", filesUrlBase, m.MediaId)));
			}
		}

		/// <summary>
		/// Groups a Factory, a site id and a transform delegate; it has no behaviour of its own.
		/// </summary>
		private sealed class SiteTransformScope
		{
			public Factory f;

			public int siteId;

			public TransformMethod transformMethod;
		}

		/// <summary>
		/// Has the same three fields as SiteTransformScope and is kept as a separate type.
		/// </summary>
		private sealed class SiteTitleTransformScope
		{
			public Factory f;

			public int siteId;

			public TransformMethod transformMethod;
		}

		/// <summary>
		/// Pairs a Factory and a site id with the delegate that turns a site id into a URL.
		/// </summary>
		private sealed class SiteUrlScope
		{
			public Factory f;

			public int siteId;

			public SiteUrl siteUrl;
		}

		/// <summary>
		/// Holds search parameters, a status transform delegate, a Factory and two prebuilt listing
		/// queries for edit and open-house conditions.
		/// </summary>
		private sealed class SearchTransformScope
		{
			public SearchParams searchParams;

			public TransformMethod transformStatus;

			public Factory f;

			public IQueryable<Listing> editCondition;

			public IQueryable<Listing> openHousesToShowCondition;
		}

		/// <summary>
		/// Holds the same search state as SearchTransformScope but has no status transform.
		/// </summary>
		private sealed class SearchScope
		{
			public SearchParams searchParams;

			public Factory f;

			public IQueryable<Listing> editCondition;

			public IQueryable<Listing> openHousesToShowCondition;
		}

		private sealed class DetailsPageScope
		{
			/// <summary>
			/// Takes two strings and returns one, the string that describes the details page.
			/// </summary>
			public Func<string, string, string> detailsPage;

			public Factory f;
		}

		/// <summary>
		/// Holds the search inputs for the town link list and caches the list in dataSource once it
		/// is built.
		/// </summary>
		private sealed class TownLinksScope
		{
			public List<Criteria> searchCriteria;

			public string defaultExpression;

			public int siteId;

			public int? parentSiteId;

			public IEnumerable dataSource;

			public string linkUrl;

			/// <summary>
			/// Builds the filtered listing query, groups it by city and counts each group. ToList
			/// runs the query immediately, and the list is both returned and kept in dataSource.
			/// </summary>
			internal IEnumerable GetTownLinks()
			{
				IQueryable<Listing> query = Listing.IQueryableListing(searchCriteria, defaultExpression, null, siteId, true, parentSiteId);
				// Every row carries the current linkUrl as LinkUrlBase, so callers can build
				// per-town links from the rows alone.
				this.dataSource = (from l in query
				group l by l.Property.Address.City into g
				select new
				{
					Town = g.Key,
					HowMany = g.Count<Listing>(),
					LinkUrlBase = this.linkUrl
				}).ToList();
				return this.dataSource;
			}
		}

		/// <summary>
		/// Holds the search inputs plus a town criteria string; the town counts it builds are
		/// cached in dataSource.
		/// </summary>
		private sealed class TownCountsScope
		{
			public List<Criteria> searchCriteria;

			public string defaultExpression;

			public int siteId;

			public int? parentSiteId;

			public string towncriteria;

			public IList dataSource;

			/// <summary>
			/// Lists the cities matching towncriteria for the site, counts the filtered listings
			/// per city, and matches the two lists by town name.
			/// </summary>
			internal IList GetTownCounts()
			{
				IQueryable<Listing> query = Listing.IQueryableListing(searchCriteria, defaultExpression, null, siteId, true, parentSiteId);
				// The HowMany = 0 rows only give the city order and the names to match; they never
				// appear in the result.
				var source = Aux.ListByCriteriaString<City>(siteId, towncriteria).Select((City n) => new
				{
					Town = n.Name,
					HowMany = 0
				});
				// ToList runs the grouped count once, and the join below then works on this list
				// in memory.
				var counts = (from l in query
				group l by l.Property.Address.City into g
				select new
				{
					Town = g.Key,
					HowMany = g.Count<Listing>()
				}).ToList().Select(a => a);
				// A group join followed by "from t in tmp" keeps only matched count rows. The
				// result follows the city list's order, and a city with no listings gives no row.
				// A city name listed twice gives its count row twice.
				this.dataSource = (from acity in source
				join bcity in counts
				on acity.Town equals bcity.Town into tmp
				from t in tmp
				select t).ToList();
				return this.dataSource;
			}
		}

		private sealed partial class TownLinksQueryScope
		{
			/// <summary>
			/// Carries the same search inputs and link URL as TownLinksScope, without a cached
			/// result field.
			/// </summary>
			public List<Criteria> searchCriteria;

			public string defaultExpression;

			public int siteId;

			public int? parentSiteId;

			public string linkUrl;

		}

	}
}
#pragma warning restore 1591
