/*
 * Tests the contact data layer against the shared StandInDatabase fixture, and each test seeds its
 * own site ids so tests do not see each other's rows. MakeContact, MakeActivity and MakeMemberSite
 * save seed rows through the entity classes. The tests then call a static query or command and
 * assert on counts, values or anonymous row properties. Fresh disposes a new Factory before
 * loading, the same step the constructor takes, so the later read follows that disposal. P and
 * Rows read the untyped grid results that CustomDataSource returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ralmeVio.Data.Entities;
using ralmeVio.DataCore;
using Xunit;

namespace ralmeVio.Data.Tests
{
    /// <summary>Contacts, their records, spam, activities, groups and saved listings (sites 1500-1599).</summary>
    public class ContactTests : IClassFixture<StandInDatabase>
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so this Factory disposal runs before every
        /// test method.
        /// </summary>
        public ContactTests()
        {
            new Factory().Dispose();
        }

        /// <summary>
        /// Builds a contact through Contact.GetNewContact, and the optional set callback runs
        /// before the first Save so fields such as MemberSiteId or UploadSource are stored with it.
        /// Last name defaults to an empty string.
        /// </summary>
        static Contact MakeContact(int siteId, string first, string last = "", string email = null, Action<Contact> set = null)
        {
            var contact = Contact.GetNewContact(siteId);
            contact.Person.FirstName = first;
            contact.Person.LastName = last;
            set?.Invoke(contact);
            contact.Save();
            // With an e-mail, a separate ContactablePerson on the same Person and site gets one
            // personal e-mail. It is saved after the contact, so the Person already exists; tests
            // such as the criteria test reach this card through Person.ContactablePerson.
            if (email != null)
            {
                var cp = new ContactablePerson { Person = contact.Person, SiteId = siteId };
                cp.PersonEmails.Add(new PersonEmail { Email = new Email { EmailAddres = email, EmailType = EmailType.Personal } });
                cp.Save();
            }
            return contact;
        }

        /// <summary>
        /// Saves one activity for the contact right away; status defaults to New and no member site
        /// is set unless given.
        /// </summary>
        static ContactActivity MakeActivity(Contact contact, ContactActivityType type, DateTime date, ActivityStatus status = ActivityStatus.New, int? memberSiteId = null)
        {
            var activity = new ContactActivity { ContactID = contact.Id, ActivityType = type, ActivityDate = date, Status = status, MemberSiteId = memberSiteId };
            activity.SaveOrUpdate();
            return activity;
        }

        /// <summary>
        /// Reads a property by name through reflection, used for the anonymous row types of grid
        /// results; GetProperty returns null for an unknown name, so a misspelt name fails with a
        /// NullReferenceException.
        /// </summary>
        static object P(object row, string name) => row.GetType().GetProperty(name).GetValue(row);
        /// <summary>
        /// Casts the grid's DataSource to IList, so a data source of any other shape throws an
        /// InvalidCastException.
        /// </summary>
        static List<object> Rows(CustomDataSource ds) => ((IList)ds.DataSource).Cast<object>().ToList();
        static T Fresh<T>(Func<T> load) { new Factory().Dispose(); return load(); }

        /// <summary>
        /// Inserts through a new Factory's context and commits with the static
        /// Factory.SubmitChanges; callers read the returned Id only after this submit.
        /// </summary>
        static MemberSite MakeMemberSite(int memberId, int siteId)
        {
            var memberSite = new MemberSite { MemberId = memberId, SiteId = siteId, ShowOnAgentSoldTab = false, HasAgentSubsite = false };
            new Factory().FactoryContext.MemberSites.InsertOnSubmit(memberSite);
            Factory.SubmitChanges();
            return memberSite;
        }

        // The grids' rows carry fn ContactLastActivityType through Enum.GetName, which throws on the
        // stand-in's NULL: their filters and counts are read from a page past the last row.
        [Fact]
        public void ListsKeepTheSiteContactsByFirstNameAndCountTheMatches()
        {
            // The 1501 contact is the control that the site filter must leave out.
            MakeContact(1500, "Bob", "Stone");
            MakeContact(1500, "Ann", "Reed", "ann@example.org");
            MakeContact(1501, "Aaron", "Other");

            // Ann comes before Bob although she was saved second, so the list is ordered by first
            // name.
            Assert.Equal(new[] { "Ann", "Bob" }, Contact.List(1500).Select(c => c.Person.FirstName));
            // Page index 9 of size 10 lies past both rows, yet TotalCount still counts the two
            // site 1500 contacts.
            Assert.Equal(2, Contact.List(null, null, null, 9, 10, 1500).TotalCount);
            var byEmail = new List<Criteria> { new Criteria { Key = "ContactFirstLastEmail", Value = "example.org" } };
            // Only Ann has an e-mail, so the "example.org" text matches through her address and
            // not her name.
            Assert.Equal(1, Contact.List(byEmail, null, null, 9, 10, 1500).TotalCount);
            // fn ContactEmail answers NULL on the stand-in, so no contact has an e-mail to list
            Assert.Empty(Contact.ListNameEmail(null, null, null, 0, 10, 1500));
        }

        [Fact]
        public void AdminListKeepsContactsWithTheActivityTypeAndManagingAgent()
        {
            // The member id 77 passed here is what the agent filter below matches, not
            // memberSite.Id.
            var memberSite = MakeMemberSite(77, 1502);
            var managed = MakeContact(1502, "Cleo", "Managed", set: c => c.MemberSiteId = memberSite.Id);
            MakeActivity(managed, ContactActivityType.ContactForm, DateTime.Now);
            MakeActivity(MakeContact(1502, "Dan", "Free"), ContactActivityType.ContactForm, DateTime.Now);

            // A managing-agent argument of 0 applies no agent filter, so both ContactForm contacts
            // count; 77 keeps only Cleo.
            Assert.Equal(2, Contact.AdminList(null, null, null, 9, 10, 1502, "ContactForm", 0).TotalCount);
            Assert.Equal(1, Contact.AdminList(null, null, null, 9, 10, 1502, "ContactForm", 77).TotalCount);
            // The activity type is passed by name, and no SaveSearch activity exists on site 1502.
            Assert.Equal(0, Contact.AdminList(null, null, null, 9, 10, 1502, "SaveSearch", 0).TotalCount);
        }

        [Fact]
        public void ContactCriteriaMatchGroupActivityEmailAndAssignedExpression()
        {
            var memberSite = MakeMemberSite(78, 1519);
            var rob = MakeContact(1519, "Rob", "", "rob@example.org", c => c.MemberSiteId = memberSite.Id);
            var sue = MakeContact(1519, "Sue", "", "sue@example.org");
            var group = new ContactGroup { Name = "Hot", SiteId = 1519, DateCreated = DateTime.Now };
            group.Save();
            new ContactGroupContact { ContactID = sue.Id, ContactGroupID = group.Id }.Save();
            MakeActivity(rob, ContactActivityType.SaveSearch, DateTime.Now);
            // Each count applies one criterion on site 1519, reading a page past the rows as in
            // the first test.
            Func<string, object, int> count = (key, value) =>
                Contact.List(new List<Criteria> { new Criteria { Key = key, Value = value } }, null, null, 9, 10, 1519).TotalCount;

            // Only Sue is in the group, so the group id criterion gives 1.
            Assert.Equal(1, count("ContactGroup", group.Id));
            // The activity type criterion takes the enum's int value; only Rob has a SaveSearch.
            Assert.Equal(1, count("ContactActivityType", (int)ContactActivityType.SaveSearch));
            Assert.Equal(2, count("ContactWithEmail", true));
            // "sue@" is a partial address, so Contact.Email matches by containment and only Sue's
            // card qualifies.
            Assert.Equal(1, count("Contact.Email", "sue@"));
            // Sue's card is the one MakeContact created; the added phone is saved with it before
            // the Contact.Phone count.
            var sueCard = sue.Person.ContactablePerson.Single();
            sueCard.PersonPhones.Add(new PersonPhone { Phone = new Phone { LocalNumber = "5550101" } });
            sueCard.Save();
            Assert.Equal(1, count("Contact.Phone", "555"));
            // The second argument is an expression in the form (Field@Operator@Value); this one
            // matches only Rob.
            Assert.Equal(1, Contact.List(null, "(Contact.Email@Like@rob#arond#example)", null, 9, 10, 1519).TotalCount);
            // Only Rob was given this member site, so equality on MemberSiteId gives 1.
            Assert.Equal(1, Contact.List(null, "(MemberSiteId@Equal@" + memberSite.Id + ")", null, 9, 10, 1519).TotalCount);
        }

        [Fact]
        public void ContactsSearchListAddsItsFiltersToTheCriteria()
        {
            MakeContact(1503, "Eve", "Search");
            // The method appends its filters to this caller's list, which is how the test reads
            // them after the call.
            var criteria = new List<Criteria>();
            // The contacts come from fn SearchContacts, which gives no rows on the stand-in.
            var result = Contact.ContactsSearchList(criteria, null, null, 0, 10, 1503, 0, "Buyer", 2, 9, "2020-01-05 10:00", "2020-02-01",
                0, 0, null, null, null, 4, "eve", null);
            // No contacts come back, so TotalCount is 0 even though Eve exists on site 1503.
            Assert.Equal(0, result.TotalCount);
            // Exactly six criteria are added in this order. The 0 after the site id, "Buyer", the
            // zero and null arguments and the trailing null add none.
            Assert.Equal(new[] { "LastActivity", "LastActivity", "MemberSite.MemberId", "ContactGroup", "ContactFirstLastEmail", "ContactActivityType" },
                criteria.Select(c => c.ObjectKey.DBObject));
            // The from date "2020-01-05 10:00" is stored as 2020-01-05 with the time of day
            // dropped.
            Assert.Equal(new DateTime(2020, 1, 5), criteria[0].Value);
            // The second LastActivity criterion is the upper bound from "2020-02-01", compared
            // with LessThanOrEqualTo.
            Assert.Equal(Operand.LessThanOrEqualTo, criteria[1].Operand);
            // From the arguments, 9 is the member id, 4 the group id, "eve" the name or e-mail
            // text and 2 the activity type.
            Assert.Equal(new object[] { 9, 4, "eve", 2 }, criteria.Skip(2).Select(c => c.Value));
        }

        [Fact]
        public void SavedContactIsFoundByIdAndEmailAndAnUnknownEmailGivesANewOne()
        {
            var contact = MakeContact(1504, "Fay", "Found", "fay@example.org");
            // A non-zero Id shows Save assigned the key.
            Assert.NotEqual(0, contact.Id);

            var byId = Fresh(() => Contact.GetContactById(contact.Id));
            Assert.Equal("Found", byId.Person.LastName);
            Assert.Equal(contact.Id, Contact.GetContactByEmail(1504, "fay@example.org").Id);
            // The check passes when the only contact with that address is the excluded id;
            // excluding any other id makes the address taken.
            Assert.True(byId.IsUniqueByEmailAddress(1504, "fay@example.org", contact.Id));
            Assert.False(byId.IsUniqueByEmailAddress(1504, "fay@example.org", contact.Id + 1));

            // An e-mail unknown on site 1505 does not return null but an unsaved Contact with Id
            // 0, that site and ContactType.Other.
            var unknown = Contact.GetContactByEmail(1505, "fay@example.org");
            Assert.Equal(0, unknown.Id);
            Assert.Equal(1505, unknown.SiteId);
            Assert.Equal(ContactType.Other, unknown.ContactType);
        }

        [Fact]
        public void ToggleActiveCyclesAndVisitDateIsStampedDeleteRestsOnItsRoutine()
        {
            var contact = MakeContact(1506, "Gus");
            // A new contact starts active. ToggleActive returns 1 after deactivating and 2 after
            // reactivating, and the next toggle gives 1 again.
            Assert.Equal(1, Contact.ToggleActive(contact.Id));
            Assert.False(Fresh(() => Contact.GetContactById(contact.Id)).Active);
            Assert.Equal(2, Contact.ToggleActive(contact.Id));
            Assert.True(Fresh(() => Contact.GetContactById(contact.Id)).Active);
            Assert.Equal(1, Contact.ToggleActive(contact.Id));
            // An id with no contact gives 0.
            Assert.Equal(0, Contact.ToggleActive(-1));

            Contact.UpdateVisitDate(contact.Id);
            var visited = Fresh(() => Contact.GetContactById(contact.Id)).VisitDate;
            // VisitDate is stamped with the current time, so it falls within the last minute.
            Assert.InRange(visited.Value, DateTime.Now.AddMinutes(-1), DateTime.Now);

            // TraceCapture collects trace output, so the test can check that no deletion line was
            // written.
            using (var trace = new TraceCapture())
            {
                // SP Util_DeleteContact answers 0 on the stand-in: no success, so no log entry
                Assert.Equal(0, Contact.Delete(contact.Id));
                Factory.SubmitChanges();
                Assert.DoesNotContain(trace.Lines, l => l.Contains("Contact Deleted"));
            }
        }

        [Fact]
        public void ContactablePersonSavesItsLinksAndDeleteRemovesThemWithAnUnsharedPerson()
        {
            var person = new Person { FirstName = "Hal", LastName = "Links" };
            // The Person is saved first, and the card below refers to it by object.
            Person.SaveOrUpdate(person);
            var cp = new ContactablePerson { Person = person, SiteId = 1507 };
            cp.PersonPhones.Add(new PersonPhone { Phone = new Phone { AreaCode = "30", LocalNumber = "1234" } });
            // The second phone has no area code.
            cp.PersonPhones.Add(new PersonPhone { Phone = new Phone { LocalNumber = "5678" } });
            cp.PersonEmails.Add(new PersonEmail { Email = new Email { EmailAddres = "hal@example.org" } });
            cp.PersonAddresses.Add(new PersonAddress { Address = new Address { City = "Hamlet" } });
            cp.Save();

            var loaded = Fresh(() => ContactablePerson.GetContactablePersonById(cp.Id));
            // Phones load back in the order they were added.
            Assert.Equal(new[] { "1234", "5678" }, loaded.PersonPhones.Select(pp => pp.Phone.LocalNumber));
            // Deleting a link also deletes its Phone or Email row, which the context queries below
            // check.
            ContactablePerson.DeletePersonPhone(loaded, loaded.PersonPhones.First().Id);
            ContactablePerson.DeletePersonEmail(loaded, loaded.PersonEmails.Single().Id);
            var ctx = Fresh(() => new Factory().FactoryContext);
            Assert.False(ctx.Phones.Any(p => p.LocalNumber == "1234"));
            Assert.True(ctx.Phones.Any(p => p.LocalNumber == "5678"));
            Assert.False(ctx.Emails.Any(e => e.EmailAddres == "hal@example.org"));

            // A second card for the same Person, linked by PersonId, makes the Person shared
            // between sites 1507 and 1508.
            var shared = new ContactablePerson { PersonId = person.Id, SiteId = 1508 };
            shared.Save();
            // Deleting the first card removes its remaining phone and address but keeps the Person
            // while another card uses it.
            ContactablePerson.Delete(ContactablePerson.GetContactablePersonById(cp.Id));
            ctx = Fresh(() => new Factory().FactoryContext);
            Assert.False(ctx.Phones.Any(p => p.LocalNumber == "5678"));
            Assert.False(ctx.Addresses.Any(a => a.City == "Hamlet"));
            Assert.True(ctx.Persons.Any(p => p.Id == person.Id));
            // Deleting the last card for the Person also removes the Person.
            ContactablePerson.Delete(ContactablePerson.GetContactablePersonById(shared.Id));
            Assert.False(Fresh(() => new Factory().FactoryContext).Persons.Any(p => p.Id == person.Id));
        }

        [Fact]
        public void RecordsSaveOrUpdateInsertNewRowsAndUpdateLoadedOnes()
        {
            // Each record below is saved on its own and linked to the card by id.
            var cp = new ContactablePerson { Person = new Person { FirstName = "Ida" }, SiteId = 1509 };
            cp.Save();
            var email = new Email { EmailAddres = "ida@example.org" };
            Email.SaveOrUpdate(email);
            // The links use cp.Id as the PersonId.
            PersonEmail.SaveOrUpdate(new PersonEmail { PersonId = cp.Id, EmailId = email.Id });
            var phone = new Phone { LocalNumber = "111" };
            Phone.SaveOrUpdate(phone);
            PersonPhone.SaveOrUpdate(new PersonPhone { PersonId = cp.Id, PhoneId = phone.Id });
            var address = new Address { City = "Old" };
            Address.SaveOrUpdate(address);
            PersonAddress.SaveOrUpdate(new PersonAddress { PersonId = cp.Id, AddressId = address.Id });

            // Saving a loaded Address updates it in place: the reload shows "New" and still a
            // single address.
            var loaded = Fresh(() => Address.GetAddressByID(address.Id));
            loaded.City = "New";
            Address.SaveOrUpdate(loaded);
            // Still one Email row for the address.
            Assert.Single(Email.GetCountByEmailAddres("ida@example.org").Cast<Email>());
            // GetByEmailSiteID counts matches per site: 1 on 1509, 0 on 1510.
            Assert.Equal(1, PersonEmail.GetByEmailSiteID("ida@example.org", 1509));
            Assert.Equal(0, PersonEmail.GetByEmailSiteID("ida@example.org", 1510));
            var reloaded = Fresh(() => ContactablePerson.GetContactablePersonById(cp.Id));
            Assert.Equal("111", reloaded.PersonPhones.Single().Phone.LocalNumber);
            Assert.Equal("New", reloaded.PersonAddresses.Single().Address.City);

            // Removing the link also removes the Email row, so no address is left.
            PersonEmail.Remove(reloaded.PersonEmails.Single());
            Assert.Empty(Fresh(() => Email.GetCountByEmailAddres("ida@example.org")).Cast<Email>());
        }

        [Fact]
        public void ToggleSpamMarksTheContactWithARecordAndUnmarkingRemovesIt()
        {
            var contact = MakeContact(1511, "Jon", "Junk", "jon@example.org");
            // Marking returns 1 and stores a ContactSPAM row holding the contact's e-mail, taken
            // from the card MakeContact added.
            Assert.Equal(1, Contact.ToggleSPAM(contact.Id, 1511, 42));
            var mark = Fresh(() => new Factory().FactoryContext.ContactsSPAM.Single(s => s.ContactID == contact.Id));
            Assert.True(Contact.GetContactById(contact.Id).IsSpam);
            Assert.Equal("jon@example.org", mark.EmailAddress);
            Assert.Equal(42, mark.MarkedById);
            // With no reason given, the default text ends in "by: " with nothing after it.
            Assert.Equal("Manually Marked from the dashboard by: ", mark.MarkedReason);
            Assert.Equal(1, ContactSPAM.CountBySite(1511));

            // A second toggle returns 0, unmarks the contact and deletes its record, so the site
            // count falls back to 0.
            Assert.Equal(0, Contact.ToggleSPAM(contact.Id, 1511, 42));
            Assert.False(Fresh(() => Contact.GetContactById(contact.Id)).IsSpam);
            Assert.Equal(0, ContactSPAM.CountBySite(1511));

            // A reason passed as the last argument replaces the default text.
            Contact.ToggleSPAM(contact.Id, 1511, 42, "bounced");
            Assert.Equal("bounced", Fresh(() => new Factory().FactoryContext.ContactsSPAM.Single(s => s.ContactID == contact.Id)).MarkedReason);
        }

        [Fact]
        public void SpamLookupsKeywordsAndRegisteredIps()
        {
            // One mark has no SiteID, one has 0 and one belongs to site 1512.
            new ContactSPAM { EmailAddress = "all@example.org" }.SaveOrUpdate();
            new ContactSPAM { EmailAddress = "zero@example.org", SiteID = 0 }.SaveOrUpdate();
            var siteMark = new ContactSPAM { EmailAddress = "one@example.org", SiteID = 1512 };
            siteMark.SaveOrUpdate();
            // GetByEmail finds marks with no site or site 0 but not the site-specific mark, and an
            // empty address gives null.
            Assert.NotNull(ContactSPAM.GetByEmail("all@example.org"));
            Assert.NotNull(ContactSPAM.GetByEmail("zero@example.org"));
            Assert.Null(ContactSPAM.GetByEmail("one@example.org"));
            Assert.Null(ContactSPAM.GetByEmail(""));
            // Deleting by id leaves site 1512 with no marks.
            ContactSPAM.Delete(siteMark.Id);
            Assert.Equal(0, Fresh(() => ContactSPAM.CountBySite(1512)));

            // Keywords are added and deleted by id; the list reflects both steps.
            var keyword = new SPAMKeyword { Keyword = "viagra" };
            keyword.SaveOrUpdate();
            Assert.Contains(Fresh(SPAMKeyword.GetList), k => k.Keyword == "viagra");
            SPAMKeyword.Delete(keyword.Id);
            Assert.DoesNotContain(Fresh(SPAMKeyword.GetList), k => k.Keyword == "viagra");

            // Registering the same IP and site twice keeps one row, as the count at the end shows.
            RegisteredByIp.Register("10.0.0.1", 1512);
            RegisteredByIp.Register("10.0.0.1", 1512);
            Assert.True(RegisteredByIp.Registered("10.0.0.1", 1512));
            // Registration is per site: the same IP is not registered on 1513.
            Assert.False(RegisteredByIp.Registered("10.0.0.1", 1513));
            Assert.Equal(1, Fresh(() => new Factory().FactoryContext.RegisteredByIps.Count(r => r.IP == "10.0.0.1")));
        }

        [Fact]
        public void ActivityListFiltersBySiteMemberSiteContactAndUploadSourceAndPages()
        {
            // Kim carries upload source 3 and Lee member site 5; they drive the filters below.
            var kim = MakeContact(1514, "Kim", set: c => c.UploadSource = 3);
            var lee = MakeContact(1514, "Lee", set: c => c.MemberSiteId = 5);
            var now = DateTime.Now;
            // Kim's ContactForm has member site 5 on the activity itself, while Lee's SaveSearch
            // gets it from Lee's contact.
            MakeActivity(kim, ContactActivityType.ContactForm, now, memberSiteId: 5);
            MakeActivity(kim, ContactActivityType.SaveListing, now);
            var leeActivity = MakeActivity(lee, ContactActivityType.SaveSearch, now);
            // Max's activity is on site 1515 and is never counted for 1514.
            MakeActivity(MakeContact(1515, "Max"), ContactActivityType.ContactForm, now);

            // Page index 1 of size 2 over three rows holds only the third row, while TotalCount
            // stays 3.
            var page = ContactActivity.List(null, null, null, 1, 2, 1514, 0, 0, null);
            Assert.Equal(3, page.TotalCount);
            Assert.Single(Rows(page));
            // Member site 5 matches Kim's ContactForm through the activity and Lee's SaveSearch
            // through the contact; Kim's SaveListing has neither, giving 2.
            Assert.Equal(2, ContactActivity.List(null, null, null, 0, 10, 1514, 5, 0, null).TotalCount);
            Assert.Equal(1, ContactActivity.List(null, null, null, 0, 10, 1514, 5, lee.Id, null).TotalCount);
            // Upload source "3" keeps Kim's two activities.
            Assert.Equal(2, ContactActivity.List(null, null, null, 0, 10, 1514, 0, 0, "3").TotalCount);
            // This overload filters by contact id alone.
            Assert.Equal(2, ContactActivity.List(null, null, null, 0, 10, kim.Id).TotalCount);
            // A null type counts every activity of the contact.
            Assert.Equal(2, ContactActivity.Count(kim.Id, null));
            // a stored activity with no status
            new Factory().FactoryContext.ExecuteCommand("UPDATE dbo.ContactActivities SET Status = NULL WHERE ContactActivityID = {0}", leeActivity.Id);
            // A NULL status in the database loads as a null Status, not a default value.
            Assert.Null(Fresh(() => ((ContactActivity)Rows(ContactActivity.List(null, null, null, 0, 10, lee.Id)).Single()).Status));

            ContactActivity.Delete(leeActivity.Id);
            Assert.Equal(0, Fresh(() => ContactActivity.Count(lee.Id, null)));
        }

        [Fact]
        public void SentEmailsAndDashboardCountersCountTheContactsRows()
        {
            var nat = MakeContact(1516, "Nat");
            // The second e-mail has ExtraContent and no Message.
            ContactSentEmail.Save(new ContactSentEmail { ContactId = nat.Id, Message = "Hello", DateSent = DateTime.Now });
            ContactSentEmail.Save(new ContactSentEmail { ContactId = nat.Id, ExtraContent = "Listing 12", DateSent = DateTime.Now });
            // This e-mail belongs to a different contact id and has no date, and none of the
            // counts include it.
            ContactSentEmail.Save(new ContactSentEmail { ContactId = nat.Id + 1000, Message = "Other" });
            MakeActivity(nat, ContactActivityType.AgentSendEmail, DateTime.Now);
            // The two AgentSendEmail activities differ in status and day, both within the last
            // week; the ContactForm one is 30 days back.
            MakeActivity(nat, ContactActivityType.AgentSendEmail, DateTime.Now.AddDays(-1), ActivityStatus.Completed);
            MakeActivity(nat, ContactActivityType.ContactForm, DateTime.Now.AddDays(-30));
            ContactSavedListings.Save(new ContactSavedListings { ContactId = nat.Id, ListingId = 1 });
            var search = new ContactSavedSearch { ContactId = nat.Id, SearchName = "Homes" };
            var ctx = new Factory().FactoryContext;
            ctx.ContactSavedSearches.InsertOnSubmit(search);
            // The notification is tied to the saved search, and both are committed by one submit.
            ctx.ContactNotifications.InsertOnSubmit(new ContactNotification { ContactSavedSearch = search });
            Factory.SubmitChanges();

            var sent = ContactSentEmail.List(nat.Id, 0, 10, 1516);
            Assert.Equal(2, sent.TotalCount);
            // Rows keep save order, and the row for the e-mail saved without a Message shows its
            // ExtraContent as Message.
            Assert.Equal(new[] { "Hello", "Listing 12" }, Rows(sent).Select(r => P(r, "Message")));
            Assert.Equal(2, ContactSentEmail.Count(nat.Id));
            // A null type counts all three activities; AgentSendEmail alone gives 2.
            Assert.Equal(3, Contact.CountContactActivitiesByType(nat.Id, null));
            Assert.Equal(2, Contact.CountContactActivitiesByType(nat.Id, ContactActivityType.AgentSendEmail));
            Assert.Equal(2, Contact.CountContactSentEmails(nat.Id));
            Assert.Equal(2, Contact.CountContactSentEmailsByAgent(nat.Id));
            Assert.Equal(1, Contact.CountContactSavedListings(nat.Id));
            Assert.Equal(1, Contact.CountContactSavedSearches(nat.Id));
            Assert.Equal(1, Contact.CountContactSavedNotifications(nat.Id));

            // In the week only AgentSendEmail activities fall, so the summary has one row. Count
            // takes one of the two activities, which differ only in status, while CountTotal takes
            // both.
            var week = Contact.GetContactsActivitiesSummary("week", null, 1516).Cast<object>().Single();
            Assert.Equal(ContactActivityType.AgentSendEmail, P(week, "ActivityType"));
            Assert.Equal(new object[] { 1, 2 }, new[] { P(week, "Count"), P(week, "CountTotal") });
            // Over all time ContactForm joins, giving two type rows.
            Assert.Equal(2, Contact.GetContactsActivitiesSummary("all", null, 1516).Count);
            // Nat has no member site, so the MemberSiteId expression leaves nothing.
            Assert.Empty(Contact.GetContactsActivitiesSummary("all", "(MemberSiteId@Equal@1)", 1516));
        }

        [Fact]
        public void GroupsListPerMemberSiteWithTheirContactsAndLinksComeAndGo()
        {
            var memberSite = MakeMemberSite(88, 1517);
            // The owner is a Member whose Person gives the owner name, and it is attached to the
            // member site before the submit.
            var owner = new Member { Person = new Person { FirstName = "Rae", LastName = "Owner" } };
            new Factory().FactoryContext.Members.InsertOnSubmit(owner);
            memberSite.Member = owner;
            Factory.SubmitChanges();
            // Buyers belongs to the member site; Sellers has none and so is site-wide.
            var mine = new ContactGroup { Name = "Buyers", SiteId = 1517, MemberSiteId = memberSite.Id, DateCreated = DateTime.Now };
            mine.Save();
            var siteWide = new ContactGroup { Name = "Sellers", SiteId = 1517, DateCreated = DateTime.Now };
            siteWide.Save();
            var oli = MakeContact(1517, "Oli");
            new ContactGroupContact { ContactID = oli.Id, ContactGroupID = mine.Id }.Save();
            new ContactGroupContact { ContactID = MakeContact(1517, "Pia").Id, ContactGroupID = mine.Id }.Save();

            Assert.Equal(mine.Id, ContactGroup.GetByName("Buyers", 1517, memberSite.Id).Id);
            // The owner name is first and last name joined by a space, and a group with no member
            // site gives an empty string.
            Assert.Equal("Rae Owner", ContactGroup.GetOwnerNameByGroupId(mine.Id));
            Assert.Equal("", ContactGroup.GetOwnerNameByGroupId(siteWide.Id));
            // The site list yields " " for Sellers: the same join over empty names leaves just the
            // space.
            Assert.Equal(new[] { "Rae Owner", " " }, ((IList)ContactGroup.List(1517, null)).Cast<object>().Select(r => P(r, "OwnerName")));
            // Lookup by name within a member site does not find the site-wide group.
            Assert.Null(ContactGroup.GetByName("Sellers", 1517, memberSite.Id));
            var listed = ContactGroup.List(null, null, null, 0, 10, 1517, memberSite);
            // Listing for the member site returns only Buyers, whose two linked contacts give
            // NumberOfContacts 2; a null member site lists both groups.
            Assert.Equal(2, P(Rows(listed).Single(), "NumberOfContacts"));
            Assert.Equal(2, ContactGroup.List(null, null, null, 0, 10, 1517, null).TotalCount);
            Assert.Equal(new[] { "Buyers" }, ContactGroup.ListForContact(1517, oli.Id).Cast<ContactGroup>().Select(g => g.Name));
            // Id 0 stands for a new group, so an existing "Buyers" is a duplicate; passing Buyers'
            // own id excludes it.
            Assert.True(ContactGroup.NameIsDuplicate("Buyers", 1517, memberSite, 0));
            Assert.False(ContactGroup.NameIsDuplicate("Buyers", 1517, memberSite, mine.Id));
            // The check is scoped: "Sellers" is free within the member site but taken site-wide.
            Assert.False(ContactGroup.NameIsDuplicate("Sellers", 1517, memberSite, 0));
            Assert.True(ContactGroup.NameIsDuplicate("Sellers", 1517, null, 0));

            // Removing Oli's link leaves Pia's, which is then found by contact and group and
            // deleted by its id.
            ContactGroupContact.DeleteByContactAndGroup(oli.Id, mine.Id);
            Assert.Single(Fresh(() => ContactGroupContact.ListContactIDsByGroup(mine.Id)));
            ContactGroupContact.Delete(ContactGroupContact.Get(ContactGroupContact.ListContactIDsByGroup(mine.Id)[0], mine.Id).Id);
            Assert.Empty(Fresh(() => ContactGroupContact.ListContactIDsByGroup(mine.Id)));
            ContactGroup.Delete(siteWide.Id);
            Assert.Null(Fresh(() => ContactGroup.Get(siteWide.Id)));
        }

        [Fact]
        public void SavedListingsKeepOwnSavesApartFromAgentPicks()
        {
            var quinn = MakeContact(1518, "Quinn");
            // The first two saves have no SavedByUserSiteId and are the contact's own; the third
            // has one and is an agent pick.
            ContactSavedListings.Save(new ContactSavedListings { ContactId = quinn.Id, ListingId = 7, SavedListingNotes = "Nice yard", SavedListingTitle = "7 Elm" });
            ContactSavedListings.Save(new ContactSavedListings { ContactId = quinn.Id, ListingId = 8 });
            ContactSavedListings.Save(new ContactSavedListings { ContactId = quinn.Id, ListingId = 9, SavedByUserSiteId = 3 });

            // Count and GetSavedListingsCountForContact both count only own saves, while
            // GetListingsForContact returns all three.
            Assert.Equal(2, ContactSavedListings.Count(quinn.Id));
            Assert.Equal(2, ContactSavedListings.GetSavedListingsCountForContact(quinn.Id));
            Assert.Equal(1, ContactSavedListings.CountAgentPicks(quinn.Id));
            Assert.Equal(3, ContactSavedListings.GetListingsForContact(quinn.Id).Count);
            Assert.Equal(9, ContactSavedListings.GetCurrentSavedListing(quinn.Id, 9).ListingId);
            // An unsaved listing gives null rather than an empty record.
            Assert.Null(ContactSavedListings.GetCurrentSavedListing(quinn.Id, 10));
            Assert.Equal("Nice yard", ContactSavedListings.GetSavedListingNotes(quinn.Id, 7));

            // The page counts all three saves but holds two rows; the second row's title is null
            // because listing 8 was saved without one.
            var page = ContactSavedListings.List(quinn.Id, 0, 2, 1518);
            Assert.Equal(3, page.TotalCount);
            Assert.Equal(new object[] { "7 Elm", null }, Rows(page).Select(r => P(r, "SavedListingTitle")));
        }
    }
}
