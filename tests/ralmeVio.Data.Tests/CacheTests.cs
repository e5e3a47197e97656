/*
 * Checks that cached query results stay stale after database changes that bypass the library and
 * are renewed once the matching refresh, save or clear method touches its storage file. The
 * constructor switches the working directory to the database folder and Dispose switches it back.
 * Refresh pauses before refreshing, and Insert writes rows straight through the table and submits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using ralmeVio.Data.Entities;
using ralmeVio.DataCore;
using Xunit;

namespace ralmeVio.Data.Tests
{
    /// <summary>
    /// Each RefreshStorageFile ends the cached results that depend on its file (sites 1610-1619).
    /// The tests work in the database folder, where the storage files of App.config and the
    /// "~/App_Data" path that MemberSite and DevelopmentSite use outside a web request are found.
    /// </summary>
    public class CacheTests : IClassFixture<StandInDatabase>, IDisposable
    {
        /// <summary>
        /// The working directory at construction, which Dispose restores.
        /// </summary>
        readonly string directory = Environment.CurrentDirectory;

        public CacheTests(StandInDatabase database)
        {
            new Factory().Dispose();
            Environment.CurrentDirectory = database.Folder;
            // CreateDirectory makes both levels, a folder named "~" that holds App_Data.
            Directory.CreateDirectory("~/App_Data");
        }

        public void Dispose()
        {
            Environment.CurrentDirectory = directory;
        }

        // The file's write time must move past the one the cache entry keeps.
        static void Refresh(Action refresh)
        {
            Thread.Sleep(20);
            refresh();
        }

        /// <summary>
        /// Inserting through the table skips the entity's own Save, so the cache does not see the
        /// new row until something refreshes.
        /// </summary>
        static void Insert<T>(T row) where T : class
        {
            new Factory().FactoryContext.GetTable<T>().InsertOnSubmit(row);
            Factory.SubmitChanges();
        }

        [Fact]
        public void ListingTitleAndPropertyTypeSubtypeRefreshTheCountListingsFile()
        {
            var type = new PropertyType { Name = "Cache1610" };
            Insert(type);
            Func<string, PropertyTypeSubtype> subtype = name =>
            {
                var sub = new PropertySubType { Name = name };
                sub.SaveOrUpdate();
                return new PropertyTypeSubtype { PropertyTypeId = type.Id, PropertySubtypeId = sub.Id };
            };
            // Gives the sorted, comma-joined subtype names of Cache1610 on site 1610.
            Func<string> list = () => string.Join(",", PropertyTypeSubtype.List("Cache1610", 1610, null, new List<int>()).Select(s => s.Name).OrderBy(n => n));
            // Save on the link ends the cached list itself, so A shows at once, while B, inserted
            // directly, stays hidden.
            subtype("A").Save();
            Assert.Equal("A", list());

            Insert(subtype("B"));
            Assert.Equal("A", list());
            Refresh(Listing.RefreshStorageFile);
            Assert.Equal("A,B", list());
            Insert(subtype("C"));
            // Listing's and Title's refresh methods both end this list, and the later Save of D
            // does too.
            Refresh(Title.RefreshStorageFile);
            Assert.Equal("A,B,C", list());
            Refresh(subtype("D").Save);
            Assert.Equal("A,B,C,D", list());
        }

        [Fact]
        public void SavingOrDeletingAnEditListingRuleRefreshesTheCachedRules()
        {
            // Gives the control paths of the rules for site 1611, version 2.
            Func<string> rules = () => string.Join(",", EditListingRule.GetBySiteIDCache(1611, 2).Select(r => r.ControlPath));
            Assert.Equal("", rules());
            var rule = new EditListingRule { SiteID = 1611, SiteVersion = 2, Weight = 1, Expression = "", ControlPath = "price" };
            // SaveOrUpdate and Delete each end the cached rules, so the list follows both changes.
            Refresh(() => EditListingRule.SaveOrUpdate(rule));
            Assert.Equal("price", rules());
            Refresh(() => EditListingRule.Delete(rule.ID));
            Assert.Equal("", rules());
        }

        [Fact]
        public void DevelopmentSiteRefreshEndsTheCachedDevelopmentList()
        {
            Assert.Equal(0, DevelopmentSite.ListDevelopmentsBySite(null, null, 1612).TotalCount);
            var development = new Development { Name = "Pier", Area = "North" };
            Insert(development);
            DevelopmentSite.SaveOrUpdate(new DevelopmentSite { DevelopmentId = development.Id, SiteId = 1612 });
            // Linking through SaveOrUpdate leaves the cached count at 0; only the refresh shows
            // the development.
            Assert.Equal(0, DevelopmentSite.ListDevelopmentsBySite(null, null, 1612).TotalCount);
            Refresh(DevelopmentSite.RefreshStorageFile);
            Assert.Equal(1, DevelopmentSite.ListDevelopmentsBySite(null, null, 1612).TotalCount);
            Assert.True(File.Exists("RewriteRules.txt"));
        }

        [Fact]
        public void SiteMembersClearCacheShowsTheNewAgentUnderEveryAliasAndEndsThePocEntries()
        {
            Func<string, string> members = alias => string.Join(",", MemberSite.SiteMembers(1613, null, alias).Select(a => a.FirstName));
            Assert.Equal("", members(""));
            Assert.Equal("", members("team"));
            // The site's own entries on the points-of-contact file (MemberSite.SitePOCs cannot run here).
            var pocs = new CacheUtil(ListingPoc.StorageFile(1613));
            int loads = 0;
            // The first read runs the loader, so loads becomes 1. After the refresh the entry is
            // gone, and the loader runs again and returns 2.
            pocs.GetFromCache("pocs-1613", () => ++loads);
            Refresh(() => ListingPoc.RefreshStorageFile(1613));
            Assert.Equal(2, pocs.GetFromCache("pocs-1613", () => ++loads));

            var person = new Person { FirstName = "Ann" };
            Person.SaveOrUpdate(person);
            var member = new Member { PersonId = person.Id };
            Insert(member);
            MemberSite.SaveMemberSiteForGenerator(new MemberSite { MemberId = member.Id, SiteId = 1613, ShowOnAgentDirectory = true, ShowOnAgentSoldTab = false, HasAgentSubsite = false });
            // Saving the member site alone keeps the cached empty list.
            Assert.Equal("", members(""));

            // Clearing shows Ann under both aliases and also ends the site's POC entry, so the
            // loader runs a third time.
            Refresh(() => MemberSite.SiteMembersClearCache(1613));
            Assert.Equal("Ann", members(""));
            Assert.Equal("Ann", members("team"));
            Assert.Equal(3, pocs.GetFromCache("pocs-1613", () => ++loads));
        }
    }
}
