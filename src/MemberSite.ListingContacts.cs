/*
 * Builds the point-of-contact list for the member site's SiteId in up to four groups, in this
 * order: member agents when the site's Poc enables agents, then offices selected by the Poc's
 * criteria, then members found through their own member sites, and last the site's PocItem
 * entries. Person emails and phones for the site are loaded once and attached to entries by
 * ContactablePersonId, while office emails and phones are attached by OfficeId. Before each
 * PocItem entry is appended, its OverwriteExpression, if any, removes the agent and member entries
 * it matches, so it can only prune entries already in the list.
 */
using ralmeVio.DataCore;
using ralmeVio.Log.DAO;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
namespace ralmeVio.Data.Entities
{
    public partial class MemberSite : ActionLogBase
    {
        /// <summary>
        /// Retrieves a list of Listing Point of Contact objects (ListngPoc) based on the edges defined for the site and Listings Point of Contact entities
        /// </summary>
        public List<ListingPoc> GetListingContacts()
        {
            int siteId = SiteId;
            // Starts empty, so a site with no Poc record gets only its PocItem entries, or an
            // empty list if it has none.
            List<ListingPoc> retVal = new List<ListingPoc>();
            // This may be null, and both the agent and office blocks check for that before reading
            // it.
            var poc = Poc.GetPocBySiteId(siteId);
            // The same ordering is passed to both PocItem loads below, so the loop over pocItems
            // and the projected piPlus list come back in the same order.
            var pocItemSort = new List<DataCore.OrderByStruct>
            {
                new DataCore.OrderByStruct("IsExclusive", DataCore.OrderDirection.Ascending),
                new DataCore.OrderByStruct("Weight", DataCore.OrderDirection.Ascending)
            };
            // These entity rows drive the final loop, and their overwrite expressions are
            // evaluated in this order.
            var pocItems = PocItem.ListForSiteId(siteId, pocItemSort);
            // Materialized once with ToList, so the per-entry filters further down run in memory
            // over this list instead of running a new query for each contact.
            var emails = (from e in PersonEmail.AllPersonEmails()
                          where e.Person.SiteId == siteId
                          select new
                          {
                              ContactablePersonId = e.PersonId,
                              EmailAddress = e.Email.EmailAddres,
                              EmailType = e.Email.EmailType,
                              ShowOnline = e.Email.ShowOnline
                          }).ToList();
            // Built the same way as the email list, and also keyed by ContactablePersonId for
            // matching in memory.
            var phones = (from p in PersonPhone.All()
                          where p.Person.SiteId == siteId
                          select new
                          {
                              ContactablePersonId = p.PersonId,
                              PhoneNumber = p.Phone.LocalNumber,
                              PhoneType = p.Phone.PhoneType,
                              ShowOnline = p.Phone.ShowOnline
                          }).ToList();
            
            // Comparing with true means a null UseAgents is treated the same as false.
            if (poc != null && (poc.UseAgents == true))
            {
                Factory factory = new Factory();

                // Only member sites of this site are used, and each joins to this site's
                // contactable persons through the member's PersonId.
                IQueryable<MemberSite> mss = (from memberSite in factory.FactoryContext.MemberSites
                                              where memberSite.SiteId == siteId
                                              select memberSite);

                IQueryable<ContactablePerson> cps = (from contactablePerson in factory.FactoryContext.ContactablePersons
                                                     where contactablePerson.SiteId == siteId
                                                     select contactablePerson);

                // Replaces the empty list. Agent entries use OfficeId 0 and keep the member site's
                // own Weight. For member Id 42, Expression becomes
                // "(ContactablePersons@Like@|42|)".
                retVal = (from memberSite in mss
                          join contactablePerson in cps on memberSite.Member.PersonId equals contactablePerson.PersonId
                          select new
                          {
                              memberSite,
                              contactablePerson
                          }).Select(pps => new ListingPoc
                          {
                              AgentId = pps.memberSite.Member.Id,
                              MlsKey = pps.memberSite.Member.MLSKey,
                              OfficeId = 0,
                              ContactablePersonId = pps.contactablePerson.Id,
                              Facebook = pps.contactablePerson.Facebook,
                              Twitter = pps.contactablePerson.Twitter,
                              YouTube = pps.contactablePerson.YouTube,
                              LinkedIn = pps.contactablePerson.LinkedIn,
                              Expression = string.Format("(ContactablePersons@Like@|{0}|)", pps.memberSite.Member.Id),
                              FirstName = pps.contactablePerson.Person.FirstName,
                              LastName = pps.contactablePerson.Person.LastName,
                              IsMember = true,
                              IsExclusive = false,
                              Website = pps.memberSite.Website,
                              UseExternalWebsite = pps.memberSite.UseExternalWebsite.HasValue ? pps.memberSite.UseExternalWebsite.Value : false,
                              Title = pps.memberSite.Member.Title != null ? pps.memberSite.Member.Title.TitleName : "",
                              Weight = pps.memberSite.Weight,
                              MediaUrl = pps.contactablePerson.Media != null ? pps.contactablePerson.Media.MediaUrl : ""
                          }).ToList();

                // Each agent gets every email and phone whose ContactablePersonId matches its own.
                // A person with no such rows gets an empty list, not null.
                retVal.ForEach(lp =>
                {
                    lp.Emails = (from e in emails
                                 where e.ContactablePersonId == lp.ContactablePersonId
                                 select new PocEmail
                                 {
                                     EmailAddress = e.EmailAddress,
                                     EmailType = e.EmailType,
                                     ShowOnline = e.ShowOnline
                                 }).ToList();

                    lp.Phones = (from p in phones
                                 where p.ContactablePersonId == lp.ContactablePersonId
                                 select new PocPhone
                                 {
                                     PhoneNumber = p.PhoneNumber,
                                     PhoneType = p.PhoneType,
                                     ShowOnline = p.ShowOnline
                                 }).ToList();
                });
            }

            // A null UseOffices skips the office and cross-site member blocks entirely.
            if (poc != null && poc.UseOffices.HasValue)
            {
                if (poc.UseOffices.Value == true)
                {
                    Factory factory = new Factory();
                    // Applies poc.OfficesCriteria to the Offices table. Each office that remains
                    // becomes one entry below.
                    var things = factory.FactoryContext.Offices.AddCriteriaTree(poc.OfficesCriteria, true);

                    // Office entries carry the office name in FirstName and use AgentId 0, so the
                    // later overwrite removal, which only targets nonzero AgentId, never drops
                    // them. They also get a fixed Weight of 1000. For office Id 7, Expression is
                    // "(ListingOfficeId@Equal@7)".
                    var people = things.Select(o => new ListingPoc
                    {
                        FirstName = o.OfficeName,
                        OfficeId = o.Id,
                        AgentId = 0,
                        IsExclusive = true,
                        Website = o.WebsiteURL,
                        Expression = string.Format("(ListingOfficeId@Equal@{0})", o.Id),
                        MediaUrl = o.Media != null ? o.Media.MediaUrl : "",
                        UseExternalWebsite = false,
                        Weight = 1000
                    });

                    // Materialized here so that emails and phones can be assigned to each object
                    // in memory.
                    List<ListingPoc> officesAndExpressions = people.ToList();                    

                    // Emails come only from the distinct offices of this site's members. An office
                    // picked by the criteria that no member of this site belongs to ends up with
                    // an empty email list.
                    var officeEmails = (from ms in factory.FactoryContext.MemberSites
                                        where ms.SiteId == siteId
                                        select ms.Member.Office).Distinct()
                                        .SelectMany(ms => ms.OfficeEmails,
                                        (ms, ss) => new
                                        {
                                            ss.OfficeId,
                                            ss.Email.EmailAddres,
                                            ss.Email.EmailType,
                                            ss.Email.ShowOnline
                                        }).ToList();

                    // Uses the same distinct-office source as the emails, flattened to one row per
                    // office phone.
                    var officePhones = (from ms in factory.FactoryContext.MemberSites
                                        where ms.SiteId == siteId
                                        select ms.Member.Office).Distinct()
                                        .SelectMany(ms => ms.OfficePhones,
                                        (ms, op) => new
                                        {
                                            op.OfficeId,
                                            op.Phone.LocalNumber,
                                            op.Phone.PhoneType,
                                            op.Phone.ShowOnline
                                        }).ToList();

                    // Matches office contact rows to entries by OfficeId. Agent entries carry
                    // OfficeId 0, but only office objects are in this list.
                    officesAndExpressions.ForEach(op =>
                    {
                        op.Emails = (from oe in officeEmails
                                     where oe.OfficeId == op.OfficeId
                                     select new PocEmail
                                     {
                                         EmailAddress = oe.EmailAddres,
                                         EmailType = oe.EmailType,
                                         ShowOnline = oe.ShowOnline
                                     }).ToList();

                        op.Phones = (from oe in officePhones
                                     where oe.OfficeId == op.OfficeId
                                     select new PocPhone
                                     {
                                         PhoneNumber = oe.LocalNumber,
                                         PhoneType = oe.PhoneType,
                                         ShowOnline = oe.ShowOnline
                                     }).ToList();
                    });

                    // Appended after any agent entries, so offices follow agents in the result.
                    retVal.AddRange(officesAndExpressions);

                    // Unlike the agent block above, this query is not limited to siteId. It
                    // takes every member whose own SiteId equals the member-site's SiteId, across
                    // all sites.
                    IQueryable<MemberSite> mmss = (from mss in factory.FactoryContext.MemberSites
                                                  where mss.Member.HasSite == true
                                                  && (mss.Member.SiteId.HasValue && mss.Member.SiteId == mss.SiteId)
                                                  select mss);

                    // Left unfiltered here because the site match is applied in the join's where
                    // clause below.
                    IQueryable<ContactablePerson> cps = (from contactablePerson in factory.FactoryContext.ContactablePersons
                                                         select contactablePerson);

                    // The where clause keeps a contactable person only when it belongs to the same
                    // site as the member site it joined to. Expression uses the same member-Id
                    // pattern as the agent block, but Weight is fixed at 1000 rather than taken
                    // from the member site.
                    IQueryable<ListingPoc> memberPocs = (from memberSite in mmss
                                                                        join contactablePerson in cps on memberSite.Member.PersonId equals contactablePerson.PersonId
                           where memberSite.SiteId == contactablePerson.SiteId
                                        select new
                                        {
                                            memberSite,
                                            contactablePerson
                                        }).Select(pps => new ListingPoc
                                        {
                                            AgentId = pps.memberSite.Member.Id,
                                            MlsKey = pps.memberSite.Member.MLSKey,
                                            OfficeId = 0,
                                            ContactablePersonId = pps.contactablePerson.Id,
                                            Facebook = pps.contactablePerson.Facebook,
                                            Twitter = pps.contactablePerson.Twitter,
                                            YouTube = pps.contactablePerson.YouTube,
                                            LinkedIn = pps.contactablePerson.LinkedIn,
                                            Expression = string.Format("(ContactablePersons@Like@|{0}|)", pps.memberSite.Member.Id),
                                            FirstName = pps.contactablePerson.Person.FirstName,
                                            LastName = pps.contactablePerson.Person.LastName,
                                            IsMember = true,
                                            IsExclusive = false,
                                            Website = pps.memberSite.Website,
                                            UseExternalWebsite = pps.memberSite.UseExternalWebsite.HasValue ? pps.memberSite.UseExternalWebsite.Value : false,
                                            Title = pps.memberSite.Member.Title != null ? pps.memberSite.Member.Title.TitleName : "",
                                            Weight = (int?) 1000,
                                            MediaUrl = pps.contactablePerson.Media != null ? pps.contactablePerson.Media.MediaUrl : ""
                                        });

                    // Runs the cross-site query and brings its results into memory before emails
                    // and phones are attached.
                    var peoplePlusEmails = memberPocs.ToList();

                    peoplePlusEmails.ForEach(lp =>
                    {
                        // Emails and phones were loaded only for persons on siteId, so
                        // members from other sites get empty lists here.
                        lp.Emails = (from e in emails
                                     where e.ContactablePersonId == lp.ContactablePersonId
                                     select new PocEmail
                                     {
                                         EmailAddress = e.EmailAddress,
                                         EmailType = e.EmailType,
                                         ShowOnline = e.ShowOnline
                                     }).ToList();

                        lp.Phones = (from p in phones
                                     where p.ContactablePersonId == lp.ContactablePersonId
                                     select new PocPhone
                                     {
                                         PhoneNumber = p.PhoneNumber,
                                         PhoneType = p.PhoneType,
                                         ShowOnline = p.ShowOnline
                                     }).ToList();
                    });

                    // These entries come after the office entries, and they can duplicate agent
                    // entries when a member on this site also matches here.
                    retVal.AddRange(peoplePlusEmails);
                }
            }

            // A second query over the same PocItems with the same ordering. It is projected in the
            // database into ListingPoc objects, while pocItems keeps the entity rows.
            IQueryable<PocItem> pocs = PocItem.QueryableForSiteId(siteId, pocItemSort);

            // PocItem entries are marked IsMember false. Their Expression, OverwriteExpression,
            // Website, Title and Weight come from the item itself, not from a member site.
            IQueryable<ListingPoc> pis = (from pi in pocs
                                          select new ListingPoc
                                          {
                                              ContactablePersonId = pi.ContactablePersonId,
                                              FirstName = pi.ContactablePerson.Person.FirstName,
                                              LastName = pi.ContactablePerson.Person.LastName,
                                              IsMember = false,
                                              IsExclusive = pi.IsExclusive.Value,
                                              Expression = pi.Expression,
                                              OverwriteExpression = pi.OverwriteExpression,
                                              Website = pi.Website,
                                              Facebook = pi.ContactablePerson.Facebook,
                                              Twitter = pi.ContactablePerson.Twitter,
                                              YouTube = pi.ContactablePerson.YouTube,
                                              LinkedIn = pi.ContactablePerson.LinkedIn,
                                              Title = pi.Title,
                                              Weight = pi.Weight,
                                              MediaUrl = pi.ContactablePerson != null && pi.ContactablePerson.Media != null ? pi.ContactablePerson.Media.MediaUrl : ""
                                          });

            var piPlus = pis.ToList();

            // Each item first prunes the list and then appends its own entry. An item's overwrite
            // expression therefore never removes entries appended by later items.
            foreach (PocItem pi in pocItems)
            {
                if(!string.IsNullOrEmpty(pi.OverwriteExpression))
                {
                    // Removes every entry with a nonzero AgentId for which the item's
                    // OverwriteExpression evaluates true against that ListingPoc. These are the
                    // agent and cross-site member entries.
                    retVal.RemoveAll(rv =>
                    {
                        return rv.AgentId != 0 && QueryExtensions.Evaluate(pi.OverwriteExpression, rv, typeof(ListingPoc));
                    });
                }

                // Only used to decide whether emails and phones are merged into the entry.
                ContactablePerson cp = ContactablePerson.GetContactablePersonById(pi.ContactablePersonId);

                // Takes the first projected entry with the same ContactablePersonId as this entity
                // row.
                ListingPoc piFromDb = piPlus.FirstOrDefault(pil => pil.ContactablePersonId == pi.ContactablePersonId);

                if (cp != null)
                {
                    // Except leaves out emails equal to ones the entry already holds, using
                    // PocEmail's equality, before they are appended.
                    piFromDb.Emails.AddRange((from e in emails
                                 where e.ContactablePersonId == piFromDb.ContactablePersonId
                                 select new PocEmail
                                 {
                                     EmailAddress = e.EmailAddress,
                                     EmailType = e.EmailType,
                                     ShowOnline = e.ShowOnline
                                 }).ToList().Except(piFromDb.Emails));

                    // Phones are merged the same way as emails, using PocPhone's equality for
                    // Except.
                    piFromDb.Phones.AddRange((from p in phones
                                 where p.ContactablePersonId == piFromDb.ContactablePersonId
                                 select new PocPhone
                                 {
                                     PhoneNumber = p.PhoneNumber,
                                     PhoneType = p.PhoneType,
                                     ShowOnline = p.ShowOnline
                                 }).ToList().Except(piFromDb.Phones));
                }

                // Appended whether or not a contactable person was found. When none was found, no
                // emails or phones were merged into it.
                retVal.Add(piFromDb);
            }           

            // The result is in insertion order: agents, offices, cross-site members, then
            // PocItems. The Weight values are not used to sort it here.
            return retVal;
        }
    }
}
