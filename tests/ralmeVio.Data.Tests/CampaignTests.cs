/*
 * Exercises the data layer's site-scoped lists and lookups for campaigns, scheduled and sent
 * campaign emails, autoresponders, email signatures, appointments, categories, contact saved
 * searches with their notifications, and the listing queries behind those notifications. Every
 * fact works on its own site id. Most asserted lists compare ids or names in the order the methods
 * return them, so ordering is part of each check. Several facts dispose a Factory mid-way so that
 * later reads come from a new context rather than from objects already loaded. Rows and Ids read
 * the object-typed DataSource that paged results carry alongside their TotalCount.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ralmeVio.Data.Entities;
using ralmeVio.DataCore;
using Xunit;

namespace ralmeVio.Data.Tests
{
    /// <summary>Saved searches, campaigns, auto-responders, signatures, appointments, categories (sites 1600-1699).</summary>
    public class CampaignTests : IClassFixture<StandInDatabase>
    {
        // A failed test leaves no pending changes to the next one.
        public CampaignTests() { new Factory().Dispose(); }

        /// <summary>
        /// Casts a paged result's DataSource to IEnumerable&lt;T&gt; and copies it into a list; a
        /// source of another element type throws InvalidCastException at the cast.
        /// </summary>
        static List<T> Rows<T>(object dataSource) => ((IEnumerable<T>)dataSource).ToList();
        /// <summary>
        /// Reads an int property named Id by reflection from each row, for rows whose static type
        /// these facts never name; a row type without that property makes GetProperty return null
        /// and GetValue throw. Select is lazy, so the reflection runs only when the result is
        /// enumerated.
        /// </summary>
        static IEnumerable<int> Ids(object dataSource) => ((System.Collections.IEnumerable)dataSource).Cast<object>().Select(r => (int)r.GetType().GetProperty("Id").GetValue(r));

        [Fact]
        public void CampaignsTemplatesAndEmailsListTheSiteFirstAndPage()
        {
            var shared = new CampaignTemplate { Name = "A shared" };
            var own = new CampaignTemplate { Name = "Z own", SiteId = 1600 };
            shared.Save(); own.Save();
            new CampaignTemplate { Name = "other", SiteId = 1601 }.Save();
            // The shared template, which has no SiteId, sorts before "Z own" by name, yet
            // List(1600) returns "Z own" first: the site's own rows come ahead of shared ones, and
            // the 1601 template is not listed at all.
            Assert.Equal(new[] { "Z own", "A shared" }, CampaignTemplate.List(1600).Select(t => t.Name));

            var first = new CampaignEmail { Subject = "first", Body = "", SiteId = 1600 };
            var second = new CampaignEmail { Subject = "second", Body = "" };
            first.Save(); second.Save();
            new CampaignTemplateEmail { TemplateId = own.Id, EmailId = second.Id, Weight = 2 }.Save();
            new CampaignTemplateEmail { TemplateId = own.Id, EmailId = first.Id, Weight = 1 }.Save();
            // Weight 2 was saved before Weight 1, yet List returns first then second, so links
            // come out by ascending Weight rather than by insertion.
            Assert.Equal(new[] { first.Id, second.Id }, CampaignTemplateEmail.List(own.Id).Select(e => e.EmailId));
            // Page index 1 with page size 1 is the second row of two. TotalCount counts both the
            // site email and the shared one, and that second row is the shared "second", which
            // leaves the site's "first" on page 0.
            var emails = CampaignEmail.List(null, 1600, 1, 1);
            Assert.Equal(2, emails.TotalCount);
            Assert.Equal("second", Rows<CampaignEmail>(emails.DataSource).Single().Subject);

            foreach (var name in new[] { "b", "c", "a" })
                new Campaign { Name = name, SiteId = 1600, Active = true, TemplateId = own.Id, StartDate = DateTime.Today }.Save();
            new Campaign { Name = "off", SiteId = 1600, StartDate = DateTime.Today }.Save();
            // There are three active campaigns (b, c, a) and one saved without Active. TotalCount
            // 3 leaves the inactive one out, and the first page of two holds c then b: names in
            // descending order, not their insertion order.
            var campaigns = Campaign.List(null, 1600, 0, 2);
            Assert.Equal(3, campaigns.TotalCount);
            Assert.Equal(new[] { "c", "b" }, Rows<Campaign>(campaigns.DataSource).Select(c => c.Name));

            CampaignTemplate.Delete(shared.Id);
            CampaignEmail.Delete(second.Id);
            Assert.Null(CampaignTemplate.Get(shared.Id));
            Assert.Equal(new[] { "first" }, CampaignEmail.List(1600).Select(e => e.Subject));
        }

        [Fact]
        public void ScheduledEmailsOfADayLeaveOutSentOnesAndInactiveCampaigns()
        {
            var active = new Campaign { Name = "on", SiteId = 1602, Active = true, StartDate = DateTime.Today };
            var inactive = new Campaign { Name = "off", SiteId = 1602, StartDate = DateTime.Today };
            active.Save(); inactive.Save();
            // day carries a 14:30 time, and "due" is at 23:00 of the same date yet is still
            // listed, so List(day) matches the whole calendar date of its argument rather than the
            // exact time.
            var day = new DateTime(2030, 5, 6, 14, 30, 0);
            var due = new CampaignScheduledEmail { CampaignId = active.Id, Subject = "due", Date = day.Date.AddHours(23) };
            due.Save();
            new CampaignScheduledEmail { CampaignId = active.Id, Subject = "sent", Date = day, Sent = true }.Save();
            new CampaignScheduledEmail { CampaignId = active.Id, Subject = "next day", Date = day.AddDays(1) }.Save();
            // Of the four rows only "due" survives: "sent" has Sent set, "next day" falls on the
            // following date, and "inactive" belongs to a campaign saved without Active.
            new CampaignScheduledEmail { CampaignId = inactive.Id, Subject = "inactive", Date = day }.Save();
            Assert.Equal(new[] { "due" }, CampaignScheduledEmail.List(day).Select(e => e.Subject));

            new CampaignContact { CampaignId = active.Id, ContactId = 1602 }.Save();
            // One row names a contact and one a contact group; ListContactIDs returns just the
            // contact id 1602, so group rows add nothing to it.
            new CampaignContact { CampaignId = active.Id, ContactGroupId = 7 }.Save();
            Assert.Equal(new[] { 1602 }, CampaignContact.ListContactIDs(active.Id));
            // Delete takes the contact id first and the campaign id second.
            CampaignContact.Delete(1602, active.Id);
            Assert.Empty(CampaignContact.ListContactIDs(active.Id));

            var sent = new CampaignSentEmail { ScheduledEmailId = due.Id, ContactId = 1602, Subject = "due" };
            sent.Save();
            Assert.Equal(new[] { sent.Id }, CampaignSentEmail.List(1602).Select(e => e.Id));
            CampaignSentEmail.Delete(sent.Id);
            Assert.Empty(CampaignSentEmail.List(1602));
        }

        /// <summary>
        /// Builds an autoresponder for site 1603 through Factory.GetEntityOrNew with key 0, marks
        /// it default and back-dates InsertDate by daysOld days so recency is under control. It
        /// adds one activity-type row per given type before the single Save. The later checks on
        /// distinct ids rely on each call yielding a new entity.
        /// </summary>
        static EmailAutoresponder Autoresponder(string title, bool active, int daysOld, params ContactActivityType[] types)
        {
            var a = Factory.GetEntityOrNew<EmailAutoresponder, int>(0);
            a.Title = title; a.Body = ""; a.SiteId = 1603; a.IsDefault = true; a.IsActive = active; a.InsertDate = DateTime.Now.AddDays(-daysOld);
            foreach (var type in types)
                a.ActivityTypes.Add(new EmailAutorespondersActivityType { ContactActivityType = type });
            a.Save();
            return a;
        }

        [Fact]
        public void AutorespondersPickTheNewestActiveDefaultAndTheNewestForAnActivity()
        {
            var older = Autoresponder("older", true, 2, ContactActivityType.ContactForm, ContactActivityType.RequestMoreDetails);
            var newer = Autoresponder("newer", true, 1, ContactActivityType.ContactForm, ContactActivityType.SaveSearch);
            Autoresponder("inactive", false, 0);

            // older is 2 days old, newer 1 day and "inactive" 0 days. The inactive one is the
            // newest, yet the default lookup returns newer, so only active defaults compete and
            // the latest InsertDate wins. ContactForm is on both active ones and resolves to
            // newer; RequestMoreDetails is only on older.
            Assert.Equal(newer.Id, EmailAutoresponder.GetDefaultAutoresponder(1603).Id);
            Assert.Equal(newer.Id, EmailAutoresponder.GetEmailAutoresponder(ContactActivityType.ContactForm, 1603).Id);
            Assert.Equal(older.Id, EmailAutoresponder.GetEmailAutoresponder(ContactActivityType.RequestMoreDetails, 1603).Id);
            // The activity types are sorted before joining, so the check does not depend on the
            // order GetActivityTypes returns them.
            Assert.Equal("ContactForm,SaveSearch", string.Join(",", EmailAutoresponder.GetActivityTypes(newer.Id).OrderBy(t => t)));
            Assert.NotNull(EmailAutoresponder.GetAutoresponderActivityType(ContactActivityType.SaveSearch, newer.Id));
            // TotalCount 3 includes the inactive autoresponder, so page index 1 of size 2 holds a
            // single row.
            var page = EmailAutoresponder.List(null, 1, 2, 1603);
            Assert.Equal(3, page.TotalCount);
            Assert.Single(Rows<EmailAutoresponder>(page.DataSource));

            // Delete also removes the autoresponder's activity-type rows, and the default lookup
            // falls back to older, the next newest active one.
            EmailAutoresponder.Delete(newer.Id);
            Assert.Null(EmailAutoresponder.GetAutoresponderByID(newer.Id));
            Assert.Empty(EmailAutoresponder.GetActivityTypes(newer.Id));
            Assert.Equal(older.Id, EmailAutoresponder.GetDefaultAutoresponder(1603).Id);
        }

        /// <summary>
        /// A null memberId makes a site-level signature; every signature goes on site 1604 with its
        /// IsDefault flag as given.
        /// </summary>
        static EmailSignature Signature(int? memberId, bool isDefault)
        {
            var s = Factory.GetEntityOrNew<EmailSignature, int>(0);
            s.MemberId = memberId; s.SiteId = 1604; s.SignatureName = "s"; s.IsDefault = isDefault;
            s.Save();
            return s;
        }

        [Fact]
        public void SavingADefaultSignatureClearsTheMembersOtherDefault()
        {
            var site = Signature(null, true);
            var first = Signature(5, true);
            var second = Signature(5, false);
            Signature(6, true);
            // Re-saving second as default for member 5 must clear first's flag, while member 6 and
            // the site-level signature keep theirs.
            second.IsDefault = true;
            second.Save();
            // Disposing drops the thread's shared context, so the reads below load stored rows
            // instead of the entity objects changed above.
            new Factory().Dispose();

            Assert.Equal(second.Id, EmailSignature.GetDefaultSignatureByMemberID(5, 1604).Id);
            Assert.False(EmailSignature.GetSignatureByID(first.Id).IsDefault);
            Assert.Equal(site.Id, EmailSignature.GetSiteDefaultSignature(1604).Id);
            // GetEmailSignatures(1604) counts all four rows on the site, site-level and member
            // ones alike.
            Assert.Equal(4, EmailSignature.GetEmailSignatures(1604).Count);
            // With member 5 the paged List counts only that member's two signatures, and page 0 of
            // size 1 holds one of them.
            var page = EmailSignature.List(null, 0, 1, 5, 1604);
            Assert.Equal(2, page.TotalCount);
            Assert.Single(Rows<EmailSignature>(page.DataSource));

            EmailSignature.Delete(first.Id);
            Assert.Equal(new[] { second.Id }, EmailSignature.GetEmailSignatures(5, 1604).Select(s => s.Id));
            // A new site-level default leaves member 5's default signature untouched.
            Signature(null, true);
            Assert.Equal(second.Id, EmailSignature.GetDefaultSignatureByMemberID(5, 1604).Id);
        }

        /// <summary>
        /// StartDate is today's midnight plus a fractional number of days, so 0.5 is noon today and
        /// -1 is yesterday; IsScheduled is stored as true, false or null exactly as passed.
        /// </summary>
        static Appointment Appt(int memberId, double days, bool? scheduled)
        {
            var a = Factory.GetEntityOrNew<Appointment, int>(0);
            a.Subject = "visit"; a.SiteId = 1605; a.MemberId = memberId; a.StartDate = DateTime.Today.AddDays(days); a.IsScheduled = scheduled;
            a.Save();
            return a;
        }

        [Fact]
        public void AppointmentsAreCountedAsConfirmedPendingOrPast()
        {
            // Member 8 gets confirmed appointments at noon today, in 3 days and yesterday. It gets
            // unconfirmed ones in 1 day (false), in 2 days (null) and yesterday (false). Member 9
            // gets one confirmed at today's midnight.
            var noon = Appt(8, 0.5, true);
            Appt(8, 3, true);
            var pending = Appt(8, 1, false);
            Appt(8, 2, null);
            Appt(8, -1, false);
            Appt(8, -1, true);
            Appt(9, 0, true);

            Assert.Equal(1, Appointment.GetAppointmentsNbConfirmedToday(8, 1605));
            // The next-7-days count of 2 is noon today plus the one in 3 days, so today is
            // included and yesterday is not.
            Assert.Equal(2, Appointment.GetAppointmentsNbConfirmedNextDays(8, 1605, 7));
            Assert.Equal(2, Appointment.GetAppointmentsNbConfirmed(8, 1605));
            // Without a member the confirmed count rises to 3 by adding member 9's appointment at
            // today's midnight, a time already passed, so the lower bound is the start of today
            // rather than the current time.
            Assert.Equal(3, Appointment.GetAppointmentsNbConfirmed(null, 1605));
            // Pending counts both the false and the null IsScheduled rows ahead (1 and 2 days
            // out), but not yesterday's false one.
            Assert.Equal(2, Appointment.GetAppointmentsNbPending(8, 1605));
            // Only one of member 8's two appointments from yesterday counts as past.
            Assert.Equal(1, Appointment.GetAppointmentsNbPast(8, 1605));

            // Of the two pending rows, page 0 of size 1 holds the one a day out, ahead of the one
            // two days out.
            var pendingPage = Appointment.List(new List<Criteria> { new Criteria { Key = "AllPendingAppointments" } }, null, 0, 1, 8, 1605);
            Assert.Equal(2, pendingPage.TotalCount);
            Assert.Equal(pending.Id, Rows<Appointment>(pendingPage.DataSource).Single().Id);
            // With no member, the next-7-days criterion finds 3: member 8's noon and 3-day
            // appointments and member 9's.
            Assert.Equal(3, Appointment.List(new List<Criteria> { new Criteria { Key = "AllNext7DaysScheduledAppointments" } }, null, 0, 10, null, 1605).TotalCount);
            Assert.Equal(noon.Id, Rows<Appointment>(Appointment.List(new List<Criteria> { new Criteria { Key = "AllTodayScheduledAppointments" } }, null, 0, 10, 8, 1605).DataSource).Single().Id);

            // After the delete, only the null-IsScheduled appointment two days out remains
            // pending.
            Appointment.Delete(pending.Id);
            Assert.Equal(1, Appointment.GetAppointmentsNbPending(8, 1605));
        }

        [Fact]
        public void CategoriesHangUnderTheirTypeAndDeleteTakesTheirFilesAlong()
        {
            var root = new Category { Name = "News", SiteID = 1606 };
            root.SaveOrUpdate();
            // SaveChanges returns the new category's id. With a null last argument the parent is
            // root.Id, and with child as the last argument the parent is child; site id 1606 is
            // stored on each.
            int child = Category.SaveChanges(root.Id, "Local", 1, 0, 1606, null);
            int grandChild = Category.SaveChanges(root.Id, "Town", 1, 0, 1606, child);
            Assert.Equal(root.Id, Category.GetCategoriesByID(child).ParentCategoryID);
            Assert.Equal(child, Category.GetCategoriesByID(grandChild).ParentCategoryID);
            Assert.Equal(1606, Category.GetCategoriesByID(grandChild).SiteID);
            // GetMaxCategoryWeight for root.Id on site 1606 gives 2 after the two categories above
            // are saved.
            Assert.Equal(2, Category.GetMaxCategoryWeight(1606, root.Id));

            // dbo.CategoryTree gives no rows on the stand-in: the search, count and page around it still run.
            var tree = Category.GetCategories(1606, root.Id, "Lo", 1, 10, "-", null);
            Assert.Equal(0, tree.TotalCount);
            Assert.Empty(Rows<CategoryTreeResults>(tree.DataSource));

            // The item is added to the child category's Items and saved with the media in one
            // submit, which assigns item.Id and media.Id. The ItemDocument needs both ids, so it
            // is inserted and submitted afterwards.
            var media = new Media { ResourceId = 12 };
            var item = new Item { Picture = 11 };
            Category.GetCategoriesByID(child).Items.Add(item);
            new Factory().FactoryContext.Medias.InsertOnSubmit(media);
            Factory.SubmitChanges();
            new Factory().FactoryContext.ItemDocuments.InsertOnSubmit(new ItemDocument { ItemId = item.Id, MediaId = media.Id });
            Factory.SubmitChanges();
            var deleted = new List<int?>();
            // DeleteCategory reports each file id through the callback, and they are collected
            // here so their order and values can be checked.
            Category.DeleteCategory(child, id => deleted.Add(id));
            // A new context for the reads below makes them see the deletes as stored.
            new Factory().Dispose();

            // The item's Picture (11) is reported before the document media's ResourceId (12), and
            // afterwards the Media row itself is gone.
            Assert.Equal(new int?[] { 11, 12 }, deleted);
            Assert.Null(Category.GetCategoriesByID(child));
            Assert.Empty(new Factory().FactoryContext.Medias.Where(m => m.Id == media.Id));
        }

        /// <summary>
        /// MemberSiteId ties a contact to a member site; null leaves it unlinked.
        /// </summary>
        static Contact NewContact(int siteId, int? memberSiteId)
        {
            var contact = new Contact { SiteId = siteId, MemberSiteId = memberSiteId };
            contact.Save();
            return contact;
        }

        /// <summary>
        /// The saved search is saved first, because the notification refers to it by search.Id,
        /// which has to be set by then.
        /// </summary>
        static ContactNotification Notify(int contactId, bool? active, DateTime? lastSent = null, int? userSiteSearch = null)
        {
            var search = new ContactSavedSearch { ContactId = contactId, SearchName = "s", Active = active, UserSiteSavedSearchId = userSiteSearch };
            ContactSavedSearch.Save(search);
            var notification = new ContactNotification { SavedSearchId = search.Id, LastSent = lastSent };
            ContactNotification.SaveOrInsert(notification);
            return notification;
        }

        [Fact]
        public void SavedSearchesAndNotificationsAreListedByContactMemberAndSite()
        {
            // Member 8 has a member site on site 1607. A user-site saved search under UserSiteId 3
            // is later linked to first's contact search.
            var memberSite = new MemberSite { MemberId = 8, SiteId = 1607, ShowOnAgentSoldTab = false, HasAgentSubsite = false };
            MemberSite.SaveMemberSiteForGenerator(memberSite);
            var userSite = new UserSiteSavedSearch { UserSiteId = 3, SearchName = "u", Active = null };
            new Factory().FactoryContext.UserSiteSavedSearches.InsertOnSubmit(userSite);
            Factory.SubmitChanges();
            var agents = NewContact(1607, memberSite.Id);
            var other = NewContact(1607, null);
            // agents (on 1607, linked to the member site) gets an active search and one whose
            // Active is null. other (on 1607, unlinked) gets one. A fourth contact, on 1608,
            // shares the member site.
            var first = Notify(agents.Id, true, null, userSite.Id);
            var inactive = Notify(agents.Id, null);
            var others = Notify(other.Id, true);
            Notify(NewContact(1608, memberSite.Id).Id, true);

            // The per-contact count of 2 includes the search whose Active is null.
            Assert.Equal(2, ContactSavedSearch.GetSavedSearchesCountForContact(agents.Id));
            // Page index 1 of size 1 holds the second of agents' two searches, the one whose
            // Active is null.
            var searches = ContactSavedSearch.List(agents.Id, 1, 1, 1607);
            Assert.Equal(2, searches.TotalCount);
            Assert.Equal(inactive.SavedSearchId, Ids(searches.DataSource).Single());
            // GetNotificationsForContact returns only the notification of the active search, while
            // the count of all of agents' notifications is 2.
            Assert.Equal(new[] { first.Id }, ContactNotification.GetNotificationsForContact(agents.Id).Select(n => n.Id));
            Assert.Equal(2, ContactNotification.GetAllNotificationsCountForContact(agents.Id));
            Assert.Equal(others.Id, ContactNotification.GetNotificationBySavedSearchId(others.SavedSearchId).Id);
            // Site 1607 holds three notifications. Adding member 8 keeps agents' two and drops
            // other's, and the 1608 contact's is not counted in these site-1607 lists despite
            // sharing the member site.
            Assert.Equal(3, ContactNotification.List(null, null, 0, 10, null, null, 1607).TotalCount);
            Assert.Equal(2, ContactNotification.List(null, null, 0, 10, 8, null, 1607).TotalCount);
            var page = ContactNotification.List(null, null, 0, 10, null, other.Id, 1607);
            Assert.Equal(others.Id, Rows<ContactNotification>(page.DataSource).Single().Id);
            Assert.Equal(1, UserSiteSavedSearch.List(3, 1607).TotalCount);

            // New contexts before and after the deletes keep the following reads from using stale
            // loaded objects.
            new Factory().Dispose();
            // Deleting the user-site search clears the reference on first's saved search without
            // deleting that search. The inactive notification is deleted before the saved search
            // it points to.
            UserSiteSavedSearch.Delete(userSite.Id);
            ContactNotification.Delete(inactive.Id);
            ContactSavedSearch.Delete(inactive.SavedSearchId);
            new Factory().Dispose();
            Assert.Null(ContactSavedSearch.GetSavedSearchById(first.SavedSearchId).UserSiteSavedSearchId);
            // Both per-contact counts drop from 2 to 1.
            Assert.Equal(1, ContactNotification.GetAllNotificationsCountForContact(agents.Id));
            Assert.Equal(1, ContactSavedSearch.GetSavedSearchesForContact(agents.Id).Count);
        }

        /// <summary>
        /// Inserts a site-1609 listing with a list date, a price, and an optional old price and
        /// price-change date; an open house, when given, becomes an event lasting two days from
        /// that start. LastModified is assigned after Insert and submitted on its own, so the
        /// queries see the value passed in.
        /// </summary>
        static Listing NewListing(DateTime listed, DateTime modified, decimal price, decimal? oldPrice = null, DateTime? priceChanged = null, DateTime? openHouse = null)
        {
            var listing = new Listing { ListingSource = ListingSource.Administration, SiteId = 1609, ListingDatesListDateTime = listed,
                ListingPricingListPrice = price, ListingPricingOldListPrice = oldPrice, PriceChangedDate = priceChanged };
            if (openHouse.HasValue)
                listing.ListingEvents.Add(new ListingEvent { Event = new Event { Type = EventType.OpenHouse, StartDate = openHouse, EndDate = openHouse.Value.AddDays(2) } });
            Listing.Insert(listing, 1609);
            listing.LastModified = modified;
            Factory.SubmitChanges();
            return listing;
        }

        [Fact]
        public void NotificationsTakeTheListingsNewReducedOrOpenSinceTheLastSend()
        {
            // lastSent is one day back and before is five days back. fresh is listed now; updated
            // is modified now with a price cut dated before. reduced has its cut dated now and an
            // open house in two days. The unnamed one keeps its price and has an open house in 31
            // days. running was listed and modified now, with an open house from yesterday to
            // tomorrow. oldReduced has only old dates and an open house that ended three days ago.
            DateTime now = DateTime.Now, lastSent = now.AddDays(-1), before = now.AddDays(-5);
            var fresh = NewListing(now, before, 100);
            var updated = NewListing(before, now, 100, 120m, before);
            var reduced = NewListing(before, before, 100, 120m, now, now.AddDays(2));
            NewListing(before, before, 120, 120m, now, now.AddDays(31));
            var running = NewListing(now, now, 100, null, null, now.AddDays(-1));
            var oldReduced = NewListing(before, before, 90, 120m, before, now.AddDays(-5));
            Func<IEnumerable<Listing>, IEnumerable<int>> ids = ls => ls.Select(l => l.Id).OrderBy(i => i);
            var first = new ContactNotification();
            var next = new ContactNotification { LastSent = lastSent };

            // A notification never sent gets all six listings.
            Assert.Equal(6, Listing.ListForNotification(first, null, null, 10, 1609, null, false).Count);
            // After a send, only listings listed since lastSent qualify (fresh and running).
            // Passing true also admits updated, which was only modified since.
            Assert.Equal(ids(new[] { fresh, running }), ids(Listing.ListForNotification(next, null, null, 10, 1609, null, false)));
            Assert.Equal(ids(new[] { fresh, updated, running }), ids(Listing.ListForNotification(next, null, null, 10, 1609, null, true)));
            // Price reductions are the listings priced below their old price. The one at 120 with
            // an old price of 120 stays out, as does running, which has no old price.
            Assert.Equal(ids(new[] { updated, reduced, oldReduced }), ids(Listing.ListPriceReductionForNotification(first, null, null, 10, 1609, null)));
            // With a last send, updated (modified now, cut dated before) and reduced (cut dated
            // now, modified before) remain, while oldReduced, with both dates before, drops out;
            // either date after the send is enough.
            Assert.Equal(ids(new[] { updated, reduced }), ids(Listing.ListPriceReductionForNotification(next, null, null, 10, 1609, null)));
            // Open houses: the one in 31 days and the one that ended three days ago are left out,
            // while reduced's upcoming one and running's current one are kept.
            Assert.Equal(ids(new[] { reduced, running }), ids(Listing.ListOpenHousesForNotification(first, null, null, 10, 1609, null)));
            // After a send only running remains; reduced, whose list and modified dates both
            // predate lastSent, drops out.
            Assert.Equal(ids(new[] { running }), ids(Listing.ListOpenHousesForNotification(next, null, null, 10, 1609, null)));
            // The "(Id@Equal@…)" filter string narrows the query to reduced with a page size of 1,
            // and Assert.Single checks that exactly one listing, equal to reduced, comes back.
            Assert.Single(Listing.ListForNotification(first, null, null, 1, 1609, "(Id@Equal@" + reduced.Id + ")", false), reduced);
        }
    }
}
