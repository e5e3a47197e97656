/*
 * Adds site-scoped data access to MemberSite: queries over the MemberSites table filtered by site
 * id, cached lists of a site's directory agents and listing points of contact, a sign-in record
 * built from a cached agent, and member searches composed from criteria. Each static method
 * creates its own Factory and reads through its FactoryContext. Cached reads go through CacheUtil
 * under keys built from a type name and the site id, and each CacheUtil is given a file path.
 * SiteMembersClearCache removes those keys and then appends a timestamp line to the agent list
 * file, the rewrite rules file and the site's listing file. Save sets the back reference before it
 * queues its logs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Compilation;
using ralmeVio.Data.DataContext;
using ralmeVio.Data.Entities;
using ralmeVio.DataCore;
using ralmeVio.Log.DAO;

namespace ralmeVio.Data.Entities
{
    public partial class MemberSite : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, ralmeVio.DataCore.IIdentifier<int>
    {

        #region Logs Behavior

        /// <summary>
        /// Persists this row's action logs. The id is set first so it is in place before the logs
        /// join the current transaction, and the parent Member then saves its own logs.
        /// </summary>
        internal void Save()
        {
            SetObjectId(Id);//Sets the Back reference.

            AddLogsToCurrentTransaction();
            Member.SaveLogs();
        }

        #endregion

        #region Module Specific Operations

        /// <summary>
        /// Gets the Agents members to support a member list view.
        /// </summary>
        /// <param name="siteId"></param>
        /// <returns></returns>
        public static Object ListOnlineMembersBySiteID(int siteId)
        {
            // Nothing runs here. The returned IQueryable holds this factory's context and executes
            // only when the caller enumerates it.
            var factory = new Factory();

            return factory.FactoryContext.MemberSites
                .Where(ms => ms.SiteId == siteId && ms.ShowOnAgentDirectory)
                .Select(ms => new
                {
                    ms.Id,
                    ms.MemberId,
                    ms.Member.Person.FullName,
                    ms.Member.Office.OfficeName,
                    ms.Member.Office.OfficeCorporateName
                }
                );
        }

        /// <summary>
        /// Same projection as ListOnlineMembersBySiteID, but it has no ShowOnAgentDirectory filter,
        /// so hidden members are included. Execution is also deferred.
        /// </summary>
        public static object ListMembersBySiteID(int siteId)
        {
            var factory = new Factory();

            return factory.FactoryContext.MemberSites
                .Where(ms => ms.SiteId == siteId)
                .Select(ms => new
                {
                    ms.Id,
                    ms.MemberId,
                    ms.Member.Person.FullName,
                    ms.Member.Office.OfficeName,
                    ms.Member.Office.OfficeCorporateName
                }
                );
        }

        public static List<MemberSite> ListBySiteId(int siteId)
        {
            var factory = new Factory();
            // ToList runs the query at once, so the caller gets full MemberSite entities that are
            // already loaded.
            return factory.FactoryContext.MemberSites.Where(ms => ms.SiteId.Equals(siteId)).ToList();
        }

        /// <summary>
        /// Covers every site. Unlike the overload that takes a site id, it does not set
        /// MemberSiteId, so that property keeps its default value.
        /// </summary>
        public static List<RewriteMember> ListForRewrite()
        {
            var factory = new Factory();
            return factory.FactoryContext.MemberSites
                .Select(ms =>
                    new RewriteMember()
                    {
                        SiteId = ms.SiteId,
                        MemberId = ms.MemberId,
                        FirstName = ms.Member.Person.FirstName,
                        LastName = ms.Member.Person.LastName,
                        URL = ms.Alias
                    }).ToList();
        }

        /// <summary>
        /// Runs at once and maps each of the site's rows to a RewriteMember whose URL is the row's
        /// Alias.
        /// </summary>
        public static List<RewriteMember> ListForRewrite(int siteId)
        {
            var factory = new Factory();
            return factory.FactoryContext.MemberSites
                .Where(ms => ms.SiteId == siteId)
                .Select(ms => 
                    new RewriteMember() 
                    { 
                        SiteId = ms.SiteId,
                        MemberId = ms.MemberId,
                        MemberSiteId = ms.Id,
                        FirstName = ms.Member.Person.FirstName, 
                        LastName  = ms.Member.Person.LastName,
                        URL = ms.Alias                        
                    }).ToList();
        }
        #region Cache

        /// <summary>
        /// Clear cache.
        /// </summary>
        /// <param name="siteId"></param>
        public static void SiteMembersClearCache(int siteId)
        {
            // Builds the key "<ContactAgent full name>_<siteId>", which has no trailing page
            // alias.
            string cacheKey = string.Format("{0}_{1}", typeof(ContactAgent).FullName, siteId);
            new CacheUtil().RemoveFromCache(cacheKey);

            // The trailing underscore matches the key SiteMembers builds when pagealias is empty.
            // The one-argument SiteMembers overload passes an empty alias, so for site 7 both give
            // "<ContactAgent full name>_7_".
            cacheKey = string.Format("{0}_{1}_", typeof(ContactAgent).FullName, siteId);
            var cacheUtil = new CacheUtil();
            cacheUtil.RemoveFromCache(cacheKey);


            // This is the same key SitePOCs uses, so the site's cached point-of-contact list is
            // dropped as well.
            cacheKey = string.Format("{0}_{1}", typeof(ListingPoc).FullName, siteId);
            cacheUtil.RemoveFromCache(cacheKey);
            // After the cache entries are removed, the dependency files are appended to: the
            // shared agent and rewrite files first, then the listing file for this site.
            RefreshStorageFile();
            ListingPoc.RefreshStorageFile(siteId);

        }

        /// <summary>
        /// Get site's member.
        /// </summary>
        /// <param name="siteId"></param>
        /// <returns></returns>
        public static List<ContactAgent> SiteMembers(int siteId)
        {
            // Passes a null criteria value and an empty page alias, which gives the cache key its
            // trailing underscore.
            return SiteMembers(siteId, null, string.Empty);
        }

        private static string RewriteRulesFileDependency
        {
            get
            {
                if (HttpContext.Current != null)
                {                   
                    // Inside a request, the configured path is mapped to a physical path on the
                    // server.
                    return HttpContext.Current.Server.MapPath(ConfigurationManager.AppSettings["RewriteRulesFileDependency"]);
                }
                else
                {
                    // Outside a request, the app setting value is returned as it is, without
                    // mapping.
                    return ConfigurationManager.AppSettings["RewriteRulesFileDependency"];
                }
            }
        }
        public static void RefreshStorageFile()
        {
            try
            {
                // The true argument makes the writer append, so each refresh adds one timestamped
                // line and changes the file's contents and write time.
                using (StreamWriter outputFile = new StreamWriter(StorageFile, true))
                {
                    //Write a line of text
                    outputFile.WriteLine("Cache Cleared {0};", DateTime.Now);
                    outputFile.Close();
                }

                // The rewrite rules file gets the same appended line, but only if the first write
                // did not throw.
                using (StreamWriter outputFile = new StreamWriter(RewriteRulesFileDependency, true))
                {
                    //Write a line of text
                    outputFile.WriteLine("Cache Cleared {0};", DateTime.Now);
                    outputFile.Close();
                }
            }
            catch (Exception e)
            {
                // Any exception from either write is logged and not rethrown, so callers such as
                // SiteMembersClearCache go on normally.
                ObjectDumper.Error(e);
            }
            
        }
        
        private static string StorageFile
        {
            get
            {
                if (HttpContext.Current != null)
                {
                    // This path is also the one handed to CacheUtil in SiteMembers and
                    // GetXpressDocsSignIn.
                    return HttpContext.Current.Server.MapPath("~/App_Data/AgentListCacheDependency.txt");
                }
                else
                {
                    return "~/App_Data/AgentListCacheDependency.txt";
                }
            }
        }

        /// <summary>
        /// Gives the sign-in record for the logged-in user on a site, cached under the site and
        /// user ids, for example "XpressDocsSignIn_7_42".
        /// </summary>
        public static XpressDocsSignIn GetXpressDocsSignIn(int siteId, int loggedUserId, string company)
        {
            var cacheUtil = new CacheUtil(MemberSite.StorageFile);
            string cacheKey = string.Format("XpressDocsSignIn_{0}_{1}", siteId, loggedUserId);

            return cacheUtil.GetFromCache(cacheKey,
                () =>
                {
                    // This reuses the cached directory list, so only agents shown on the directory
                    // can be found.
                    List<ContactAgent> agents = MemberSite.SiteMembers(siteId);
                    // The user id is turned into a member id, which is compared with AgentId, the
                    // Member id that SiteMembers stores.
                    int loggedAgentId = MemberUser.GetMemberId(loggedUserId);
                    ContactAgent agent = agents.FirstOrDefault(sp => sp.IsOffice == false && sp.AgentId == loggedAgentId);
                    // If no non-office entry has that agent id, an empty record with every field
                    // left at its default is returned.
                    if (agent == null)
                        return new XpressDocsSignIn();

                    ContactAgent office = agents.FirstOrDefault(sp => sp.IsOffice == true && sp.AgentId == agent.OfficeId);

                    XpressDocsSignIn docsSignIn = new XpressDocsSignIn();
                    docsSignIn.company = company;
                    // A null branch code becomes an empty string, while the other copied values
                    // may stay null.
                    docsSignIn.officeid = agent.BranchMLSCode ?? "";
                    docsSignIn.userid = agent.MlsKey;
                    docsSignIn.usertype = "Agent";
                    docsSignIn.region = "";
                    docsSignIn.division = "";
                    docsSignIn.firstname = agent.FirstName;
                    docsSignIn.middlename = agent.MiddleName;
                    docsSignIn.lastname = agent.LastName;
                    // The first Office-type e-mail is used, or null if there is none.
                    docsSignIn.email = agent.Emails.FirstOrDefault(ae => ae.EmailType == EmailType.Office)?.EmailAddress;
                    docsSignIn.webpage = agent.Website;
                    // The direct phone is the first Cell number and the office phone is the first
                    // Office1 number. Each is null when no number of that type exists.
                    docsSignIn.directphone = agent.Phones.FirstOrDefault(ap => ap.PhoneType == PhoneType.Cell)
                        ?.PhoneNumber;
                    docsSignIn.officephone = agent.Phones.FirstOrDefault(ap => ap.PhoneType == PhoneType.Office1)
                        ?.PhoneNumber;
                    docsSignIn.fax = agent.Phones.FirstOrDefault(ap => ap.PhoneType == PhoneType.Fax)?.PhoneNumber;
                    docsSignIn.officename = agent.OfficeName;
                    // Null parts join as empty strings, and Trim only strips the ends. For
                    // example, "12", null, "Main" and "St" give "12  Main St" with two inner
                    // spaces, and a missing address gives "".
                    docsSignIn.officeaddress1 = (agent.OfficeAddress?.StreetNumber + " " +
                                                 agent.OfficeAddress?.StreetPrefix + " " +
                                                 agent.OfficeAddress?.StreetName + " " +
                                                 agent.OfficeAddress?.StreetSuffix).Trim();
                    docsSignIn.officeaddress2 = "";
                    docsSignIn.officecity = agent.OfficeAddress?.City;
                    docsSignIn.officestate = agent.OfficeAddress?.StateOrProvince;
                    docsSignIn.officezip = agent.OfficeAddress?.Zip;
                    docsSignIn.officecountry = agent.OfficeAddress?.Country;
                    docsSignIn.headshot_url = agent.MediaUrl;
                    docsSignIn.landing_page_url = "";

                    return docsSignIn;
                });
        }

        /// <summary>
        /// The cache key includes pagealias, so each alias has its own cached list for the site.
        /// defaultCriteria is not read here.
        /// </summary>
        public static List<ContactAgent> SiteMembers(int siteId, string defaultCriteria, string pagealias)
        {

            CacheUtil cacheUtil = new CacheUtil(MemberSite.StorageFile);
            string cacheKey = string.Format("{0}_{1}_{2}", typeof(ContactAgent).FullName, siteId, pagealias);
            return cacheUtil.GetFromCache(cacheKey,
                () =>
                {
                    #region new model
                    var factoryMem = new ralmeVio.Data.Entities.Factory();
                    // Only directory-visible rows are read, so IsActive below is always true.
                    // ToList runs the query before the objects are built; the card's picture,
                    // e-mails and phones (this site's ContactablePerson) load as they are read.
                    var memberSites = factoryMem.FactoryContext.MemberSites
                        .Where(ms => ms.SiteId == siteId && ms.ShowOnAgentDirectory)
                        .Select(ms => new {
                            ms.Member.Person.FirstName,
                            ms.Member.Person.LastName,
                            ms.Member.Person.MiddleName,
                            ms.Member.Office.OfficeName,
                            AgentId = ms.Member.Id,
                            ms.ShowOnAgentDirectory,
                            ms.Member.MLSKey,
                            ms.Member.OfficeId,
                            ms.Member.Office.BranchMLSCode,
                            ms.Website,
                            OfficeAddress = ms.Member.Office.OfficeAddresses.Where(oa => oa.Address.AddressCategory == AddressType.Physical).Select(oa => oa.Address).FirstOrDefault(),
                            Card = ms.Member.Person.ContactablePerson.FirstOrDefault(cp => cp.SiteId == siteId),
                        }).ToList();

                    List<ContactAgent> cAgents2 = new List<ContactAgent>();

                    foreach (var ms in memberSites)
                    {
                        var ca = new ContactAgent();

                        ca.AgentId = ms.AgentId;
                        // Null name parts become empty strings, so sorting and concatenating them
                        // later never meet null.
                        ca.FirstName = ms.FirstName ?? "";
                        ca.MiddleName = ms.MiddleName ?? "";
                        ca.LastName = ms.LastName ?? "";
                        ca.OfficeName = ms.OfficeName ?? "";
                        ca.IsActive = ms.ShowOnAgentDirectory;
                        ca.MlsKey = ms.MLSKey;
                        // A member with no office gets office id 0.
                        ca.OfficeId = ms.OfficeId ?? 0;
                        ca.BranchMLSCode = ms.BranchMLSCode;
                        ca.Website = ms.Website;
                        // Without a card for this site, MediaUrl, Emails and Phones are left as
                        // ContactAgent's defaults.
                        if (ms.Card != null)
                        {
                            ca.MediaUrl = ms.Card.Media?.MediaUrl;
                            ca.Emails = ms.Card.PersonEmails.Select(pe => new AgentEmail { EmailAddress = pe.Email.EmailAddres, EmailType = pe.Email.EmailType, ShowOnline = pe.Email.ShowOnline }).ToList();
                            ca.Phones = ms.Card.PersonPhones.Select(pp => new AgentPhone { PhoneNumber = pp.Phone.LocalNumber, PhoneType = pp.Phone.PhoneType, ShowOnline = pp.Phone.ShowOnline }).ToList();
                        }
                        // Only the first physical address of the office is copied. With no such
                        // address, OfficeAddress is left unset.
                        if (ms.OfficeAddress != null)
                            ca.OfficeAddress = new OfficeAddressModel { OfficeId = ca.OfficeId, StreetNumber = ms.OfficeAddress.StreetNumber, StreetPrefix = ms.OfficeAddress.StreetDirPrefix, StreetName = ms.OfficeAddress.StreetName, StreetSuffix = ms.OfficeAddress.StreetSuffix,
                                City = ms.OfficeAddress.City, County = ms.OfficeAddress.County, StateOrProvince = ms.OfficeAddress.StateOrProvince, Zip = ms.OfficeAddress.Zip, Country = ms.OfficeAddress.Country };

                        cAgents2.Add(ca);
                    }
                    #endregion

                    // The list is sorted by first name, using the empty strings set above for
                    // missing names.
                    return cAgents2
                        .OrderBy(s => s.FirstName)
                        .ToList();
                });
        }

        public static List<ListingPoc> SitePOCs(int siteId)
        {
            // The file path is specific to the site, and it is the same one
            // ListingPoc.RefreshStorageFile(siteId) rewrites during SiteMembersClearCache.
            CacheUtil cacheUtil = new CacheUtil(ListingPoc.StorageFile(siteId));
            string cacheKey = string.Format("{0}_{1}", typeof(ListingPoc).FullName, siteId);

            return cacheUtil.GetFromCache(cacheKey,
                () =>
                {
                    var factory = new Factory();
                    int fridx = 0, cdx = 0;

                    // The stored procedure takes the site id and two OUT parameters. Both are
                    // passed as 0, and only the result rows are kept.
                    return factory.FactoryContext.ExecuteQuery<ListingPoc>("exec [SitePOCs] {0}, {1} OUT, {2} OUT", siteId, fridx, cdx).ToList<ListingPoc>();
                });
        }


        

        #endregion
        #endregion

        #region Other

        /// <summary>
        /// Builds a comma-separated list of the site's members' office e-mails. For example,
        /// persons with "a@x", no office e-mail and "c@x" give "a@x,c@x". No matches give an empty
        /// string.
        /// </summary>
        public static string GetAgentsEmails(int siteId)
        {
            string emails = string.Empty;
            var factory = new Factory();
            List<ContactablePerson> contactees = new List<ContactablePerson>();
            // ToList runs the query, so the loop below works on loaded objects. Each member gives
            // its contactable person for this site, or null.
            var contactablePersons = factory.FactoryContext.MemberSites.Where(ms => ms.SiteId.Equals(siteId))
                                                        .Select(s => s.Member.ContactablePersonForSite(siteId))
                                                        .ToList();

            foreach (ContactablePerson contactee in contactablePersons)
            {
                if (contactee != null)
                {

                    string emailAddress = string.Empty;

                    // Only the first non-empty Office-type address of each person is taken, so a
                    // person adds at most one entry.
                    string firstEmailAddress = contactee.PersonEmails.Where(p => p.Email.EmailType == EmailType.Office && !String.IsNullOrEmpty(p.Email.EmailAddres)).Select(pe => pe.Email.EmailAddres).FirstOrDefault();

                    if (!string.IsNullOrEmpty(firstEmailAddress)) emailAddress = firstEmailAddress;

                    if (!string.IsNullOrEmpty(emailAddress))
                    {
                        // No comma is written before the first address, so the result never starts
                        // with a separator.
                        if (string.IsNullOrEmpty(emails))
                        {
                            emails = emailAddress;
                        }
                        else
                        {
                            emails = emails + "," + emailAddress;
                        }
                    }

                }
            }

            return emails;
        }

        /// <summary>
        /// Saves a MemberSite implicitly saving its parent entities.
        /// </summary>
        /// <param name="ms"></param>
        public static void SaveMemberSiteForGenerator(MemberSite ms)
        {
            var factory = new Factory();            

            // Only a new row, with Id 0, is queued for insert. An existing row just relies on the
            // submit that follows.
            if (ms.Id == 0) factory.FactoryContext.MemberSites.InsertOnSubmit(ms);
            // The submit goes through the static Factory of calviNoDataContext, not through the
            // local factory's context object.
            Factory<calviNoDataContext>.SubmitChanges();
        }

        #endregion //Other

        /// <summary>
        /// Filters the site's rows, applies searchCriteria, then the defaultExpression tree, then
        /// the ordering, and finally projects each row to its Member. The query is returned without
        /// being run.
        /// </summary>
        public static IQueryable<Member> MemberList(List<Criteria> searchCriteria,
          List<OrderByStruct> order, string defaultExpression, int iSiteID)
        {

            var factory = new Factory();

            var query =
                from ms in factory.FactoryContext.MemberSites
                where ms.SiteId == iSiteID
                select ms;

            query = query.AddMemberSiteClause(searchCriteria, iSiteID)
                         .AddCriteriaTree(defaultExpression)
                         .AddMemberSiteOrder(order);

            var query2 = query
                       .Select(ms => ms.Member);

            return query2;
        }


        /// <summary>
        /// Uses the same pipeline as MemberList. Because the ordering is applied last, it decides
        /// which member is picked.
        /// </summary>
        public static Member FirstMember(List<Criteria> searchCriteria,
          List<OrderByStruct> order, string defaultExpression, int iSiteID)
        {

            var factory = new Factory();

            var query =
               from ms in factory.FactoryContext.MemberSites
               where ms.SiteId == iSiteID
               select ms;

            query = query.AddMemberSiteClause(searchCriteria, iSiteID)
                         .AddCriteriaTree(defaultExpression)
                         .AddMemberSiteOrder(order);

            var query2 = query
                       .Select(ms => ms.Member).FirstOrDefault();

            return query2;
        }

    }

}
