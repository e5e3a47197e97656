using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ralmeVio.Data.Entities;
using ralmeVio.DataCore;
using Xunit;

namespace ralmeVio.Data.Tests
{
    public class FeedTests : IClassFixture<StandInDatabase>
    {
        static Listing NewListing(int siteId, string city, string subType, string type = "ForSale", Action<Listing> set = null)
        {
            var listing = new Listing
            {
                ListingSource = ListingSource.Administration, SiteId = siteId, Status = ListingStatus.Active, ListingPricingListPrice = 500000m,
                Property = new Property
                {
                    Address = new Address { City = city, StateOrProvince = "NY", Zip = "11201", CompleteAddress = "1 Main St, " + city },
                    PropertyType = new PropertyType { Name = type }, PropertySubType = new PropertySubType { Name = subType }
                }
            };
            set?.Invoke(listing);
            Listing.Insert(listing, siteId);
            return listing;
        }

        static Office NewOffice(string name)
        {
            var office = new Office { OfficeCorporateName = name };
            office.OfficeAddresses.Add(new OfficeAddress { Address = new Address { StreetName = "Water St", City = "Brooklyn", StateOrProvince = "NY", Zip = "11201", AddressCategory = AddressType.Physical } });
            Office.SaveOrUpdate(office);
            return office;
        }

        static XElement Of(List<XElement> feed, Func<XElement, bool> which) => Assert.Single(feed.Where(which));

        static object Field(object record, string name) => record.GetType().GetProperty(name).GetValue(record);

        static ListingMedia Picture(int order, bool shown, bool main = false) =>
            new ListingMedia { ListingMediaOrder = order, ShowOnline = shown, Media = new Media { MediaType = MediaType.Picture, IsMainPicture = main, MediaUrl = "p" + order } };

        static string Property(XElement p) => string.Join("|", p.Element("type").Value, p.Element("title").Value, p.Element("address").Element("city").Value, p.Element("price").Value);

        [Fact]
        public void SiteMapFeedListsTheShownListingsOfTheSite()
        {
            var a = NewListing(1200, "Brooklyn", "Condo");
            var b = NewListing(1200, "Queens", "Coop");
            NewListing(1200, "Bronx", "Condo", set: l => l.ShowOnline = false);
            NewListing(1299, "Harlem", "Condo");
            var urls = Listing.SiteMapFeed(null, 1200, (name, address) => "/property/" + name);
            Assert.Equal(new[] { "/property/" + a.ListingName, "/property/" + b.ListingName }, urls.Select(u => (string)u.Element("loc")).OrderBy(s => s));
        }

        [Fact]
        public void RssFeedItemsAndTheirMainPicture()
        {
            var a = NewListing(1201, "Brooklyn", "Condo", set: l => { l.ListingMedias.Add(Picture(1, false)); l.ListingMedias.Add(Picture(3, true)); l.ListingMedias.Add(Picture(2, true)); });
            var b = NewListing(1201, "Queens", "Coop", set: l => { l.ListingMedias.Add(Picture(1, true)); l.ListingMedias.Add(Picture(5, true, true)); });
            var items = Listing.RssFeed(null, 1201, s => s, id => "http://site" + id, s => s);
            Assert.Equal(2, items.Count);
            var item = Of(items, i => ((string)i.Element("title")).StartsWith("1 Main St, Brooklyn"));
            Assert.Equal("1 Main St, Brooklyn | MLS# " + a.ListingName, (string)item.Element("title"));
            Assert.Equal("http://site1201/property/" + a.ListingName + "/1-Main-St-Brooklyn", (string)item.Element("link"));
            Assert.Equal((string)item.Element("title"), (string)item.Element("Description"));
            Assert.Equal("Media/Image/" + a.ListingMedias.Single(m => m.ListingMediaOrder == 2).MediaId, (string)item.Element("enclosure").Attribute("url"));
            var other = Of(items, i => ((string)i.Element("title")).StartsWith("1 Main St, Queens"));
            Assert.Equal("Media/Image/" + b.ListingMedias.Single(m => m.ListingMediaOrder == 5).MediaId, (string)other.Element("enclosure").Attribute("url"));
        }

        // The property elements of LuxuryHomesFeed and the three-argument RssFeed; their picture
        // list is a nested query, which LINQ to SQL on Mono materializes wrongly, so these listings
        // have no pictures.
        [Fact]
        public void LuxuryHomesFeedAndRssFeedProperties()
        {
            NewListing(1202, "Brooklyn", "Condo");
            NewListing(1202, "Queens", "Coop");
            Assert.Equal(new[] { "Luxury Condo|Luxury Condo, Brooklyn, NY, 11201|Brooklyn|500000", "Luxury Coop|Luxury Coop, Queens, NY, 11201|Queens|500000" },
                Listing.LuxuryHomesFeed(null, 1202, s => "Luxury " + s).Select(Property).OrderBy(s => s));
            Assert.Equal(new[] { "CONDO|CONDO, Brooklyn, NY, 11201|Brooklyn|500000", "COOP|COOP, Queens, NY, 11201|Queens|500000" },
                Listing.RssFeed(null, 1202, s => s.ToUpper()).Select(Property).OrderBy(s => s));
        }

        [Fact]
        public void NYStateOfficesFeed()
        {
            var office = NewOffice("Harbor Realty");
            NewListing(1203, "Brooklyn", "Condo", set: l => l.Office = office);
            NewListing(1203, "Queens", "Coop", set: l => l.Office = office);
            var rows = ((System.Collections.IEnumerable)Listing.NYState_OfficesFeed(null, 1203, s => s, id => "", id => "", "logo.png")).Cast<object>().ToList();
            var row = Assert.Single(rows);
            Assert.Equal("Harbor Realty", Field(row, "office_name"));
            Assert.Equal("Water St", Field(row, "address1"));
            Assert.Equal("logo.png", Field(row, "logo_url"));
        }

        [Fact]
        public void ListRssFeedKeepsRecentListingsNewestFirst()
        {
            var a = NewListing(1204, "Brooklyn", "Condo");
            var b = NewListing(1204, "Queens", "Coop", set: l => l.ListingDatesListDateTime = DateTime.Now.AddDays(1));
            var old = NewListing(1204, "Bronx", "Condo");
            old.LastModified = DateTime.Now.AddDays(-30);
            Factory.SubmitChanges();
            var feed = Listing.ListRssFeed(null, null, null, 1204, null, null, 7);
            Assert.Equal(2, feed.TotalCount);
            Assert.Equal(new[] { b.Id, a.Id }, ((List<ListRssFeedModel>)feed.DataSource).Select(m => m.ListingId));
        }

        [Fact]
        public void StoredFeedContent()
        {
            new Feed { SiteId = 1205, FeedType = FeedType.Trulia }.SaveOrUpdate();
            Assert.Null(Feed.GetFeedBySiteIdFeedType(1205, FeedType.Trulia));
            var feed = new Feed { SiteId = 1205, FeedType = FeedType.Trulia, FeedContent = "<a/>" };
            feed.SaveOrUpdate();
            feed.FeedContent = "<b/>";
            feed.SaveOrUpdate();
            new Factory().Dispose();
            Assert.Equal("<b/>", Feed.GetFeedBySiteIdFeedType(1205, FeedType.Trulia).FeedContent);
            Assert.Null(Feed.GetFeedBySiteIdFeedType(1205, FeedType.Zillow));
            Assert.Single(Feed.List(), f => f.SiteId == 1205);
        }
    }
}
