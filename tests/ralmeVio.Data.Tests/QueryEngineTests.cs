/*
 * Tests the IQueryable extensions that turn infix criteria strings such as
 * "(Field@Op@Value)And(...)" into filters and orderings. They run as in-memory LINQ over small
 * hand-built entity graphs. The static helpers build people reachable on a site, contacts and
 * listings. Ids runs a query and returns its ids in result order, so each assertion checks both
 * which rows match and in what order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ralmeVio.Data.Entities;
using ralmeVio.DataCore;
using Xunit;

namespace ralmeVio.Data.Tests
{
    public class QueryEngineTests
    {
        /// <summary>
        /// Builds a ContactablePerson on the given site with at most one e-mail and one phone. A
        /// null argument leaves that collection empty.
        /// </summary>
        static ContactablePerson Reachable(int siteId, string email = null, string phone = null)
        {
            var cp = new ContactablePerson { SiteId = siteId };
            if (email != null)
                cp.PersonEmails.Add(new PersonEmail { Email = new Email { EmailAddres = email } });
            if (phone != null)
                cp.PersonPhones.Add(new PersonPhone { Phone = new Phone { LocalNumber = phone } });
            return cp;
        }

        static Person Person(string first, string last, ContactablePerson cp)
        {
            var p = new Person { FirstName = first, LastName = last };
            // The e-mail and phone leaves of the criteria trees must reach these records through
            // this collection.
            p.ContactablePerson.Add(cp);
            return p;
        }

        static IQueryable<Contact> Contacts()
        {
            // Ann and Joanne have rye.com addresses; Bob's is at harrison.com.
            return new[]
            {
                new Contact { Id = 1, Person = Person("Ann", "Lee", Reachable(1, "ann@rye.com")) },
                new Contact { Id = 2, Person = Person("Bob", "Ray", Reachable(1, "bob@harrison.com")) },
                new Contact { Id = 3, Person = Person("Joanne", "Fox", Reachable(1, "jo@rye.com")) }
            }.AsQueryable();
        }

        static Listing Listing(int id, string city, string type, ListingStatus status, decimal price)
        {
            return new Listing { Id = id, Status = status, ListingPricingListPrice = price,
                Property = new Property { PropertyType = new PropertyType { Name = type }, Address = new Address { City = city } } };
        }

        static IQueryable<Listing> Listings()
        {
            return new[]
            {
                Listing(1, "Rye", "ForSale", ListingStatus.Active, 500),
                Listing(2, "Rye", "ForRent", ListingStatus.Active, 300),
                Listing(3, "Harrison", "ForSale", ListingStatus.Sold, 700),
                Listing(4, "Rye", "ForSale", ListingStatus.Active, 900)
            }.AsQueryable();
        }

        /// <summary>
        /// AsEnumerable runs the query first; the projection then keeps its order.
        /// </summary>
        static int[] Ids<T>(IQueryable<T> query, Func<T, int> id)
        {
            return query.AsEnumerable().Select(id).ToArray();
        }

        [Fact]
        public void ContactCriteriaTreeJoinsEqualAndLikeLeavesWithAndOr()
        {
            // '@' travels as #arond#; the Contact.Email leaf searches the contact's e-mails.
            var query = Contacts().AddContactCriteriaTree<Contact>(
                "((Person.FirstName@Equal@Bob)Or(Person.FirstName@Like@nn))And(Contact.Email@Like@#arond#rye.com)", true, 1);
            // Traced: Bob passes the Equal leaf but fails the rye.com leaf. Ann and Joanne both
            // contain "nn" and have rye.com addresses, so ids 1 and 3 match.
            Assert.Equal(new[] { 1, 3 }, Ids(query, c => c.Id));
        }

        [Fact]
        public void MemberSiteCriteriaTreeMatchesPhonesOnTheSiteOnly()
        {
            // Site 1's phone is on site 7, site 2's matching phone is on site 8, and site 3 is on
            // site 7 but has no phone.
            var sites = new[]
            {
                new MemberSite { Id = 1, Weight = 1, Member = new Member { Person = Person("Zed", "Ng", Reachable(7, phone: "5551234")) } },
                new MemberSite { Id = 2, Weight = 3, Member = new Member { Person = Person("Amy", "Ko", Reachable(8, phone: "5551234")) } },
                new MemberSite { Id = 3, Weight = 1, Member = new Member { Person = Person("Al", "Po", Reachable(7)) } }
            }.AsQueryable();
            // With site 7 only id 1 matches, because id 2's phone belongs to site 8.
            Assert.Equal(new[] { 1 }, Ids(sites.AddMemberSiteCriteriaTree("(Member.Phone@Like@123)", true, 7), m => m.Id));
            // The Or branch adds id 2 through its weight of 3.
            Assert.Equal(new[] { 1, 2 }, Ids(sites.AddMemberSiteCriteriaTree("(Member.Phone@Like@123)Or(Weight@Equal@3)", true, 7), m => m.Id));
        }

        [Fact]
        public void ListingCriteriaTreeMapsDictionaryKeysAndLeavesTheStreetToTheFullTextSearch()
        {
            // The shape UpdateWebsiteListingCriteria builds; the street leaf does not filter.
            var infix = DevelopmentSite.UpdateWebsiteListingCriteria("(AuxCity@Equal@Rye)And(StreetName@Equal@12 \"Old Mill\" Rd)", PageTypes.ForSale);
            // Listing 2 is in Rye but ForRent and listing 3 is in Harrison, so only 1 and 4
            // remain. The street leaf removes nothing.
            Assert.Equal(new[] { 1, 4 }, Ids(Listings().AddListingCriteriaTree(infix, false, 1), l => l.Id));
            var street = infix.ToTreeFromInfix().StreetNameSearch();
            // Bare words become prefix terms with a trailing '*', the quoted phrase stays exact,
            // and all terms are joined by AND.
            Assert.Equal("\"12*\" AND \"Old Mill\" AND \"Rd*\"", ralmeVio.Data.Entities.Helper.FullTextSearchGrammar.ParseStreetNameSearch(street));
        }

        [Fact]
        public void ContactOrderPassesOtherFieldsToAddOrder()
        {
            // Last names descending give Ray, Lee, Fox. The default entry must leave that order
            // unchanged.
            var orders = new List<OrderByStruct> { new OrderByStruct("Person.LastName", OrderDirection.Desc), default(OrderByStruct) };
            Assert.Equal(new[] { 2, 1, 3 }, Ids(Contacts().AddContactOrder(orders), c => c.Id));
        }

        [Fact]
        public void CustomOrderComesAfterTheListingOrder()
        {
            // Sold listings first, then the custom order within each part.
            var query = Listings().AddListingOrder("(Status@Equal@Sold)", false, 1).AddCustomOrder("ListingPricingListPrice DESC");
            // Sold listing 3 comes first, then the active listings by price: 900, 500, 300.
            Assert.Equal(new[] { 3, 4, 1, 2 }, Ids(query, l => l.Id));
        }

        [Fact]
        public void MalformedExpressionIsRejected()
        {
            // The last leaf has no value and no closing parenthesis. The error message must quote
            // the whole input.
            var error = Assert.Throws<FormatException>(() => Contacts().AddCriteriaTree("(Person.FirstName@Equal@Ann)And(Id@Equal"));
            Assert.Contains("(Person.FirstName@Equal@Ann)And(Id@Equal", error.Message);
        }
    }
}
