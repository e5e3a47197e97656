/*
 * Builds one page of contact rows for the members of a single site. The site's member records are
 * filtered, counted, projected into rows with site-scoped phones, emails, biography and activity
 * counts, then sorted and paged. The page and the unpaged total are returned together in a
 * CustomDataSource.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using ralmeVio.DataCore;
using ralmeVio.Log.DAO;

namespace ralmeVio.Data.Entities
{
    public partial class MemberSite : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {
        /// <summary>
        /// currentPage is zero-based and pageSize is the row count per page; siteId scopes the
        /// member filter and every contact detail below.
        /// </summary>
        public static CustomDataSource ListContacts(List<Criteria> searchCriteria, string defaultExpression, string sOrderBy, string sOrderDircetion, int currentPage, int pageSize, int siteId)
        {
            var f = new Factory();
            // For example, pageSize 20 and currentPage 2 skip 40 rows, while a negative product
            // such as 20 × -1 is clamped to 0, so the first page is returned.
            var currentStartIndex = Math.Max(pageSize * currentPage, 0);
            var query = f.FactoryContext.MemberSites.Where(ms => ms.SiteId == siteId).AddMemberSiteClause(searchCriteria, siteId).AddCriteriaTree(defaultExpression);
            // The count is taken before sorting and paging, so totalRows is the full filtered
            // total that callers need for page navigation.
            var totalRows = query.Count();
            // The projection is deferred and runs only at the ToList below. Each
            // Take(1).SingleOrDefault() yields the first match or null, so several matching phones
            // or emails never throw. The single-value phones and emails keep only entries with
            // ShowOnline set, while the Phones and Emails lists keep every entry for the site.
            // Description takes a biography with no language or one equal to the current culture
            // name, such as "en-US". SentEmails counts by member only, not by site.
            var list = query.Select(m => new
            {
                HasAgentPage = m.Member.MemberUsers.Any(mu => mu.SiteId == siteId),
                Id = m.Member.Id,
                MemberId = m.Member.Id,
                OfficeId = m.Member.OfficeId,
                Member = m.Member,
                MediaUrl = m.Member.Person.ContactablePerson.Where(cp => cp.SiteId == siteId).Select(cp => cp.Media.MediaUrl).Take(1).SingleOrDefault(),
                Languages = m.Member.Person.Languages,
                Name = m.Member.Person.FirstName + " " + m.Member.Person.LastName,
                OfficeName = m.Member.Office.OfficeName,
                PhoneNumbers = m.Member.Person.ContactablePerson.Where(cp => cp.SiteId == siteId).Select(cp => cp.PersonPhones.Select(pp => new { FullPhone = pp.Phone.LocalNumber, PhnType = Utils.GetDescription(pp.Phone.PhoneType) }).ToList()).Distinct().ToList(),
                OfficePhone = m.Member.Person.ContactablePerson.Where(cp => cp.SiteId == siteId).Select(cp => cp.PersonPhones.Where(pp => pp.Phone.PhoneType.Equals(PhoneType.Office1) && (bool)pp.Phone.ShowOnline).Select(pp => pp.Phone.LocalNumber).Take(1).SingleOrDefault()).Take(1).SingleOrDefault(),
                Fax = m.Member.Person.ContactablePerson.Where(cp => cp.SiteId == siteId).Select(cp => cp.PersonPhones.Where(pp => pp.Phone.PhoneType.Equals(PhoneType.Fax) && (bool)pp.Phone.ShowOnline).Select(pp => pp.Phone.LocalNumber).Take(1).SingleOrDefault()).Take(1).SingleOrDefault(),
                CellPhone = m.Member.Person.ContactablePerson.Where(cp => cp.SiteId == siteId).Select(cp => cp.PersonPhones.Where(pp => pp.Phone.PhoneType.Equals(PhoneType.Voice) && (bool)pp.Phone.ShowOnline).Select(pp => pp.Phone.LocalNumber).Take(1).SingleOrDefault()).Take(1).SingleOrDefault(),
                OfficeEmail = m.Member.Person.ContactablePerson.Where(cp => cp.SiteId == siteId).Select(cp => cp.PersonEmails.Where(pe => pe.Email.EmailType.Equals(EmailType.Office) && (bool)pe.Email.ShowOnline).Select(pe => pe.Email.EmailAddres).Take(1).SingleOrDefault()).Take(1).SingleOrDefault(),
                PersonalEmail = m.Member.Person.ContactablePerson.Where(cp => cp.SiteId == siteId).Select(cp => cp.PersonEmails.Where(pe => pe.Email.EmailType.Equals(EmailType.Personal) && (bool)pe.Email.ShowOnline).Select(pe => pe.Email.EmailAddres).Take(1).SingleOrDefault()).Take(1).SingleOrDefault(),
                Phones = m.Member.Person.ContactablePerson.SelectMany(cp => cp.PersonPhones, (cp, pp) => new { cp, pp }).Where(h => h.cp.SiteId == siteId).Select(h => h.pp.Phone).ToList(),
                Emails = m.Member.Person.ContactablePerson.SelectMany(cp => cp.PersonEmails, (cp, pe) => new { cp, pe }).Where(h => h.cp.SiteId == siteId).Select(h => h.pe.Email).ToList(),
                Title = m.Member.Title.TitleName,
                Description = m.Member.Person.ContactablePerson.Where(cp => cp.SiteId == siteId).Select(cp => cp.ContactablePersonBiographies.Where(cpb => cpb.Remark.Language == null || cpb.Remark.Language.Equals(CultureInfo.CurrentCulture.Name)).Select(cpb => cpb.Remark.Value).Take(1).SingleOrDefault()).Take(1).SingleOrDefault(),
                Contacts = f.FactoryContext.Contacts.Where(con => con.MemberSiteId == m.Id).Count(),
                Appointments = f.FactoryContext.Appointments.Where(a => a.SiteId == siteId && a.MemberId == m.MemberId).Count(),
                SentEmails = f.FactoryContext.RecentEmails.Where(e => e.MemberId == m.MemberId).Count()
            });
            var collection = new List<OrderByStruct>();

            // The match ignores case, so "ASC" and "Asc" sort ascending, and any other value,
            // including an empty string, sorts descending.
            if (sOrderDircetion.ToLower() == "asc")
            {
                collection.Add(new OrderByStruct(sOrderBy, OrderDirection.Asc));
            }
            else
            {
                collection.Add(new OrderByStruct(sOrderBy, OrderDirection.Desc));
            }

            // Ordering comes before Skip and Take so that each page is a consistent slice of the
            // sorted sequence.
            return new CustomDataSource(list
                                        .AddOrder(collection)
                                        .Skip(currentStartIndex)
                                        .Take(pageSize)
                                        .ToList(), totalRows);
        }
    }
}
