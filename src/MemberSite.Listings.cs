/*
 * Builds one page of a site's member directory, where each row carries the member's site-specific
 * contact details and counts of the listings they take part in. The member set comes from
 * MemberList and is counted before paging, so the caller gets the full total alongside the page. A
 * listing query is built once and reused inside the projection for three per-member counts.
 * Ordering comes from a single column and direction, and it is applied before the page is cut.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;

using ralmeVio.Log.DAO;
using ralmeVio.DataCore;
using System.Collections.Generic;

namespace ralmeVio.Data.Entities
{
    public partial class MemberSite : ActionLogBase, INotifyPropertyChanging,
        INotifyPropertyChanged, IIdentifier<int>
    {
        /// <summary>
        /// The currentPage argument is zero-based, and defaultExpression filters members while
        /// sListingDefaultExpresion filters the listings.
        /// </summary>
        public static CustomDataSource ListListings(List<Criteria> searchCriteria,
                    string defaultExpression, int siteId, string sListingDefaultExpresion,
                    string sOrderBy, string sOrderDircetion, int currentPage, int pageSize)
        {
            // For example, with pageSize 20 and currentPage 2, the start row is 40, so rows 40 to
            // 59 are returned.
            int startRow = pageSize * currentPage;
            int iTotalnRow;

            // A negative page or page size would give a negative start row, so it is clamped to 0.
            startRow = Math.Max(startRow, 0);
            Factory oFactory = new Factory();

            // The member set is requested with an empty order list because ordering is applied
            // later to the projected rows.
            var ms = MemberList(searchCriteria, new List<OrderByStruct>(), defaultExpression, siteId);
            // This total covers every matching member, not just one page, so the caller can work
            // out the page count.
            iTotalnRow = ms.Count();

            // A listing is kept if it is imported from any site or was entered through
            // administration for this site, and it also needs at least one participant in a
            // listing or selling role.
            var allListings = oFactory.FactoryContext.Listings
                .AddListingCriteriaTree(sListingDefaultExpresion, false, siteId)
                .Where(l => l.ListingSource == ListingSource.Imported
                    || (l.ListingSource == ListingSource.Administration && l.SiteId == siteId))
                .Where(l => l.ListingParticipants
                    .Where(lp =>
                        lp.ParticipantRole == ParticipantRole.Listing
                        || lp.ParticipantRole == ParticipantRole.CoListing
                        || lp.ParticipantRole == ParticipantRole.Selling
                        || lp.ParticipantRole == ParticipantRole.CoSelling
                    ).Any()
                );

            // Media, phones and office email come only from the member's contact records for this
            // site, and office emails must be marked as shown online.
            var query = from m in ms
                        select new
                        {
                            MemberId = m.Id,
                            MediaUrl = m.Person.ContactablePerson
                                .Where(cp => cp.SiteId == siteId)
                                .Select(cp => cp.Media.MediaUrl)
                                .Take(1).SingleOrDefault(),
                            Name = m.Person.FirstName + " " + m.Person.LastName,
                            PhoneNumbers = m.Person.ContactablePerson
                                .Where(cp => cp.SiteId == siteId)
                                .Select(cp => cp.PersonPhones
                                    .Select(pp =>
                                        new
                                        {
                                            FullPhone = pp.Phone.LocalNumber,
                                            PhnType = pp.Phone.PhoneType.GetDescription()
                                        }).ToList()
                                    ).Distinct().ToList(),
                            OfficeEmail = m.Person.ContactablePerson
                                .Where(cp => cp.SiteId == siteId)
                                .Select(cp => cp.PersonEmails
                                    .Where(pe => pe.Email.EmailType.Equals(EmailType.Office)
                                        && (bool)pe.Email.ShowOnline)
                                    .Select(pe => pe.Email.EmailAddres)
                                    .Take(1).SingleOrDefault())
                                .Take(1).SingleOrDefault(),
                            Title = m.Title.TitleName,
                            ListingCount = allListings
                                .Where(l => l.ListingParticipants.Any(lp => lp.MemberId == m.Id))
                                .Count(),
                            SoldCount = allListings.Where(l => l.Status == ListingStatus.Sold)
                                .Where(l => l.ListingParticipants.Any(lp => lp.MemberId == m.Id))
                                .Count(),
                            UnderContractCount = allListings.Where(l => l.Status == ListingStatus.UnderContract)
                                .Where(l => l.ListingParticipants.Any(lp => lp.MemberId == m.Id))
                                .Count()
                        };

            List<OrderByStruct> oOrders = new List<OrderByStruct>();
            // Only "asc", in any letter case, sorts ascending; every other value sorts descending.
            if (string.Compare(sOrderDircetion.ToLower(), "asc") == 0)
            {
                oOrders.Add(new OrderByStruct(sOrderBy, OrderDirection.Asc));
            }
            else
            {
                oOrders.Add(new OrderByStruct(sOrderBy, OrderDirection.Desc));
            }
            // The order is applied before Skip and Take, so the page is cut from the sorted rows,
            // and ToList runs the query.
            var result = query.AddOrder(oOrders.ToList()).Skip(startRow).Take(pageSize).ToList();

            // The page of rows is paired with the total member count, not with the size of this
            // page.
            return new CustomDataSource(result, iTotalnRow);
        }
    }
}
