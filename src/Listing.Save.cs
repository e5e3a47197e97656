using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ralmeVio.Data;
using ralmeVio.Data.DataContext;
using ralmeVio.DataCore;
using ralmeVio.Log;
using ralmeVio.Log.DAO;
using System.Data.Linq;


namespace ralmeVio.Data.Entities
{
    public partial class Listing : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {
        // Batch-fetch temp off-market events for a set of listing IDs in one query,
        // building a dictionary keyed by ListingId so callers avoid per-listing DB hits.
        private static Dictionary<int, List<TempOffMarketForListingResults>> BatchFetchTempOffMarket(Factory f, List<int> listingIds)
        {
            if (listingIds == null || listingIds.Count == 0)
            {
                // An empty dictionary, rather than null, lets callers look up keys without a null
                // check.
                return new Dictionary<int, List<TempOffMarketForListingResults>>();
            }

            // Guard against unexpectedly large batches causing TDS or SQL Server
            // parameter-limit issues (SQL Server supports up to ~2100 IN-clause params).
            if (listingIds.Count > 500)
            {
                // Larger batches are refused rather than split, so callers must send at most 500
                // IDs per call.
                throw new InvalidOperationException(
                    "BatchFetchTempOffMarket: listingIds exceeds safe IN-clause limit (500).");
            }

            // Only temporary off-market periods that include today count;
            // a missing EndDate is treated as the StartDate.
            var todayDate = DateTime.Today;
            // Today is read once into a local so the query gets a single date value. A missing
            // EndDate makes the event a one-day period on its StartDate. A missing Priority counts
            // as 1.
            var result = f.FactoryContext.ListingEvents
                .Join(f.FactoryContext.Events, le => le.EventId, e => e.Id, (le, e) => new { le, e })
                .Where(x => listingIds.Contains(x.le.ListingId)
                         && x.e.Type == EventType.TemporaryOffMarket
                         && x.e.StartDate <= todayDate
                         && (x.e.EndDate == null ? x.e.StartDate : x.e.EndDate) >= todayDate)
                .Select(x => new { x.le.ListingId, x.e.StartDate, x.e.EndDate, Priority = x.e.Priority ?? 1 })
                .ToList();

            // Grouping runs in memory after ToList. Listings without a matching event get no key,
            // so callers must look up with TryGetValue.
            return result
                .GroupBy(r => r.ListingId)
                .ToDictionary(
                    g => g.Key,
                    g => g.Select(r => new TempOffMarketForListingResults
                    {
                        StartDate = r.StartDate ?? default(DateTime),
                        EndDate = r.EndDate ?? r.StartDate ?? default(DateTime),
                        Priority = r.Priority
                    }).ToList()
                );
        }

        // Batch-fetch the open houses of a set of listing IDs in one query, like
        // BatchFetchTempOffMarket: open house events that end today or later, keyed by ListingId.
        private static Dictionary<int, List<OpenHousesForListingResults>> BatchFetchOpenHouses(Factory f, List<int> listingIds)
        {
            if (listingIds == null || listingIds.Count == 0)
            {
                return new Dictionary<int, List<OpenHousesForListingResults>>();
            }

            if (listingIds.Count > 500)
            {
                throw new InvalidOperationException(
                    "BatchFetchOpenHouses: listingIds exceeds safe IN-clause limit (500).");
            }

            var todayDate = DateTime.Today;
            var result = f.FactoryContext.ListingEvents
                .Join(f.FactoryContext.Events, le => le.EventId, e => e.Id, (le, e) => new { le, e })
                .Where(x => listingIds.Contains(x.le.ListingId)
                         && x.e.Type != EventType.TemporaryOffMarket
                         && (x.e.EndDate == null ? x.e.StartDate : x.e.EndDate) >= todayDate)
                .OrderBy(x => x.e.StartDate)
                .Select(x => new { x.le.ListingId, x.e.StartDate, x.e.EndDate, x.e.Description })
                .ToList();

            return result
                .GroupBy(r => r.ListingId)
                .ToDictionary(
                    g => g.Key,
                    g => g.Select(r => new OpenHousesForListingResults
                    {
                        StartDate = r.StartDate,
                        EndDate = r.EndDate,
                        Time = string.Format("{0:t} - {1:t}", r.StartDate, r.EndDate),
                        Description = r.Description
                    }).ToList()
                );
        }

        private static Dictionary<int, List<int?>> BatchFetchContactSavedNotes(Factory f, List<int> listingIds)
        {
            if (listingIds == null || listingIds.Count == 0)
            {
                return new Dictionary<int, List<int?>>();
            }

            // Guard against unexpectedly large batches causing TDS or SQL Server
            // parameter-limit issues (SQL Server supports up to ~2100 IN-clause params).
            if (listingIds.Count > 500)
            {
                throw new InvalidOperationException(
                    "BatchFetchContactSavedNotes: listingIds exceeds safe IN-clause limit (500).");
            }

            // ListingId is checked for null before .Value is used. Listings with no saved contacts
            // get no key, and a ContactId list may hold nulls and repeats.
            return f.FactoryContext.ContactSavedListings
                .Where(c => c.ListingId != null && listingIds.Contains(c.ListingId.Value))
                .Select(c => new { c.ListingId, c.ContactId })
                .ToList()
                .GroupBy(x => x.ListingId.Value)
                .ToDictionary(
                    g => g.Key,
                    g => g.Select(x => x.ContactId).ToList()
                );
        }

        #region Action Log

        /// <summary>
        /// This logs and saves the single related records, but it submits nothing itself. Unlike
        /// Save, it leaves out MortgageInformation and the child collections.
        /// </summary>
        internal void SaveLog()
        {
            this.SetObjectId(this.Id);
            this.AddLogsToCurrentTransaction();
            if (Property != null) Property.Save();
            if (Remark != null) Remark.Save();
            if (ContractInformation != null) ContractInformation.Save();
            if (Taxes != null) Taxes.Save();
            if (Approval != null) Approval.Save();
            if (Business != null) Business.Save();
        }
        #endregion Action Log

        /// <summary>
        /// Each call uses a new Factory. The query stays deferred, so the Count in the callers runs
        /// in the database.
        /// </summary>
        private static IQueryable<Listing> AllListings()
        {
            Factory f = new Factory();
            return f.FactoryContext.Listings;
        }

        /// <summary>
        /// Get the number of all Listings of a given office
        /// </summary>
        /// <param name="iOfficeID">the id of the office</param>
        /// <returns>The number of listings count</returns>
        public static int GetCountByOfficeID(int iOfficeID)
        {
            return AllListings().Where(l => l.ListingOfficeId == iOfficeID).Count();
        }

        public static int GetCountByMemberIDSiteID(int iMemberID, int iSiteID)
        {
            // Any makes a member with several participant rows on one listing count that listing
            // once.
            return AllListings().Where(l => l.ListingParticipants.Any(lp => lp.MemberId == iMemberID) && l.SiteId == iSiteID).Count();
        }

        public static int GetCountByMemberID(int iMemberID)
        {
            return AllListings().Where(l => l.ListingParticipants.Any(lp => lp.MemberId == iMemberID)).Count();
        }

        /// <summary>
        /// Get the number of all Listings a given member is associated with filtered by
        /// listing status.
        /// </summary>
        /// <param name="iMemberID">the id of the member</param>
        /// <returns>The number of listings count</returns>
        public static int GetCountByMemberIDSiteIDStatus(int iMemberID, int iSiteID, ListingStatus listingStatus)
        {
            return AllListings().Where(l => l.Status == listingStatus && l.SiteId == iSiteID
                                            && l.ListingParticipants.Any(lp => lp.MemberId == iMemberID)).Count();
        }

        /// <summary>
        /// Get the number of all Listings a given member is associated with filtered by
        /// listing status.
        /// </summary>
        /// <param name="iMemberID">the id of the member</param>
        /// <returns>The number of listings count</returns>
        public static int GetCountByMemberIDStatus(int iMemberID, ListingStatus listingStatus)
        {
            return AllListings().Where(l => l.Status == listingStatus
                                            && l.ListingParticipants.Any(lp => lp.MemberId == iMemberID)).Count();
        }

        public string GetListingName(int siteId)
        {
            // Falls back to ListingName when this site has no enhanced listing or its WebId is
            // null.
            return EnhancedListings.Where(el => el.SiteId == siteId).Select(el => el.WebId).FirstOrDefault() ?? ListingName;
        }

        public bool RemovePicture(long listingMediaId)
        {
            //get the specific listing media element
            ListingMedia lm = ListingMedias.Where(lm1 => lm1.Id.Equals(listingMediaId)).SingleOrDefault();
            return this.RemovePicture(lm);
        }

        public bool ChangePictureVisibilty(long listingMediaId, bool visibility)
        {
            //update the visibility of the specific listing media element
            return ListingMedia.UpdateVisibility(visibility, listingMediaId);
        }


        public bool RemovePicture(ListingMedia listingMedia)
        {
            //check if listmediaelement exists and is not null
            if (listingMedia != null)
            {
                //remove the Media file from the media list and delete it from datastore
                this.ListingMedias.Remove(listingMedia);
            }
            // The refresh and the delete call run even when listingMedia is null.
            RefreshStorageFile();
            //deleteing the specific listing media element
            return ListingMedia.Delete(listingMedia);
        }

        public void UpdatedComputedFields()
        {
            Factory f = new Factory();
            f.FactoryContext.UpdateListingComputedFields(this.Id);
            f.FactoryContext.SubmitChanges();
        }

        public void Save(int siteId)
        {
            //get the enhanced listing for the site
            EnhancedListing el = this.EnhancedListings.Where(e => e.SiteId == siteId).FirstOrDefault();

            // A name of "0" counts as unset, like an empty one. The Id becomes the default name,
            // so Save relies on the Id already being assigned, which Insert does by submitting
            // first.
            if (String.IsNullOrEmpty(this.ListingName) || this.ListingName.Equals("0"))
            {
                this.ListingName = this.Id.ToString();
                if (el != null)
                {

                    // update the web id to be the same as id for
                    // enhanced listing record
                    if (String.IsNullOrEmpty(el.WebId) || el.WebId == "0")
                    {
                        el.WebId = this.Id.ToString();
                    }
                }
            }
            // This runs after the defaulting above. It only removes an enhanced listing that is
            // already stored (Id not 0), whose WebId equals the listing name, and that is shown
            // online.
            if (el != null && el.Id != 0 && el.WebId == this.ListingName && el.ShowListingOnline == true)
            {
                Listing.Remove(el);
            }

            // Formatting with "g" and parsing back drops the seconds, so 14:37:52 is stored as
            // 14:37. Both steps use the current culture, so they have to stay paired.
            this.LastModified = DateTime.Parse(String.Format("{0:g}", DateTime.Now));
            // Changes are submitted before logging and the computed-field update, so both work
            // with the stored Id and values.
            Factory<calviNoDataContext>.SubmitChanges();

            // The object id has to be set before the logs are added, or the entries would not
            // carry this listing's Id.
            this.SetObjectId(this.Id);
            this.AddLogsToCurrentTransaction();

            // This uses its own Factory and submits on its own, after the listing's changes were
            // submitted above.
            this.UpdatedComputedFields();

            if (Property != null) Property.Save();
            if (Remark != null) Remark.Save();
            if (ContractInformation != null) ContractInformation.Save();
            if (Taxes != null) Taxes.Save();
            if (Approval != null) Approval.Save();
            if (MortgageInformation != null) MortgageInformation.Save();
            if (Business != null) Business.Save();
            if (EnhancedListings != null) foreach (EnhancedListing entity in EnhancedListings) entity.Save();
            if (ListingParticipants != null) foreach (Participant entity in ListingParticipants) entity.Save();
            if (ListingMedias != null) foreach (ListingMedia entity in ListingMedias) entity.Save();
            if (ListingEvents != null) foreach (ListingEvent entity in ListingEvents) entity.Save();
            if (ListingRemarks != null) foreach (ListingRemark entity in ListingRemarks) entity.Save();
            if (Incomes != null) foreach (Income entity in Incomes) entity.Save();
            RefreshStorageFile();
        }

        public static void Insert(Listing listing, int siteId)
        {
            // A listing that already has an Id is ignored without error.
            if (listing.Id == 0)
            {
                Factory f = new Factory();
                f.FactoryContext.Listings.InsertOnSubmit(listing);
                Factory<calviNoDataContext>.SubmitChanges();
                listing.Save(siteId);
                // Save has already refreshed the storage file once, so this is a second refresh.
                Listing.RefreshStorageFile();
            }
        }


        /// <summary>
        /// Never returns null. If no participant matches, a new unsaved one linked to this listing
        /// is returned.
        /// </summary>
        public Participant GetParticipantByRole(ParticipantRole participantRole)
        {
            Participant p = ListingParticipants.Where(p1 => p1.ParticipantRole.Equals(participantRole)).FirstOrDefault();
            if (p == null)
            {
                p = new Participant();
                p.Listing = this;
            }
            return p;
        }

        /// <summary>
        /// Same as above, but the match is by member.
        /// </summary>
        public Participant GetParticipantByMemberId(int memberId)
        {
            Participant p = ListingParticipants.Where(p1 => p1.MemberId.Equals(memberId)).FirstOrDefault();
            if (p == null)
            {
                p = new Participant();
                p.Listing = this;
            }
            return p;
        }

        /// <summary>
        /// Description: This method is returning a given Member of the listing office by its name.
        /// The name has to be in the format of "FirstName, LastName MiddleName".
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        [Obsolete("Unused — crashes with IndexOutOfRangeException if name has no comma.")]
        public Member GetMemberByName(string name)
        {
            string[] array = name.Split(new char[] { ',' });

            string firstName = array[0].Trim();
            string middleName = array[1].Trim().LastIndexOf(" ") > 0 ? array[1].Trim().Substring(array[1].Trim().LastIndexOf(" ")).Trim() : "";
            string lastName = array[1].Trim().LastIndexOf(" ") > 0 ? array[1].Trim().Substring(0, array[1].LastIndexOf(" ")) : array[1].Substring(0);

            return Office.Members.Where(oe => oe.Person != null).Where(
                ae => ae.Person.FirstName.Equals(firstName) && ae.Person.LastName.Equals(lastName.Trim()) && ae.Person.MiddleName.Equals(middleName)).SingleOrDefault() ?? new Member();
        }
        /// <summary>
        /// Description: Get the specific List Media By File name
        /// </summary>
        /// <param name="fileName">The 
        /// Listings photo name</param>
        /// <returns>Returns the Listings media list which contains the 
        /// photo name</returns>
        public ListingMedia GetListingMediaByFileName(string fileName)
        {
            ListingMedia listingMedia = ListingMedias.Where(
                oe => oe.Media.MediaFileName.Equals(fileName)).Take(1).SingleOrDefault();
            // Take(1) means duplicate file names return the first match instead of throwing.
            if (listingMedia == null)
            {
                listingMedia = new ListingMedia();
                listingMedia.Listing = this;
            }

            return listingMedia;
        }

        public ListingMedia GetListingMediaByFileNameNoPersist(string fileName)
        {
            ListingMedia listingMedia = ListingMedias.Where(
                oe => oe.Media.MediaFileName.Equals(fileName)).Take(1).SingleOrDefault();
            return listingMedia;
        }

        public ListingEvent GetEventByType(EventType eventType)
        {
            // Throws if the listing has two events of the same type. If it has none, a new unsaved
            // event linked to this listing is returned.
            ListingEvent listingEvent = ListingEvents.Where(oe => oe.Event.Type.Equals(eventType)).SingleOrDefault();
            if (listingEvent == null)
            {
                listingEvent = new ListingEvent();
                listingEvent.Listing = this;
            }

            return listingEvent;
        }

        public EnhancedListing GetEnhancedListing(int siteId)
        {
            // Throws if two enhanced listings exist for the site. A new one comes back with SiteId
            // already set.
            EnhancedListing eh = EnhancedListings.Where(el => el.SiteId.Equals(siteId)).SingleOrDefault();
            if (eh == null)
            {
                eh = new EnhancedListing();
                eh.Listing = this;
                eh.SiteId = siteId;
            }

            return eh;
        }

        /// <summary>
        /// Through invoking the database, determines the SearchType
        /// based off the search string value.
        /// </summary>
        /// <param name="searchFor"></param>
        /// <param name="siteId"></param>
        /// <returns></returns>        
        public static SearchType GetKeywordSearchType(string searchFor, int siteId)
        {
            Factory f = new Factory();
            // .Value throws if the database returns null.
            return (SearchType)f.FactoryContext.GetKeywordSearchType(searchFor, siteId).Value;
        }

        private static void Remove<T>(T obj) where T : class
        {
            if (obj != null)
            {
                T obj1 = obj;
                Factory.Remove(obj1);
            }
        }

        public static IQueryable<Listing> SYLAdvertisingDataSource(string connectionString, string searchExpression, int siteId)
        {
            return null;
        }

        public static int DeleteListing(int listingId)
        {
            Factory f = new Factory();

            int retValue = f.FactoryContext.DeleteListing(listingId);
            // Only a result of exactly 1 writes the delete log and refreshes storage. Any other
            // value is returned unchanged.
            if (retValue == 1)
            {
                GenericActionLog log = new GenericActionLog();
                log.AddLog("Listing Deleted", listingId, null, ActionType.Delete);
                RefreshStorageFile();
            }
            return retValue;
        }
    }

}
