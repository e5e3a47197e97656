/*
 * Maps a LINQ to SQL row of the dbo.ContactGroup table and adds static helpers that look up, list,
 * page and check contact groups by site and, optionally, by member site. Property setters raise
 * PropertyChanging before and PropertyChanged after each real change, which is how LINQ to SQL
 * change tracking notices edits. The two entity sets call attach and detach handlers that keep
 * each child's ContactGroup back-reference in step with the collection. Several lookups first run
 * a check that creates default groups when a site or member site has none, so a read can also
 * write. Each helper builds a new Factory and queries its FactoryContext, and Save and Delete
 * submit through Factory.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;
using ralmeVio.DataCore;
using System.Collections;
using ralmeVio.Data.DataContext;
using ralmeVio.Log;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Net.Mail;
namespace ralmeVio.Data.Entities
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ContactGroup")]
	public partial class ContactGroup : INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging call,
		/// since the event only signals that some change is about to happen.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Name;
		
		private int _SiteId;
		
		private string _Description;
		
		private System.DateTime _DateCreated;
		
		private System.Nullable<int> _MemberSiteId;
		
		private EntitySet<CampaignContact> _CampaignContacts;
		
		private EntitySet<ContactGroupContact> _ContactGroupContacts;
		
		private EntityRef<MemberSite> _MemberSite;
		
		public ContactGroup()
		{
			// The attach and detach delegates run whenever a child is added to or removed from the
			// set, so the child's own ContactGroup reference follows the collection.
			this._CampaignContacts = new EntitySet<CampaignContact>(new Action<CampaignContact>(this.attach_CampaignContacts), new Action<CampaignContact>(this.detach_CampaignContacts));
			this._ContactGroupContacts = new EntitySet<ContactGroupContact>(new Action<ContactGroupContact>(this.attach_ContactGroupContacts), new Action<ContactGroupContact>(this.detach_ContactGroupContacts));
			// A default EntityRef has no loaded or assigned value, which is what lets MemberSiteId
			// be set freely until a MemberSite is loaded or assigned.
			this._MemberSite = default(EntityRef<MemberSite>);
		}
		
		/// <summary>
		/// The database generates the identity, and AutoSync.OnInsert copies it back into _Id after
		/// insert; until then Id stays 0, which Save uses to spot a new group.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Setting the same value raises no events, so change tracking does not record an
				// edit for it.
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// UpdateCheck.Never keeps this column out of the optimistic concurrency check on update
		/// and delete, and the other columns marked the same way are likewise left out.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(50)", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SiteId", DbType="Int", UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this._SiteId = value;
					this.SendPropertyChanged("SiteId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NText", UpdateCheck=UpdateCheck.Never)]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateCreated", DbType="DateTime NOT NULL", UpdateCheck=UpdateCheck.Never)]
		public System.DateTime DateCreated
		{
			get
			{
				return this._DateCreated;
			}
			set
			{
				if ((this._DateCreated != value))
				{
					this.SendPropertyChanging();
					this._DateCreated = value;
					this.SendPropertyChanged("DateCreated");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MemberSiteId", DbType="Int")]
		public System.Nullable<int> MemberSiteId
		{
			get
			{
				return this._MemberSiteId;
			}
			set
			{
				if ((this._MemberSiteId != value))
				{
					// Once the MemberSite entity is loaded or assigned, the key can no longer be
					// changed directly and this throws; change the owner through the MemberSite
					// property instead.
					if (this._MemberSite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._MemberSiteId = value;
					this.SendPropertyChanged("MemberSiteId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ContactGroup_CampaignContact", Storage="_CampaignContacts", ThisKey="Id", OtherKey="ContactGroupId")]
		public EntitySet<CampaignContact> CampaignContacts
		{
			get
			{
				return this._CampaignContacts;
			}
			set
			{
				this._CampaignContacts.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ContactGroup_ContactGroupContact", Storage="_ContactGroupContacts", ThisKey="Id", OtherKey="ContactGroupID")]
		public EntitySet<ContactGroupContact> ContactGroupContacts
		{
			get
			{
				return this._ContactGroupContacts;
			}
			set
			{
				this._ContactGroupContacts.Assign(value);
			}
		}
		
		/// <summary>
		/// MemberSiteId is the foreign key pointing at MemberSite.Id, and this EntityRef holds the
		/// loaded or assigned MemberSite.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MemberSite_ContactGroup", Storage="_MemberSite", ThisKey="MemberSiteId", OtherKey="Id", IsForeignKey=true)]
		public MemberSite MemberSite
		{
			get
			{
				return this._MemberSite.Entity;
			}
			set
			{
				if ((this._MemberSite.Entity != value))
				{
					this.SendPropertyChanging();
					this._MemberSite.Entity = value;
					this.SendPropertyChanged("MemberSite");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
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
		
		/// <summary>
		/// Runs when a CampaignContact is added to CampaignContacts; the change event goes out
		/// first, then the child is pointed at this group.
		/// </summary>
		private void attach_CampaignContacts(CampaignContact entity)
		{
			this.SendPropertyChanging();
			entity.ContactGroup = this;
		}
		
		/// <summary>
		/// Runs on removal from the set and clears the child's reference to this group.
		/// </summary>
		private void detach_CampaignContacts(CampaignContact entity)
		{
			this.SendPropertyChanging();
			entity.ContactGroup = null;
		}
		
		private void attach_ContactGroupContacts(ContactGroupContact entity)
		{
			this.SendPropertyChanging();
			entity.ContactGroup = this;
		}
		
		private void detach_ContactGroupContacts(ContactGroupContact entity)
		{
			this.SendPropertyChanging();
			entity.ContactGroup = null;
		}
		
		/// <summary>
		/// Returns null when no row has the id.
		/// </summary>
		public static ContactGroup Get(int id)
		{
			Factory factory = new Factory();
			return factory.FactoryContext.ContactGroups.Where(cg => cg.Id == id).FirstOrDefault();
		}

		public static ContactGroup GetByName(string name, int siteId, int memberSiteId)
		{

			// Defaults are created before the lookup, so a default group name can be found even on
			// the first call for a new member site.
			CheckIfDefaultGroupsExistForSiteAndMemberSiteId(siteId, memberSiteId);

			Factory factory = new Factory();
			// Comparing the nullable MemberSiteId with an int never matches rows whose
			// MemberSiteId is null.
			return factory.FactoryContext.ContactGroups.Where(cg => cg.Name == name && cg.SiteId == siteId && cg.MemberSiteId == memberSiteId).FirstOrDefault();
		}

		/// <summary>
		/// Walks group, then member site, then member, then person; for example, a group owned by a
		/// member site with a member yields that person's FullName, while a group with no member
		/// site, or a member site with no member, yields an empty string.
		/// </summary>
		public static string GetOwnerNameByGroupId(int contactGroupId)
		{
			ContactGroup obj = Get(contactGroupId);

			if (obj.MemberSiteId != null)
			{
				MemberSite memberSite = MemberSite.GetById((int)obj.MemberSiteId);
				if (memberSite.Member != null)
				{
					return memberSite.Member.Person.FullName;
				}
				return string.Empty;
			}
			return string.Empty;
		}

		/// <summary>
		/// Unlike the overload above, this one ignores member sites, so it may return a group from
		/// any member site or from none, whichever comes first.
		/// </summary>
		public static ContactGroup GetByName(string name, int siteId)
		{

			CheckIfDefaultGroupsExistForSite(siteId);

			Factory factory = new Factory();
			return factory.FactoryContext.ContactGroups.Where(cg => cg.Name == name && cg.SiteId == siteId).FirstOrDefault();
		}

		public static object List(int siteId, MemberSite memberSite)
		{
			IQueryable<ContactGroup> memberContactGroup = null;

			if (memberSite == null)
			{
				memberContactGroup = IQueryableList(siteId ,null);
			}
			else
			{
				memberContactGroup = IQueryableList(siteId, memberSite);

			}

			// Null name parts become empty strings before joining with a space, so a first name
			// "Ann" with a null last name gives "Ann ", and both null gives " ".
			return memberContactGroup.Select(ug => new {
				ug.Id,
				ug.Name,
				OwnerName = (ug.MemberSite.Member.Person.FirstName == null ? "": ug.MemberSite.Member.Person.FirstName) + " " + (ug.MemberSite.Member.Person.LastName == null ? "": ug.MemberSite.Member.Person.LastName)
			}).ToList();
		}

		public static List<ContactGroup> List(int siteId)
		{
			return IQueryableList(siteId,null).ToList();
		}

		/// <summary>
		/// Defaults are checked only when a member site is given. The query is returned unexecuted,
		/// so filters added by callers still run in the database.
		/// </summary>
		public static IQueryable<ContactGroup> IQueryableList(int siteId,MemberSite memberSite)
		{
			if(memberSite != null)
				CheckIfDefaultGroupsExistForSiteAndMemberSiteId(siteId, memberSite.Id);

			Factory factory = new Factory();

			if (memberSite != null)
			{
				return factory.FactoryContext.ContactGroups.Where(cg => cg.SiteId == siteId && cg.MemberSiteId == memberSite.Id);
			}

			return  factory.FactoryContext.ContactGroups.Where(cg => cg.SiteId == siteId);
		}
		
		/// <summary>
		/// Same filtering as IQueryableList, but typed as IQueryable&lt;object&gt; through
		/// interface covariance.
		/// </summary>
		public static IQueryable<object> IQueryableList2(int siteId, MemberSite memberSite)
		{
			if(memberSite != null)
				CheckIfDefaultGroupsExistForSiteAndMemberSiteId(siteId, memberSite.Id);
			
			Factory factory = new Factory();

			if (memberSite != null)
			{
				return factory.FactoryContext.ContactGroups.Where(cg => cg.SiteId == siteId && cg.MemberSiteId == memberSite.Id);
			}

			return  factory.FactoryContext.ContactGroups.Where(cg => cg.SiteId == siteId);
		}

		/// <summary>
		/// Search criteria, the default expression and ordering are applied before the site and
		/// member site filter. Count is taken on the filtered query before paging, so it is the
		/// total across all pages.
		/// </summary>
		public static CustomDataSource List(List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy, int currentPage, int pageSize, int siteId , MemberSite memberSiteId)
		{

			if (memberSiteId != null)
			{
				CheckIfDefaultGroupsExistForSiteAndMemberSiteId(siteId, memberSiteId.Id);
			}

			Factory factory = new Factory();

			var contactGroups = factory.FactoryContext.ContactGroups.AddClause(searchCriteria).AddCriteriaTree(defaultExpression).AddOrder(orderBy).Where( r => r.SiteId == siteId && r.MemberSiteId == memberSiteId.Id);

			// Without a member site, the query is rebuilt with only the site filter, replacing the
			// one above before it is ever executed.
			if (memberSiteId == null)
			{
				contactGroups = factory.FactoryContext.ContactGroups.AddClause(searchCriteria).AddCriteriaTree(defaultExpression).AddOrder(orderBy).Where(r => r.SiteId == siteId);
			}

			int count = contactGroups.Count();

			// currentPage is zero-based: with pageSize 20 and currentPage 2, Skip(40) returns rows
			// 41 to 60. Owner carries the raw MemberSiteId, which can be null.
			var result = contactGroups.Skip(pageSize * currentPage).Take(pageSize).Select(cg => new {
                cg.Id,
                cg.Name,
                cg.Description,
                cg.DateCreated,
                NumberOfContacts = cg.ContactGroupContacts.Count(),
                Owner = cg.MemberSiteId,            
            }).ToList();

			return new CustomDataSource(result, count);
		}

        /// <summary>
        /// Filters by site only, so groups of every member site are paged together.
        /// </summary>
        [System.Obsolete("Does not use MemberSiteId field.")]
        public static CustomDataSource List(List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy, int currentPage, int pageSize, int siteId)
		{
			Factory factory = new Factory();

            var contactGroups = factory.FactoryContext.ContactGroups.AddClause(searchCriteria).AddCriteriaTree(defaultExpression).AddOrder(orderBy).Where(r => r.SiteId == siteId);

			int count = contactGroups.Count();

			var result = contactGroups.Skip(pageSize * currentPage).Take(pageSize).Select( cg => new {
				cg.Id,
				cg.Name,
                cg.Description,
                cg.DateCreated,
                NumberOfContacts = cg.ContactGroupContacts.Count()
            }).ToList();

			return new CustomDataSource(result, count);
		}
        
		/// <summary>
		/// Passing null lists all groups of the site, and no defaults are created.
		/// </summary>
		public static IList ListForContact(int siteId, int contactId)
		{
            return ListForContact(siteId, contactId, null);
		}
        /// <summary>
        /// The groups of the site, or of the member site when one is given, that hold the contact.
        /// </summary>
        public static IList ListForContact(int siteId, int contactId, MemberSite memberSite)
        {
            // A group is kept when at least one of its join rows names the contact; the filter is
            // translated into SQL along with the rest of the query.
            return IQueryableList(siteId, memberSite).Where(cg => cg.ContactGroupContacts.Any(cgc => cgc.ContactID == contactId)).ToList();
        }

        /// <summary>
        /// Searches across all sites by reading the join rows directly, so a group appears once per
        /// matching join row.
        /// </summary>
        public static List<ContactGroup> ListForContact(int contactId)
        {
            Factory factory = new Factory();

            var result = factory.FactoryContext.ContactGroupContacts.Where(cgc => cgc.ContactID == contactId).Select(cgc => cgc.ContactGroup).ToList();

            return result;
        }
        
		/// <summary>
		/// Defaults are created only when the member site has no groups at all; a member site with
		/// even one group gets none added.
		/// </summary>
		public static void CheckIfDefaultGroupsExistForSiteAndMemberSiteId(int siteId , int memberSiteId)
		{
			Factory factory = new Factory();

			if (factory.FactoryContext.ContactGroups.Where(q => q.SiteId == siteId && q.MemberSiteId == memberSiteId).Count() == 0)
			{
				factory.FactoryContext.CreateDefaultContactGroupsForMemberSite(siteId, memberSiteId);
			}
		}

		private static void CheckIfDefaultGroupsExistForSite(int siteId)
		{
			Factory factory = new Factory();

			if (factory.FactoryContext.ContactGroups.Where(q => q.SiteId == siteId).Count() == 0)
			{
				factory.FactoryContext.CreateDefaultContactGroups(siteId);
			}
		}

		/// <summary>
		/// currentGroupId excludes the group being edited, so renaming a group does not make it
		/// clash with itself. With no member site, names are checked across the whole site.
		/// </summary>
		public static bool NameIsDuplicate(string groupName, int siteId, MemberSite memberSite, int currentGroupId)
		{

			Factory factory = new Factory();
			if (memberSite != null)
			{
				return factory.FactoryContext.ContactGroups.Any(cg => cg.Name == groupName && cg.SiteId == siteId && cg.MemberSiteId == memberSite.Id && cg.Id != currentGroupId);
			}
			return factory.FactoryContext.ContactGroups.Any(cg => cg.Name == groupName && cg.SiteId == siteId && cg.Id != currentGroupId);
		}

        [System.Obsolete("Does not use MemberSiteId field.")]
        public static bool NameIsDuplicate(string groupName, int siteId, int currentGroupId)
		{
			Factory factory = new Factory();

			return factory.FactoryContext.ContactGroups.Any(cg => cg.Name == groupName && cg.SiteId == siteId && cg.Id != currentGroupId);
		}

        /// <summary>
        /// A group whose Id is still 0 has not been inserted, so only then is it queued for insert;
        /// in every case Factory.SubmitChanges is called afterwards.
        /// </summary>
        public void Save()
        {
            Factory factroy = new Factory();

            if (Id == 0)
            {
                factroy.FactoryContext.ContactGroups.InsertOnSubmit(this);
            }

            Factory.SubmitChanges();
        }

		/// <summary>
		/// An unknown id is ignored; otherwise the row is removed through Factory and the deletion
		/// is submitted right away.
		/// </summary>
		public static void Delete(int id)
		{
			var c = Get(id);
			if (c != null)
			{
				Factory.Remove(c);
				Factory.SubmitChanges();
			}

		}
	}
}
