#pragma warning disable 1591

namespace ralmeVio.Data.DataContext
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Reflection;
	using System.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	using ralmeVio.Data.Entities;
	using System.Configuration;

	/// <summary>
	/// The mapping source reads this attribute, together with the Table and Function attributes on
	/// the entity classes and on the methods below, to build the model this context queries with.
	/// Any entity type reached through a table property must carry a table mapping, or reading that
	/// property throws.
	/// </summary>
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="syriVo_RETS")]
	public class calviNoDataContext : System.Data.Linq.DataContext
	{
		/// <summary>
		/// Encapsulated form of calviNoDataContext.GetTable()
		/// </summary>
		/// <typeparam name="TEntity"></typeparam>
		/// <returns></returns>
		internal Table<TEntity> GetTable<TEntity>() where TEntity : class
		{
			// The base. prefix is required, because an unqualified GetTable<TEntity>() here would
			// bind to this same method and recurse until the stack overflows. Because this wrapper
			// is internal, code outside the assembly cannot see it and binds to the base class's
			// public GetTable instead. Both paths return the same table object.
			return base.GetTable<TEntity>();
		}
		
		/// <summary>
		/// Chains to the string overload, so an instance built this way also uses the shared static
		/// mapping source. The connection string is whatever the static lookup resolved the first
		/// time the type was used.
		/// </summary>
		public calviNoDataContext() : 
				this(_connectionString)
		{
		}
		
		/// <summary>
		/// The lookup tries a key suffixed with this machine's name first and falls back to the
		/// shared key. On a machine named WEB01 the first key tried is
		/// "syriVo_RETSConnectionString_WEB01". Both keys are read from appSettings, not from the
		/// connectionStrings section. The ?? operator only falls back on null, so a machine key
		/// that exists with an empty value still wins over the shared key. The field is static and
		/// readonly, so the value is fixed when the type is first used in an AppDomain. Later
		/// config edits take effect only after the AppDomain restarts. If neither key exists, the
		/// value is null, and the parameterless constructor passes that null to the base
		/// constructor. Static initializers run before any constructor, so declaring this field
		/// after the constructor that uses it does not matter.
		/// </summary>
		private static readonly string _connectionString = ConfigurationManager.AppSettings[String.Concat("syriVo_RETSConnectionString_", Environment.MachineName)] ?? ConfigurationManager.AppSettings["syriVo_RETSConnectionString"];
		/// <summary>
		/// Every instance built through the single-argument constructors shares this one
		/// AttributeMappingSource. A mapping source builds the model for a context type once and
		/// hands back the cached model on later requests. Sharing it therefore keeps each new
		/// context from rereading every mapping attribute by reflection.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		/// <summary>
		/// Holds the local clock's tick count, in 100-nanosecond units, taken as each instance is
		/// built. Instance field initializers run before the chained base constructor, so the value
		/// is already set by the time any constructor body runs. Two contexts created one second
		/// apart differ by 10,000,000. The field is public and writable, so callers can overwrite
		/// it.
		/// </summary>
		public long Version = DateTime.Now.Ticks;
		
		/// <summary>
		/// The base DataContext accepts a full connection string here, or a server name or database
		/// file path in its place. The context opens and closes its own connection from this string
		/// as queries and SubmitChanges need it.
		/// </summary>
		public calviNoDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// Runs the context over a connection object the caller built, for example one shared with
		/// other ADO.NET commands. If that connection is already open when it is handed over, the
		/// context uses it as it is and leaves it open.
		/// </summary>
		public calviNoDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// The mappingSource parameter hides the static field of the same name, so the base
		/// constructor receives the caller's argument, not the shared instance. Another
		/// AttributeMappingSource reads the same attributes as this file. A different kind of
		/// source, such as an XmlMappingSource, supplies its own table and function names instead.
		/// </summary>
		public calviNoDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// Works like the overload above, but over a caller-built connection. The same parameter
		/// shadowing applies, so the shared mapping source is not used here either.
		/// </summary>
		public calviNoDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// Like every table property in this class, this returns the context's Table&lt;Address&gt;
		/// through the internal GetTable wrapper. The base context keeps one Table object per
		/// entity type, so repeated reads return the same instance. No SQL runs until a query
		/// written over the table is enumerated.
		/// </summary>
		public System.Data.Linq.Table<Address> Addresses
		{
			get
			{
				return this.GetTable<Address>();
			}
		}
		
		public System.Data.Linq.Table<Window> Windows
		{
			get
			{
				return this.GetTable<Window>();
			}
		}
		
		public System.Data.Linq.Table<RewriteExpressions> RewriteExpressions
		{
			get
			{
				return this.GetTable<RewriteExpressions>();
			}
		}
		
		/// <summary>
		/// This context tracks the objects loaded through any of its table properties. Edits to
		/// them, and objects passed to InsertOnSubmit or DeleteOnSubmit on a table, reach the
		/// database only when SubmitChanges runs on this same context. Another context does not see
		/// those pending changes.
		/// </summary>
		public System.Data.Linq.Table<Feed> Feeds
		{
			get
			{
				return this.GetTable<Feed>();
			}
		}
		
		public System.Data.Linq.Table<Building> Buildings
		{
			get
			{
				return this.GetTable<Building>();
			}
		}
		
		public System.Data.Linq.Table<Development> Developments
		{
			get
			{
				return this.GetTable<Development>();
			}
		}
		
		public System.Data.Linq.Table<DevelopmentSite> DevelopmentSites
		{
			get
			{
				return this.GetTable<DevelopmentSite>();
			}
		}
		
		public System.Data.Linq.Table<Community> Communities
		{
			get
			{
				return this.GetTable<Community>();
			}
		}
		
		public System.Data.Linq.Table<ListingDuplicate> ListingDuplicates
		{
			get
			{
				return this.GetTable<ListingDuplicate>();
			}
		}
		
		public System.Data.Linq.Table<CommunitySchool> CommunitySchools
		{
			get
			{
				return this.GetTable<CommunitySchool>();
			}
		}
		
		public System.Data.Linq.Table<ContactablePerson> ContactablePersons
		{
			get
			{
				return this.GetTable<ContactablePerson>();
			}
		}
		
		/// <summary>
		/// The property name, ListingComputedFields, differs from its entity type, ListingComputed,
		/// so code that finds tables by property name must use the property name.
		/// UpdateListingComputedFields below calls a database routine directly. If it changes these
		/// rows, objects this context already loaded keep their old values even when queried again,
		/// until Refresh is called on them.
		/// </summary>
		public System.Data.Linq.Table<ListingComputed> ListingComputedFields
		{
			get
			{
				return this.GetTable<ListingComputed>();
			}
		}
		
		public System.Data.Linq.Table<EnhancedListing> EnhancedListings
		{
			get
			{
				return this.GetTable<EnhancedListing>();
			}
		}
		
		public System.Data.Linq.Table<Taxes> Taxes
		{
			get
			{
				return this.GetTable<Taxes>();
			}
		}
		
		public System.Data.Linq.Table<Approval> Approval
		{
			get
			{
				return this.GetTable<Approval>();
			}
		}
		
		public System.Data.Linq.Table<MortgageInformation> MortgageInformation
		{
			get
			{
				return this.GetTable<MortgageInformation>();
			}
		}
		
		public System.Data.Linq.Table<Business> Business
		{
			get
			{
				return this.GetTable<Business>();
			}
		}
		
		public System.Data.Linq.Table<ContractInformation> ContractInformations
		{
			get
			{
				return this.GetTable<ContractInformation>();
			}
		}
		
		public System.Data.Linq.Table<Email> Emails
		{
			get
			{
				return this.GetTable<Email>();
			}
		}
		
		public System.Data.Linq.Table<Lot> Lots
		{
			get
			{
				return this.GetTable<Lot>();
			}
		}
		
		public System.Data.Linq.Table<Mate> Mates
		{
			get
			{
				return this.GetTable<Mate>();
			}
		}
		
		public System.Data.Linq.Table<Participant> Participants
		{
			get
			{
				return this.GetTable<Participant>();
			}
		}
		
		public System.Data.Linq.Table<Office> Offices
		{
			get
			{
				return this.GetTable<Office>();
			}
		}
		
		public System.Data.Linq.Table<Parking> Parkings
		{
			get
			{
				return this.GetTable<Parking>();
			}
		}
		
		public System.Data.Linq.Table<PersonAddress> PersonAddresses
		{
			get
			{
				return this.GetTable<PersonAddress>();
			}
		}
		
		public System.Data.Linq.Table<PersonEmail> PersonEmails
		{
			get
			{
				return this.GetTable<PersonEmail>();
			}
		}
		
		public System.Data.Linq.Table<PersonPhone> PersonPhones
		{
			get
			{
				return this.GetTable<PersonPhone>();
			}
		}
		
		/// <summary>
		/// For entities whose mapping declares a primary key, rows with the same key come back as
		/// the same object each time a query on this context loads them. A Person changed in memory
		/// therefore shows that change in every later query result on this context, even before
		/// SubmitChanges.
		/// </summary>
		public System.Data.Linq.Table<Person> Persons
		{
			get
			{
				return this.GetTable<Person>();
			}
		}
		
		public System.Data.Linq.Table<Phone> Phones
		{
			get
			{
				return this.GetTable<Phone>();
			}
		}
		
		public System.Data.Linq.Table<PlanarDimension> PlanarDimensions
		{
			get
			{
				return this.GetTable<PlanarDimension>();
			}
		}
		
		public System.Data.Linq.Table<Property> Properties
		{
			get
			{
				return this.GetTable<Property>();
			}
		}
		
		public System.Data.Linq.Table<PropertySubType> PropertySubTypes
		{
			get
			{
				return this.GetTable<PropertySubType>();
			}
		}
		
		public System.Data.Linq.Table<PropertyType> PropertyTypes
		{
			get
			{
				return this.GetTable<PropertyType>();
			}
		}
		
		public System.Data.Linq.Table<PropertyTypeSubtype> PropertyTypeSubtypes
		{
			get
			{
				return this.GetTable<PropertyTypeSubtype>();
			}
		}
		
		public System.Data.Linq.Table<SpaceDetail> SpaceDetails
		{
			get
			{
				return this.GetTable<SpaceDetail>();
			}
		}
		
		public System.Data.Linq.Table<Team> Teams
		{
			get
			{
				return this.GetTable<Team>();
			}
		}
		
		public System.Data.Linq.Table<TeamMate> TeamMates
		{
			get
			{
				return this.GetTable<TeamMate>();
			}
		}
		
		public System.Data.Linq.Table<Utility> Utilities
		{
			get
			{
				return this.GetTable<Utility>();
			}
		}
		
		public System.Data.Linq.Table<WallMaterial> WallMaterials
		{
			get
			{
				return this.GetTable<WallMaterial>();
			}
		}
		
		/// <summary>
		/// Many routines below take a listing id. Any rows those routines insert, change or delete
		/// are changed in the database directly, outside this table's change tracking. Listing
		/// objects this context already holds do not reflect those changes.
		/// </summary>
		public System.Data.Linq.Table<Listing> Listings
		{
			get
			{
				return this.GetTable<Listing>();
			}
		}
		
		public System.Data.Linq.Table<Aux> Auxes
		{
			get
			{
				return this.GetTable<Aux>();
			}
		}
		
		public System.Data.Linq.Table<OfficeAddress> OfficeAddresses
		{
			get
			{
				return this.GetTable<OfficeAddress>();
			}
		}
		
		public System.Data.Linq.Table<OfficeEmails> OfficeEmails
		{
			get
			{
				return this.GetTable<OfficeEmails>();
			}
		}
		
		public System.Data.Linq.Table<OfficePhones> OfficePhones
		{
			get
			{
				return this.GetTable<OfficePhones>();
			}
		}
		
		public System.Data.Linq.Table<Member> Members
		{
			get
			{
				return this.GetTable<Member>();
			}
		}
		
		public System.Data.Linq.Table<ListingMedia> ListingMedias
		{
			get
			{
				return this.GetTable<ListingMedia>();
			}
		}
		
		public System.Data.Linq.Table<Media> Medias
		{
			get
			{
				return this.GetTable<Media>();
			}
		}
		
		public System.Data.Linq.Table<ListingEvent> ListingEvents
		{
			get
			{
				return this.GetTable<ListingEvent>();
			}
		}
		
		public System.Data.Linq.Table<EventAttendee> EventAttendees
		{
			get
			{
				return this.GetTable<EventAttendee>();
			}
		}
		
		public System.Data.Linq.Table<Event> Events
		{
			get
			{
				return this.GetTable<Event>();
			}
		}
		
		public System.Data.Linq.Table<ListingContact> ListingContacts
		{
			get
			{
				return this.GetTable<ListingContact>();
			}
		}

		public System.Data.Linq.Table<ContactSavedListings> ContactSavedListings
		{
			get
			{
				return this.GetTable<ContactSavedListings>();
			}
		}
		
		public System.Data.Linq.Table<ContactSentEmail> ContactSentEmails
		{
			get
			{
				return this.GetTable<ContactSentEmail>();
			}
		}
		
		public System.Data.Linq.Table<Contact> Contacts
		{
			get
			{
				return this.GetTable<Contact>();
			}
		}
		
		/// <summary>
		/// The property is named ContactsSPAM while its entity type is ContactSPAM.
		/// DesignationsMemberSites further down likewise differs from its type,
		/// DesignationMemberSite.
		/// </summary>
		public System.Data.Linq.Table<ContactSPAM> ContactsSPAM
		{
			get
			{
				return this.GetTable<ContactSPAM>();
			}
		}
		
		public System.Data.Linq.Table<SPAMKeyword> SPAMKeywords
		{
			get
			{
				return this.GetTable<SPAMKeyword>();
			}
		}
		
		public System.Data.Linq.Table<Room> Rooms
		{
			get
			{
				return this.GetTable<Room>();
			}
		}
		
		public System.Data.Linq.Table<ContactActivity> ContactActivities
		{
			get
			{
				return this.GetTable<ContactActivity>();
			}
		}
		
		public System.Data.Linq.Table<ContactSavedSearch> ContactSavedSearches
		{
			get
			{
				return this.GetTable<ContactSavedSearch>();
			}
		}
		
		public System.Data.Linq.Table<ContactNotification> ContactNotifications
		{
			get
			{
				return this.GetTable<ContactNotification>();
			}
		}
		
		public System.Data.Linq.Table<Title> Titles
		{
			get
			{
				return this.GetTable<Title>();
			}
		}
		
		public System.Data.Linq.Table<AreaTotal> AreaTotals
		{
			get
			{
				return this.GetTable<AreaTotal>();
			}
		}
		
		public System.Data.Linq.Table<ContactablePersonBiography> ContactablePersonBiographies
		{
			get
			{
				return this.GetTable<ContactablePersonBiography>();
			}
		}
		
		public System.Data.Linq.Table<ListingRemark> ListingRemarks
		{
			get
			{
				return this.GetTable<ListingRemark>();
			}
		}
		
		public System.Data.Linq.Table<Remark> Remarks
		{
			get
			{
				return this.GetTable<Remark>();
			}
		}
		
		public System.Data.Linq.Table<MemberSite> MemberSites
		{
			get
			{
				return this.GetTable<MemberSite>();
			}
		}
		
		public System.Data.Linq.Table<MemberUser> MemberUsers
		{
			get
			{
				return this.GetTable<MemberUser>();
			}
		}
		
		public System.Data.Linq.Table<Floor> Floors
		{
			get
			{
				return this.GetTable<Floor>();
			}
		}
		
		public System.Data.Linq.Table<EmailSignature> EmailSignatures
		{
			get
			{
				return this.GetTable<EmailSignature>();
			}
		}
		
		public System.Data.Linq.Table<EmailAutoresponder> EmailAutoresponders
		{
			get
			{
				return this.GetTable<EmailAutoresponder>();
			}
		}
		
		public System.Data.Linq.Table<EmailAutorespondersActivityType> EmailAutorespondersActivityTypes
		{
			get
			{
				return this.GetTable<EmailAutorespondersActivityType>();
			}
		}
		
		public System.Data.Linq.Table<Income> Incomes
		{
			get
			{
				return this.GetTable<Income>();
			}
		}
		
		public System.Data.Linq.Table<UserSiteSavedSearch> UserSiteSavedSearches
		{
			get
			{
				return this.GetTable<UserSiteSavedSearch>();
			}
		}
		
		public System.Data.Linq.Table<Appointment> Appointments
		{
			get
			{
				return this.GetTable<Appointment>();
			}
		}
		
		public System.Data.Linq.Table<Poc> Poc
		{
			get
			{
				return this.GetTable<Poc>();
			}
		}
		
		public System.Data.Linq.Table<PocItem> PocItems
		{
			get
			{
				return this.GetTable<PocItem>();
			}
		}
		
		public System.Data.Linq.Table<Category> Categories
		{
			get
			{
				return this.GetTable<Category>();
			}
		}
		
		public System.Data.Linq.Table<Item> Items
		{
			get
			{
				return this.GetTable<Item>();
			}
		}
		
		public System.Data.Linq.Table<ItemDocument> ItemDocuments
		{
			get
			{
				return this.GetTable<ItemDocument>();
			}
		}
		
		public System.Data.Linq.Table<RecentEmail> RecentEmails
		{
			get
			{
				return this.GetTable<RecentEmail>();
			}
		}
		
		public System.Data.Linq.Table<VideoPlayerFile> VideoPlayerFiles
		{
			get
			{
				return this.GetTable<VideoPlayerFile>();
			}
		}
		
		public System.Data.Linq.Table<ListingException> ListingExceptions
		{
			get
			{
				return this.GetTable<ListingException>();
			}
		}
		
		public System.Data.Linq.Table<MlsSystem> MlsSystems
		{
			get
			{
				return this.GetTable<MlsSystem>();
			}
		}

		public System.Data.Linq.Table<MemberAssignedContact> MemberAssignedContacts
		{
			get
			{
				return this.GetTable<MemberAssignedContact>();
			}
		}

		public System.Data.Linq.Table<Website> Websites
		{
			get
			{
				return this.GetTable<Website>();
			}
		}
		
		public System.Data.Linq.Table<CountyExceptionsBySite> CountyExceptionsBySites
		{
			get
			{
				return this.GetTable<CountyExceptionsBySite>();
			}
		}
		
		public System.Data.Linq.Table<ListingCraiglist> ListingCraiglists
		{
			get
			{
				return this.GetTable<ListingCraiglist>();
			}
		}
		
		public System.Data.Linq.Table<MarketSnapshotTown> MarketSnapshotTowns
		{
			get
			{
				return this.GetTable<MarketSnapshotTown>();
			}
		}
		
		public System.Data.Linq.Table<ContactActivitiesSentListing> ContactActivitiesSentListings
		{
			get
			{
				return this.GetTable<ContactActivitiesSentListing>();
			}
		}
		
		public System.Data.Linq.Table<ContactGroup> ContactGroups
		{
			get
			{
				return this.GetTable<ContactGroup>();
			}
		}
		
		public System.Data.Linq.Table<EditListingRule> EditListingRules
		{
			get
			{
				return this.GetTable<EditListingRule>();
			}
		}
		
		public System.Data.Linq.Table<CampaignEmail> CampaignEmails
		{
			get
			{
				return this.GetTable<CampaignEmail>();
			}
		}
		
		public System.Data.Linq.Table<CampaignTemplate> CampaignTemplates
		{
			get
			{
				return this.GetTable<CampaignTemplate>();
			}
		}
		
		public System.Data.Linq.Table<CampaignContact> CampaignContacts
		{
			get
			{
				return this.GetTable<CampaignContact>();
			}
		}
		
		public System.Data.Linq.Table<CampaignScheduledEmail> CampaignScheduledEmails
		{
			get
			{
				return this.GetTable<CampaignScheduledEmail>();
			}
		}
		
		public System.Data.Linq.Table<Campaign> Campaigns
		{
			get
			{
				return this.GetTable<Campaign>();
			}
		}
		
		public System.Data.Linq.Table<CampaignSentEmail> CampaignSentEmails
		{
			get
			{
				return this.GetTable<CampaignSentEmail>();
			}
		}
		
		public System.Data.Linq.Table<MemberGroup> MemberGroups
		{
			get
			{
				return this.GetTable<MemberGroup>();
			}
		}
		
		public System.Data.Linq.Table<MemberGroupMember> MemberGroupMembers
		{
			get
			{
				return this.GetTable<MemberGroupMember>();
			}
		}
		
		public System.Data.Linq.Table<ContactGroupContact> ContactGroupContacts
		{
			get
			{
				return this.GetTable<ContactGroupContact>();
			}
		}
		
		public System.Data.Linq.Table<AlternateMember> AlternateMembers
		{
			get
			{
				return this.GetTable<AlternateMember>();
			}
		}
		
		public System.Data.Linq.Table<CampaignTemplateEmail> CampaignTemplateEmails
		{
			get
			{
				return this.GetTable<CampaignTemplateEmail>();
			}
		}
		
		public System.Data.Linq.Table<PostedToSocialNetwork> PostedToSocialNetworks
		{
			get
			{
				return this.GetTable<PostedToSocialNetwork>();
			}
		}
		
		public System.Data.Linq.Table<RegisteredByIp> RegisteredByIps
		{
			get
			{
				return this.GetTable<RegisteredByIp>();
			}
		}
		
		public System.Data.Linq.Table<Designation> Designations
		{
			get
			{
				return this.GetTable<Designation>();
			}
		}
		
		public System.Data.Linq.Table<DesignationsSite> DesignationsSite
		{
			get
			{
				return this.GetTable<DesignationsSite>();
			}
		}
		
		public System.Data.Linq.Table<DesignationMemberSite> DesignationsMemberSites
		{
			get
			{
				return this.GetTable<DesignationMemberSite>();
			}
		}
		
		/// <summary>
		/// This is a stored-procedure wrapper. The FunctionAttribute without IsComposable marks
		/// dbo.Util_DuplicateListing as a procedure, and each ParameterAttribute gives the SQL
		/// parameter name and type. A null listingId or siteId is sent as SQL NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Util_DuplicateListing")]
		public int DuplicateListing([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ListingId", DbType="Int")] System.Nullable<int> listingId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SiteId", DbType="Int")] System.Nullable<int> siteId)
		{
			// MethodInfo.GetCurrentMethod() hands LINQ to SQL this method's own metadata, so the
			// arguments must follow the declared parameter order: listingId first, then siteId.
			// The call runs at once on this context's connection, not at SubmitChanges. It does
			// not submit any pending tracked changes first.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), listingId, siteId);
			// ReturnValue holds the procedure's integer return status, and the cast unboxes it, so
			// it must be a boxed int.
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Util_DeleteListing")]
		public int DeleteListing([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ListingId", DbType="Int")] System.Nullable<int> listingId)
		{
			// Like the wrapper above, this executes immediately. Any rows it deletes are removed
			// outside change tracking, so a Listing object for that id that this context already
			// loaded stays in memory and in the context's identity cache.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), listingId);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Util_DeleteContact")]
		public int DeleteContact([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ContactId", DbType="Int")] System.Nullable<int> contactId)
		{
			// The integer is whatever status the procedure returns with RETURN. A SQL Server
			// procedure that ends without an explicit RETURN yields 0.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), contactId);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Util_DeleteAgent")]
		public int DeleteAgent([global::System.Data.Linq.Mapping.ParameterAttribute(Name="MemberId", DbType="Int")] System.Nullable<int> memberId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SiteId", DbType="Int")] System.Nullable<int> siteId)
		{
			// memberId comes before siteId in both the C# signature and the argument list.
			// Swapping them in only one place would send each value to the other SQL parameter.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), memberId, siteId);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Util_UpdateListingHowManyTimesViewed")]
		public int UpdateListingHowManyTimesViewed([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ListingId", DbType="Int")] System.Nullable<int> listingId)
		{
			// Each call runs as its own database command, so recording many views means one round
			// trip per call.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), listingId);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Util_UpdateListingCoordinates")]
		public int UpdateListingCoordinates([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ListingId", DbType="Int")] System.Nullable<int> listingId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Latitude", DbType="Float")] System.Nullable<double> latitude, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Longitude", DbType="Float")] System.Nullable<double> longitude)
		{
			// Latitude and Longitude map to SQL Float, which holds the same range as a C# double.
			// Passing null for either sends SQL NULL rather than 0.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), listingId, latitude, longitude);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// IsComposable marks a SQL function rather than a procedure. A call to this method inside
		/// a LINQ query written over this context's tables is translated into SQL and evaluated by
		/// the server for each row. Called directly, the body below runs the function as a single
		/// query.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ParticipantIdsConcat", IsComposable=true)]
		public string ParticipantIdsConcat([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ListingId", DbType="Int")] System.Nullable<int> listingId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SiteId", DbType="Int")] System.Nullable<int> siteId)
		{
			// On the direct-call path, ExecuteMethodCall selects the function's value. A SQL NULL
			// result arrives as a null string.
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), listingId, siteId).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ParticipantIdsAndTypeConcat", IsComposable=true)]
		public string ParticipantIdsAndTypeConcat([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ListingId", DbType="Int")] System.Nullable<int> listingId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SiteId", DbType="Int")] System.Nullable<int> siteId)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), listingId, siteId).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.VirtualToursMediaUrl", IsComposable=true)]
		public string VirtualToursMediaUrl([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ListingId", DbType="Int")] System.Nullable<int> listingId)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), listingId).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.VirtualTours3DMediaUrl", IsComposable=true)]
		public string VirtualTours3DMediaUrl([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ListingId", DbType="Int")] System.Nullable<int> listingId)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), listingId).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.FloorPlansMediaUrl", IsComposable=true)]
		public string FloorPlansMediaUrl([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ListingId", DbType="Int")] System.Nullable<int> listingId)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), listingId).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.FilesMediaUrl", IsComposable=true)]
		public string FilesMediaUrl([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ListingId", DbType="Int")] System.Nullable<int> listingId)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), listingId).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.DefaultListingMediaUrl", IsComposable=true)]
		public string DefaultListingMediaUrl([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ListingId", DbType="Int")] System.Nullable<int> listingId)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), listingId).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.VideoMediaUrl", IsComposable=true)]
		public string VideoMediaUrl([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ListingId", DbType="Int")] System.Nullable<int> listingId)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), listingId).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.DefaultListingMediaImage", IsComposable=true)]
		public string DefaultListingMediaImage([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ListingId", DbType="Int")] System.Nullable<int> listingId)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), listingId).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.OpenHouseStartDate", IsComposable=true)]
		public System.Nullable<System.DateTime> OpenHouseStartDate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ListingId", DbType="Int")] System.Nullable<int> listingId)
		{
			// SQL NULL comes back as a null DateTime?, which the cast carries through unchanged. A
			// non-null value must be a DateTime, or the unboxing cast throws.
			return ((System.Nullable<System.DateTime>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), listingId).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.OpenHouseEndDate", IsComposable=true)]
		public System.Nullable<System.DateTime> OpenHouseEndDate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ListingId", DbType="Int")] System.Nullable<int> listingId)
		{
			return ((System.Nullable<System.DateTime>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), listingId).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.OpenHouseTime", IsComposable=true)]
		public string OpenHouseTime([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ListingId", DbType="Int")] System.Nullable<int> listingId)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), listingId).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.TOMStartDate", IsComposable=true)]
		public System.Nullable<System.DateTime> TOMStartDate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ListingId", DbType="Int")] System.Nullable<int> listingId)
		{
			return ((System.Nullable<System.DateTime>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), listingId).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.TOMEndDate", IsComposable=true)]
		public System.Nullable<System.DateTime> TOMEndDate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ListingId", DbType="Int")] System.Nullable<int> listingId)
		{
			return ((System.Nullable<System.DateTime>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), listingId).ReturnValue));
		}
		
		/// <summary>
		/// Culture is sent as Varchar text. The three arguments must stay in the order listingId,
		/// culture, siteId to match the mapped parameters.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.DefaultDescription", IsComposable=true)]
		public string DefaultDescription([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ListingId", DbType="Int")] System.Nullable<int> listingId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Culture", DbType="Varchar")] string culture, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SiteId", DbType="Int")] System.Nullable<int> siteId)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), listingId, culture, siteId).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ListingTitle", IsComposable=true)]
		public string ListingTitle([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ListingId", DbType="Int")] System.Nullable<int> listingId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Culture", DbType="Varchar")] string culture, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SiteId", DbType="Int")] System.Nullable<int> siteId)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), listingId, culture, siteId).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.AdvertisingDescription", IsComposable=true)]
		public string AdvertisingDescription([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ListingId", DbType="Int")] System.Nullable<int> listingId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Culture", DbType="Varchar")] string culture, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SiteId", DbType="Int")] System.Nullable<int> siteId)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), listingId, culture, siteId).ReturnValue));
		}
		
		/// <summary>
		/// Description takes the same three arguments as DefaultDescription and ListingTitle,
		/// followed by an integer descriptionType. Only the SQL function interprets its values.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.Description", IsComposable=true)]
		public string Description([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ListingId", DbType="Int")] System.Nullable<int> listingId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Culture", DbType="Varchar")] string culture, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SiteId", DbType="Int")] System.Nullable<int> siteId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="DescriptionType", DbType="Int")] System.Nullable<int> descriptionType)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), listingId, culture, siteId, descriptionType).ReturnValue));
		}
		
		/// <summary>
		/// The count comes back nullable. SQL NULL stays null rather than becoming 0, so callers
		/// must handle that case when summing or comparing.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.HowManyMedia", IsComposable=true)]
		public System.Nullable<int> HowManyMedia([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ListingId", DbType="Int")] System.Nullable<int> listingId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="MediaType", DbType="Int")] System.Nullable<int> mediaType)
		{
			return ((System.Nullable<int>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), listingId, mediaType).ReturnValue));
		}
		
		/// <summary>
		/// This function takes an address id, not a listing id. FullAddress and FullStreetAddress
		/// below key on the same AddressId parameter.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.CityStateZipAddress", IsComposable=true)]
		public string CityStateZipAddress([global::System.Data.Linq.Mapping.ParameterAttribute(Name="AddressId", DbType="Int")] System.Nullable<int> addressId)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), addressId).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.FullAddress", IsComposable=true)]
		public string FullAddress([global::System.Data.Linq.Mapping.ParameterAttribute(Name="AddressId", DbType="Int")] System.Nullable<int> addressId)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), addressId).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.FullStreetAddress", IsComposable=true)]
		public string FullStreetAddress([global::System.Data.Linq.Mapping.ParameterAttribute(Name="AddressId", DbType="Int")] System.Nullable<int> addressId)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), addressId).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.OpenHouseLocation", IsComposable=true)]
		public string OpenHouseLocation([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ListingId", DbType="Int")] System.Nullable<int> listingId)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), listingId).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.OpenHouseDescription", IsComposable=true)]
		public string OpenHouseDescription([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ListingId", DbType="Int")] System.Nullable<int> listingId)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), listingId).ReturnValue));
		}
		
		/// <summary>
		/// Neither ParameterAttribute gives a Name, so the mapping takes the SQL parameter names
		/// from the C# names listingId and siteId. Renaming those C# parameters changes the names
		/// recorded in the mapping.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ParticipantsName", IsComposable=true)]
		public string ParticipantsName([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> listingId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> siteId)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), listingId, siteId).ReturnValue));
		}
		
		/// <summary>
		/// The C# method is named ListingMediasString, not ListingMedias like the function, which
		/// keeps it apart from the ListingMedias table property. The Name in the attribute is what
		/// binds it to the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ListingMedias", IsComposable=true)]
		public string ListingMediasString([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ListingId", DbType="Int")] System.Nullable<int> listingId)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), listingId).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ListingMediaImage", IsComposable=true)]
		public string ListingMediaImageString([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ListingId", DbType="Int")] System.Nullable<int> listingId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SiteId", DbType="Int")] System.Nullable<int> siteId)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), listingId, siteId).ReturnValue));
		}
		
		/// <summary>
		/// No Name is given, so LINQ to SQL uses the method name, UpdateListingComputedFields, as
		/// the routine name, without the dbo. prefix used elsewhere. Renaming this method changes
		/// which database routine is called.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute()]
		public int UpdateListingComputedFields([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ListingId", DbType="Int")] System.Nullable<int> listingId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), listingId);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.BuildingFloors", IsComposable=true)]
		public string BuildingFloors([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ListingId", DbType="Int")] System.Nullable<int> listingId)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), listingId).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.HowManyRooms", IsComposable=true)]
		public System.Nullable<int> HowManyRooms([global::System.Data.Linq.Mapping.ParameterAttribute(Name="BuildingId", DbType="Int")] System.Nullable<int> buildingId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="RoomName", DbType="Varchar")] string roomName)
		{
			return ((System.Nullable<int>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), buildingId, roomName).ReturnValue));
		}
		
		/// <summary>
		/// The ref parameter maps to an output parameter: its value goes in with the call, and the
		/// procedure's output comes back out. NVarChar(MAX) lets the text exceed the
		/// 4,000-character limit of a sized NVarChar.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.sp_RewriteExpressionFromAux")]
		public int RewriteExpressionFromAux([global::System.Data.Linq.Mapping.ParameterAttribute(Name="SiteId", DbType="Int")] System.Nullable<int> siteId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AuxType", DbType="Int")] System.Nullable<int> auxType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="List", DbType="NVarChar(MAX)")] ref string list)
		{
			// list is passed third, matching its position in the signature. LINQ to SQL exposes
			// parameter values by that same zero-based position.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), siteId, auxType, list);
			// GetParameterValue(2) reads the output of the third parameter: siteId is 0, auxType
			// is 1 and list is 2. Reordering or adding a parameter before list means changing this
			// index too, or list receives another parameter's value.
			list = ((string)(result.GetParameterValue(2)));
			// The return status comes from the same single execution as the output value read
			// above.
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ContactLastActivityType", IsComposable=true)]
		public System.Nullable<int> ContactLastActivityType([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ContactId", DbType="Int")] System.Nullable<int> contactId)
		{
			return ((System.Nullable<int>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), contactId).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ContactLastActivityDate", IsComposable=true)]
		public System.Nullable<System.DateTime> ContactLastActivityDate([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ContactId", DbType="Int")] System.Nullable<int> contactId)
		{
			return ((System.Nullable<System.DateTime>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), contactId).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ContactManagingAgent", IsComposable=true)]
		public string ContactManagingAgent([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ContactId", DbType="Int")] System.Nullable<int> contactId)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), contactId).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ContactPhone", IsComposable=true)]
		public string ContactPhone([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ContactId", DbType="Int")] System.Nullable<int> contactId)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), contactId).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ContactEmail", IsComposable=true)]
		public string ContactEmail([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ContactId", DbType="Int")] System.Nullable<int> contactId)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), contactId).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ContactActivitiesCount", IsComposable=true)]
		public System.Nullable<int> ContactActivitiesCount([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ContactId", DbType="Int")] System.Nullable<int> contactId)
		{
			return ((System.Nullable<int>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), contactId).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ContactMemberId", IsComposable=true)]
		public System.Nullable<int> ContactMemberId([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ContactId", DbType="Int")] System.Nullable<int> contactId)
		{
			return ((System.Nullable<int>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), contactId).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ContactHasNewActivities", IsComposable=true)]
		public System.Nullable<bool> ContactHasNewActivities([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ContactId", DbType="Int")] System.Nullable<int> contactId)
		{
			// A SQL bit result arrives as a bool. NULL stays null, so false and unknown are
			// different results here.
			return ((System.Nullable<bool>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), contactId).ReturnValue));
		}
		
		/// <summary>
		/// This is a table-valued function. CreateMethodCallQuery builds an IQueryable instead of
		/// running anything, so Where, OrderBy or joins added by the caller become part of the same
		/// SQL statement.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.OpenHousesForListing", IsComposable=true)]
		public IQueryable<OpenHousesForListingResults> OpenHousesForListing([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ListingId", DbType="Int")] System.Nullable<int> listingId)
		{
			// Nothing is sent to the database until the returned query is enumerated, and each
			// enumeration runs it again. Each result row is materialized as an
			// OpenHousesForListingResults, whose mapped members must match the function's output
			// columns.
			return this.CreateMethodCallQuery<OpenHousesForListingResults>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), listingId);
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ParticipantDataForListing", IsComposable=true)]
		public IQueryable<ParticipantDataForListingResults> ParticipantDataForListing([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ListingId", DbType="Int")] System.Nullable<int> listingId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SiteId", DbType="Int")] System.Nullable<int> siteId)
		{
			return this.CreateMethodCallQuery<ParticipantDataForListingResults>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), listingId, siteId);
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.TempOffMarketForListing", IsComposable=true)]
		public IQueryable<TempOffMarketForListingResults> TempOffMarketForListing([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ListingId", DbType="Int")] System.Nullable<int> listingId)
		{
			return this.CreateMethodCallQuery<TempOffMarketForListingResults>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), listingId);
		}
		
		/// <summary>
		/// seachText keeps that spelling, and because its attribute gives no Name, the mapped SQL
		/// parameter name comes from it. The text is declared NVarChar(200), while
		/// udf_AddressFullTextSearch below declares NVarChar(500).
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.AddressFullTextSearch", IsComposable=true)]
		public IQueryable<AddressSearchResult> AddressFullTextSearch([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(200)")] string seachText)
		{
			return this.CreateMethodCallQuery<AddressSearchResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), seachText);
		}
		
		/// <summary>
		/// The DbType Int Null declares resultLimit as a nullable SQL int, matching the C# int?.
		/// What a null limit does is up to the function.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.AddressFullTextSearchLimit", IsComposable=true)]
		public IQueryable<AddressSearchResultLimit> AddressFullTextSearchLimit([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(200)")] string seachText, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int Null")] System.Nullable<int> resultLimit)
		{
			return this.CreateMethodCallQuery<AddressSearchResultLimit>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), seachText, resultLimit);
		}
		
		/// <summary>
		/// The seven arguments are passed in their declared order. The first six carry explicit SQL
		/// names, while DefaultMLSID takes its SQL name from the C# parameter. Null for any of the
		/// nullable arguments is sent as SQL NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.SearchContacts", IsComposable=true)]
		public IQueryable<SearchContactsResult> SearchContacts([global::System.Data.Linq.Mapping.ParameterAttribute(Name="PropertyTypeName", DbType="VarChar(50)")] string propertyTypeName, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AuxCounty", DbType="VarChar(50)")] string auxCounty, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="AuxCity", DbType="VarChar(50)")] string auxCity, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="MinPrice", DbType="Int")] System.Nullable<int> minPrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="MaxPrice", DbType="Int")] System.Nullable<int> maxPrice, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SiteId", DbType="Int")] System.Nullable<int> siteId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="Int")] System.Nullable<int> DefaultMLSID)
		{
			return this.CreateMethodCallQuery<SearchContactsResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), propertyTypeName, auxCounty, auxCity, minPrice, maxPrice, siteId, DefaultMLSID);
		}
		
		/// <summary>
		/// IndentationString is declared as a five-character VarChar. parentCategoryID, indentation
		/// and exclude travel as ints, and the last two are declared nullable in SQL.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.CategoryTree", IsComposable=true)]
		public IQueryable<CategoryTreeResults> CategoryTree([global::System.Data.Linq.Mapping.ParameterAttribute(Name="SiteId", DbType="Int")] System.Nullable<int> siteId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ParentCategoryID", DbType="Int")] System.Nullable<int> parentCategoryID, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Indentation", DbType="Int Null")] System.Nullable<int> indentation, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="IndentationString", DbType="VarChar(5)")] string indentationString, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Exclude", DbType="Int Null")] System.Nullable<int> exclude)
		{
			return this.CreateMethodCallQuery<CategoryTreeResults>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), siteId, parentCategoryID, indentation, indentationString, exclude);
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.GetBuildingInfo", IsComposable=true)]
		public IQueryable<BuildingInfoResults> GetBuildingInfo([global::System.Data.Linq.Mapping.ParameterAttribute(Name="BuildingId", DbType="Int")] System.Nullable<int> buildingId)
		{
			return this.CreateMethodCallQuery<BuildingInfoResults>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), buildingId);
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ContactAddress", IsComposable=true)]
		public string ContactAddress([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ContactId", DbType="Int")] System.Nullable<int> contactId)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), contactId).ReturnValue));
		}
		
		/// <summary>
		/// AgentId names the first SQL parameter. The count returns as an int? and stays null when
		/// the function yields NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.AgentContactsNumber", IsComposable=true)]
		public System.Nullable<int> AgentContactsNumber([global::System.Data.Linq.Mapping.ParameterAttribute(Name="AgentId", DbType="Int")] System.Nullable<int> agentId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SiteId", DbType="Int")] System.Nullable<int> siteId)
		{
			return ((System.Nullable<int>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), agentId, siteId).ReturnValue));
		}
		
		/// <summary>
		/// This procedure wrapper takes only a site id and runs immediately, like the Util_
		/// procedures above.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.CreateDefaultContactGroups")]
		public int CreateDefaultContactGroups([global::System.Data.Linq.Mapping.ParameterAttribute(Name="SiteId", DbType="Int")] System.Nullable<int> siteId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), siteId);
			return ((int)(result.ReturnValue));
		}
		
		/// <summary>
		/// The two ids go in the order siteId, memberSiteId, matching the declared parameters.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.CreateDefaultContactGroupsForMemberSite")]
		public int CreateDefaultContactGroupsForMemberSite([global::System.Data.Linq.Mapping.ParameterAttribute(Name="SiteId", DbType="Int")] System.Nullable<int> siteId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="MemberSiteId", DbType="Int")] System.Nullable<int> memberSiteId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), siteId, memberSiteId);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.GetKeywordSearchType", IsComposable=true)]
		public System.Nullable<int> GetKeywordSearchType([global::System.Data.Linq.Mapping.ParameterAttribute(Name="SearchFor", DbType="NVarChar(256)")] string searchFor, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="SiteId", DbType="Int")] System.Nullable<int> siteId)
		{
			return ((System.Nullable<int>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), searchFor, siteId).ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.ContactGroupsString", IsComposable=true)]
		public string ContactGroupsString([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ContactId", DbType="Int")] System.Nullable<int> contactId)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), contactId).ReturnValue));
		}

		/// <summary>
		/// The result is typed as a string, so the caller gets whatever text the function yields,
		/// or null. No conversion to a bool happens here.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.ListingHasPropertyWebsite", IsComposable = true)]
		public string ListingHasPropertyWebsite([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] System.Nullable<int> ListingId, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Int")] System.Nullable<int> SiteId)
		{
			return ((string)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), ListingId, SiteId).ReturnValue));
		}

		/// <summary>
		/// The four coordinates are passed in the order Latitude1, Longitude1, Latitude2,
		/// Longitude2, and they take their SQL names from the C# names because no attribute gives a
		/// Name. The result comes back as a double?, in whatever unit the SQL function computes.
		/// Inside a LINQ query it can be compared or sorted on by the server.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name = "dbo.Haversine_Distance", IsComposable = true)]
		public System.Nullable<double> Haversine_Distance([global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Float")] System.Nullable<double> Latitude1, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Float")] System.Nullable<double> Longitude1, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Float")] System.Nullable<double> Latitude2, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType = "Float")] System.Nullable<double> Longitude2)
		{
			return ((System.Nullable<double>)(this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), Latitude1, Longitude1, Latitude2, Longitude2).ReturnValue));
		}
		
		/// <summary>
		/// Its rows materialize as UDFAddressSearchResult, a separate result type from the one
		/// AddressFullTextSearch uses.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.udf_AddressFullTextSearch", IsComposable=true)]
		public IQueryable<UDFAddressSearchResult> udf_AddressFullTextSearch([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(500)")] string seachText)
		{
			return this.CreateMethodCallQuery<UDFAddressSearchResult>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), seachText);
		}
		
		/// <summary>
		/// The C# parameter onlySyrivo is bound to the SQL parameter named in its attribute, not
		/// by its own name. Renaming it in C# is harmless, but the Name must stay as the function
		/// declares it. officeId is passed as NVarChar(250) text, not as an int.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.UTILfn_GetAgentPerformance", IsComposable=true)]
		public IQueryable<AgentPerformanceResults> GetAgentPerformance([global::System.Data.Linq.Mapping.ParameterAttribute(Name="OfficeId", DbType="NVarChar(250)")] string officeId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="OnlyErrealty", DbType="Int")] System.Nullable<int> onlySyrivo, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Period", DbType="Int")] System.Nullable<int> period)
		{
			// The three values go in the order officeId, onlySyrivo, period, matching the declared
			// parameters.
			return this.CreateMethodCallQuery<AgentPerformanceResults>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), officeId, onlySyrivo, period);
		}
		
		/// <summary>
		/// Only period sets a Name, and that name includes the @ sign. The other five parameters
		/// take their SQL names from their C# names, with declared SQL sizes of 256, 64 and 10
		/// characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.UTILfn_GetAgentPerformance_ByAgent", IsComposable=true)]
		public IQueryable<PerformanceResultsByAgent> GetPerformanceByAgent([global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(256)")] string emailAddress, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(64)")] string firstName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(64)")] string lastName, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(64)")] string city, [global::System.Data.Linq.Mapping.ParameterAttribute(DbType="NVarChar(10)")] string zip, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="@period", DbType="Int")] System.Nullable<int> period)
		{
			// As with the other table-valued functions, the query runs only when enumerated. The
			// mapped members of PerformanceResultsByAgent must match the columns the function
			// returns.
			return this.CreateMethodCallQuery<PerformanceResultsByAgent>(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), emailAddress, firstName, lastName, city, zip, period);
		}
	}
}
#pragma warning restore 1591
