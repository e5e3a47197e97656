/*
 * Tests the feed builders of Listing and the stored Feed record. Each fact inserts its own
 * listings under a site id that no other fact uses, then asks a feed for that site. Because of
 * this, rows left in the database by earlier facts never reach the feed being checked. Helpers
 * build listings, offices and agents and insert the listings. The facts then pick single feed
 * elements by a value that tells them apart and compare the text of chosen fields.
 */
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
        /// <summary>
        /// Builds an active, administration-sourced listing priced 500000 with a NY 11201 address
        /// in the given city and inserts it under siteId. For example, city "Queens" gives
        /// CompleteAddress "1 Main St, Queens", and the feeds build titles and links from that
        /// address.
        /// </summary>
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
            // set runs before Insert, so the office, agent, status, media and building the test
            // chooses are part of the first insert.
            set?.Invoke(listing);
            Listing.Insert(listing, siteId);
            return listing;
        }

        /// <summary>
        /// Saves the office at once with one physical address on Water St; the NY State offices
        /// feed reads address1 from it.
        /// </summary>
        static Office NewOffice(string name)
        {
            var office = new Office { OfficeCorporateName = name };
            office.OfficeAddresses.Add(new OfficeAddress { Address = new Address { StreetName = "Water St", City = "Brooklyn", StateOrProvince = "NY", Zip = "11201", AddressCategory = AddressType.Physical } });
            Office.SaveOrUpdate(office);
            return office;
        }

        static Member NewAgent(int siteId, string firstName, Office office)
        {
            var contactable = new ContactablePerson { SiteId = siteId };
            contactable.PersonEmails.Add(new PersonEmail { Email = new Email { EmailAddres = firstName + "@harbor.com", EmailType = EmailType.Office, ShowOnline = true } });
            var person = new Person { FirstName = firstName, LastName = "Stone" };
            person.ContactablePerson.Add(contactable);
            return new Member { Person = person, Office = office, MLSKey = "K-" + firstName };
        }

        // Two listings of the site: a Brooklyn condo for sale with a building, 3 beds and an agent of
        // an office, and a Queens co-op for rent with a building, pets allowed and no agent.
        static List<Listing> TwoListings(int siteId)
        {
            // The office name carries the site id, so the expected brokerage names read like
            // "Harbor Realty 1210".
            var office = NewOffice("Harbor Realty " + siteId);
            return new List<Listing>
            {
                NewListing(siteId, "Brooklyn", "Condo", set: l =>
                {
                    l.Office = office; l.ListingMember = NewAgent(siteId, "Ann", office);
                    // Three beds, two baths, year 1990 and one fireplace become Bedrooms 3,
                    // Fireplace Yes and YearBuilt 1990 in the feeds.
                    l.ListingDatesListDateTime = new DateTime(2024, 5, 1); l.Property.TotalBeds = 3; l.Property.TotalBaths = 2; l.Property.Building = new Building { YearBuild = 1990, InteriorFireplaceNumber = 1 };
                }),
                NewListing(siteId, "Queens", "Coop", "ForRent", l =>
                {
                    // Pending status, rent type and pets allowed make this co-op the rental with a
                    // pets amenity. It has no agent, so the agent fields come out missing or
                    // empty.
                    l.Status = ListingStatus.Pending; l.Property.AreAnimalsPermitted = true; l.Property.Building = new Building { YearBuild = 2005 };
                })
            };
        }

        /// <summary>
        /// Returns the only element that matches which; Assert.Single fails the fact on zero or
        /// several matches.
        /// </summary>
        static XElement Of(List<XElement> feed, Func<XElement, bool> which) => Assert.Single(feed.Where(which));

        /// <summary>
        /// Reads a property by name through reflection, for rows whose type the test does not name.
        /// A name that does not exist ends in an exception.
        /// </summary>
        static object Field(object record, string name) => record.GetType().GetProperty(name).GetValue(record);

        /// <summary>
        /// A picture with the given order and online flag; main sets IsMainPicture, and MediaUrl
        /// "p" plus the order keeps the rows apart.
        /// </summary>
        static ListingMedia Picture(int order, bool shown, bool main = false) =>
            new ListingMedia { ListingMediaOrder = order, ShowOnline = shown, Media = new Media { MediaType = MediaType.Picture, IsMainPicture = main, MediaUrl = "p" + order } };

        /// <summary>
        /// Flattens a property element to type|title|city|price, for example "Luxury Condo|Luxury
        /// Condo, Brooklyn, NY, 11201|Brooklyn|500000", so that whole feeds can be compared as
        /// sorted strings.
        /// </summary>
        static string Property(XElement p) => string.Join("|", p.Element("type").Value, p.Element("title").Value, p.Element("address").Element("city").Value, p.Element("price").Value);

        [Fact]
        public void SiteMapFeedListsTheShownListingsOfTheSite()
        {
            var a = NewListing(1200, "Brooklyn", "Condo");
            var b = NewListing(1200, "Queens", "Coop");
            // The hidden listing, and the listing on site 1299, must both stay out of the 1200
            // site map.
            NewListing(1200, "Bronx", "Condo", set: l => l.ShowOnline = false);
            NewListing(1299, "Harlem", "Condo");
            // The url delegate gets the listing name, so each loc reads /property/ plus that name.
            // Sorting the feed side removes any dependence on feed order.
            var urls = Listing.SiteMapFeed(null, 1200, (name, address) => "/property/" + name);
            Assert.Equal(new[] { "/property/" + a.ListingName, "/property/" + b.ListingName }, urls.Select(u => (string)u.Element("loc")).OrderBy(s => s));
        }

        [Fact]
        public void RssFeedItemsAndTheirMainPicture()
        {
            // Order 1 is hidden, so the lowest shown order, 2, is expected as the enclosure, even
            // though order 3 was added first.
            var a = NewListing(1201, "Brooklyn", "Condo", set: l => { l.ListingMedias.Add(Picture(1, false)); l.ListingMedias.Add(Picture(3, true)); l.ListingMedias.Add(Picture(2, true)); });
            // Order 5 is flagged as the main picture and is expected over the shown order 1.
            var b = NewListing(1201, "Queens", "Coop", set: l => { l.ListingMedias.Add(Picture(1, true)); l.ListingMedias.Add(Picture(5, true, true)); });
            var items = Listing.RssFeed(null, 1201, s => s, id => "http://site" + id, s => s);
            Assert.Equal(2, items.Count);
            var item = Of(items, i => ((string)i.Element("title")).StartsWith("1 Main St, Brooklyn"));
            Assert.Equal("1 Main St, Brooklyn | MLS# " + a.ListingName, (string)item.Element("title"));
            // The link is the site url, then /property/, the listing name, and the complete
            // address with ", " and spaces turned into "-". For example, "1 Main St, Brooklyn"
            // gives "1-Main-St-Brooklyn".
            Assert.Equal("http://site1201/property/" + a.ListingName + "/1-Main-St-Brooklyn", (string)item.Element("link"));
            Assert.Equal((string)item.Element("title"), (string)item.Element("Description"));
            // The enclosure url ends with the MediaId of the picture that was chosen.
            Assert.Equal("http://files.test/Media/Image/" + a.ListingMedias.Single(m => m.ListingMediaOrder == 2).MediaId, (string)item.Element("enclosure").Attribute("url"));
            var other = Of(items, i => ((string)i.Element("title")).StartsWith("1 Main St, Queens"));
            Assert.Equal("http://files.test/Media/Image/" + b.ListingMedias.Single(m => m.ListingMediaOrder == 5).MediaId, (string)other.Element("enclosure").Attribute("url"));
        }

        // The property elements of LuxuryHomesFeed and the three-argument RssFeed; their picture
        // list is a nested query, which LINQ to SQL on Mono materializes wrongly, so these listings
        // have no pictures.
        [Fact]
        public void LuxuryHomesFeedAndRssFeedProperties()
        {
            NewListing(1202, "Brooklyn", "Condo");
            NewListing(1202, "Queens", "Coop");
            // The type delegate decorates the subtype name. "Luxury Condo" is the type and starts
            // the title, followed by city, state and zip; the price element holds 500000.
            Assert.Equal(new[] { "Luxury Condo|Luxury Condo, Brooklyn, NY, 11201|Brooklyn|500000", "Luxury Coop|Luxury Coop, Queens, NY, 11201|Queens|500000" },
                Listing.LuxuryHomesFeed(null, 1202, s => "Luxury " + s).Select(Property).OrderBy(s => s));
            // ToUpper shows that the three-argument RssFeed also passes the subtype through its
            // delegate into both type and title.
            Assert.Equal(new[] { "CONDO|CONDO, Brooklyn, NY, 11201|Brooklyn|500000", "COOP|COOP, Queens, NY, 11201|Queens|500000" },
                Listing.RssFeed(null, 1202, s => s.ToUpper()).Select(Property).OrderBy(s => s));
        }

        [Fact]
        public void NYStateOfficesFeed()
        {
            var office = NewOffice("Harbor Realty");
            NewListing(1203, "Brooklyn", "Condo", set: l => l.Office = office);
            // Two listings of one office must yield a single office row.
            NewListing(1203, "Queens", "Coop", set: l => l.Office = office);
            // The result is walked as a non-generic IEnumerable because its element type is not
            // named here; its fields are read with Field.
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
            // b's list date is tomorrow, so b is expected before a in the newest-first order.
            var b = NewListing(1204, "Queens", "Coop", set: l => l.ListingDatesListDateTime = DateTime.Now.AddDays(1));
            var old = NewListing(1204, "Bronx", "Condo");
            // old is moved 30 days back, which puts it outside the window of 7 passed below.
            old.LastModified = DateTime.Now.AddDays(-30);
            // Writes old's backdated LastModified before the feed query runs.
            Factory.SubmitChanges();
            var feed = Listing.ListRssFeed(null, null, null, 1204, null, null, 7);
            Assert.Equal(2, feed.TotalCount);
            // Only a and b remain, so TotalCount is 2, and the order is b, then a.
            Assert.Equal(new[] { b.Id, a.Id }, ((List<ListRssFeedModel>)feed.DataSource).Select(m => m.ListingId));
        }

        [Fact]
        public void StoredFeedContent()
        {
            new Feed { SiteId = 1205, FeedType = FeedType.Trulia }.SaveOrUpdate();
            // A feed saved without content is not returned by the lookup.
            Assert.Null(Feed.GetFeedBySiteIdFeedType(1205, FeedType.Trulia));
            var feed = new Feed { SiteId = 1205, FeedType = FeedType.Trulia, FeedContent = "<a/>" };
            // Saving the same object twice updates one row: List holds a single row for site 1205,
            // and that row has the later content "<b/>".
            feed.SaveOrUpdate();
            feed.FeedContent = "<b/>";
            feed.SaveOrUpdate();
            // A Factory is disposed before the read-backs, as in the other facts that read stored
            // rows.
            new Factory().Dispose();
            Assert.Equal("<b/>", Feed.GetFeedBySiteIdFeedType(1205, FeedType.Trulia).FeedContent);
            Assert.Null(Feed.GetFeedBySiteIdFeedType(1205, FeedType.Zillow));
            Assert.Single(Feed.List(), f => f.SiteId == 1205);
        }

        [Fact]
        public void ZillowFeed()
        {
            TwoListings(1210);
            var feed = Listing.ZillowFeed(null, 1210, s => s, s => s, true);
            Assert.Equal(2, feed.Count);
            // Zillow's PropertyType element carries the subtype name, and the title is subtype,
            // city, state and zip.
            var condo = Of(feed, e => (string)e.Element("PropertyType") == "Condo");
            Assert.Equal("Condo, Brooklyn, NY, 11201", (string)condo.Element("Title"));
            Assert.Equal("3", (string)condo.Element("Bedrooms"));
            // Fireplace reads Yes for a building with InteriorFireplaceNumber 1.
            Assert.Equal("Yes", (string)condo.Element("Fireplace"));
            Assert.Equal("Ann", (string)condo.Element("FirstName"));
            Assert.Equal("Harbor Realty 1210", (string)condo.Element("BrokerageName"));
            var coop = Of(feed, e => (string)e.Element("PropertyType") == "Coop");
            // The co-op has no bed count, so Bedrooms is "0". It has no agent, so the FirstName
            // element is absent.
            Assert.Equal("0", (string)coop.Element("Bedrooms"));
            Assert.Null(coop.Element("FirstName"));
        }

        [Fact]
        public void TruliaFeed()
        {
            TwoListings(1211);
            var feed = Listing.TruliaFeed(null, 1211, s => s, s => s);
            var condo = Of(feed, e => (string)e.Element("property-type") == "condo");
            // A sale listing comes out with status "for sale", type "new home", and an empty
            // rental-terms element.
            Assert.Equal(new[] { "for sale", "new home", "Condo, Brooklyn, NY, 11201" }, new[] { "status", "type", "title" }.Select(n => (string)condo.Element(n)));
            Assert.Empty(condo.Element("rental-terms").Elements());
            Assert.Equal("Ann Stone", (string)condo.Element("agent-name"));
            Assert.Equal("Harbor Realty 1211", (string)condo.Element("office-name"));
            var coop = Of(feed, e => (string)e.Element("property-type") == "coop");
            // Pending status and the rent type give "pending" and "rental"; pets allowed becomes
            // pet-other-allowed Yes.
            Assert.Equal(new[] { "pending", "rental" }, new[] { "status", "type" }.Select(n => (string)coop.Element(n)));
            Assert.Equal("Yes", (string)coop.Element("rental-terms").Element("pets").Element("pet-other-allowed"));
        }

        [Fact]
        public void StreetEasyFeed()
        {
            // Index 1 is the Queens co-op rental.
            var rental = TwoListings(1212)[1];
            // This open house ended three days ago; the next one starts in two days and has no end
            // date.
            rental.ListingEvents.Add(new ListingEvent { Event = new Event { Type = EventType.OpenHouse, StartDate = DateTime.Today.AddDays(-3), EndDate = DateTime.Today.AddDays(-3) } });
            rental.ListingEvents.Add(new ListingEvent { Event = new Event { Type = EventType.OpenHouse, StartDate = DateTime.Today.AddDays(2) } });
            // Saving under site 1212 stores the added events before the feed is read.
            rental.Save(1212);
            var feed = Listing.StreetEasyFeed(null, 1212);
            // Each element is reduced to type|status|amenity names. The sale has no amenities, and
            // the rental has only pets.
            Assert.Equal(new[] { "rental|Pending|pets", "sale|Active|" },
                feed.Select(e => e.Element("type").Value + "|" + e.Element("status").Value + "|" + string.Join(",", e.Element("amenities").Elements().Select(a => a.Name.LocalName))).OrderBy(s => s));
            var openHouse = Of(feed, e => e.Element("type").Value == "rental").Element("openHouse");
            // Only the future open house is expected, with startsAt as yyyy-MM-dd and no endsAt
            // attribute.
            Assert.Equal(new[] { DateTime.Today.AddDays(2).ToString("yyyy-MM-dd"), null }, new[] { (string)openHouse.Attribute("startsAt"), (string)openHouse.Attribute("endsAt") });
        }

        [Fact]
        public void FireIslandFeed()
        {
            TwoListings(1213);
            var feed = Listing.FireIslandFeed(null, 1213, s => s, s => s, false);
            var condo = Of(feed, e => (string)e.Element("PropertyType") == "Condo");
            Assert.Equal("Condo, Brooklyn, NY, 11201", (string)condo.Element("Title"));
            // YearBuilt comes from the building's YearBuild of 1990.
            Assert.Equal("1990", (string)condo.Element("YearBuilt"));
            Assert.Equal("Ann", (string)condo.Element("FirstName"));
            Assert.Equal("Harbor Realty 1213", (string)condo.Element("BrokerageName"));
            Assert.Equal("Coop", (string)Of(feed, e => (string)e.Element("PropertyType") == "Coop").Element("PropertyType"));
        }

        [Fact]
        public void LibertyRentalFeed()
        {
            var office = NewOffice("Liberty " + 1214);
            // Ann is the listing agent here, while the Hoboken listing below has only Bob as
            // co-listing agent.
            NewListing(1214, "JC Heights", "Condo", "ForRent", l => { l.Office = office; l.ListingMember = NewAgent(1214, "Ann", office); l.Property.Building = new Building(); });
            NewListing(1214, "Hoboken", "Coop", "ForRent", l => { l.Office = office; l.CoListingMember = NewAgent(1214, "Bob", office); l.Property.Building = new Building(); });
            var feed = Listing.LibertyRentalFeed(null, 1214, s => s, s => s);
            // The City element reads "Jersey City" for the listing whose city is "JC Heights",
            // while the Headline keeps the raw city.
            var condo = Of(feed, e => (string)e.Element("City") == "Jersey City");
            Assert.Equal("Condo, JC Heights, NY, 11201", (string)condo.Element("Headline"));
            Assert.Equal(new[] { "Ann Stone", "Ann@harbor.com", "Liberty 1214" }, new[] { "Name", "EmailAddress", "OfficeName" }.Select(n => (string)condo.Element(n)));
            // With no listing agent, the Name element is filled from the co-listing agent, Bob.
            Assert.Equal("Bob Stone", (string)Of(feed, e => (string)e.Element("City") == "Hoboken").Element("Name"));
        }

        [Fact]
        public void GoogleRealEstateFeed()
        {
            TwoListings(1215);
            var rows = Listing.GoogleRealEstateFeed(null, 1215);
            var condo = Assert.Single(rows, r => r.PropertyType == "Condo");
            // The city is given with its state; Description joins beds and baths, each followed by
            // a comma; and ForSale becomes "For Sale".
            Assert.Equal(new[] { "Brooklyn, NY", "3 beds,2 baths,", "For Sale" }, new[] { condo.CityName, condo.Description, condo.ListingType });
            // The keywords are joined with semicolons: listing type, subtype with listing type,
            // then beds, baths and subtype phrases, each "in Brooklyn, NY".
            Assert.Equal("For Sale;Condo For Sale;3 beds For Sale in Brooklyn, NY;2 baths For Sale in Brooklyn, NY;Condo For Sale in Brooklyn, NY", condo.ContextualKeywords);
            // The subtype "Coop" appears as "Co-Op", and ForRent becomes "For Rent".
            Assert.Equal("For Rent", Assert.Single(rows, r => r.PropertyType == "Co-Op").ListingType);
        }

        [Fact]
        public void XpressdocsFeed()
        {
            var listings = TwoListings(1216);
            // Marks the co-op sold before the feed is built, so its url takes the "sold" segment
            // passed below.
            Listing.ChangeStatus(1216, listings[1].Id, ListingStatus.Sold);
            var feed = Listing.XpressdocsFeed(null, 1216, s => s, id => "http://site" + id, "sold");
            var condo = Of(feed, e => (string)e.Element("Location").Element("City") == "Brooklyn");
            Assert.Equal("http://site1216/property/" + listings[0].ListingName, (string)condo.Element("ListingDetails").Element("ListingUrl"));
            // BasicDetails children in order: type, title, beds, baths and year built.
            Assert.Equal(new[] { "Condo", "Condo, Brooklyn, NY, 11201", "3", "2", "1990" }, condo.Element("BasicDetails").Elements().Select(e => e.Value));
            Assert.Equal(new[] { "Ann", "Stone", "K-Ann", "Ann@harbor.com" }, new[] { "FirstName", "LastName", "UserID", "EmailAddress" }.Select(n => (string)condo.Element("Agent").Element(n)));
            Assert.Equal("Harbor Realty 1216", (string)condo.Element("Office").Element("BrokerageName"));
            var coop = Of(feed, e => (string)e.Element("Location").Element("City") == "Queens");
            Assert.Equal("http://site1216/sold/" + listings[1].ListingName, (string)coop.Element("ListingDetails").Element("ListingUrl"));
            // Without an agent, the co-op still has an Agent FirstName element, holding an empty
            // string.
            Assert.Equal("", (string)coop.Element("Agent").Element("FirstName"));
        }

        [Fact]
        public void NYStateListingsFeed()
        {
            var listings = TwoListings(1217);
            // The agent's office id is passed as a string; agent_id is filled only for agents of
            // that office.
            var rows = ((System.Collections.IEnumerable)Listing.NYState_ListingsFeed(null, 1217, listings[0].ListingMember.OfficeId.ToString(), "yyyy-MM-dd")).Cast<object>().ToList();
            // The open-house fields rest on the data context's OpenHouse functions, NULL on the stand-in.
            Assert.Equal(new[] { "100|" + listings[0].ListingMemberId + "|540|9999|2024-05-01||", "240||400|9999|||" },
                rows.Select(r => string.Join("|", new[] { "status", "agent_id", "prop_type", "style", "list_date", "open_house_start", "open_house_time" }.Select(n => Field(r, n)))).OrderBy(s => s));
            // another office whose id holds the agent's office id
            var other = ((System.Collections.IEnumerable)Listing.NYState_ListingsFeed(null, 1217, "9" + listings[0].ListingMember.OfficeId, "yyyy-MM-dd")).Cast<object>();
            // Prefixing 9 makes an office id that contains the agent's own digits. agent_id stays
            // empty for every row, so the office must match as a whole id.
            Assert.All(other, r => Assert.Equal("", Field(r, "agent_id")));
        }
    }
}
