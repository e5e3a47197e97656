/*
 * Exercises the member-site and agent queries against seeded sites, each test using its own site
 * ids so their rows stay apart. Agent builds a full agent through the library's Save methods, and
 * the tests then read it back through directory lists, admin grids, XpressDocs sign-in data,
 * points of contact and URL rewrite dictionaries. User links come from MemberUser.SaveChanges,
 * which creates a row when given id 0 and updates the row whose id it is given. Some tests dispose
 * a Factory before reading back stored updates.
 */
using System.Collections.Generic;
using System.Linq;
using ralmeVio.Data.Entities;
using ralmeVio.DataCore;
using Xunit;

namespace ralmeVio.Data.Tests
{
    public class AgentTests : IClassFixture<StandInDatabase>
    {
        // An agent of a site: its person's contactable record on the site, then the member and its
        // MemberSite row, saved through the library's own Save methods.
        static MemberSite Agent(int siteId, string first, string last, Office office = null, bool onDirectory = true, string email = null, string mediaUrl = null, string cell = null, string mlsKey = null)
        {
            // Each optional argument adds its record only when given. The email and cell phone are
            // marked ShowOnline.
            var cp = new ContactablePerson { SiteId = siteId, Person = new Person { FirstName = first, LastName = last } };
            if (email != null) cp.PersonEmails.Add(new PersonEmail { Email = new Email { EmailAddres = email, EmailType = EmailType.Office, ShowOnline = true } });
            if (cell != null) cp.PersonPhones.Add(new PersonPhone { Phone = new Phone { LocalNumber = cell, PhoneType = PhoneType.Cell, ShowOnline = true } });
            if (mediaUrl != null) cp.Media = new Media { MediaUrl = mediaUrl };
            cp.Save();
            // The member reuses the Person saved with the contactable record, so both rows refer
            // to one person; the sold-tab and subsite flags are always false here.
            var ms = new MemberSite { SiteId = siteId, ShowOnAgentDirectory = onDirectory, ShowOnAgentSoldTab = false, HasAgentSubsite = false, Member = new Member { Person = cp.Person, Office = office, MLSKey = mlsKey } };
            MemberSite.SaveMemberSiteForGenerator(ms);
            return ms;
        }

        static Office NewOffice(string name)
        {
            var office = new Office { OfficeName = name };
            Office.SaveOrUpdate(office);
            return office;
        }

        /// <summary>
        /// Builds a directory agent with an office, a physical address, three phone types, a
        /// headshot and an MLS key, plus an agent kept off the directory, and links them to users
        /// 501 and 502.
        /// </summary>
        [Fact]
        public void XpressDocsSignInIsTheLoggedAgentsCardOrEmpty()
        {
            var office = new Office { OfficeName = "Main Office", BranchMLSCode = "BR-7" };
            office.OfficeAddresses.Add(new OfficeAddress { Address = new Address { StreetNumber = "12", StreetDirPrefix = "N", StreetName = "Water", StreetSuffix = "St", City = "Brooklyn", StateOrProvince = "NY", Zip = "11201", AddressCategory = AddressType.Physical } });
            Office.SaveOrUpdate(office);
            var ann = Agent(1300, "Ann", "Lee", office, email: "ann@x.com", mediaUrl: "ann.jpg", cell: "555-1", mlsKey: "MLS-9");
            // The card is read back from the context, and office and fax phones are added to it
            // before saving again.
            var annCard = new Factory().FactoryContext.ContactablePersons.Single(cp => cp.SiteId == 1300 && cp.Person.FirstName == "Ann");
            annCard.PersonPhones.Add(new PersonPhone { Phone = new Phone { LocalNumber = "555-2", PhoneType = PhoneType.Office1, ShowOnline = true } });
            annCard.PersonPhones.Add(new PersonPhone { Phone = new Phone { LocalNumber = "555-3", PhoneType = PhoneType.Fax, ShowOnline = true } });
            annCard.Save();
            var hidden = Agent(1300, "Bob", "Ray", onDirectory: false);
            MemberUser.SaveChanges(0, ann.MemberId, 1300, 501);
            MemberUser.SaveChanges(0, hidden.MemberId, 1300, 502);

            var signIn = MemberSite.GetXpressDocsSignIn(1300, 501, "Acme");
            // The expected order shows the mapping: the passed company, "Agent" as user type, the
            // MLS key as userid, the branch code as officeid, the cell phone as directphone,
            // Office1 as officephone, and the street parts joined with spaces.
            Assert.Equal(new[] { "Acme", "Agent", "Ann", "Lee", "Main Office", "MLS-9", "BR-7", "ann@x.com", "555-1", "555-2", "555-3", "12 N Water St", "Brooklyn", "NY", "11201", "ann.jpg" },
                new[] { signIn.company, signIn.usertype, signIn.firstname, signIn.lastname, signIn.officename, signIn.userid, signIn.officeid, signIn.email, signIn.directphone, signIn.officephone, signIn.fax,
                    signIn.officeaddress1, signIn.officecity, signIn.officestate, signIn.officezip, signIn.headshot_url });
            // A user whose agent is off the directory gets a result with no first name. The
            // unknown user 503 gets one with no company either.
            Assert.Null(MemberSite.GetXpressDocsSignIn(1300, 502, "Acme").firstname);
            Assert.Null(MemberSite.GetXpressDocsSignIn(1300, 503, "Acme").company);
        }

        [Fact]
        public void AgentDirectoryListsTheSitesAgents()
        {
            Agent(1310, "Zoe", "Hart", NewOffice("North"), email: "zoe@x.com", mediaUrl: "zoe.jpg", cell: "555-1");
            Agent(1310, "Adam", "Cole", email: "adam@x.com");
            Agent(1310, "Mia", "Fox", onDirectory: false);
            Agent(1311, "Other", "Site", email: "other@x.com");

            // Only directory agents of site 1310 are returned, Adam before Zoe. Mia is hidden, and
            // Other belongs to site 1311.
            Assert.Equal(new[] { "Adam", "Zoe" }, MemberSite.SiteMembers(1310).Select(a => a.FirstName));
            Assert.Equal("North", MemberSite.SiteMembers(1310).Last().OfficeName);

            var page = MemberSite.List(1, 2, 1310);
            // The expected total of 3 includes Mia, who is off the directory, while the page
            // itself holds one profile.
            Assert.Equal(3, page.TotalCount);
            Assert.Equal("Zoe Hart", ((List<AgentProfile>)page.DataSource).Single().Name);
            // MediaUrl.With leaves only Zoe, the one agent with a photo; her office email and cell
            // phone come through on the profile.
            var withPhoto = (List<AgentProfile>)MemberSite.List(null, null, null, 0, 10, 1310, MediaUrl.With).DataSource;
            Assert.Equal("zoe.jpg", withPhoto.Single().MediaUrl);
            Assert.Equal(new[] { "zoe@x.com", "555-1" }, new[] { withPhoto.Single().OfficeEmail, withPhoto.Single().CellPhone });

            // The order key is a property path on MemberSite. Descending last names give Hart,
            // Fox, Cole, and that list includes Mia.
            var byLast = new List<OrderByStruct> { new OrderByStruct("Member.Person.LastName", OrderDirection.Descending) };
            Assert.Equal(new[] { "Hart", "Fox", "Cole" }, MemberSite.ListMembers(null, null, byLast, 1310).Select(ms => ms.Member.Person.LastName));
            Assert.Equal(3, MemberSite.List(null, null, byLast, 1310).Count);
            // The emails come back comma-joined with no asserted order, so they are sorted before
            // comparing. Mia has no email and Other is on another site.
            Assert.Equal("adam@x.com,zoe@x.com", string.Join(",", MemberSite.GetAgentsEmails(1310).Split(',').OrderBy(e => e)));
        }

        [Fact]
        public void MemberNamesAndIdGetAnAllEntryOnlyWhenThereIsAChoice()
        {
            // With a single agent the list holds just that name; after a second agent it gains a
            // leading Id 0 "All" entry, three entries in all.
            Agent(1312, "Solo", "Agent");
            var names = MemberSite.ListMemberNamesAndId(null, null, null, 1312, true);
            Assert.Equal("Solo Agent", names.Cast<dynamic>().Single().Name);
            Agent(1312, "Second", "Agent");
            var withAll = MemberSite.ListMemberNamesAndId(null, null, null, 1312, true).Cast<object>().Select(o => o.ToString()).ToList();
            Assert.Equal("{ Id = 0, Name = All }", withAll[0]);
            Assert.Equal(3, withAll.Count);
        }

        [Fact]
        public void MemberSiteAndUserRecordsAreFoundAndUpdated()
        {
            var ms = Agent(1340, "Ida", "Moss");
            // Links user 777 to the member on site 1340; the returned value is the new MemberUser
            // row id.
            int userRow = MemberUser.SaveChanges(0, ms.MemberId, 1340, 777);
            Assert.Equal(ms.Id, MemberSite.GetByMemberIdSiteId(ms.MemberId, 1340).Id);
            Assert.Equal(ms.Id, MemberSite.GetByUserSiteId(777, 1340).Id);
            // Lookup is by user and site together, so the same user on site 1341 gives null.
            Assert.Null(MemberSite.GetByUserSiteId(777, 1341));
            Assert.Equal(ms.MemberId, MemberUser.GetMemberId(777));
            Assert.Equal(777, MemberUser.GetUserId(ms.MemberId, 1340));
            Assert.Equal(userRow, MemberUser.GetByMemberId(ms.MemberId, 1340).Id);

            // Passing the existing row id updates that row and returns the same id, moving the
            // link to user 778.
            Assert.Equal(userRow, MemberUser.SaveChanges(userRow, ms.MemberId, 1340, 778));
            MemberSite.UpdateWeight(ms.Id, 7);
            new Factory().Dispose();
            Assert.Equal(778, MemberUser.GetByMemberId(ms.MemberId).UserId);
            Assert.Equal(7, MemberSite.GetById(ms.Id).Weight);

            var alt = new AlternateMember { MemberId = ms.MemberId, AuxMemberId = 9, MlsKey = "A", AuxMlsKey = "B" };
            alt.Save();
            Assert.True(AlternateMember.ExistsAsAlternateForMemberId(ms.MemberId, 9));
            Assert.True(AlternateMember.ExistsAsMain(ms.MemberId));
            // ExistsAsMain holds for the main member id, not for the auxiliary id 9.
            Assert.False(AlternateMember.ExistsAsMain(9));
            Assert.Equal(alt.Id, AlternateMember.ListByMemberId(ms.MemberId).Single().Id);
            Assert.True(AlternateMember.Delete(AlternateMember.GetByMainAndAuxMemberId(ms.MemberId, 9)));
            Assert.Empty(AlternateMember.ListByMemberId(ms.MemberId));
        }

        [Fact]
        public void PointsOfContactOfASite()
        {
            var poc = new Poc { SiteId = 1320, UseAgents = true };
            poc.Save();
            // Two items with weights 3 and 9, each pointing at its own contactable person.
            foreach (var w in new[] { 3, 9 })
            {
                var cp = new ContactablePerson { SiteId = 1320, Person = new Person { FirstName = "Poc" + w } };
                cp.Save();
                new PocItem { Name = "Item" + w, Weight = w, PocId = poc.Id, ContactablePersonId = cp.Id }.Save();
            }
            Assert.Equal(poc.Id, Poc.GetPocBySiteId(1320).Id);
            Assert.Equal(2, PocItem.List(1320).TotalCount);
            var byWeight = new List<OrderByStruct> { new OrderByStruct("Weight", OrderDirection.Descending) };
            Assert.Equal(new[] { "Item9", "Item3" }, PocItem.ListForSiteId(1320, byWeight).Select(i => i.Name));

            var log = new System.IO.StringWriter();
            // The context's log captures the generated SQL. The call is expected to run the
            // SitePOCs procedure with site 1320 as its first input and two output parameters, and
            // to return nothing here.
            new Factory().FactoryContext.Log = log;
            Assert.Empty(MemberSite.SitePOCs(1320));
            // Detaching the log keeps later queries out of the writer.
            new Factory().FactoryContext.Log = null;
            Assert.Contains("exec [SitePOCs] @p0, @p1 OUT, @p2 OUT", log.ToString());
            Assert.Matches(@"@p0: Input \w+ \(.*\) \[1320\]", log.ToString());
        }

        [Fact]
        public void ListingContactsAreTheSitesAgentsThenItsHandPickedItems()
        {
            var poc = new Poc { SiteId = 1325, UseAgents = true };
            poc.Save();
            var ann = Agent(1325, "Ann", "Lee");
            Agent(1325, "Bo", "Ray", mlsKey: "MLS-H7");
            var cy = Agent(1325, "Cy", "Fox", mlsKey: "X-2");
            var picked = new ContactablePerson { SiteId = 1325, Person = new Person { FirstName = "Pat", LastName = "Kim" } };
            picked.Save();
            // Pat is a hand-picked item with a selection expression and an overwrite expression,
            // both written as field@operator@value in parentheses.
            new PocItem { Name = "Pat", Weight = 1, IsExclusive = false, PocId = poc.Id, ContactablePersonId = picked.Id, Expression = "(ListingOfficeId@Equal@5)", OverwriteExpression = "(MlsKey@Like@MLS-H)" }.Save();

            // The overwrite takes out the agent whose MLS key is like it; Ann has none, so it matches no Like.
            var contacts = ann.GetListingContacts();
            // Each remaining agent gets a Like expression on its member id between pipes and
            // IsMember true, with Bo dropped. Pat follows with its own expression and IsMember
            // false.
            Assert.Equal(new[] { "Ann|(ContactablePersons@Like@|" + ann.MemberId + "|)|True", "Cy|(ContactablePersons@Like@|" + cy.MemberId + "|)|True", "Pat|(ListingOfficeId@Equal@5)|False" },
                contacts.Select(c => c.FirstName + "|" + c.Expression + "|" + c.IsMember));
        }

        [Fact]
        public void PocItemDeletedWithItsContactablePersonTakesThePersonAlong()
        {
            var poc = new Poc { SiteId = 1321 };
            poc.Save();
            var cp = new ContactablePerson { SiteId = 1321, Person = new Person { FirstName = "Gone" } };
            cp.PersonEmails.Add(new PersonEmail { Email = new Email { EmailAddres = "gone@x.com", EmailType = EmailType.Office } });
            cp.Save();
            var item = new PocItem { Name = "Gone", PocId = poc.Id, ContactablePersonId = cp.Id };
            item.Save();
            int personId = cp.Person.Id;

            // Deleting with true is expected to remove the item, its contactable person, that
            // person's email and the Person row.
            PocItem.Delete(item, true);
            var f = new Factory().FactoryContext;
            Assert.Empty(f.PocItems.Where(i => i.PocId == poc.Id));
            Assert.False(f.ContactablePersons.Any(c => c.Id == cp.Id));
            Assert.False(f.Emails.Any(e => e.EmailAddres == "gone@x.com"));
            Assert.False(f.Persons.Any(p => p.Id == personId));
        }

        [Fact]
        public void PocWeightAndAgentIdsReadTheListingsAgentList()
        {
            // The list holds pipe-separated id@@@weight pairs. Agent 9 has an empty weight and
            // gets 100. Agent 34 appears with "x" and then "80" and gets 80. Agent 12 gets 5.
            // Agent 7 is absent, and a model with no list also gives 100.
            var listing = new SearchResultsModel { ContactablePersonsWithRole = "12@@@5|34@@@x|9@@@|34@@@80" };
            var noWeight = new ListingPoc { AgentId = 9 };
            Assert.Equal(new[] { 100, 100 }, new[] { noWeight.PocWeight(listing), noWeight.PocWeight((object)listing) });
            Assert.Equal(80, new ListingPoc { AgentId = 34 }.PocWeight(listing));
            Assert.Equal(5, new ListingPoc { AgentId = 12 }.PocWeight((object)listing));
            Assert.Equal(100, new ListingPoc { AgentId = 7 }.PocWeight(listing));
            Assert.Equal(100, new ListingPoc { AgentId = 7 }.PocWeight(new SearchResultsModel()));
            // AgentIds joins the agent ids with commas in list order.
            Assert.Equal("3,7", new List<ListingPoc> { new ListingPoc { AgentId = 3 }, new ListingPoc { AgentId = 7 } }.AgentIds());
        }

        [Fact]
        public void AgentAdminGridsPageAndCount()
        {
            var north = NewOffice("North");
            north.OfficeAddresses.Add(new OfficeAddress { Address = new Address { AddressCategory = AddressType.Physical, City = "Bayside" } });
            Office.SaveOrUpdate(north);
            var ann = Agent(1330, "Ann", "Lee", north, email: "ann@x.com", cell: "555-2");
            Agent(1330, "Cal", "Poe", email: "cal@x.com");
            Agent(1330, "Bea", "Kim");
            MemberUser.SaveChanges(0, ann.MemberId, 1330, 601);
            var sold = new Listing { ListingSource = ListingSource.Imported, Status = ListingStatus.Sold, Property = new Property() };
            sold.ListingParticipants.Add(new ParticipantMember { MemberId = ann.MemberId, ParticipantRole = ParticipantRole.Listing });
            // Ann is the listing participant of one sold imported listing on site 1330.
            Listing.Insert(sold, 1330);

            // Sorted by name ascending, the first two rows of three are Ann and Bea.
            var contacts = MemberSite.ListContacts(null, null, "Name", "asc", 0, 2, 1330);
            Assert.Equal(3, contacts.TotalCount);
            var rows = ((System.Collections.IEnumerable)contacts.DataSource).Cast<dynamic>().ToList();
            Assert.Equal(new[] { "Ann Lee", "Bea Kim" }, rows.Select(r => (string)r.Name));
            Assert.Equal("ann@x.com", (string)rows[0].OfficeEmail);
            Assert.True((bool)rows[0].HasAgentPage);
            Assert.Equal("555-2", ((List<Phone>)rows[0].Phones).Single().LocalNumber);
            Assert.Equal("North", (string)rows[0].OfficeName);
            // The Member.Email criterion with "cal@" matches only Cal.
            var byEmail = new List<Criteria> { new Criteria { Key = "Member.Email", Value = "cal@" } };
            Assert.Equal(1, MemberSite.ListContacts(byEmail, null, "Name", "desc", 0, 10, 1330).TotalCount);

            // Sorted by name descending, Ann comes last, and her sold listing counts toward both
            // ListingCount and SoldCount.
            var listings = MemberSite.ListListings(null, null, 1330, null, "Name", "DESC", 0, 10);
            Assert.Equal(3, listings.TotalCount);
            var lrows = ((System.Collections.IEnumerable)listings.DataSource).Cast<dynamic>().ToList();
            Assert.Equal(new[] { "Cal Poe", "Bea Kim", "Ann Lee" }, lrows.Select(r => (string)r.Name));
            Assert.Equal(new[] { 0, 0, 1 }, lrows.Select(r => (int)r.ListingCount));
            Assert.Equal(1, (int)lrows[2].SoldCount);
            Assert.Equal(0, (int)lrows[2].UnderContractCount);

            // The two text filters match the office's city Bayside and its name North; "Elsewhere"
            // matches no office.
            var offices = Office.PerformanceList(null, null, null, 0, 10, "Bay", "Nor");
            Assert.Equal(north.Id, ((System.Collections.IEnumerable)offices.DataSource).Cast<dynamic>().Single().Office.Id);
            Assert.Equal(0, Office.PerformanceList(null, null, null, 0, 10, "Elsewhere", null).TotalCount);
        }

        [Fact]
        public void RewriteDictionariesMapUrlNamesOfTheSite()
        {
            // Two agents share the name Mary Ann Lee, one agent is aliased bobby, and one agent
            // sits on site 1351.
            var ann = Agent(1350, "Mary Ann", "Lee");
            var alias = Agent(1350, "Bob", "Ray");
            alias.Alias = "bobby";
            MemberSite.SaveMemberSiteForGenerator(alias);
            Agent(1350, "Mary Ann", "Lee");
            Agent(1351, "Elsewhere", "Agent");

            // Each row's Alias is the set alias, or else the full name.
            Assert.Equal(new[] { "bobby", "Mary Ann Lee", "Mary Ann Lee" }, MemberSite.ListForRewrite(1350).Select(r => r.Alias).OrderBy(a => a));
            Assert.Equal(ann.Id, MemberSite.ListForRewrite(1350).First(r => r.MemberId == ann.MemberId).MemberSiteId);
            // Without a site id the list covers every site: three rows on 1350 plus one on 1351.
            Assert.Equal(4, MemberSite.ListForRewrite().Count(r => r.SiteId >= 1350 && r.SiteId <= 1351));
            var agents = MemberSite.RewriteDictionary(1350);
            // Spaces become underscores, the two identical names collapse into one key, and each
            // value equals its key.
            Assert.Equal(new[] { "bobby", "Mary_Ann_Lee" }, agents.Keys.OrderBy(k => k));
            Assert.Equal("Mary_Ann_Lee", agents["Mary_Ann_Lee"]);

            foreach (var name in new[] { "Ocean Tower", "ocean tower" })
            {
                var dev = new Development { Name = name, Alias = "ocean" };
                DevelopmentSite.SaveOrUpdate(new DevelopmentSite { SiteId = 1352, Development = dev });
            }
            // Two developments whose names differ only by case both carry the URL "ocean".
            Assert.Equal(new[] { "ocean", "ocean" }, DevelopmentSite.ListForRewrite(1352).Select(d => d.URL));
            var developments = DevelopmentSite.RewriteDictionary(1352);
            // The expected keys are the lowercased name and its hyphenated form.
            Assert.Equal(new[] { "ocean tower", "ocean-tower" }, developments.Keys.OrderBy(k => k));

            // Site 1353 has no rewrite expression for aux type 1, so the result is an empty
            // string.
            Assert.Equal("", Aux.RewriteExpressionFromAux(1353, 1));
            new Factory().FactoryContext.RewriteExpressions.InsertOnSubmit(new RewriteExpressions { SiteId = 1354, AuxType = 1, RewriteExpression = "a|b", Updated = System.DateTime.Now });
            Factory.SubmitChanges();
            var expression = RewriteExpressions.GetRewriteExpressionBySiteId(1354);
            // The fetched row is edited and saved, and the new value is read back after a Factory
            // is disposed.
            expression.RewriteExpression = "a|b|c";
            expression.Save();
            new Factory().Dispose();
            Assert.Equal("a|b|c", RewriteExpressions.GetRewriteExpressionBySiteId(1354).RewriteExpression);
        }
    }
}
