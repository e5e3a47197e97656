/*
 * Runs one pass over the data library: it creates the schema when the context reports no database,
 * passes an office, an agent, a listing and a contact to their save calls, then searches listings
 * and prints the total and each returned row. The office saved first is the object that both the
 * agent's Member and the listing point at. The same SiteId goes to every call, so the search runs
 * in the site the listing was inserted into.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ralmeVio.Data;
using ralmeVio.Data.Entities;
using ralmeVio.DataCore;

namespace ralmeVio.Example
{
    /// <summary>
    /// Saves an office, an agent, a listing and a contact through the library, then searches the
    /// listings with a criteria list and a default expression and prints what came back. The database
    /// is the SQL Server stand-in over the SQLite file named in App.config.
    /// </summary>
    public static class Program
    {
        private const int SiteId = 1;

        public static void Main()
        {
            // Each line builds its own Factory, so the check and the create each go through a
            // fresh Factory; the create runs only when the check reports no database.
            if (!new Factory().FactoryContext.DatabaseExists())
            {
                new Factory().FactoryContext.CreateDatabase();
                Console.WriteLine("Created the schema with calviNoDataContext.CreateDatabase().");
            }

            var office = new Office { OfficeName = "Harbor Realty" };
            Office.SaveOrUpdate(office);
            Console.WriteLine("Saved office {0} \"{1}\"", office.Id, office.OfficeName);

            var agent = new MemberSite { SiteId = SiteId, ShowOnAgentDirectory = true, ShowOnAgentSoldTab = false, HasAgentSubsite = false, Member = new Member { Office = office, Person = new Person { FirstName = "Ada", LastName = "Byron" } } };
            MemberSite.SaveMemberSiteForGenerator(agent);
            Console.WriteLine("Saved agent {0} {1} {2}", agent.MemberId, agent.Member.Person.FirstName, agent.Member.Person.LastName);

            // The name gets the last five digits of the clock ticks, 0 to 99999, so reruns usually
            // differ: ticks ending in 1234567 give "HR-34567".
            var listing = new Listing
            {
                ListingName = "HR-" + DateTime.Now.Ticks % 100000,
                SiteId = SiteId,
                ListingSource = ListingSource.Administration,
                Status = ListingStatus.Active,
                ListingPricingListPrice = 450000m,
                Office = office,
                Property = new Property { PropertyType = new PropertyType { Name = "ForSale", ShortName = "S" }, Address = new Address { StreetNumber = "12", StreetName = "Harbor Road", City = "Springfield", StateOrProvince = "IL", Zip = "62701" } }
            };
            Listing.Insert(listing, SiteId);
            Console.WriteLine("Saved listing {0} \"{1}\" at {2} {3}, {4}", listing.Id, listing.ListingName, listing.Property.Address.StreetNumber, listing.Property.Address.StreetName, listing.Property.Address.City);

            // The contact's Person is filled right after this call, so the returned contact must
            // already carry a Person.
            Contact contact = Contact.GetNewContact(SiteId);
            contact.Person.FirstName = "Grace";
            contact.Person.LastName = "Hopper";
            contact.Save();
            Console.WriteLine("Saved contact {0} {1} {2}", contact.Id, contact.Person.FirstName, contact.Person.LastName);

            var criteria = new List<Criteria> { new Criteria { Key = "AuxCity", Value = "Springfield", Operand = Operand.Equal } };
            // Each term reads field@operand@value inside parentheses, and the terms are joined
            // with And inside an outer pair.
            string defaultExpression = "((PropertyTypeName@Equal@ForSale)And(Status@Equal@Active))";
            CustomDataSource found = Listing.ListSearchResults(criteria, defaultExpression, null, 0, 10, SiteId);
            Console.WriteLine("Search AuxCity = Springfield and {0}: {1} listing(s)", defaultExpression, found.TotalCount);
            // DataSource is enumerated untyped and each element is cast to SearchResultsModel; an
            // element of another type throws InvalidCastException.
            foreach (SearchResultsModel row in (IEnumerable)found.DataSource)
            {
                // The {3:0} format drops decimals, so 450000m prints as 450000.
                Console.WriteLine("  listing {0} \"{1}\" {2} {3:0}", row.Listing.Id, row.Listing.ListingName, row.Listing.Property.Address.City, row.ListingPricingListPrice);
            }
        }
    }
}
