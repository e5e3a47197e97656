/*
 * Exercises the static Listing query methods against the database fixture shared by the class.
 * Each test inserts its own listings through Make, runs searches, counts or facet groupings, and
 * checks names, order, paging totals and derived row fields. Filters are passed either as Criteria
 * objects or as parenthesised expression strings of the form key@operand@value. The autocomplete
 * test changes the process-wide DataDirectory setting and restores it in a finally block, so later
 * tests see the original folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ralmeVio.Data.Entities;
using ralmeVio.DataCore;
using Xunit;

namespace ralmeVio.Data.Tests
{
    /// <summary>
    /// Search results, map pins, mobile query, quick find, autocomplete, details
    /// and counts. Each test keeps to its own site ids (Administration listings are seen by their own
    /// site only) so that the listings and cached counts of one test never reach another.
    /// </summary>
    public class ListingSearchTests : IClassFixture<StandInDatabase>
    {
        /// <summary>
        /// Builds an active, online Administration listing with the given price and beds, a ForSale
        /// property type and an address whose county is the city plus " County" (Rye gives Rye
        /// County), then inserts it for siteId and returns it so tests can read its Id.
        /// </summary>
        static Listing Make(int siteId, string name, decimal? price, int beds = 1, string city = "Rye", Action<Listing> with = null)
        {
            var listing = new Listing
            {
                ListingName = name, SiteId = siteId, ListingSource = ListingSource.Administration, Status = ListingStatus.Active,
                ShowOnline = true, ListingPricingListPrice = price,
                Property = new Property
                {
                    TotalBeds = beds, PropertyType = new PropertyType { Name = "ForSale" },
                    Address = new Address { City = city, County = city + " County", StateOrProvince = "NY", Zip = "10580", CompleteAddress = name + " St,Rye" }
                }
            };
            // The callback runs before Insert, so whatever it sets is already part of the listing
            // when it is inserted.
            with?.Invoke(listing);
            Listing.Insert(listing, siteId);
            return listing;
        }

        /// <summary>
        /// A negative fromToday gives a past event; the event starts at midnight of that day and
        /// ends two hours later, and type lets a test add a TemporaryOffMarket event of the same
        /// shape.
        /// </summary>
        static ListingEvent OpenHouse(int fromToday, EventType type = EventType.OpenHouse) =>
            new ListingEvent { Event = new Event { Type = type, StartDate = DateTime.Today.AddDays(fromToday), EndDate = DateTime.Today.AddDays(fromToday).AddHours(2) } };

        /// <summary>
        /// Expression-bodied, so each access builds a new list; a call that alters the order list
        /// it is given cannot affect the next call.
        /// </summary>
        static List<OrderByStruct> ByPriceDesc => new List<OrderByStruct> { new OrderByStruct("ListingPricingListPrice", OrderDirection.DESC) };

        /// <summary>
        /// The same filter appears in string form in the counts test as
        /// (MinimumBeds@GreaterThanOrEqualTo@2).
        /// </summary>
        static Criteria Beds(int min) => new Criteria { Key = "MinimumBeds", Value = min, Operand = Operand.GreaterThanOrEqualTo };

        [Fact]
        public void SearchResultsPageHoldsOnePageOfMatchesInOrderWithTheTotal()
        {
            // a1 gets a past open house, upcoming ones in 5 and 2 days and a TemporaryOffMarket
            // event today; only the two upcoming open houses are expected in the row, with the
            // nearer one as OpenHouseStartDate.
            Make(1001, "a1", 300000m, 3, with: l => { l.ListingEvents.Add(OpenHouse(-1)); l.ListingEvents.Add(OpenHouse(5)); l.ListingEvents.Add(OpenHouse(2)); l.ListingEvents.Add(OpenHouse(0, EventType.TemporaryOffMarket)); });
            Make(1001, "a2", 500000m, 4);
            Make(1001, "a3", 100000m, 1);
            Make(1001, "a4", 400000m, 2);
            // Not shown online, so it is left out although it matches the beds filter; the 1002
            // listing is left out because it belongs to another site.
            Make(1001, "hidden", 900000m, 5, with: l => l.ShowOnline = false);
            Make(1002, "other", 900000m, 5);

            // With at least 2 beds the matches are a2 (500000), a4 (400000) and a1 (300000) in
            // price-descending order; page index 1 of size 2 holds only a1, TotalCount still
            // counts all 3, and a RowNumber of 0 shows numbering restarts within the page.
            var page = Listing.ListSearchResults(new List<Criteria> { Beds(2) }, "(AuxCity@Equal@Rye)", ByPriceDesc, 1, 2, 1001);
            var row = Assert.Single((List<SearchResultsModel>)page.DataSource);
            Assert.Equal(3, page.TotalCount);
            Assert.Equal("a1", row.ListingListingName);
            Assert.Equal(0, row.RowNumber);
            Assert.Equal(2, row.OpenHousesForListing.Count());
            Assert.Equal(DateTime.Today.AddDays(2), row.OpenHouseStartDate);
            Assert.Equal(DateTime.Today, row.TempOffMarketStartDate);
            Assert.Empty(row.ContactSavedNotes);

            // Asked for 2 featured listings, the result is the two highest-priced, a2 then a4.
            var featured = Listing.ListFeaturedListings(2, 1001, "(AuxCity@Equal@Rye)").Cast<SearchResultsModel>();
            Assert.Equal(new[] { "a2", "a4" }, featured.Select(r => r.ListingListingName));
            Func<string, IEnumerable<string>> names = expression => ((List<SearchResultsModel>)Listing.ListSearchResults(null, expression, ByPriceDesc, 0, 10, 1001).DataSource).Select(r => r.ListingListingName);
            // An expression whose value is empty filters nothing: all four visible 1001 listings
            // come back, the same as passing null.
            Assert.Equal(new[] { "a2", "a4", "a1", "a3" }, names("(AuxCity@Equal@)"));
            Assert.Equal(names(null), names("(AuxCity@Equal@)"));
            // List takes its order as a raw order-by string; ascending price over the three
            // listings with 2 or more beds gives a1, a4, a2.
            var listed = Listing.List(new List<Criteria> { Beds(2) }, null, null, 1001, "ListingPricingListPrice ASC");
            Assert.Equal(new[] { "a1", "a4", "a2" }, listed.Select(l => l.ListingName));
        }

        [Fact]
        public void SearchResultsShowAddressPriceAndFlagsByTheSiteRules()
        {
            // own is sold, so its close price 250000 is expected as the row's list price in place
            // of 300000.
            Make(1003, "own", 300000m, with: l =>
            {
                l.Status = ListingStatus.Sold; l.ListingPricingClosePrice = 250000m;
                l.ListingComputed = new ListingComputed { FullAddress = "1 Own St, Rye", CityStateZipAddress = "Rye, NY 10580" };
            });
            Make(1003, "mls", 200000m, with: l =>
            {
                // An old list price of 220000 above the current 200000 makes mls a price
                // reduction; own, with no old price, is not one.
                l.ListingPricingOldListPrice = 220000m; l.PriceChangedDate = DateTime.Today;
                l.ListingComputed = new ListingComputed { FullAddress = "2 Mls St, Rye", CityStateZipAddress = "Rye, NY 10580" };
            });
            Make(1003, "zed", 100000m);

            // The listing matched by the first expression, zed, comes first and the rest follow
            // ListingName ASC, mls before own. own, matched by the second expression, is a website
            // listing with its full address and no open houses; mls is shown with only city, state
            // and zip, and the trailing 7 comes back in its ContactablePersons as |7|.
            var rows = (List<SearchResultsModel>)Listing.ListSearchResults(null, null, null, 0, 10, 1003, "(ListingName@Equal@zed)",
                "(ListingName@Equal@own)", true, false, "(ListingName@Equal@mls)", "ListingName ASC", 7).DataSource;
            Assert.Equal(new[] { "zed", "mls", "own" }, rows.Select(r => r.ListingListingName));
            SearchResultsModel own = rows[2], mls = rows[1];
            Assert.True(own.WebsiteListing);
            Assert.Equal("1 Own St, Rye", own.ListingPropertyAddress);
            Assert.Equal(250000m, own.ListingPricingListPrice);
            Assert.False(own.ShowOpenHouses);
            Assert.False(mls.WebsiteListing);
            Assert.Equal("Rye, NY 10580", mls.ListingPropertyAddress);
            Assert.True(mls.ShowOpenHouses);
            Assert.True(mls.PriceReduction);
            Assert.False(own.PriceReduction);
            Assert.Equal("|7|", mls.ContactablePersons);
            // ListDetails with the same arguments and no order string makes the same address and
            // open-house choices; rows are looked up by name, so their order is not checked.
            var details = (List<SearchResultsModel>)Listing.ListDetails(null, null, null, 0, 10, 1003, "(ListingName@Equal@zed)",
                "(ListingName@Equal@own)", true, false, "(ListingName@Equal@mls)").DataSource;
            Assert.Equal("1 Own St, Rye", details.Single(r => r.ListingListingName == "own").ListingPropertyAddress);
            Assert.True(details.Single(r => r.ListingListingName == "mls").ShowOpenHouses);
        }

        [Fact]
        public void MapPinsPageTheSearchAndCleanTheMapAddress()
        {
            // m1 has coordinates and a CompleteAddress with a # and no space after the comma; m2
            // is sold and has no coordinates.
            Make(1010, "m1", 300000m, with: l => { l.Property.Address.Latitude = 41.0; l.Property.Address.Longitude = -73.7; l.Property.Address.CompleteAddress = "12 Main St #4,Rye"; });
            Make(1010, "m2", 500000m, with: l => l.Status = ListingStatus.Sold);

            // Map search keeps the sold listing: TotalCount is 2, and page 1 of size 1 in
            // price-descending order holds m1, the one after m2.
            var page = Listing.ListMapSearchResults(null, null, ByPriceDesc, 1, 1, 1010, null, null, false);
            var pin = Assert.Single((List<Listing.MapSearchResultsModel>)page.DataSource);
            Assert.Equal(2, page.TotalCount);
            Assert.Equal(("m1", 41.0, -73.7), (pin.ListingListingName, pin.GeographicDataLatitude, pin.GeographicDataLongitude));

            // This overload is given 5 in place of a page index and size and returns both pins, m2
            // then m1. MapAddress drops the # and adds a space after the comma, m2 without
            // coordinates reports latitude 0, and the trailing 9 appears as |9|.
            var pins = (List<Listing.MapSearchResultsModel>)Listing.ListMapSearchResults(null, null, ByPriceDesc, 5, 1010, null,
                "(ListingName@Equal@m1)", false, false, null, null, 9).DataSource;
            Assert.Equal(new[] { "m2", "m1" }, pins.Select(p => p.ListingListingName));
            Assert.Equal("12 Main St 4, Rye", pins[1].MapAddress);
            Assert.Equal(new[] { false, true }, pins.Select(p => p.WebsiteListing));
            Assert.Equal(0, pins[0].GeographicDataLatitude);
            Assert.Equal("|9|", pins[0].ContactablePersons);
        }

        [Fact]
        public void MobileQueryOrdersSiteListingsFirstAndNearMeDropsListingsWithoutCoordinates()
        {
            Make(1020, "near", 1m, with: l => { l.Property.Address.Latitude = 41.0; l.Property.Address.Longitude = -73.7; });
            Make(1020, "far", 2m, with: l => { l.Property.Address.Latitude = 42.0; l.Property.Address.Longitude = -74.7; });
            Make(1020, "none", 3m);
            // firstWebsiteListingsExpression matches none, which is placed first; the others
            // follow customOrderString, so far sorts before near.
            var search = new SearchParams { siteId = 1020, firstWebsiteListingsExpression = "(ListingName@Equal@none)", customOrderString = "ListingName" };

            Assert.Equal(new[] { "none", "far", "near" }, Listing.MobileSearchCriteria(search, new Factory()).Select(l => l.ListingName));
            // Once a position is given, listings without coordinates are dropped; far and near
            // remain, and the test sorts them because their order is not checked.
            search.Latitude = 41.0;
            search.Longitude = -73.7;
            Assert.Equal(new[] { "far", "near" }, Listing.MobileSearchCriteria(search, new Factory()).Select(l => l.ListingName).OrderBy(n => n));
            search.searchText = "12 Main St., Apt #4"; // the stand-in's AddressFullTextSearchLimit finds no address
            Assert.Empty(Listing.MobileSearchCriteria(search, new Factory()));
        }

        [Fact]
        public void QuickFindFiltersByMlsAndListingName()
        {
            // The same member is set as listing and co-listing agent of ab-1; Agent is expected as
            // first and last name joined with a space.
            var agent = new Member { Person = new Person { FirstName = "Ann", LastName = "Lee" } };
            Make(1030, "ab-1", 1m, with: l => { l.MlsId = 5; l.ListingMember = agent; l.CoListingMember = agent; });
            Make(1030, "cd-2", 2m, with: l => l.MlsId = 5);
            Make(1030, "ab-3", 3m, with: l => l.MlsId = 6);

            // The last argument filters on MlsId: 5 matches ab-1 and cd-2, 6 matches only ab-3.
            var byAddress = Listing.ListSearchResultsByAddress(null, null, 0, 10, 1030, 5);
            var rows = ((IEnumerable<ListSearchResultsByAddressModel>)byAddress.DataSource).ToList();
            Assert.Equal(2, byAddress.TotalCount);
            Assert.Equal(1, Listing.ListSearchResultsByAddress(null, null, 0, 10, 1030, 6).TotalCount);
            Assert.Equal(new[] { "ab-1", "cd-2" }, rows.Select(r => r.ListingListingName).OrderBy(n => n));
            var first = rows.Single(r => r.ListingListingName == "ab-1");
            Assert.Equal("Ann Lee", first.Agent);
            Assert.Null(first.CoAgent);

            Assert.Equal(0, Listing.ListSearchResultsByAddress("12 Main", null, 0, 10, 1030, 5).TotalCount); // no full-text match on the stand-in
            // A listing name search for ab with no MLS filter finds ab-1 and ab-3 across both MLS
            // ids and leaves out cd-2.
            var byName = Listing.ListSearchResultsByListingName("ab", null, 0, 10, 1030, null);
            Assert.Equal(new[] { "ab-1", "ab-3" }, ((IEnumerable<ListSearchResultsByAddressModel>)byName.DataSource).Select(r => r.ListingListingName).OrderBy(n => n));
        }

        [Fact]
        public void AutocompleteOffersZipsThenCitiesAndAnswersAnEmptyTermWithoutTheDatabase()
        {
            foreach (var town in new[] { "Springfield", "Spring Valley", "Rye" })
                Aux.SaveOrUpdateEntity<City>(new City { Type = AuxType.Town, Name = town, SiteId = 1050 });
            Aux.SaveOrUpdateEntity<Zip>(new Zip { Type = AuxType.Zip, Name = "SPR-1", SiteId = 1050 });

            // The term spr matches the zip SPR-1 despite case, which comes first, then the two
            // Spring towns in either order; Rye is left out and no addresses are counted.
            var found = Listing.Autocomplete(null, "spr", 1050);
            Assert.Equal(("SPR-1", AutocompleteType.Zip), (found.Items[0].Label, found.Items[0].Type));
            Assert.Equal(new[] { "City Spring Valley", "City Springfield" }, found.Items.Skip(1).Select(i => i.Type + " " + i.Label).OrderBy(x => x));
            Assert.Equal(0, found.HowManyAddresses);

            // DataDirectory is AppDomain-wide state, so its value is saved here and put back in
            // finally for the tests that follow.
            string folder = (string)AppDomain.CurrentDomain.GetData("DataDirectory");
            try
            {
                // Points the data folder at a missing directory and builds and disposes a Factory
                // after the change; an empty term still gives zero addresses and no items, which
                // shows it is answered without reaching the database.
                AppDomain.CurrentDomain.SetData("DataDirectory", Path.Combine(folder, "missing"));
                new Factory().Dispose();
                var empty = Listing.Autocomplete(null, "", 1050);
                Assert.Equal(0, empty.HowManyAddresses);
                Assert.Empty(empty.Items);
            }
            finally
            {
                // Restores the folder and again builds and disposes a Factory after the change, so
                // later tests run against the original folder.
                AppDomain.CurrentDomain.SetData("DataDirectory", folder);
                new Factory().Dispose();
            }
        }

        [Fact]
        public void ListingDetailsUseTheSiteNameAndCountRoomsAndHideFromOtherSites()
        {
            // Sold with close price 280000, an enhanced listing for site 1040 with its own WebId,
            // and three rooms in two categories.
            var listing = Make(1040, "det", 300000m, with: l =>
            {
                l.Status = ListingStatus.Sold; l.ListingPricingClosePrice = 280000m;
                l.EnhancedListings.Add(new EnhancedListing { SiteId = 1040, WebId = "det-web" });
                var bedroom = new RoomCategory { Type = AuxType.RoomCategory, Name = "Bedroom" };
                l.Property.Building = new Building();
                l.Property.Building.Rooms.Add(new Room { RoomCategory = bedroom });
                l.Property.Building.Rooms.Add(new Room { RoomCategory = bedroom });
                l.Property.Building.Rooms.Add(new Room { RoomCategory = new RoomCategory { Type = AuxType.RoomCategory, Name = "Kitchen" } });
            });

            // For site 1040 the name shown is the WebId det-web instead of det, the price is the
            // close price, and rooms are counted per category: Bedroom 2, Kitchen 1.
            var details = (ListDetailsModel)Listing.ListDetails(listing.Id, 1040);
            Assert.Equal("det-web", details.ListingName);
            Assert.Equal(280000m, details.ListingPricingListPrice);
            Assert.Equal(new[] { "Bedroom:2", "Kitchen:1" }, details.Rooms.Select(r => r.Name + ":" + r.HowMany).OrderBy(s => s));
            // Another site, 1041, gets null rather than the listing.
            Assert.Null(Listing.ListDetails(listing.Id, 1041));

            // DisplayMap is false when the expression matches this listing and true when it does
            // not.
            Assert.False(Listing.DisplayMap(listing.Id, "(ListingName@Equal@det)"));
            Assert.True(Listing.DisplayMap(listing.Id, "(ListingName@Equal@other)"));
            // With no media stored, the default media URL is an empty string rather than null.
            Assert.Equal("", Listing.DefaultMediaUrl(listing.Id));
            // the description and building info are the database's own functions: NULL and no rows on the stand-in
            Assert.Null(Listing.DefaultDescription(listing.Id, 1040));
            Assert.Empty(Listing.GetBuildingInfo(1));
        }

        [Fact]
        public void CountsScopeToTheSiteAndItsParentAndFacetsDropTheirOwnSelection()
        {
            // Site 1060 serves as the parent of 1061 below; c3 is hidden and is counted nowhere.
            Make(1060, "p1", 1m, 2, "Rye", l => l.HowManyPictures = 3);
            Make(1061, "c1", 1m, 3, "Rye");
            Make(1061, "c2", 1m, 2, "Harrison", l => l.HowManyPictures = 1);
            Make(1061, "c3", 1m, 2, "Harrison", l => l.ShowOnline = false);

            // Count for 1061 alone is 2 (c1, c2); adding parent 1060 brings in p1, for 3.
            Assert.Equal(2, Listing.Count(null, 1061));
            Assert.Equal(3, Listing.CountListingByCriteria(null, null, 1061, 1060));
            // County Nowhere matches no listing, yet the count is 2, the Rye listings p1 and c1,
            // so the county criterion does not narrow the city one here.
            var cityAndCounty = new List<Criteria> { new Criteria { Key = "AuxCity", Value = "Rye" }, new Criteria { Key = "AuxCounty", Value = "Nowhere" } };
            Assert.Equal(2, Listing.CountListingByCriteria(cityAndCounty, null, 1061, 1060));

            var selected = new List<Criteria> { new Criteria { Key = "AuxCity", Value = "Rye" } };
            // The facet is AuxCity Harrison; the selected AuxCity Rye for the same key is removed
            // from the caller's list, and the count is the one visible Harrison listing in 1061,
            // c2.
            Assert.Equal(1, Listing.CountListingByCriteria(selected, null, null, 1061, new Criteria { Key = "AuxCity", Value = "Harrison" }));
            Assert.Empty(selected);
            // A separate string instance with the same value as the facet counts as the same
            // selection: it stays in the list and the count is still 1.
            var same = new List<Criteria> { new Criteria { Key = "AuxCity", Value = new string("Harrison".ToCharArray()) } };
            Assert.Equal(1, Listing.CountListingByCriteria(same, null, null, 1061, new Criteria { Key = "AuxCity", Value = "Harrison" }));
            Assert.Single(same);
            // At least 2 beds in 1061 matches c1 and c2; the WithPhotos facet keeps only c2, which
            // has a picture, for a count of 1.
            Assert.Equal(1, Listing.CountListingByCriteria(new List<Criteria>(), "(MinimumBeds@GreaterThanOrEqualTo@2)", null, 1061, new Criteria { Key = "WithPhotos", Value = "1" }));
            // With no criteria, expression or facet the count is 0, not the number of listings on
            // the site.
            Assert.Equal(0, Listing.CountListingByCriteria(new List<Criteria>(), null, null, 1061, null));
        }

        [Fact]
        public void TownAndMediaFacetsGroupTheMatchingListings()
        {
            // Rye gets t1 and t2, Harrison gets t3; Purchase is registered below as a town but has
            // no listings.
            Make(1070, "t1", 1m, city: "Rye", with: l => { l.HowManyPictures = 2; l.HowManyVideos = 1; });
            Make(1070, "t2", 1m, city: "Rye", with: l => { l.HowManyPictures = 1; l.HowManyVirtualTours = 1; });
            Make(1070, "t3", 1m, city: "Harrison", with: l => { l.HowManyPictures = 3; l.HowManyVirtualTours = 1; });
            foreach (var town in new[] { "Rye", "Harrison", "Purchase" })
                Aux.SaveOrUpdateEntity<City>(new City { Type = AuxType.Town, Name = town, SiteId = 1070 });
            const string site = "(SiteId@Equal@1070)";

            // Towns come back with their listing counts, highest first, Purchase left out, and
            // each carries the URL passed in.
            var towns = Listing.GroupByTown(null, site, "/towns", 1070).Cast<object>().Select(t => Prop(t, "City") + ":" + Prop(t, "Total") + ":" + Prop(t, "URL"));
            Assert.Equal(new[] { "Rye:2:/towns", "Harrison:1:/towns" }, towns);
            Assert.Equal("/other", Prop(Listing.GroupByTown(null, site, "/other", 1070).Cast<object>().First(), "URL"));
            // Purchase also matches r but has no listings and is absent; the two towns with
            // listings come back in name order.
            var summary = Listing.TownSummary("(Name@Like@r)", null, site, 1070).Cast<object>().Select(t => Prop(t, "Town") + ":" + Prop(t, "HowMany"));
            Assert.Equal(new[] { "Harrison:1", "Rye:2" }, summary);
            // VirtualTour counts t2 and t3 and ListingVideo counts t1; the groups come back in the
            // asserted order.
            var media = Listing.GroupByMedia(null, site, "/media", 1070).Cast<object>().Select(m => Prop(m, "MediaType") + ":" + Prop(m, "TotalCount"));
            Assert.Equal(new[] { "Picture:2", "VirtualTour:2", "ListingVideo:1" }, media);
        }

        [Fact]
        public void MostListedCitiesAndCountiesAndCountsByOfficeAndMember()
        {
            var agent = new Member();
            // The same member takes part in x1 as listing agent and in x2 as selling agent, and
            // both count toward the member totals.
            Make(1080, "x1", 1m, city: "Rye", with: l => { l.ListingOfficeId = 1080; l.ListingParticipants.Add(new ParticipantMember { Member = agent, ParticipantRole = ParticipantRole.Listing }); });
            Make(1080, "x2", 1m, city: "Rye", with: l => { l.ListingOfficeId = 1080; l.Status = ListingStatus.Sold; l.ListingParticipants.Add(new ParticipantMember { Member = agent, ParticipantRole = ParticipantRole.Selling }); });
            Make(1080, "x3", 1m, city: "Harrison");
            // Empty city and county, so x4 belongs to neither list below.
            Make(1080, "x4", 1m, city: "", with: l => l.Property.Address.County = "");
            const string site = "(SiteId@Equal@1080)";

            // Asked for 1 city, only Rye with 2 is returned; asked for 5 counties, only the two
            // non-empty ones exist.
            Assert.Equal(new[] { "Rye:2" }, Listing.ListCitiesWithMostListings(1, site).Cast<object>().Select(c => Prop(c, "City") + ":" + Prop(c, "Count")));
            Assert.Equal(new[] { "Rye County:2", "Harrison County:1" },
                Listing.ListCountiesWithMostListings(5, site).Cast<object>().Select(c => Prop(c, "County") + ":" + Prop(c, "Count")));
            // Office 1080 has x1 and x2 whatever their status; by status the member has one Sold
            // listing (x2) and one Active listing at site 1080 (x1).
            Assert.Equal(2, Listing.GetCountByOfficeID(1080));
            Assert.Equal(2, Listing.GetCountByMemberID(agent.Id));
            Assert.Equal(2, Listing.GetCountByMemberIDSiteID(agent.Id, 1080));
            Assert.Equal(0, Listing.GetCountByMemberIDSiteID(agent.Id, 1081));
            Assert.Equal(1, Listing.GetCountByMemberIDStatus(agent.Id, ListingStatus.Sold));
            Assert.Equal(1, Listing.GetCountByMemberIDSiteIDStatus(agent.Id, 1080, ListingStatus.Active));
        }

        /// <summary>
        /// Reads a property by name through reflection, since the grouping rows are only known as
        /// object; a missing name makes GetProperty return null and the call throws.
        /// </summary>
        static string Prop(object row, string name) => Convert.ToString(row.GetType().GetProperty(name).GetValue(row));
    }
}
