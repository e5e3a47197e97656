/*
 * Tests listing record operations on Listing and its related records. These include town snapshots
 * and inventory statistics, admin grid searches with paging, ordering and edit flags, and insert,
 * save, status change and delete. They also cover enhanced listings, pictures, coordinate updates,
 * listing duplicates, and Craigslist and social-network postings. Each fact uses its own site or
 * office id. Criteria are strings of the form (Field@Operator@Value), and Site builds the site
 * filter. Where stored rows matter, a fact disposes a Factory and queries FactoryContext to see
 * what was written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ralmeVio.Data.Entities;
using ralmeVio.DataCore;
using Xunit;

namespace ralmeVio.Data.Tests
{
    public class ListingRecordTests : IClassFixture<StandInDatabase>
    {
        /// <summary>A site-owned listing inserted through Listing.Insert, with a Property and an Address.</summary>
        private static Listing Make(int siteId, string city, decimal? price = null, string style = null,
            ListingStatus status = ListingStatus.Active, DateTime? changed = null, string name = null)
        {
            // changed sets both the list date and the status-change date. ListingName stays null
            // unless it is given, and Insert then names the listing after its id.
            var listing = new Listing
            {
                SiteId = siteId, ListingSource = ListingSource.Administration, Status = status, ListingName = name,
                ListingPricingListPrice = price, ListingDatesListDateTime = changed, ListingDatesStatusChangeDateTime = changed,
                Property = new Property { PropertyType = new PropertyType { Name = "House" }, Address = new Address { City = city, StreetName = "Main" } }
            };
            // Only listings given a style get a Building, whose BuildingDesignStyle the inventory
            // statistics group by.
            if (style != null) listing.Property.Building = new Building { BuildingDesignStyle = style };
            Listing.Insert(listing, siteId);
            return listing;
        }

        /// <summary>
        /// The site criteria string; for example, Site(1100) gives "(SiteId@Equal@1100)".
        /// </summary>
        private static string Site(int siteId) => "(SiteId@Equal@" + siteId + ")";

        private static object Get(object row, string name) => row.GetType().GetProperty(name).GetValue(row);

        [Fact]
        public void SnapshotByTownCountsRecentChangesPerCityOrOverall()
        {
            DateTime now = DateTime.Now;
            Make(1100, "Beta", status: ListingStatus.Sold, changed: now.AddDays(-1));
            Make(1100, "Alpha", changed: now.AddDays(-2));
            Make(1100, "Alpha", changed: now.AddDays(-2));
            // This Alpha listing is dated 30 days back and moved to MLS 4, so it falls outside the
            // 7-day counts below.
            var otherMls = Make(1100, "Alpha", changed: now.AddDays(-30));
            otherMls.MlsId = 4;
            otherMls.Save(1100);

            // Naming a town gives one row per city in name order: Alpha has 2 new and 0 sold, and
            // Beta, sold yesterday, has 1 new and 1 sold.
            var byCity = (List<SnapshotByTownModel>)Listing.SnapshotByTown(null, Site(1100), "Alpha", 7, 1100).DataSource;
            Assert.Equal(new[] { "Alpha", "Beta" }, byCity.Select(r => r.City));
            Assert.Equal(new[] { 2, 1 }, byCity.Select(r => r.NewListings));
            Assert.Equal(new[] { 0, 1 }, byCity.Select(r => r.RecentlySoldCount));

            // ALL_LISTINGS gives one overall row: the three recent listings are new, and one of
            // them is sold.
            var all = (List<SnapshotByTownModel>)Listing.SnapshotByTown(null, Site(1100), "ALL_LISTINGS", 7, 1100).DataSource;
            Assert.Equal(3, all.Single().NewListings);
            Assert.Equal(1, all.Single().RecentlySoldCount);
            // An empty town answers null instead of a data source.
            Assert.Null(Listing.SnapshotByTown(null, Site(1100), "", 7, 1100));
        }

        [Fact]
        public void ListInventoryStatsGivesPricesPerCityAndDesignStyle()
        {
            Make(1101, "Gamma", 100m, "Ranch");
            Make(1101, "Gamma", 200m, "Colonial");
            Make(1101, "Gamma", 600m, "Ranch");
            Make(1101, "Delta", 50m, "Ranch");

            // TotalCount counts cities, not listings, so Gamma and Delta give 2.
            var source = Listing.ListInventoryStats(null, Site(1101), null, 1101);
            var cities = (List<ListInventoryStatsModel>)source.DataSource;
            Assert.Equal(2, source.TotalCount);
            Assert.Equal(new[] { "Delta", "Gamma" }, cities.Select(c => c.City));
            var gamma = cities[1];
            Assert.Equal(3, gamma.TotalPropertiesCount);
            // The Gamma prices 100, 200 and 600 give a low of 100, a high of 600, and a
            // TotalMedianPrice of 300, their mean. The two Ranch prices, 100 and 600, give 350.
            Assert.Equal(new decimal?[] { 100m, 600m, 300m }, new[] { gamma.TotalLowPrice, gamma.TotalHighPrice, gamma.TotalMedianPrice });
            // Per-city stats come in design-style name order, with counts 1 Colonial and 2 Ranch.
            Assert.Equal(new[] { "Colonial", "Ranch" }, gamma.CityStats.Select(d => d.DesignStyle));
            Assert.Equal(new[] { 1, 2 }, gamma.CityStats.Select(d => d.PropertiesCount));
            Assert.Equal(350m, gamma.CityStats[1].MedianPrice);
        }

        [Fact]
        public void MarketSnapshotTownsAreSavedAndListedByNamePerSite()
        {
            foreach (var town in new[] { "Oyster Bay", "Huntington" })
                new MarketSnapshotTown { TownName = town, SiteId = 1102 }.Save();
            var other = new MarketSnapshotTown { TownName = "Babylon", SiteId = 1103 };
            other.Save();
            // Save assigns the new row's id.
            Assert.NotEqual(0, other.Id);

            // Babylon, on site 1103, stays out; the towns come back in name order.
            Assert.Equal(new[] { "Huntington", "Oyster Bay" }, MarketSnapshotTown.List(1102).Select(t => t.TownName));
        }

        [Fact]
        public void AdminGridsPageOrderAndFlagEditableRowsAndListIdsByName()
        {
            // The names C-1, A-2 and B-3 make name order differ from price order.
            var cheap = Make(1104, "Eta", 100m, name: "C-1");
            var mid = Make(1104, "Eta", 200m, name: "A-2");
            var dear = Make(1104, "Eta", 300m, name: "B-3");
            dear.ShowOnline = false;
            dear.Save(1104);
            // mid gets a PingFM posting, which PostedToPingFM reports below.
            new PostedToSocialNetwork { ListingId = mid.Id, SiteId = 1104, SocialNetwork = SocialNetworks.PingFM }.Save();
            // Editable means a price of at least 200, which covers mid and dear.
            string canEdit = "(ListingPricingListPrice@GreaterThanOrEqualTo@200)";
            var byPrice = new List<OrderByStruct> { new OrderByStruct("ListingPricingListPrice", OrderDirection.Ascending) };

            // Page 1 with size 2 in ascending price holds only dear, after cheap and mid on page
            // 0. TotalCount is 3, hidden dear included.
            var page = Listing.AdminListSearchResults(null, Site(1104), canEdit, byPrice, 1, 2, 1104, false);
            Assert.Equal(3, page.TotalCount);
            // CountListingByCriteria leaves out the hidden listing, giving 2.
            Assert.Equal(2, Listing.CountListingByCriteria(null, Site(1104), 1104));
            Assert.Equal(new[] { dear.Id }, ((List<AdminListSearchResultsModel>)page.DataSource).Select(r => r.Id));
            // With the last flag true, editable rows come first and keep price order among
            // themselves: mid, dear, then cheap.
            var rows = (List<AdminListSearchResultsModel>)Listing.AdminListSearchResults(null, Site(1104), canEdit, byPrice, 0, 3, 1104, true).DataSource;
            Assert.Equal(new[] { mid.Id, dear.Id, cheap.Id }, rows.Select(r => r.Id));
            Assert.Equal(new[] { true, true, false }, rows.Select(r => r.CanEdit));
            Assert.Equal(new[] { true, false, false }, rows.Select(r => r.PostedToPingFM));
            Assert.Equal(new[] { "Eta", "House" }, new[] { rows[0].ListingPropertyAddressCity, rows[0].PropertyTypeName });

            // GetListingIds leaves out hidden dear and orders by name: A-2, then C-1.
            Assert.Equal(new[] { "A-2", "C-1" }, Listing.GetListingIds(Site(1104), 1104).Cast<object>().Select(r => Get(r, "ListingName")));
            // With true and the extra criteria, the listing that matches it, mid, comes before
            // cheap.
            Assert.Equal(new object[] { mid.Id, cheap.Id }, Listing.GetListingIds(Site(1104), 1104, true, "(ListingName@Equal@A-2)").Cast<object>().Select(r => Get(r, "ListingID")));
            Assert.True(Listing.CanEditListing(mid.Id, canEdit, 1104));
            Assert.False(Listing.CanEditListing(cheap.Id, canEdit, 1104));
            // Being hidden does not stop dear from being editable; the wrong site id 1105 makes
            // mid uneditable.
            Assert.True(Listing.CanEditListing(dear.Id, canEdit, 1104));
            Assert.False(Listing.CanEditListing(mid.Id, canEdit, 1105));
        }

        [Fact]
        public void AdminListSearchResultsCDDCLeavesOutHiddenListingsAndPutsEditableFirst()
        {
            var low = Make(1105, "Zeta", 100m);
            var high = Make(1105, "Zeta", 200m);
            var hidden = Make(1105, "Zeta", 300m);
            hidden.ShowOnline = false;
            hidden.Save(1105);

            // Hidden is left out, so TotalCount is 2. The editable low listing comes first,
            // despite descending price order, and high follows.
            var page = Listing.AdminListSearchResultsCDDC(null, Site(1105), "(ListingPricingListPrice@LessThanOrEqualTo@100)", null, 0, 5, 1105, "ListingPricingListPrice Descending");
            var rows = (List<AdminListSearchResultsCDDCModel>)page.DataSource;
            Assert.Equal(2, page.TotalCount);
            Assert.Equal(new[] { low.Id, high.Id }, rows.Select(r => r.Id));
            Assert.Equal(new[] { true, false }, rows.Select(r => r.CanEdit));
        }

        [Fact]
        public void InsertNamesTheListingAndSaveChangeStatusAndDeleteKeepItsRows()
        {
            var listing = Make(1106, "Theta", 100m);
            Assert.NotEqual(0, listing.Id);
            // Insert gives the listing its id and, having no name, the id as ListingName.
            Assert.Equal(listing.Id.ToString(), listing.ListingName);
            int propertyId = listing.PropertyId;
            // a property row with no pet fee period
            new Factory().FactoryContext.ExecuteCommand("UPDATE dbo.Properties SET AP_PAF_CurrencyPeriod = NULL WHERE PropertyID = {0}", propertyId);
            new Factory().Dispose();

            var loaded = Listing.GetByListingId(listing.Id);
            Assert.Equal("Theta", loaded.Property.Address.City);
            loaded.ListingPricingListPrice = 150m;
            loaded.Save(1106);
            loaded.UpdatedComputedFields();
            // ChangeStatus answers true for a listing of the site and false for id -1, and the
            // false case leaves the listing row count unchanged.
            Assert.True(Listing.ChangeStatus(1106, listing.Id, ListingStatus.Sold));
            int count = new Factory().FactoryContext.Listings.Count();
            Assert.False(Listing.ChangeStatus(1106, -1, ListingStatus.Sold));
            Assert.Equal(count, new Factory().FactoryContext.Listings.Count());
            new Factory().Dispose();
            var again = Listing.GetByListingId(listing.Id);
            Assert.Equal(ListingStatus.Sold, again.Status);
            Assert.Equal(150m, again.ListingPricingListPrice);

            // The database routines answer 0 on the stand-in: no duplicate is made and no delete log written.
            Assert.Equal(0, Listing.DuplicateListing(listing.Id, 1106));
            Assert.Equal(0, Listing.DeleteListing(listing.Id));
#pragma warning disable 612
            Listing.Delete(listing.Id);
#pragma warning restore 612
            new Factory().Dispose();
            var context = new Factory().FactoryContext;
            Assert.False(context.Listings.Any(l => l.Id == listing.Id));
            Assert.False(context.Properties.Any(p => p.Id == propertyId));
        }

        [Fact]
        public void SaveGivesANewEnhancedListingTheIdAsWebIdAndDropsItWhenItOnlyRepeatsTheName()
        {
            var kept = new Listing { SiteId = 1107, ListingSource = ListingSource.Administration, Property = new Property() };
            // An enhanced listing hidden online is kept and gets the listing id as its WebId.
            kept.EnhancedListings.Add(new EnhancedListing { SiteId = 1107, ShowListingOnline = false });
            Listing.Insert(kept, 1107);
            var dropped = new Listing { SiteId = 1107, ListingSource = ListingSource.Administration, Property = new Property() };
            // An enhanced listing that only shows online leaves no enhanced row for its listing.
            dropped.EnhancedListings.Add(new EnhancedListing { SiteId = 1107, ShowListingOnline = true });
            Listing.Insert(dropped, 1107);
            new Factory().Dispose();

            var context = new Factory().FactoryContext;
            Assert.Equal(kept.Id.ToString(), context.EnhancedListings.Single(e => e.ListingId == kept.Id).WebId);
            Assert.False(context.EnhancedListings.Any(e => e.ListingId == dropped.Id));
        }

        [Fact]
        public void PicturesAreHiddenAndRemovedByListingMediaId()
        {
            var listing = new Listing { SiteId = 1108, ListingSource = ListingSource.Administration, Property = new Property() };
            foreach (var file in new[] { "a.jpg", "b.jpg" })
                listing.ListingMedias.Add(new ListingMedia { ShowOnline = true, Media = new Media { MediaFileName = file, MediaType = MediaType.Picture } });
            Listing.Insert(listing, 1108);
            // The media ids are read after Insert, which stores the pictures along with the
            // listing.
            long first = listing.ListingMedias[0].Id, second = listing.ListingMedias[1].Id;

            Assert.True(listing.ChangePictureVisibilty(first, false));
            // An unknown media id answers false.
            Assert.False(listing.ChangePictureVisibilty(-1, false));
            Assert.True(listing.RemovePicture(second));
            new Factory().Dispose();
            var medias = new Factory().FactoryContext.ListingMedias.Where(m => m.ListingId == listing.Id).ToList();
            // The removed second picture is gone, and the first remains hidden.
            Assert.Equal(first, medias.Single().Id);
            Assert.False(medias[0].ShowOnline);
        }

        [Fact]
        public void UpdateListingCoordinatesCallsTheProcedureWithTheListingAndPoint()
        {
            var log = new System.IO.StringWriter();
            // A StringWriter attached as the context's log captures the SQL of the procedure call;
            // the log is reset to null afterwards.
            new Factory().FactoryContext.Log = log;
            Listing.UpdateListingCoordinates(1109, 40.5, -73.25);
            new Factory().FactoryContext.Log = null;
            Assert.Contains("Util_UpdateListingCoordinates", log.ToString());
            // The log shows parameter values in brackets, such as the listing id 1109 and the
            // latitude 40.5.
            Assert.Contains("[1109]", log.ToString());
            Assert.Contains("[40.5]", log.ToString());
        }

        [Fact]
        public void ListingDuplicatesAreRecordedRenamedFoundAndDeletedPerOffice()
        {
            var first = new ListingDuplicate { ListingName = "MLS-1", OfficeId = 1110, MlsId = 3, OriginalListingId = 11 };
            ListingDuplicate.SaveOrUpdate(first);
            // Office 1110, MLS 3 and original listing 11 match the first record, so it is renamed
            // MLS-1b. Original listing 12 matches none, so MLS-2 is added.
            ListingDuplicate.SaveChanges("MLS-1b", 1110, 3, 11);
            ListingDuplicate.SaveChanges("MLS-2", 1110, 3, 12);
            ListingDuplicate.SaveOrUpdate(new ListingDuplicate { ListingName = "MLS-9", OfficeId = 1111, MlsId = 3, OriginalListingId = 11 });
            new Factory().Dispose();

            Assert.Equal(new[] { "MLS-1b", "MLS-2" }, ListingDuplicate.AllDuplicatesByOfficeId(1110).OrderBy(d => d.ListingName).Select(d => d.ListingName));
            Assert.Equal(first.Id, ListingDuplicate.GetDuplicateOrNew(1110, "MLS-1b").Id);
            // Office 1111 has no MLS-1b, so a new record with Id 0 comes back.
            Assert.Equal(0, ListingDuplicate.GetDuplicateOrNew(1111, "MLS-1b").Id);
            ListingDuplicate.DeleteListingDuplicate(first.Id);
            // The overload by original listing id finds office 1111's MLS-9, which Delete then
            // removes.
            Assert.True(ListingDuplicate.Delete(ListingDuplicate.GetDuplicateOrNew(1111, 11)));
            new Factory().Dispose();
            // After both deletes, only MLS-2 is left among these offices.
            Assert.Equal(new[] { "MLS-2" }, ListingDuplicate.AllDuplicates().Where(d => d.OfficeId >= 1110).Select(d => d.ListingName));
        }

        [Fact]
        public void CraigslistAndSocialPostingsKeepOneRowPerListing()
        {
            var listing = Make(1112, "Iota");
            var post = new ListingCraiglist { ListingID = listing.Id, Active = true, Url = "http://a" };
            ListingCraiglist.Save(post);
            post.Url = "http://b";
            // Saving the same post again keeps one row, with the last url.
            ListingCraiglist.Save(post);
            // No participants on the stand-in (ParticipantIdsConcat answers NULL): no POC is looked up.
            Assert.Equal("", ListingCraiglist.Email(listing.Id, 1112));

            var posted = new PostedToSocialNetwork { ListingId = listing.Id, SiteId = 1112, SocialNetwork = SocialNetworks.PingFM };
            posted.Save();
            DateTime before = posted.DatePosted;
            // The pause lets the second posting's date be later than the first one's.
            System.Threading.Thread.Sleep(20);
            // A second PingFM posting for the same listing leaves one row whose DatePosted is
            // later than the first.
            new PostedToSocialNetwork { ListingId = listing.Id, SiteId = 1112, SocialNetwork = SocialNetworks.PingFM }.Save();
            new Factory().Dispose();

            var context = new Factory().FactoryContext;
            Assert.Equal("http://b", context.ListingCraiglists.Single(c => c.ListingID == listing.Id).Url);
            Assert.True(context.PostedToSocialNetworks.Single(p => p.ListingId == listing.Id).DatePosted > before);
        }
    }
}
