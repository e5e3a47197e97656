/*
 * Exercises lookup data that sites share or override. This covers Aux rows (counties, towns, zips,
 * school districts, street directions), picked from site, then MLS, then global rows; community
 * schools; property subtypes filtered by global, MLS and site include/exclude rules; titles,
 * designations, developments with their page criteria and titles, edit-listing rules, offices with
 * their addresses, emails and phones, and agent and office websites. Rows are saved either through
 * each entity's own save method or by inserting on Factory.FactoryContext followed by
 * Factory.SubmitChanges. Filters are passed as strings such as "(Name@Like@Co)", and paged lists
 * return a TotalCount with a DataSource that is cast to the entity list.
 */
using System.Collections.Generic;
using System.Linq;
using ralmeVio.Data.Entities;
using ralmeVio.DataCore;
using Xunit;

namespace ralmeVio.Data.Tests
{
    // Towns and zips, property types, titles and designations, developments, edit-listing rules,
    // offices and websites, on site ids 1400-1499.
    public class AuxDirectoryTests : IClassFixture<StandInDatabase>
    {
        /// <summary>
        /// Creates a T with the given type, name, site, parent, MLS id and weight and saves it
        /// through SaveOrUpdateEntity. Entities.Aux is written out because inside this class the
        /// simple name Aux finds this helper method before the type.
        /// </summary>
        static T Aux<T>(AuxType type, string name, int? siteId, Aux parent = null, int? mlsId = null, int? weight = null) where T : Aux, new()
        {
            var aux = new T { Type = type, Name = name, SiteId = siteId, Parent = parent, MlsId = mlsId, Weight = weight };
            Entities.Aux.SaveOrUpdateEntity<T>(aux);
            return aux;
        }

        static List<string> Names<T>(IEnumerable<T> auxes) where T : Aux => auxes.Select(a => a.Name).ToList();

        [Fact]
        public void SiteCitiesAreCopiedWithTheirZipsListedAndRemoved()
        {
            // A global county holds two global towns, Islip holds two zips, and a second "Suffolk"
            // county exists on site 1401 only. ListEligibleCityNames gives the county's global
            // towns that the site does not yet have.
            var county = Aux<County>(AuxType.County, "Suffolk", null);
            var islip = Aux<City>(AuxType.Town, "Islip", null, county, weight: 2);
            Aux<City>(AuxType.Town, "Babylon", null, county, weight: 1);
            Aux<Zip>(AuxType.Zip, "11752", null, islip);
            Aux<Zip>(AuxType.Zip, "11751", null, islip);
            var siteCounty = Aux<County>(AuxType.County, "Suffolk", 1401);

            Assert.Equal(new[] { "Babylon", "Islip" }, Entities.Aux.ListEligibleCityNames("Suffolk", 1401));
            // The site copy of Islip gets SiteId 1401 and the site's county as its parent. Its
            // zips come along and are listed by name, 11751 before 11752, the reverse of the order
            // they were saved in.
            Entities.Aux.InsertCityForSite("Islip", "Suffolk", 1401);

            var siteCity = Entities.Aux.GetEntityByName<City>("Islip", 1401);
            Assert.Equal(1401, siteCity.SiteId);
            Assert.Equal(siteCounty.Id, siteCity.ParentId);
            Assert.Equal(new[] { "Islip" }, Names(Entities.Aux.List<City>(siteCounty, 1401)));
            Assert.Equal(new[] { "11751", "11752" }, Names(Entities.Aux.List<Zip>(siteCity, 1401)));
            Assert.Equal(new[] { "Babylon" }, Entities.Aux.ListEligibleCityNames("Suffolk", 1401));
            Assert.Equal(new[] { "Islip" }, Entities.Aux.GetDictionary(AuxType.Town, 1401));

            // With the site copy removed, GetEntityByName for 1401 yields the global Islip (null
            // SiteId), and the site's city and zip lists are empty.
            Entities.Aux.RemoveCityForSite("Islip", 1401);
            Assert.Null(Entities.Aux.GetEntityByName<City>("Islip", 1401).SiteId);
            Assert.Empty(Entities.Aux.List<City>(siteCounty, 1401));
            Assert.Empty(Entities.Aux.List<Zip>(siteCity, 1401));
        }

        [Fact]
        public void ListFallsBackFromSiteToMlsToGlobalRows()
        {
            // Hempstead is tied to MLS 7, Oyster Bay is global and Glen Cove belongs to site 1403.
            // A site with rows gets only those rows. A site without rows but on MLS 7 gets the MLS
            // row. ListBySite for a bare site gets the global one.
            Aux<SchoolDistrict>(AuxType.SchoolDistrict, "Hempstead", null, mlsId: 7);
            Aux<SchoolDistrict>(AuxType.SchoolDistrict, "Oyster Bay", null);
            Aux<SchoolDistrict>(AuxType.SchoolDistrict, "Glen Cove", 1403);

            Assert.Equal(new[] { "Glen Cove" }, Names(Entities.Aux.List<SchoolDistrict>(null, 1403, 7)));
            Assert.Equal(new[] { "Hempstead" }, Names(Entities.Aux.List<SchoolDistrict>(null, 1404, 7)));
            Assert.Equal(new[] { "Oyster Bay" }, Names(Entities.Aux.ListBySite<SchoolDistrict>(1405)));
        }

        [Fact]
        public void DictionaryExpandsDirectionsAndFallsBackToAllSites()
        {
            // Site 1407 has no directions, so its dictionary uses the rows of every site, and "W.
            // Babylon" appears both as stored and expanded to "West Babylon".
            Aux<StreetDir>(AuxType.StreetDir, "W. Babylon", 1406);
            Aux<StreetDir>(AuxType.StreetDir, "Bay Shore", 1406);

            Assert.Equal(new[] { "Bay Shore", "W. Babylon", "West Babylon" }, Entities.Aux.GetDictionary(AuxType.StreetDir, 1407).OrderBy(n => n));
        }

        [Fact]
        public void RemovingACityOfAnotherSiteLeavesIt()
        {
            var county = Aux<County>(AuxType.County, "Kings", 1408);
            Aux<City>(AuxType.Town, "Flatbush", 1408, county);

            // Removing for site 1409 leaves site 1408's Flatbush in place.
            Entities.Aux.RemoveCityForSite("Flatbush", 1409);
            Assert.Equal(new[] { "Flatbush" }, Names(Entities.Aux.List<City>(county, 1408)));
        }

        [Fact]
        public void SchoolDistrictIsTheDistrictSchoolOfTheListingsCommunity()
        {
            var factory = new Factory();
            var community = new Community { CommunityName = "Islip Terrace" };
            community.CommunitySchools.Add(new CommunitySchool { SchoolName = "Maple Elementary", SchoolCategory = SchoolCategory.ElementarySchool });
            community.CommunitySchools.Add(new CommunitySchool { SchoolName = "East Islip UFSD", SchoolCategory = SchoolCategory.SchoolDistrict });
            var property = new Property { Community = community };
            var bare = new Property();
            factory.FactoryContext.Properties.InsertAllOnSubmit(new[] { property, bare });
            Factory.SubmitChanges();

            // Only the school whose category is SchoolDistrict is returned for the property's
            // community, and a property without a community gives null.
            Assert.Equal("East Islip UFSD", CommunitySchool.GetSchoolDistrict(property.Id).SchoolName);
            Assert.Null(CommunitySchool.GetSchoolDistrict(bare.Id));
        }
    }

    public class PropertyTypeDirectoryTests : IClassFixture<StandInDatabase>
    {
        [Fact]
        public void SubtypesOfASiteApplyMlsThenSiteRulesOverTheGlobalDefault()
        {
            var factory = new Factory();
            var residential = new PropertyType { Name = "Residential", ShortName = "RES", Weight = 2 };
            var land = new PropertyType { Name = "Land Residential", ShortName = "LND", Weight = 1 };
            factory.FactoryContext.PropertyTypes.InsertAllOnSubmit(new[] { residential, land });
            Factory.SubmitChanges();
            var subtypes = new[] { "Ranch", "Colonial", "Cape", "Condo" }.Select(n => new PropertySubType { Name = n }).ToList();
            subtypes.ForEach(s => s.SaveOrUpdate());
            // Rule links a Residential subtype, chosen by index, with a weight and an optional
            // site, MLS and include flag. Globally Ranch weighs 2, Colonial 1 and Cape 3; MLS 5
            // includes Condo; site 1410 excludes Condo and includes Cape.
            void Rule(int subtype, int? weight, int? siteId = null, int? mls = null, int? include = null) =>
                new PropertyTypeSubtype { PropertyTypeId = residential.Id, PropertySubtypeId = subtypes[subtype].Id, Weight = weight, SiteId = siteId, MlsSystem = mls, IncludeExclude = include }.Save();
            Rule(0, 2); Rule(1, 1); Rule(2, 3);
            Rule(3, 0, mls: 5, include: 1);
            Rule(3, 0, siteId: 1410, include: 0);
            Rule(2, 5, siteId: 1410, include: 1);
            List<string> List(int siteId, string filter, params int[] mls) =>
                PropertyTypeSubtype.List("Residential", siteId, filter, mls.ToList()).Select(s => s.Name).ToList();

            // Site 1410 on MLS 5 starts from the MLS list (Condo), drops Condo and adds Cape. Site
            // 1411 on MLS 5 keeps just Condo. Site 1412 without an MLS gets the global rules by
            // weight: Colonial 1, Ranch 2, Cape 3. The Like filter on site 1413 keeps only
            // Colonial.
            Assert.Equal(new[] { "Cape" }, List(1410, null, 5));
            Assert.Equal(new[] { "Condo" }, List(1411, null, 5));
            Assert.Equal(new[] { "Colonial", "Ranch", "Cape" }, List(1412, null));
            Assert.Equal(new[] { "Colonial" }, List(1413, "(Name@Like@Co)"));

            Assert.Equal("Residential", PropertyType.GetByShortName("RES").Name);
            Assert.Equal(new[] { "Land Residential", "Residential" }, PropertyType.List("(Name@Like@Residential)").Select(p => p.Name));
            Assert.Equal(subtypes[2].Id, PropertySubType.GetBySubTypeName("Cape").Id);
            // Page index 1 of size 3 over four subtypes holds the fourth by name (Cape, Colonial,
            // Condo, Ranch), so Ranch.
            var page = PropertySubType.List(null, null, 1, 3);
            Assert.Equal(4, page.TotalCount);
            Assert.Equal(new[] { "Ranch" }, ((List<PropertySubType>)page.DataSource).Select(s => s.Name));
        }
    }

    public class TitleDirectoryTests : IClassFixture<StandInDatabase>
    {
        [Fact]
        public void SiteTitlesExcludeAndAddToTheMlsOrGenericList()
        {
            // Broker, Agent and Associate are generic, Salesperson belongs to MLS 9, and site 1420
            // excludes Agent and includes Team Lead.
            void Title(string name, int? siteId = null, int? mlsId = null, bool? include = null) =>
                new Title { TitleName = name, SiteId = siteId, MlsId = mlsId, IncludeExclude = include }.SaveOrUpdate();
            Title("Broker"); Title("Agent"); Title("Associate");
            Title("Salesperson", mlsId: 9);
            Title("Agent", 1420, include: false);
            Title("Team Lead", 1420, include: true);

            // Site 1420 gets the generic list minus Agent plus Team Lead, while site 1421 on MLS 9
            // gets only Salesperson and none of the generic titles.
            Assert.Equal(new[] { "Associate", "Broker", "Team Lead" }, Entities.Title.List(1420, null).Select(t => t.TitleName).OrderBy(n => n));
            Assert.Equal(new[] { "Salesperson" }, Entities.Title.ListNames(1421, 9));
            // The count of 4 equals the number of rows saved without a site id.
            Assert.Equal(4, Entities.Title.List().Count);
            // Page 0 of size 2 holds Agent and Associate, the first two names in ascending order.
            var page = Entities.Title.List(null, null, 0, 2);
            Assert.Equal(5, page.TotalCount);
            Assert.Equal(new[] { "Agent", "Associate" }, ((List<Title>)page.DataSource).Select(t => t.TitleName));
        }

        [Fact]
        public void DesignationsAreOfferedOnSitesAndRemoved()
        {
            var crs = new Designation { Name = "CRS", Logo = "crs.png" };
            var gri = new Designation { Name = "GRI", Logo = "gri.png" };
            crs.Save(); gri.Save();
            var link = new DesignationsSite { DesignationId = crs.Id, SiteId = 1422 };
            link.Save();

            // Only CRS is linked to site 1422, and GetDesignationBySiteId returns the link row
            // rather than the designation.
            Assert.Equal(new[] { "CRS" }, Designation.GetDesignationsForSite(1422).Select(d => d.Name));
            Assert.True(Designation.IsDefinedOnSiteId(crs.Id, 1422));
            Assert.False(Designation.IsDefinedOnSiteId(gri.Id, 1422));
            Assert.Equal(link.Id, Designation.GetDesignationBySiteId(crs.Id, 1422).Id);
            Assert.Equal(2, Designation.GetAvailableDesignations().Count);

            // After the link is removed and GRI is deleted, CRS is no longer on the site and is
            // the only available designation.
            DesignationsSite.Delete(link.Id);
            Designation.Delete(gri.Id);
            Assert.False(Designation.IsDefinedOnSiteId(crs.Id, 1422));
            Assert.Null(DesignationsSite.GetDesignationSiteById(link.Id));
            Assert.Equal(new[] { "CRS" }, Designation.GetAvailableDesignations().Select(d => d.Name));
        }
    }

    public class DevelopmentDirectoryTests : IClassFixture<StandInDatabase>
    {
        [Fact]
        public void DevelopmentPagesOfASite()
        {
            var factory = new Factory();
            var tower = new Development { Name = "Ocean Tower", Area = "Downtown", Criteria = "(City@Equal@Miami)", MetaTitle = "Tower", Alias = "ocean" };
            var lofts = new Development { Name = "Bay Lofts", Area = "Brickell" };
            var alpha = new Development { Name = "Alpha", Area = "Downtown" };
            factory.FactoryContext.Developments.InsertAllOnSubmit(new[] { tower, lofts, alpha });
            Factory.SubmitChanges();
            // Saves a DevelopmentSite joining a development to a site, with an optional
            // site-specific meta title.
            DevelopmentSite Link(Development d, int siteId, string metaTitle = null)
            {
                var ds = new DevelopmentSite { DevelopmentId = d.Id, SiteId = siteId, MetaTitle = metaTitle };
                DevelopmentSite.SaveOrUpdate(ds);
                return ds;
            }
            var towerSite = Link(tower, 1430, "Tower on 1430");
            Link(lofts, 1430); Link(alpha, 1430); Link(tower, 1431);

            var pages = DevelopmentSite.ListDevelopmentsBySite(null, null, 1430);
            var models = (List<DevelopmentSiteModel>)pages.DataSource;
            Assert.Equal(3, pages.TotalCount);
            // FullName joins Area and Name, and rows come back ordered by it. The tower row takes
            // its meta title from the 1430 link but its alias from the development.
            Assert.Equal(new[] { "Brickell Bay Lofts", "Downtown Alpha", "Downtown Ocean Tower" }, models.Select(m => m.FullName));
            Assert.Equal(new[] { "Tower on 1430", "ocean" }, new[] { models[2].MetaTitle, models[2].Alias });
            Assert.Equal(new[] { "Downtown Alpha", "Downtown Ocean Tower" },
                ((List<DevelopmentSiteModel>)DevelopmentSite.ListDevelopmentsBySite("(Development.Area@Equal@Downtown)", null, 1430).DataSource).Select(m => m.FullName));

            // Criteria comes from the development, and the lookup needs both the link id and its
            // site: the 1430 link's id with site 1431 gives null.
            Assert.Equal("(City@Equal@Miami)", DevelopmentSite.GetByDevelopmentSiteIdSiteId(towerSite.Id, 1430).Criteria);
            Assert.Null(DevelopmentSite.GetByDevelopmentSiteIdSiteId(towerSite.Id, 1431));
            Assert.True(DevelopmentSite.HasDevelopmentSites(1431));
            Assert.False(DevelopmentSite.HasDevelopmentSites(1432));
            Assert.Equal(new[] { "Brickell", "Downtown" }, DevelopmentSite.GetAreas(1430));
            Assert.Equal(new[] { 1430, 1431 }, DevelopmentSite.ListSites().OrderBy(s => s));
            // RewriteDictionary is keyed by the development name lowercased with spaces turned
            // into hyphens, not by its alias.
            Assert.Equal("Ocean Tower", DevelopmentSite.RewriteDictionary(1430)["ocean-tower"]);
            // The criteria keep the two Downtown developments, and the descending Development.Name
            // order puts Ocean Tower before Alpha.
            Assert.Equal(new[] { "Ocean Tower", "Alpha" }, DevelopmentSite.ListDevelopments(
                new List<Criteria> { new Criteria { Key = "Development.Area", Value = "Downtown" } }, null,
                new List<OrderByStruct> { new OrderByStruct("Development.Name", OrderDirection.Descending) }, 1430, null).Select(ds => ds.Development.Name));
            Assert.Equal("Ocean Tower Sold Condos", DevelopmentSite.GetHtmlTitle(towerSite, 1430, PageTypes.SoldCondos));
            // The page type adds a ForRent property type and a Rented status, each joined to the
            // development's criteria with And inside a new pair of parentheses, and the whole is
            // placed into the "<{0}>" format.
            Assert.Equal("<(((City@Equal@Miami)And(PropertyTypeName@Equal@ForRent))And(Status@Equal@Rented))>",
                DevelopmentSite.UpdateWebsiteListingCriteria(towerSite.Id, 1430, PageTypes.RentedCondosHasPagination, "<{0}>"));
        }

        [Fact]
        public void CriteriaAndTitlesOnlyForKnownPageTypesAndTheSitesOwnDevelopment()
        {
            // Page type 314 returns the criteria unchanged, empty criteria stay empty, and
            // development site id 0 returns the format string as it is.
            Assert.Equal("(X)", DevelopmentSite.UpdateWebsiteListingCriteria("(X)", 314));
            Assert.Equal("", DevelopmentSite.UpdateWebsiteListingCriteria("", PageTypes.ForSale));
            Assert.Equal("{0}", DevelopmentSite.UpdateWebsiteListingCriteria(0, 1433, PageTypes.ForSale, "{0}"));
            var ds = new DevelopmentSite { Development = new Development { Name = "Alpha" } };
            // ForSaleHasPagination gives an empty title, while page type 314 gives the name
            // followed by " Condos".
            Assert.Equal("", DevelopmentSite.GetHtmlTitle(ds, 1433, PageTypes.ForSaleHasPagination));
            Assert.Equal("Alpha Condos", DevelopmentSite.GetHtmlTitle(ds, 1433, 314));
        }
    }

    public class EditListingRuleDirectoryTests : IClassFixture<StandInDatabase>
    {
        [Fact]
        public void RulesOfASiteVersionComeByWeightSiteRuleBeforeGlobal()
        {
            EditListingRule Rule(string path, int weight, int? siteId, int version = 2)
            {
                var rule = new EditListingRule { ControlPath = path, Expression = "(Status@Equal@Active)", Weight = weight, SiteID = siteId, SiteVersion = version };
                EditListingRule.SaveOrUpdate(rule);
                return rule;
            }
            // Saves a global rule, site 1440 rules at weights 1 and 0, a version-3 rule on 1440,
            // and a rule for 1441.
            Rule("/global.ascx", 1, null);
            Rule("/site.ascx", 1, 1440);
            Rule("/first.ascx", 0, 1440);
            Rule("/v3.ascx", 0, 1440, 3);
            var other = Rule("/other.ascx", 0, 1441);

            // For site 1440 version 2, rules come by ascending weight, and at equal weight the
            // site rule precedes the global one; the version-3 and 1441 rules are left out.
            Assert.Equal(new[] { "/first.ascx", "/site.ascx", "/global.ascx" }, EditListingRule.GetBySiteIDCache(1440, 2).Select(r => r.ControlPath));
            // Version 2 has four rules. By ControlPath they are /first, /global, /other, /site, so
            // page index 1 of size 2 holds /other and /site.
            var page = EditListingRule.SelEditListingRule(null, "(SiteVersion@Equal@2)", new List<OrderByStruct> { new OrderByStruct("ControlPath", OrderDirection.Ascending) }, 1, 2);
            Assert.Equal(4, page.TotalCount);
            Assert.Equal(new[] { "/other.ascx", "/site.ascx" }, ((List<EditListingRule>)page.DataSource).Select(r => r.ControlPath));

            EditListingRule.Delete(other.ID);
            Assert.Null(EditListingRule.GetByID(other.ID));
            // GetAll still counts the version-3 rule, so five rules less the deleted one leave 4.
            Assert.Equal(4, EditListingRule.GetAll().Count);
        }
    }

    public class OfficeDirectoryTests : IClassFixture<StandInDatabase>
    {
        /// <summary>
        /// Builds an office whose corporate name is its name plus " Inc" and whose NRDS branch id
        /// is "N" plus the branch code. It links one physical address, one office email and one
        /// voice phone, inserting the link rows on the thread's context and submitting them
        /// together.
        /// </summary>
        static Office NewOffice(string name, string branch, string city, string email)
        {
            var office = new Office { OfficeName = name, OfficeCorporateName = name + " Inc", NRDSBranchId = "N" + branch, BranchMLSCode = branch };
            Office.SaveOrUpdate(office);
            var address = new Address { AddressCategory = AddressType.Physical, City = city, StreetName = "Main St" };
            Address.SaveOrUpdate(address);
            var mail = new Email { EmailAddres = email, EmailType = EmailType.Office, ShowOnline = true };
            Email.SaveOrUpdate(mail);
            var phone = new Phone { PhoneType = PhoneType.Voice, LocalNumber = "5550100", ShowOnline = true };
            Phone.SaveOrUpdate(phone);
            var context = new Factory().FactoryContext;
            context.OfficeAddresses.InsertOnSubmit(new OfficeAddress { Office = office, Address = address });
            context.OfficeEmails.InsertOnSubmit(new OfficeEmails { Office = office, Email = mail });
            context.OfficePhones.InsertOnSubmit(new OfficePhones { Office = office, Phone = phone });
            Factory.SubmitChanges();
            return office;
        }

        /// <summary>
        /// Reads a named property by reflection from a row whose type is not named here.
        /// </summary>
        static object Field(object row, string name) => row.GetType().GetProperty(name).GetValue(row);

        [Fact]
        public void OfficesAreFoundSearchedAndShown()
        {
            var harbor = NewOffice("Harbor Realty", "B1", "Islip", "info@harbor.com");
            var bay = NewOffice("Bay Homes", "B2", "Sayville", "desk@bayhomes.com");
            // A fresh context makes the lookups below load the offices and their links from stored
            // rows.
            new Factory().Dispose();

            Assert.Equal(harbor.Id, Office.GetByBranchMLSCode("B1").Id);
            Assert.Equal(bay.Id, Office.GetByNRDSBranchId("NB2").Id);
            var office = Office.GetByOfficeId(harbor.Id);
            Assert.Equal("Islip", office.DisplayAddress.City);
            Assert.Equal("info@harbor.com", office.DisplayEmail.EmailAddres);
            Assert.Equal("5550100", office.DisplayPhone.LocalNumber);
            // No fax was linked, only a voice phone.
            Assert.Null(office.DisplayFax);
            // Asking for a Personal email returns a link whose email has that type, although only
            // an Office email was linked.
            Assert.Equal(EmailType.Personal, office.GetOfficeEmailByType(EmailType.Personal).Email.EmailType);
            Assert.Equal(harbor.Id, OfficePhones.GetByOfficeAndType(harbor.Id, PhoneType.Voice).OfficeId);
            Assert.Equal(new[] { "Bay Homes", "Harbor Realty" }, Office.List().Select(o => o.OfficeName).OrderBy(n => n));

            var byName = new List<OrderByStruct> { new OrderByStruct("OfficeName", OrderDirection.Ascending) };
            int Count(string searchFor, string searchIn) => Office.List(null, null, byName, 0, 10, searchFor, searchIn).TotalCount;
            Assert.Equal(1, Count("Sayville", "2"));
            Assert.Equal(1, Count("harbor.com", "3"));
            Assert.Equal(1, Count(bay.Id.ToString(), "4"));
            Assert.Equal(2, Count("Inc", "5"));
            Assert.Equal(2, Count("Main", "0"));
            // "nothing" appears in neither office, yet with searchIn "9" both are still counted.
            Assert.Equal(2, Count("nothing", "9"));
            // Ordered by name, Bay Homes comes first, so page index 1 of size 1 is Harbor Realty,
            // whose address is in Islip.
            var second = Office.List(null, null, byName, 1, 1, "", "0");
            Assert.Equal(2, second.TotalCount);
            // The row's Office member is unreadable on Mono's LINQ to SQL (an entity set in an anonymous type
            // lands in its first member), so the page is told by the row's address.
            Assert.Equal("Islip", ((OfficeAddress)Field(((System.Collections.IList)second.DataSource).Cast<object>().Single(), "OfficeAddress")).Address.City);

            // FullAddress is a database function (NULL on the stand-in); the rotation is the job's own.
            Assert.Equal(new[] { "Harbor Realty", "Bay Homes", "Bay Homes", "Harbor Realty" }, new[] { 0, 0, harbor.Id, 0 }
                .Select(exclude => (string)Field(Office.GetHomepageOffices(null, 1450, exclude).Cast<object>().Single(), "OfficeName")));
        }

        [Fact]
        public void WebsitesOfAgentsAndOffices()
        {
            Website.AddOfficeWebsite(1451, 12);
            Website.AddAgentWebsite(1452, 7);
            Website.AddAgentWebsite(1453, null);

            // ExistsWebsiteEntry matches the office id with "Office" and the agent id with
            // "Agent": office 12 on 1451 is found, but 12 as an agent is not.
            Assert.True(Website.ExistsWebsiteEntry(1451, 12, null, "Office"));
            Assert.False(Website.ExistsWebsiteEntry(1451, null, 12, "Agent"));
            Assert.True(Website.ExistsWebsiteEntry(1452, null, 7, "Agent"));
            // With both ids, the agent's site 1452 wins over the office's 1451. With only the
            // office id the office's site is returned, and with neither id the result is null.
            Assert.Equal(1452, Website.GetSiteId(7, 12));
            Assert.Equal(1451, Website.GetSiteId(null, 12));
            Assert.Null(Website.GetSiteId(null, null));
            Assert.IsType<OfficeWebsite>(Website.GetBySiteId(1451).Single());
            // The agent website added with a null agent id gives no rows for its site.
            Assert.Empty(Website.GetBySiteId(1453));
        }
    }
}
