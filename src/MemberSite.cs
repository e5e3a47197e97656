/*
 * Maps rows of dbo.MemberSite through LINQ to SQL. Each row links a member to a site and carries
 * that member's per-site settings, such as weight, directory flags, website and alias. Setters
 * raise change notifications, and for Id, MemberId, SiteId, Weight and Website the partial hooks
 * record the old and new value in the action log: the Changing hook adds the entry before the
 * field is written and the Changed hook commits it. Static methods open Factory contexts to build
 * queries: lookups, a cached dictionary of agent URL names, and List overloads that mostly funnel
 * into one method that pages the site's rows into AgentProfile objects. Those queries apply the
 * site filter first, then search criteria, the criteria tree and ordering.
 */
using ralmeVio.DataCore;
using Irony;
using Irony.Parsing;

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.Linq;
using ralmeVio.Log.DAO;
using ralmeVio.Data.DataContext;
using ralmeVio.Log;

namespace ralmeVio.Data.Entities
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.MemberSite")]
	public partial class MemberSite : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {
		/// <summary>
		/// Primary key backing field, generated by the database; AutoSync.OnInsert copies the new
		/// value back after an insert.
		/// </summary>
		private int id;
		
		/// <summary>
		/// Foreign key to Member, kept in step with _Member. The Member setter writes it directly,
		/// and the MemberId setter refuses to change it once _Member holds an entity.
		/// </summary>
		private int _MemberId;
		
		private int _SiteId;
		
		/// <summary>
		/// Nullable column: null means no weight is stored for this row.
		/// </summary>
		private System.Nullable<int> weight;
		
		private bool showOnAgentDirectory;
		
		private System.Nullable<bool> showOnAgentSoldTab;


        private System.Nullable<bool> showLanguages;

        private System.Nullable<bool> hasAgentSubsite;

        /// <summary>
        /// Enum kept in an int NOT NULL column, so it always holds some member value when loaded.
        /// </summary>
        private AgentSubsiteSlideType agentSubsiteSlideMyListings;

        private string website;

        private System.Nullable<bool> useExternalWebsite;

        private string alias;
		
		/// <summary>
		/// Holds the associated Member, loaded on demand or assigned. Its HasLoadedOrAssignedValue
		/// flag guards the MemberId setter.
		/// </summary>
		private EntityRef<Member> _Member;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Partial hooks. OnIdChanging/Changed, OnMemberIdChanging/Changed, OnSiteIdChanging/Changed,
    /// OnWeightChanging/Changed and OnWebsiteChanging/Changed have bodies in the actions region; by
    /// C# rules, a partial method with no body is dropped together with its calls.
    /// </summary>
    partial void OnCreated();
    partial void OnIdChanging(int value);
    partial void OnIdChanged();
    partial void OnMemberIdChanging(int value);
    partial void OnMemberIdChanged();
    partial void OnSiteIdChanging(int value);
    partial void OnSiteIdChanged();
    partial void OnWeightChanging(System.Nullable<int> value);
    partial void OnWeightChanged();
    partial void OnWebsiteChanging(string value);
    partial void OnWebsiteChanged();
    #endregion
		
		/// <summary>
		/// Starts with an empty EntityRef, so HasLoadedOrAssignedValue is false and MemberId can
		/// still be set directly.
		/// </summary>
		public MemberSite()
		{
			this._Member = default(EntityRef<Member>);
			OnCreated();
		}
		
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
        public int Id
        {
            get
            {
                return this.id;
            }
            set
            {
                // Assigning the value already held raises no events and writes nothing to the
                // action log.
                if ((this.id != value))
                {
                    // Runs before the field is written, so the hook can still read the old Id and
                    // log it as the previous value.
                    this.OnIdChanging(value);
                    this.SendPropertyChanging();
                    this.id = value;
                    this.SendPropertyChanged("Id");
                    this.OnIdChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MemberId", DbType="Int NOT NULL")]
        public int MemberId
        {
            get
            {
                return this._MemberId;
            }
            set
            {
                if ((this._MemberId != value))
                {
					// Once Member has been loaded or assigned, changing MemberId throws
					// ForeignKeyReferenceAlreadyHasValueException. Change the association through
					// the Member property instead.
					if (this._Member.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
                    this.OnMemberIdChanging(value);
                    this.SendPropertyChanging();
                    this._MemberId = value;
                    this.SendPropertyChanged("MemberId");
                    this.OnMemberIdChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SiteId", DbType="Int NOT NULL")]
        public int SiteId
        {
            get
            {
                return this._SiteId;
            }
            set
            {
                if ((this._SiteId != value))
                {
                    this.OnSiteIdChanging(value);
                    this.SendPropertyChanging();
                    this._SiteId = value;
                    this.SendPropertyChanged("SiteId");
                    this.OnSiteIdChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="weight", DbType="Int")]
        public System.Nullable<int> Weight
        {
            get
            {
                return this.weight;
            }
            set
            {
                // Lifted comparison on int?: null to 5 counts as a change, while null to null does
                // not and raises nothing.
                if ((this.weight != value))
                {
                    this.OnWeightChanging(value);
                    this.SendPropertyChanging();
                    this.weight = value;
                    this.SendPropertyChanged("Weight");
                    this.OnWeightChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="showOnAgentDirectory", DbType="bit not null")]
        public bool ShowOnAgentDirectory
        {
            get
            {
                return this.showOnAgentDirectory;
            }
            set
            {
                // This setter and the ones below it, except Website, have no partial hooks, so
                // their changes are announced but never action-logged.
                if ((this.showOnAgentDirectory != value))
                {
                    this.SendPropertyChanging();
                    this.showOnAgentDirectory = value;
                    this.SendPropertyChanged("ShowOnAgentDirectory");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="showOnAgentSoldTab", DbType="bit not null")]
        public System.Nullable<bool> ShowOnAgentSoldTab
        {
            get
            {
                return this.showOnAgentSoldTab;
            }
            set
            {
                if ((this.showOnAgentSoldTab != value))
                {
                    this.SendPropertyChanging();
                    this.showOnAgentSoldTab = value;
                    this.SendPropertyChanged("ShowOnAgentSoldTab");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="showLanguages", DbType="bit null")]
        public System.Nullable<bool> ShowLanguages
        {
            get
            {
                return this.showLanguages;
            }
            set
            {
                if ((this.showLanguages != value))
                {
                    this.SendPropertyChanging();
                    this.showLanguages = value;
                    this.SendPropertyChanged("ShowLanguages");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="hasAgentSubsite", DbType="bit not null")]
        public System.Nullable<bool> HasAgentSubsite
        {
            get
            {
                return this.hasAgentSubsite;
            }
            set
            {
                if ((this.hasAgentSubsite != value))
                {
                    this.SendPropertyChanging();
                    this.hasAgentSubsite = value;
                    this.SendPropertyChanged("HasAgentSubsite");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="agentSubsiteSlideMyListings", DbType="int not null", CanBeNull=false)]
        public AgentSubsiteSlideType AgentSubsiteSlideMyListings
        {
            get
            {
                return this.agentSubsiteSlideMyListings;
            }
            set
            {
                // The enum values are compared by their underlying value.
                if ((this.agentSubsiteSlideMyListings != value))
                {
                    this.SendPropertyChanging();
                    this.agentSubsiteSlideMyListings = value;
                    this.SendPropertyChanged("AgentSubsiteSlideMyListings");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="website", DbType="NVarChar(200)")]
        public string Website
        {
            get
            {
                return this.website;
            }
            set
            {
                // String inequality compares by value, so the same text in a new instance is no
                // change, but null to "" is one and gets logged.
                if ((this.website != value))
                {
                    this.OnWebsiteChanging(value);
                    this.SendPropertyChanging();
                    this.website = value;
                    this.SendPropertyChanged("Website");
                    this.OnWebsiteChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="useExternalWebsite", DbType="Bit")]
        public System.Nullable<bool> UseExternalWebsite
        {
            get
            {
                return this.useExternalWebsite;
            }
            set
            {
                if ((this.useExternalWebsite != value))
                {
                    this.SendPropertyChanging();
                    this.useExternalWebsite = value;
                    this.SendPropertyChanged("UseExternalWebsite");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="alias", DbType="NVarChar(200)")]
        public string Alias
        {
            get
            {
                return this.alias;
            }
            set
            {
                if ((this.alias != value))
                {
                    this.SendPropertyChanging();
                    this.alias = value;
                    this.SendPropertyChanged("Alias");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Member_MemberSite", Storage="_Member", ThisKey="MemberId", OtherKey="Id", IsForeignKey=true)]
        public Member Member
        {
            get
            {
                return this._Member.Entity;
            }
            set
            {
                Member previousValue = this._Member.Entity;
				// Also runs when nothing has been loaded or assigned yet. Assigning null to a
				// fresh entity therefore still goes through the setter and marks the reference as
				// assigned.
				if (((previousValue != value) 
							|| (this._Member.HasLoadedOrAssignedValue == false)))
				{
                    this.SendPropertyChanging();
					// Detaches this row from the old member's MemberSites before attaching it to
					// the new member, so the collections on both members stay consistent with
					// _Member.
					if ((previousValue != null))
					{
						this._Member.Entity = null;
						previousValue.MemberSites.Remove(this);
					}
					this._Member.Entity = value;
					if ((value != null))
					{
						value.MemberSites.Add(this);
						// Writes the backing field rather than the MemberId property, which avoids
						// the foreign-key exception and the action log. Assigning a Member with Id
						// 7 sets MemberId to 7 with no "MemberId" log entry.
						this._MemberId = value.Id;
					}
					else
					{
						// Clearing the association resets the key to 0.
						this._MemberId = default(int);
					}
                    this.SendPropertyChanged("Member");
                }
            }
        }
        
        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Passes the shared emptyChangingEventArgs, so PropertyChanging listeners learn that
        /// something is changing but not which property. PropertyChanged, in contrast, names the
        /// property.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
        }
        
        protected virtual void SendPropertyChanged(String propertyName)
        {
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
        }
		
        #region actions
        /// <summary>
        /// Reads the current Id, which is still the old value because the setter calls this before
        /// writing. It logs the old and new values under the key "Id" as ActionType.Data.
        /// </summary>
        partial void OnIdChanging(int value)
        {
            if (this.Id != value)
            {
                AddActionLog("Id", Id, value, ActionType.Data);
            }
        }
        /// <summary>
        /// Commits the entry opened by OnIdChanging. The key string must match the one passed to
        /// AddActionLog.
        /// </summary>
        partial void OnIdChanged()
        {
            CommitActionLog("Id");
        }
        partial void OnMemberIdChanging(int value)
        {
            if (this.MemberId != value)
            {
                AddActionLog("MemberId", MemberId, value, ActionType.Data);
            }
        }
        partial void OnMemberIdChanged()
        {
            CommitActionLog("MemberId");
        }
        partial void OnSiteIdChanging(int value)
        {
            if (this.SiteId != value)
            {
                AddActionLog("SiteId", SiteId, value, ActionType.Data);
            }
        }
        partial void OnSiteIdChanged()
        {
            CommitActionLog("SiteId");
        }
        /// <summary>
        /// Declared with int?, the same type as Nullable&lt;int&gt;, so it matches the partial
        /// declaration above.
        /// </summary>
        partial void OnWeightChanging(int? value)
        {
            if (this.Weight != value)
            {
                AddActionLog("Weight", Weight, value, ActionType.Data);
            }
        }
        partial void OnWeightChanged()
        {
            CommitActionLog("Weight");
        }
        /// <summary>
        /// The value check repeats the setter's own comparison. A null-to-text change records null
        /// as the old value.
        /// </summary>
        partial void OnWebsiteChanging(string value)
        {
            if (this.Website != value)
            {
                AddActionLog("Website", Website, value, ActionType.Data);
            }
        }
        partial void OnWebsiteChanged()
        {
            CommitActionLog("Website");
        }
        #endregion

        /// <summary>
        /// Loads the row through GetById, then sets the weight through the instance overload, which
        /// also submits changes on Factory, and finally calls Save.
        /// </summary>
        public static void UpdateWeight(int memberId, int newWeight)
        {
            MemberSite ms = MemberSite.GetById(memberId);
            ms.UpdateWeight(newWeight);
            ms.Save();
        }

        /// <summary>
        /// Builds a per-site cache key and passes GetFromCache a lambda that computes the
        /// dictionary. For site 3 the key is "RewriteDictionary_Agents:SiteId=3". The empty
        /// dictionary created first is replaced by whatever GetFromCache returns.
        /// </summary>
        public static Dictionary<string, string> RewriteDictionary(int siteId)
        {
            var cu = new CacheUtil();
            var key = string.Format("RewriteDictionary_Agents:SiteId={0}", siteId);
            var signatureUrlDictionary = new Dictionary<string, string>();
            signatureUrlDictionary = cu.GetFromCache(key, () =>
            {
                // The URL name is the alias when it is non-empty, otherwise first and last name
                // joined by "_" with spaces replaced: "Mary Ann" and "Lee" give "Mary_Ann_Lee".
                // Since url and rewriteName use the same expression, each key maps to itself.
                // Grouping by url keeps one entry per name, taken from the first-name ordering, so
                // ToDictionary gets no duplicate keys even when two agents share a name.
                return (from m in ListMembers(null, null, null, siteId)
                        orderby m.Member.Person.FirstName
                        select new
                        {
                            url = m.Alias != null && !String.IsNullOrEmpty(m.Alias.ToString()) ? m.Alias : (m.Member.Person.FirstName + "_" + m.Member.Person.LastName).Replace(" ", "_"),
                            rewriteName = m.Alias != null && !String.IsNullOrEmpty(m.Alias.ToString()) ? m.Alias : (m.Member.Person.FirstName + "_" + m.Member.Person.LastName).Replace(" ", "_")
                        }).GroupBy(x => x.url).Select(x => new
                        {
                            url = x.Key,
                            rewriteName = x.FirstOrDefault().rewriteName
                        }).ToDictionary(x => x.url, x => x.rewriteName);
            });
            return signatureUrlDictionary;
        }

        /// <summary>
        /// The Weight setter logs the change; Factory.SubmitChanges then persists it.
        /// </summary>
        public void UpdateWeight(int newWeight)
        {
            this.Weight = newWeight;
            Factory.SubmitChanges();
        }
        
        public static MemberSite GetById(int MemberSiteId)
        {
            return Factory.GetEntityOrNew<MemberSite, int>(MemberSiteId);
        }

        /// <summary>
        /// SingleOrDefault returns null when no row matches the member and site pair, and throws
        /// InvalidOperationException when more than one row does.
        /// </summary>
        public static MemberSite GetByMemberIdSiteId(int memberId, int siteId)
        {
            Factory factory = new Factory();
            var query = from ms in factory.FactoryContext.MemberSites
                        where ms.SiteId.Equals(siteId) && ms.MemberId.Equals(memberId)
                        select ms;
            return query.SingleOrDefault();
        }

        /// <summary>
        /// Goes from the user to a member through MemberUsers, then finds that member's row for the
        /// site. If the user links to several members that each have a row on the site,
        /// SingleOrDefault throws.
        /// </summary>
        public static MemberSite GetByUserSiteId(int userSiteId, int siteId)
        {
            Factory factory = new Factory();
            var query = from mu in factory.FactoryContext.MemberUsers
                        join ms in factory.FactoryContext.MemberSites on mu.MemberId equals ms.MemberId
                        where mu.UserId == userSiteId && ms.SiteId == siteId
                        select ms;
            return query.SingleOrDefault();
        }

        public static CustomDataSource List(int siteId)
        {
            // Page 0 with a page size of Int32.MaxValue returns every row of the site in one page:
            // the skip is 0 and the take has no practical limit.
            return List(0, Int32.MaxValue, siteId);
        }

        public static CustomDataSource List(int currentPage, int pageSize, int siteId)
        {
            // Default ordering is the person's first name, ascending.
            return List(null, new List<OrderByStruct>() { new OrderByStruct("Member.Person.FirstName", OrderDirection.Ascending) }, currentPage, pageSize, siteId);
        }

        public static CustomDataSource List(List<Criteria> searchCriteria, List<OrderByStruct> orderBy, int currentPage, int pageSize, int siteId)
        {
            return List(searchCriteria, null, orderBy, currentPage, pageSize, siteId);
        }

        public static CustomDataSource List(List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy, int currentPage, int pageSize, int siteId)
        {
            return List(searchCriteria, defaultExpression, orderBy, currentPage, pageSize, siteId, false);
        }

        public static CustomDataSource List(List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy, int currentPage, int pageSize, int siteId, bool showNumberOfContacts)
        {
            // Forwards MediaUrl.All and no custom order, so no picture filter is applied.
            return List(searchCriteria, defaultExpression, orderBy, currentPage, pageSize, siteId, MediaUrl.All, null);
        }

        /// <summary>
        /// Returns id and full name pairs for the site's members. It uses the same member-site
        /// clause, criteria tree and ordering as the paged List, but projects only names.
        /// </summary>
        public static IList ListMemberNamesAndId(List<Criteria> searchCriteria, string defaultExpression,
            List<OrderByStruct> orderBy, int siteId, bool addAll = false)
        {
            Factory factory = new Factory();
            var baseQuery = from ms in factory.FactoryContext.MemberSites
                            where ms.SiteId == siteId
                            select ms;
            var membersQuery = baseQuery
                .AddMemberSiteClause(searchCriteria, siteId)
                .AddCriteriaTree(defaultExpression)
                .AddMemberSiteOrder(orderBy)
                .Select(ms => ms.Member);

            // The join to Persons drops members whose PersonId matches no person row. Name is
            // "First Last" with a single space.
            var resultQuery = from m in membersQuery
                              join p in factory.FactoryContext.Persons on m.PersonId equals p.Id
                              select new { Id = m.Id, Name = p.FirstName + " " + p.LastName };
            var results = resultQuery.ToList();
            if (addAll && results.Count > 1)
            {
                // The placeholder has the same property names and types in the same order as the
                // query's anonymous type, so it is the same type and can be inserted. It is added
                // only when more than one member came back, so a list of 0 or 1 never gets "All".
                results.Insert(0, new { Id = 0, Name = "All" });
            }
            return results.ToList();
        }

        public static CustomDataSource List(List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy,
            int currentPage, int pageSize, int siteId, MediaUrl mediaUrl)
        {
            return List(searchCriteria, defaultExpression, orderBy, currentPage, pageSize, siteId, mediaUrl, null);
        }

        /// <summary>
        /// One page of the site's agents as AgentProfile rows, with the count before paging.
        /// mediaUrl keeps every agent, only those whose contactable person on the site has a
        /// picture, or only those without one; customOrderString orders after orderBy.
        /// </summary>
        public static CustomDataSource List(List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy,
            int currentPage, int pageSize, int siteId, MediaUrl mediaUrl, string customOrderString)
        {
            Factory factory = new Factory();
            var query = factory.FactoryContext.MemberSites.Where(ms => ms.SiteId == siteId)
                .AddMemberSiteClause(searchCriteria, siteId)
                .AddCriteriaTree(defaultExpression)
                .AddMemberSiteOrder(orderBy)
                .AddCustomOrder(customOrderString);
            // MediaUrl.With keeps agents whose person has a contactable record on this site with a
            // picture. Any other non-All value keeps agents that have no such record.
            if (mediaUrl != MediaUrl.All)
            {
                bool withMedia = mediaUrl == MediaUrl.With;
                query = query.Where(ms => ms.Member.Person.ContactablePerson.Any(cp => cp.SiteId == siteId && cp.MediaId != null) == withMedia);
            }

            // Counting runs before Skip and Take, so totalCount covers every filtered row, not
            // just the current page. That costs a separate query.
            int totalCount = query.Count();
            // Skips pageSize times currentPage rows: page 2 of size 10 skips 20 and takes 10.
            // Math.Max turns a negative product into 0, including one that wrapped on overflow,
            // such as Int32.MaxValue times 2. ToList runs before the Select, so the projection
            // runs in memory, where the ?. operators and ContactablePersonForSite can be used.
            List<AgentProfile> agents = query.Skip(Math.Max(pageSize * currentPage, 0)).Take(pageSize).ToList().Select(ms =>
            {
                // cp can be null. The agent then gets ContactablePersonId 0, null social fields
                // and empty Phones, Emails and Biographies.
                ContactablePerson cp = ms.Member.ContactablePersonForSite(siteId);
                return new AgentProfile
                {
                    Id = ms.Id,
                    MemberId = ms.MemberId,
                    PersonId = ms.Member.PersonId,
                    OfficeId = ms.Member.OfficeId,
                    Member = ms.Member,
                    Name = ms.Member.Person == null ? null : ms.Member.Person.FirstName + " " + ms.Member.Person.LastName,
                    OfficeName = ms.Member.Office?.OfficeName,
                    Title = ms.Member.Title?.TitleName,
                    Website = ms.Website,
                    UseExternalWebsite = ms.UseExternalWebsite,
                    HasAgentPage = ms.HasAgentSubsite == true,
                    AgentSubsiteSlideMyListings = ms.AgentSubsiteSlideMyListings,
                    ContactablePersonId = cp?.Id ?? 0,
                    MediaUrl = cp?.Media?.MediaUrl,
                    Facebook = cp?.Facebook,
                    Twitter = cp?.Twitter,
                    YouTube = cp?.YouTube,
                    LinkedIn = cp?.LinkedIn,
                    Pinterest = cp?.Pinterest,
                    GooglePlus = cp?.GooglePlus,
                    Zillow = cp?.Zillow,
                    ZillowScreenName = cp?.ZillowScreenName,
                    YouTubePlaylistId = cp?.YouTubePlaylistId,
                    Instagram = cp?.Instagram,
                    Instacard = cp?.Instacard,
                    RSSFeed = cp?.RSSFeed,
                    Yelp = cp?.Yelp,
                    VideoBioUrl = cp?.VideoBioUrl,
                    VideoBioTitle = cp?.VideoBioTitle,
                    Trulia = cp?.Trulia,
                    Realtor = cp?.Realtor,
                    Phones = cp == null ? new List<Phone>() : cp.PersonPhones.Select(pp => pp.Phone).ToList(),
                    Emails = cp == null ? new List<Email>() : cp.PersonEmails.Select(pe => pe.Email).ToList(),
                    Biographies = cp == null ? new List<ContactablePersonBiography>() : cp.ContactablePersonBiographies.ToList()
                };
            }).ToList();
            // Fills the derived description, email and phone fields from the collections loaded
            // above, before the page is wrapped with the total count.
            ProcessAgentProfilesList(agents, siteId);
            return new CustomDataSource(agents, totalCount);
        }

        /// <summary>
        /// Fills derived fields on each agent in place. For each biography type it takes the first
        /// remark belonging to the agent's contactable person. For each email and phone type it
        /// takes the first entry marked ShowOnline, so every field is null when nothing matches.
        /// </summary>
        private static void ProcessAgentProfilesList(List<AgentProfile> dataSource, int siteId)
        {
            dataSource.ForEach(agent =>
            {
                agent.Description = agent.Biographies.Where(b => b.ContactablePersonId == agent.ContactablePersonId
                    && b.BiographyType == BiographyType.Default).Select(b => b.Remark.Value).FirstOrDefault();
                agent.EnhancedDescription = agent.Biographies.Where(b => b.ContactablePersonId == agent.ContactablePersonId
                    && b.BiographyType == BiographyType.Enhanced).Select(b => b.Remark.Value).FirstOrDefault();
                agent.Testimonials = agent.Biographies.Where(b => b.ContactablePersonId == agent.ContactablePersonId
                    && b.BiographyType == BiographyType.Testimonials).Select(b => b.Remark.Value).FirstOrDefault();
                agent.OfficeEmail = agent.Emails.Where(e => e.EmailType == EmailType.Office && e.ShowOnline == true).Select(e => e.EmailAddres).FirstOrDefault();
                agent.PersonalEmail = agent.Emails.Where(e => e.EmailType == EmailType.Personal && e.ShowOnline == true).Select(e => e.EmailAddres).FirstOrDefault();
                agent.OfficePhone = agent.Phones.Where(p => p.PhoneType == PhoneType.Office1 && p.ShowOnline == true).Select(e => e.LocalNumber).FirstOrDefault();
                agent.Fax = agent.Phones.Where(p => p.PhoneType == PhoneType.Fax && p.ShowOnline == true).Select(e => e.LocalNumber).FirstOrDefault();
                agent.CellPhone = agent.Phones.Where(p => p.PhoneType == PhoneType.Cell && p.ShowOnline == true).Select(e => e.LocalNumber).FirstOrDefault();
                // PhoneNumbers lists all phones regardless of ShowOnline, ordered by phone type
                // descending, after Distinct has run with AgentProfilePhone's equality.
                agent.PhoneNumbers = agent.Phones.Select(p => new AgentProfilePhone() { FullPhone = p.LocalNumber, PhnType = p.PhoneType }).Distinct().OrderByDescending(p => p.PhnType).ToList();
            });
        }

        /// <summary>
        /// Unlike the paged List, this overload applies AddClause and AddOrder rather than the
        /// member-site variants. It does not page, and it returns the Member of each matching row.
        /// </summary>
        public static List<Member> List(List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy, int siteId)
        {
            Factory factory = new Factory();
            var resultQuery = from ms in factory.FactoryContext.MemberSites
                              where ms.SiteId == siteId
                              select ms;
            resultQuery = resultQuery
                .AddClause(searchCriteria)
                .AddCriteriaTree(defaultExpression)
                .AddOrder(orderBy);

            return (from ms in resultQuery
                    select ms.Member).Select(m => m).ToList();
        }

        public static List<MemberSite> ListMembers(List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy, int siteId)
        {
            return ListMembers(searchCriteria, defaultExpression, orderBy, siteId, null);
        }

        /// <summary>
        /// Returns whole MemberSite entities without paging. The custom order string is applied
        /// after orderBy, and RewriteDictionary calls this with every filter left null.
        /// </summary>
        public static List<MemberSite> ListMembers(List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy, int siteId, string customOrderString)
        {
            Factory factory = new Factory();
            var resultQuery = from ms in factory.FactoryContext.MemberSites
                              where ms.SiteId == siteId
                              select ms;
            resultQuery = resultQuery
                .AddClause(searchCriteria)
                .AddCriteriaTree(defaultExpression)
                .AddOrder(orderBy)
                .AddCustomOrder(customOrderString);

            return resultQuery.ToList();
        }
    }
}
