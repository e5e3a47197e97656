/*
 * Maps the dbo.Contacts table to a LINQ to SQL entity and gathers the queries, searches and
 * updates that work on contacts. Each logged column setter calls a Changing hook, which hands the
 * old and new value to the ActionLogBase base class before the field is written, and then a
 * Changed hook, which commits that entry. Save and SaveLog attach the gathered entries to the
 * current transaction once the database has assigned the Id. The static search methods build one
 * IQueryable from a criteria list, a criteria-tree expression, an ordering and a site id, narrow
 * it with more filters, and project each contact through a join to Persons and context methods
 * called per contact id, counting matches before paging. The Person-based properties near the end
 * return the first stored e-mail, phone or address, or a new unsaved placeholder when there is
 * none. The class also serves as an IIdentity whose Name is the Id once IsAuthenticated is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Security.Principal;
using System.Data.Linq;
using System.ComponentModel;
using System.Data.Linq.Mapping;
using ralmeVio.DataCore;
using ralmeVio.Log.DAO;
using ralmeVio.Data.DataContext;
using ralmeVio.Log;

namespace ralmeVio.Data.Entities
{
    [Table(Name="dbo.Contacts")]
	public partial class Contact : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>, IIdentity
	{		
		/// <summary>
		/// Shared by every SendPropertyChanging call, so raising PropertyChanging allocates
		/// nothing. Its empty property name tells listeners only that some property of this contact
		/// is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// Primary key. It stays zero until the database assigns a value on insert, and Save relies
		/// on that to tell a new contact from a stored one.
		/// </summary>
		private int _Id;
		
		/// <summary>
		/// Held as the ContactType enum and stored as its numeric value. GetNewContact starts it at
		/// ContactType.Other.
		/// </summary>
		private ContactType _ContactType;
		
		/// <summary>
		/// Foreign key to Person. Once the Person association is loaded or assigned, setting it
		/// directly throws, so a change must go through the Person reference.
		/// </summary>
		private int _PersonId;
		
		private System.Nullable<System.DateTime> _RegistrationDate;
		
		private string _ContactNotes;
		
		private string _ContactGroup;
		
		private string _ContactCompany;
		
		private string _ContactUsername;
		
		private string _ContactPassword;
		
		/// <summary>
		/// Site the contact belongs to. Most queries below filter on it, and the placeholder
		/// e-mail, phone and address properties read SiteId.Value, which throws when it is null.
		/// </summary>
		private System.Nullable<int> _SiteId;
		
		private System.Nullable<System.DateTime> _VisitDate;
		
		private System.Nullable<System.DateTime> _LastActivity;
		
		/// <summary>
		/// Foreign key to MemberSite, the link that the HasManagingAgent filter tests. It is locked
		/// the same way as PersonId once MemberSite is loaded or assigned.
		/// </summary>
		private System.Nullable<int> _MemberSiteId;
		
		private System.Nullable<bool> _Featured;

        /// <summary>
        /// The columns from here through isSpam have no Changing or Changed hooks, so edits to them
        /// raise the property-change events but create no action-log entry.
        /// </summary>
        private Nullable<int> source;

        private Nullable<int> uploadSource;

        private Nullable<bool> active;

        private string additionalData;

        private Nullable<int> leadSource;

        private Nullable<DateTime> birthday;

        private Nullable<int> fubId;

        private string fbLoginUserId;

        private string fbLoginToken;
		
		private string fbLoginTokenType;
		
		private string fbLoginTokenExpireId;
		
		/// <summary>
		/// Plain bool with no null state. ToggleSPAM flips it, and the SPAMContacts search filter
		/// tests it.
		/// </summary>
		private bool isSpam;

		/// <summary>
		/// Child collections joined on Id. Each is created in the constructor with attach and
		/// detach callbacks that keep the child's Contact reference pointing at this contact.
		/// </summary>
		private EntitySet<ContactSavedListings> _ContactSavedListings;
		
		private EntitySet<ContactSentEmail> _ContactSentEmails;
		
		private EntitySet<ContactActivity> _ContactActivities;
		
		private EntitySet<ContactSavedSearch> _ContactSavedSearches;
		
		private EntitySet<CampaignContact> _CampaignContacts;
		
		private EntitySet<CampaignSentEmail> _CampaignSentEmails;
		
		private EntitySet<ContactGroupContact> _ContactGroupContacts;
		
		/// <summary>
		/// Deferred references to the parent MemberSite and Person. They start empty and LINQ to
		/// SQL fills them on first access or on assignment.
		/// </summary>
		private EntityRef<MemberSite> _MemberSite;
		
		private EntityRef<Person> _Person;
		
		/// <summary>
		/// Not mapped to any column, so it is false on every loaded contact until code sets
		/// IsAuthenticated, and it is never saved.
		/// </summary>
		private bool _isAuthenticated;

        #region Extensibility Method Definitions
        /// <summary>
        /// Hooks that the column setters call around each change. The Changing hook runs before the
        /// field is written, so it still sees the old value through the getter. The Changed hook
        /// runs after PropertyChanged.
        /// </summary>
        partial void OnCreated();
        partial void OnIdChanging(int value);
        partial void OnIdChanged();
        partial void OnContactTypeChanging(ContactType value);
        partial void OnContactTypeChanged();
        partial void OnPersonIdChanging(int value);
        partial void OnPersonIdChanged();
        partial void OnRegistrationDateChanging(System.Nullable<System.DateTime> value);
        partial void OnRegistrationDateChanged();
        partial void OnContactNotesChanging(string value);
        partial void OnContactNotesChanged();
        partial void OnContactGroupChanging(string value);
        partial void OnContactGroupChanged();
        partial void OnContactCompanyChanging(string value);
        partial void OnContactCompanyChanged();
        partial void OnContactUsernameChanging(string value);
        partial void OnContactUsernameChanged();
        partial void OnContactPasswordChanging(string value);
        partial void OnContactPasswordChanged();
        partial void OnSiteIdChanging(System.Nullable<int> value);
        partial void OnSiteIdChanged();
        partial void OnVisitDateChanging(System.Nullable<System.DateTime> value);
        partial void OnVisitDateChanged();
        partial void OnLastActivityChanging(System.Nullable<System.DateTime> value);
        partial void OnLastActivityChanged();
        partial void OnMemberSiteIdChanging(System.Nullable<int> value);
        partial void OnMemberSiteIdChanged();
        partial void OnFeaturedChanging(System.Nullable<bool> value);
        partial void OnFeaturedChanged();
        #endregion

        #region Extensibility Method Implementations
        /// <summary>
        /// Called last in the constructor, after the collections and references are set up. It does
        /// nothing here.
        /// </summary>
        partial void OnCreated()
        {
        }

        /// <summary>
        /// Repeats the setter's own test for a real change. The current value is read through the
        /// getter before the field is overwritten and passed with the new one to the base log as an
        /// UPDATE under the name Id.
        /// </summary>
        partial void OnIdChanging(int value)
        {
            if (this.Id != value)
                base.AddActionLog("Id", this.Id, value, ActionType.UPDATE);
        }

        /// <summary>
        /// Runs after the field is written and PropertyChanged has fired. It commits, through the
        /// base class, the entry that OnIdChanging opened under the same name, so the two name
        /// strings must match.
        /// </summary>
        partial void OnIdChanged()
        {
            base.CommitActionLog("Id");
        }

        partial void OnContactTypeChanging(ContactType value)
        {
            if (this.ContactType != value)
                base.AddActionLog("ContactType", this.ContactType, value, ActionType.UPDATE);
        }

        partial void OnContactTypeChanged()
        {
            base.CommitActionLog("ContactType");
        }

        /// <summary>
        /// Logged like the other columns, but the setter reaches this hook only after confirming
        /// that no Person entity is loaded or assigned.
        /// </summary>
        partial void OnPersonIdChanging(int value)
        {
            if (this.PersonId != value)
                base.AddActionLog("PersonId", this.PersonId, value, ActionType.UPDATE);
        }

        partial void OnPersonIdChanged()
        {
            base.CommitActionLog("PersonId");
        }

        partial void OnRegistrationDateChanging(System.Nullable<System.DateTime> value)
        {
            if (this.RegistrationDate != value)
                base.AddActionLog("RegistrationDate", this.RegistrationDate, value, ActionType.UPDATE);
        }

        partial void OnRegistrationDateChanged()
        {
            base.CommitActionLog("RegistrationDate");
        }

        partial void OnContactNotesChanging(string value)
        {
            if (this.ContactNotes != value)
                base.AddActionLog("ContactNotes", this.ContactNotes, value, ActionType.UPDATE);
        }

        partial void OnContactNotesChanged()
        {
            base.CommitActionLog("ContactNotes");
        }

        partial void OnContactGroupChanging(string value)
        {
            if (this.ContactGroup != value)
                base.AddActionLog("ContactGroup", this.ContactGroup, value, ActionType.UPDATE);
        }

        partial void OnContactGroupChanged()
        {
            base.CommitActionLog("ContactGroup");
        }

        partial void OnContactCompanyChanging(string value)
        {
            if (this.ContactCompany != value)
                base.AddActionLog("ContactCompany", this.ContactCompany, value, ActionType.UPDATE);
        }

        partial void OnContactCompanyChanged()
        {
            base.CommitActionLog("ContactCompany");
        }

        partial void OnContactUsernameChanging(string value)
        {
            if (this.ContactUsername != value)
                base.AddActionLog("ContactUsername", this.ContactUsername, value, ActionType.UPDATE);
        }

        partial void OnContactUsernameChanged()
        {
            base.CommitActionLog("ContactUsername");
        }

        /// <summary>
        /// Logs a masked placeholder as both the old and the new value, so the entry records that
        /// the password changed without holding either password. The comparison itself still uses
        /// the real values.
        /// </summary>
        partial void OnContactPasswordChanging(string value)
        {
            if (this.ContactPassword != value)
                base.AddActionLog("ContactPassword", "******", "******", ActionType.UPDATE);
        }

        partial void OnContactPasswordChanged()
        {
            base.CommitActionLog("ContactPassword");
        }

        partial void OnSiteIdChanging(System.Nullable<int> value)
        {
            if (this.SiteId != value)
                base.AddActionLog("SiteId", this.SiteId, value, ActionType.UPDATE);
        }

        partial void OnSiteIdChanged()
        {
            base.CommitActionLog("SiteId");
        }

        partial void OnVisitDateChanging(System.Nullable<System.DateTime> value)
        {
            if (this.VisitDate != value)
                base.AddActionLog("VisitDate", this.VisitDate, value, ActionType.UPDATE);
        }

        partial void OnVisitDateChanged()
        {
            base.CommitActionLog("VisitDate");
        }

        partial void OnLastActivityChanging(System.Nullable<System.DateTime> value)
        {
            if (this.LastActivity != value)
                base.AddActionLog("LastActivity", this.LastActivity, value, ActionType.UPDATE);
        }

        partial void OnLastActivityChanged()
        {
            base.CommitActionLog("LastActivity");
        }

        partial void OnMemberSiteIdChanging(System.Nullable<int> value)
        {
            if (this.MemberSiteId != value)
                base.AddActionLog("MemberSiteId", this.MemberSiteId, value, ActionType.UPDATE);
        }

        partial void OnMemberSiteIdChanged()
        {
            base.CommitActionLog("MemberSiteId");
        }

        partial void OnFeaturedChanging(System.Nullable<bool> value)
        {
            if (this.Featured != value)
                base.AddActionLog("Featured", this.Featured, value, ActionType.UPDATE);
        }

        partial void OnFeaturedChanged()
        {
            base.CommitActionLog("Featured");
        }
        #endregion

		/// <summary>
		/// Builds the seven child collections with their callbacks and sets empty parent references
		/// before OnCreated runs, so any code in OnCreated can rely on them.
		/// </summary>
		public Contact()
		{
			this._ContactSavedListings = new EntitySet<ContactSavedListings>(new Action<ContactSavedListings>(this.attach_ContactSavedListings), new Action<ContactSavedListings>(this.detach_ContactSavedListings));
			this._ContactSentEmails = new EntitySet<ContactSentEmail>(new Action<ContactSentEmail>(this.attach_ContactSentEmails), new Action<ContactSentEmail>(this.detach_ContactSentEmails));
			this._ContactActivities = new EntitySet<ContactActivity>(new Action<ContactActivity>(this.attach_ContactActivities), new Action<ContactActivity>(this.detach_ContactActivities));
			this._ContactSavedSearches = new EntitySet<ContactSavedSearch>(new Action<ContactSavedSearch>(this.attach_ContactSavedSearches), new Action<ContactSavedSearch>(this.detach_ContactSavedSearches));
			this._CampaignContacts = new EntitySet<CampaignContact>(new Action<CampaignContact>(this.attach_CampaignContacts), new Action<CampaignContact>(this.detach_CampaignContacts));
			this._CampaignSentEmails = new EntitySet<CampaignSentEmail>(new Action<CampaignSentEmail>(this.attach_CampaignSentEmails), new Action<CampaignSentEmail>(this.detach_CampaignSentEmails));
			this._ContactGroupContacts = new EntitySet<ContactGroupContact>(new Action<ContactGroupContact>(this.attach_ContactGroupContacts), new Action<ContactGroupContact>(this.detach_ContactGroupContacts));
			this._MemberSite = default(EntityRef<MemberSite>);
			this._Person = default(EntityRef<Person>);
			OnCreated();
		}
		
		/// <summary>
		/// Mapped to the ContactId column. IsDbGenerated together with AutoSync on insert makes
		/// SubmitChanges write the new key back into _Id, and UpdateCheck Never keeps the key out
		/// of concurrency checks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ContactId", Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Every logged setter follows the same order: test for a real change, open the log
				// entry, raise PropertyChanging, write the field, raise PropertyChanged, commit
				// the entry. Assigning an equal value does nothing, not even an event.
				if ((this._Id != value))
				{
                    this.OnIdChanging(value);
					// PropertyChanging must come before the write, because LINQ to SQL change
					// tracking listens for it to capture the entity's original state.
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
                    this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContactType", DbType="Int", CanBeNull=true)]
		public ContactType ContactType
		{
			get
			{
				return this._ContactType;
			}
			set
			{
				if ((this._ContactType != value))
				{
                    this.OnContactTypeChanging(value);
					this.SendPropertyChanging();
					this._ContactType = value;
					this.SendPropertyChanged("ContactType");
                    this.OnContactTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PersonId", DbType="Int NOT NULL")]
		public int PersonId
		{
			get
			{
				return this._PersonId;
			}
			set
			{
				if ((this._PersonId != value))
				{
					// LINQ to SQL forbids setting a foreign key while its association holds an
					// entity, because the key and the entity would disagree. Callers must change
					// the Person association instead.
					if (this._Person.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
                    this.OnPersonIdChanging(value);
					this.SendPropertyChanging();
					this._PersonId = value;
					this.SendPropertyChanged("PersonId");
                    this.OnPersonIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RegistrationDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> RegistrationDate
		{
			get
			{
				return this._RegistrationDate;
			}
			set
			{
				if ((this._RegistrationDate != value))
				{
                    this.OnRegistrationDateChanging(value);
					this.SendPropertyChanging();
					this._RegistrationDate = value;
					this.SendPropertyChanged("RegistrationDate");
                    this.OnRegistrationDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContactNotes", DbType="NVarChar(MAX)")]
		public string ContactNotes
		{
			get
			{
				return this._ContactNotes;
			}
			set
			{
				if ((this._ContactNotes != value))
				{
                    this.OnContactNotesChanging(value);
					this.SendPropertyChanging();
					this._ContactNotes = value;
					this.SendPropertyChanged("ContactNotes");
                    this.OnContactNotesChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContactGroup", DbType="NVarChar(50)")]
		public string ContactGroup
		{
			get
			{
				return this._ContactGroup;
			}
			set
			{
				if ((this._ContactGroup != value))
				{
                    this.OnContactGroupChanging(value);
					this.SendPropertyChanging();
					this._ContactGroup = value;
					this.SendPropertyChanged("ContactGroup");
                    this.OnContactGroupChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContactCompany", DbType="NVarChar(50)")]
		public string ContactCompany
		{
			get
			{
				return this._ContactCompany;
			}
			set
			{
				if ((this._ContactCompany != value))
				{
                    this.OnContactCompanyChanging(value);
					this.SendPropertyChanging();
					this._ContactCompany = value;
					this.SendPropertyChanged("ContactCompany");
                    this.OnContactCompanyChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContactUsername", DbType="NVarChar(50)")]
		public string ContactUsername
		{
			get
			{
				return this._ContactUsername;
			}
			set
			{
				if ((this._ContactUsername != value))
				{
                    this.OnContactUsernameChanging(value);
					this.SendPropertyChanging();
					this._ContactUsername = value;
					this.SendPropertyChanged("ContactUsername");
                    this.OnContactUsernameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContactPassword", DbType="NVarChar(30)")]
		public string ContactPassword
		{
			get
			{
				return this._ContactPassword;
			}
			set
			{
				if ((this._ContactPassword != value))
				{
                    this.OnContactPasswordChanging(value);
					this.SendPropertyChanging();
					this._ContactPassword = value;
					this.SendPropertyChanged("ContactPassword");
                    this.OnContactPasswordChanged();
				}
			}
		}

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SiteId", DbType = "Int")]
        public System.Nullable<int> SiteId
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VisitDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> VisitDate
		{
			get
			{
				return this._VisitDate;
			}
			set
			{
				if ((this._VisitDate != value))
				{
                    this.OnVisitDateChanging(value);
					this.SendPropertyChanging();
					this._VisitDate = value;
					this.SendPropertyChanged("VisitDate");
                    this.OnVisitDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastActivity", DbType="DateTime")]
		public Nullable<DateTime> LastActivity
		{
			get
			{
				return this._LastActivity;
			}
			set
			{
				if ((this._LastActivity != value))
				{
                    this.OnLastActivityChanging(value);
					this.SendPropertyChanging();
					this._LastActivity = value;
					this.SendPropertyChanged("LastActivity");
                    this.OnLastActivityChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MemberSiteId", DbType="Int")]
		public Nullable<int> MemberSiteId
		{
			get
			{
				return this._MemberSiteId;
			}
			set
			{
				if ((this._MemberSiteId != value))
				{
					// Same guard as PersonId. With a MemberSite loaded or assigned, a different id
					// throws ForeignKeyReferenceAlreadyHasValueException before any hook or event
					// runs.
					if (this._MemberSite.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
                    this.OnMemberSiteIdChanging(value);
					this.SendPropertyChanging();
					this._MemberSiteId = value;
					this.SendPropertyChanged("MemberSiteId");
                    this.OnMemberSiteIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Featured", DbType="bit")]
		public Nullable<bool> Featured
		{
			get
			{
				return this._Featured;
			}
			set
			{
				if ((this._Featured != value))
				{
                    this.OnFeaturedChanging(value);
					this.SendPropertyChanging();
					this._Featured = value;
					this.SendPropertyChanged("Featured");
                    this.OnFeaturedChanged();
				}
			}
		}
		
		/// <summary>
		/// Unlogged column that the contactSource filter of ContactsSearchList compares. Contacts
		/// with no Source do not match that filter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="source", DbType="int")]
		public Nullable<int> Source
		{
			get
			{
				return this.source;
			}
			set
			{
				if ((this.source != value))
				{
					this.SendPropertyChanging();
					this.source = value;
					this.SendPropertyChanged("Source");
				}
			}
		}
		
		/// <summary>
		/// Compared with the Imported argument of ContactsSearchList.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="uploadSource", DbType="int")]
		public Nullable<int> UploadSource
		{
			get
			{
				return this.uploadSource;
			}
			set
			{
				if ((this.uploadSource != value))
				{
					this.SendPropertyChanging();
					this.uploadSource = value;
					this.SendPropertyChanged("UploadSource");
				}
			}
		}

        /// <summary>
        /// Null counts as active. ActiveContacts value 1 keeps null or true, and Search projects
        /// null as true.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "active", DbType = "bit")]
        public Nullable<bool> Active
        {
            get
            {
                return this.active;
            }
            set
            {
                if ((this.active != value))
                {
                    this.SendPropertyChanging();
                    this.active = value;
                    this.SendPropertyChanged("Active");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "additionalData", DbType = "NVarChar(MAX)")]
        public string AdditionalData
        {
            get
            {
                return this.additionalData;
            }
            set
            {
                if ((this.additionalData != value))
                {
                    this.SendPropertyChanging();
                    this.additionalData = value;
                    this.SendPropertyChanged("AdditionalData");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "leadSource", DbType = "Int")]
        public Nullable<int> LeadSource
        {
            get
            {
                return this.leadSource;
            }
            set
            {
                if ((this.leadSource != value))
                {
                    this.SendPropertyChanging();
                    this.leadSource = value;
                    this.SendPropertyChanged("LeadSource");
                }
            }
        }

        /// <summary>
        /// The birthday filters in ContactsSearchList use only the month and day of this value.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "birthday", DbType = "DateTime")]
        public Nullable<DateTime> Birthday
        {
            get
            {
                return this.birthday;
            }
            set
            {
                if ((this.birthday != value))
                {
                    this.SendPropertyChanging();
                    this.birthday = value;
                    this.SendPropertyChanged("Birthday");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "fubId", DbType = "Int")]
        public Nullable<int> FubId
        {
            get
            {
                return this.fubId;
            }
            set
            {
                if ((this.fubId != value))
                {
                    this.SendPropertyChanging();
                    this.fubId = value;
                    this.SendPropertyChanged("FubId");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="fbLoginUserId", DbType="NVarChar(max)")]
		public string FBLoginUserId
		{
			get
			{
				return this.fbLoginUserId;
			}
			set
			{
				if ((this.fbLoginUserId != value))
				{
					this.SendPropertyChanging();
					this.fbLoginUserId = value;
					this.SendPropertyChanged("FBLoginUserId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="fbLoginToken", DbType="NVarChar(max)")]
		public string FBLoginToken
		{
			get
			{
				return this.fbLoginToken;
			}
			set
			{
				if ((this.fbLoginToken != value))
				{
					this.SendPropertyChanging();
					this.fbLoginToken = value;
					this.SendPropertyChanged("FBLoginToken");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="fbLoginTokenType", DbType="NVarChar(max)")]
		public string FBLoginTokenType
		{
			get
			{
				return this.fbLoginTokenType;
			}
			set
			{
				if ((this.fbLoginTokenType != value))
				{
					this.SendPropertyChanging();
					this.fbLoginTokenType = value;
					this.SendPropertyChanged("FBLoginTokenType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="fbLoginTokenExpireId", DbType="NVarChar(256)")]
		public string FBLoginTokenExpireId
		{
			get
			{
				return this.fbLoginTokenExpireId;
			}
			set
			{
				if ((this.fbLoginTokenExpireId != value))
				{
					this.SendPropertyChanging();
					this.fbLoginTokenExpireId = value;
					this.SendPropertyChanged("FBLoginTokenExpireId");
				}
			}
		}
		
		/// <summary>
		/// Flipped by ToggleSPAM. The SPAMContacts filter keeps false for value 1 and true for
		/// value 2.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="isSpam", DbType="bit")]
		public bool IsSpam
		{
			get
			{
				return this.isSpam;
			}
			set
			{
				if ((this.isSpam != value))
				{
					this.SendPropertyChanging();
					this.isSpam = value;
					this.SendPropertyChanged("IsSpam");
				}
			}
		}
		
		/// <summary>
		/// One-to-many link from Id to the children's ContactId. The getter hands out the same
		/// EntitySet instance every time.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Contact_ContactSavedListings", Storage="_ContactSavedListings", ThisKey="Id", OtherKey="ContactId")]
		public EntitySet<ContactSavedListings> ContactSavedListings
		{
			get
			{
				return this._ContactSavedListings;
			}
			set
			{
				// Assign keeps the existing set instance and its callbacks and replaces only its
				// contents.
				this._ContactSavedListings.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Contact_ContactSentEmail", Storage="_ContactSentEmails", ThisKey="Id", OtherKey="ContactId")]
		public EntitySet<ContactSentEmail> ContactSentEmails
		{
			get
			{
				return this._ContactSentEmails;
			}
			set
			{
				this._ContactSentEmails.Assign(value);
			}
		}

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Contact_ContactActivity", Storage="_ContactActivities", ThisKey="Id", OtherKey="ContactID")]
		public EntitySet<ContactActivity> ContactActivities
		{
			get
			{
				return this._ContactActivities;
			}
			set
			{
				this._ContactActivities.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Contact_ContactSavedSearch", Storage="_ContactSavedSearches", ThisKey="Id", OtherKey="ContactId")]
		public EntitySet<ContactSavedSearch> ContactSavedSearches
		{
			get
			{
				return this._ContactSavedSearches;
			}
			set
			{
				this._ContactSavedSearches.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Contact_CampaignContact", Storage="_CampaignContacts", ThisKey="Id", OtherKey="ContactId")]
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Contact_CampaignSentEmail", Storage="_CampaignSentEmails", ThisKey="Id", OtherKey="ContactId")]
		public EntitySet<CampaignSentEmail> CampaignSentEmails
		{
			get
			{
				return this._CampaignSentEmails;
			}
			set
			{
				this._CampaignSentEmails.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Contact_ContactGroupContact", Storage="_ContactGroupContacts", ThisKey="Id", OtherKey="ContactID")]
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
		/// Parent link that uses MemberSiteId as its foreign key. Reading it loads the MemberSite
		/// on first access, and from then on MemberSiteId cannot be set directly.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MemberSite_Contact", Storage="_MemberSite", ThisKey="MemberSiteId", OtherKey="Id", IsForeignKey=true)]
		public MemberSite MemberSite
		{
			get
			{
				return this._MemberSite.Entity;
			}
			set
			{
				// Unlike the column setters, this setter has no log hooks and only raises the
				// change events around storing the entity.
				if ((this._MemberSite.Entity != value))
				{
					this.SendPropertyChanging();
					this._MemberSite.Entity = value;
					this.SendPropertyChanged("MemberSite");
				}
			}
		}
		
		/// <summary>
		/// Parent link that uses PersonId as its foreign key. GetNewContact assigns a new Person
		/// here, and many projections and the e-mail, phone and address properties read through it.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Person_Contact", Storage="_Person", ThisKey="PersonId", OtherKey="Id", IsForeignKey=true)]
		public Person Person
		{
			get
			{
				return this._Person.Entity;
			}
			set
			{
				if ((this._Person.Entity != value))
				{
					this.SendPropertyChanging();
					this._Person.Entity = value;
					this.SendPropertyChanged("Person");
				}
			}
		}		
		/// <summary>
		/// Raised by SendPropertyChanging and SendPropertyChanged. The changing event never carries
		/// a property name.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// The attach and detach callbacks call this as well, so adding or removing a child also
		/// marks this contact as changing.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Creates new event args on each call, carrying the public property name rather than the
		/// storage field name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Add callback for _ContactSavedListings. After PropertyChanging fires, the listing that
		/// joined the set is pointed back at this contact.
		/// </summary>
		private void attach_ContactSavedListings(ContactSavedListings entity)
		{
			this.SendPropertyChanging();
			entity.Contact = this;
		}
		
		/// <summary>
		/// Remove callback. It clears the listing's Contact reference so the child no longer refers
		/// to this contact.
		/// </summary>
		private void detach_ContactSavedListings(ContactSavedListings entity)
		{
			this.SendPropertyChanging();
			entity.Contact = null;
		}
		
		/// <summary>
		/// The callbacks for the other six collections follow the same pattern for their own child
		/// types.
		/// </summary>
		private void attach_ContactSentEmails(ContactSentEmail entity)
		{
			this.SendPropertyChanging();
			entity.Contact = this;
		}
		
		private void detach_ContactSentEmails(ContactSentEmail entity)
		{
			this.SendPropertyChanging();
			entity.Contact = null;
		}
		
		private void attach_ContactActivities(ContactActivity entity)
		{
			this.SendPropertyChanging();
			entity.Contact = this;
		}
		
		private void detach_ContactActivities(ContactActivity entity)
		{
			this.SendPropertyChanging();
			entity.Contact = null;
		}
		
		private void attach_ContactSavedSearches(ContactSavedSearch entity)
		{
			this.SendPropertyChanging();
			entity.Contact = this;
		}
		
		private void detach_ContactSavedSearches(ContactSavedSearch entity)
		{
			this.SendPropertyChanging();
			entity.Contact = null;
		}
		
		private void attach_CampaignContacts(CampaignContact entity)
		{
			this.SendPropertyChanging();
			entity.Contact = this;
		}
		
		private void detach_CampaignContacts(CampaignContact entity)
		{
			this.SendPropertyChanging();
			entity.Contact = null;
		}
		
		private void attach_CampaignSentEmails(CampaignSentEmail entity)
		{
			this.SendPropertyChanging();
			entity.Contact = this;
		}
		
		private void detach_CampaignSentEmails(CampaignSentEmail entity)
		{
			this.SendPropertyChanging();
			entity.Contact = null;
		}
		
		private void attach_ContactGroupContacts(ContactGroupContact entity)
		{
			this.SendPropertyChanging();
			entity.Contact = this;
		}
		
		private void detach_ContactGroupContacts(ContactGroupContact entity)
		{
			this.SendPropertyChanging();
			entity.Contact = null;
		}

		#region IIdentity Members
		/// <summary>
		/// Set from outside the entity; nothing in this class sets it. It decides what Name
		/// returns.
		/// </summary>
		public virtual bool IsAuthenticated
		{
			get { return _isAuthenticated; }
			set { _isAuthenticated = value; }
		}
		/// <summary>
		/// Example: an authenticated contact with Id 42 has the name 42. Before IsAuthenticated is
		/// set, the name is an empty string whatever the Id.
		/// </summary>
		public virtual string Name
		{
			get
			{
                if (_isAuthenticated)
                    return _Id.ToString();
                else
                    return "";
			}
		}

		/// <summary>
		/// Returns the same fixed string for every contact.
		/// </summary>
		public virtual string AuthenticationType
		{
			get { return "syriVoAuthentication"; }
		}
        #endregion

        /// <summary>
        /// Lists all contacts ordered by first name.
        /// </summary>
        /// <returns></returns>
        public static List<Contact> List()
        {
            // Sorts by the related Person's FirstName, which makes the query read Persons through
            // the association. Distinct drops duplicate rows before the list is built.
            return Factory<calviNoDataContext>.List<Contact>().OrderBy(c => c.Person.FirstName).Distinct().ToList();
        }

        /// <summary>
        /// Lists the specified site id.
        /// </summary>
        /// <param name="siteId">The site id.</param>
        /// <returns></returns>
        public static List<Contact> List(int siteId)
        {
            // Same as List() but limited to one site. Contacts whose SiteId is null are not
            // returned.
            return Factory<calviNoDataContext>.List<Contact>().Where(c => c.SiteId.Equals(siteId)).OrderBy(c => c.Person.FirstName).Distinct().ToList();
        }

        /// <summary>
        /// Gets the number of contacts.
        /// </summary>
        /// <param name="assignedContacts">The assigned contacts.</param>
        /// <param name="siteId">The site id.</param>
        /// <returns></returns>
        public static int GetContactsNumber(string assignedContacts, int siteId)
        {
            // Each call creates its own Factory and runs the count through that Factory's context.
            Factory factory = new Factory();
            // assignedContacts is a criteria-tree expression applied by AddCriteriaTree before the
            // site filter. Count runs as a query, so no contact is loaded.
            return factory.FactoryContext.Contacts.AddCriteriaTree<Contact>(assignedContacts).Where(c => c.SiteId.Equals(siteId)).Count();
        }

        public static int GetCountByMemberSite(int iMemberSiteID)
        {
            Factory factory = new Factory();
            // Counts by MemberSiteId alone, across all sites.
            return factory.FactoryContext.Contacts.Where(c => c.MemberSiteId == iMemberSiteID).Count();
        }

        /// <summary>
        /// Base query shared by the search methods. It applies the criteria list with
        /// AddContactClause, then the default expression for the site with AddContactCriteriaTree,
        /// then the requested order with AddContactOrder, and finally restricts to the site.
        /// Callers add their own ordering when orderBy is null, then count and page the result.
        /// Nothing runs until the caller counts or enumerates it.
        /// </summary>
        private static IQueryable<Contact> IQueryableContact(Factory f, List<Criteria> searchCriteria, String defaultExpression, List<OrderByStruct> orderBy, int siteId)
        {
            return f.FactoryContext.Contacts.AddContactClause(searchCriteria)
                .AddContactCriteriaTree<Contact>(defaultExpression, true, siteId)
                .AddContactOrder<Contact>(orderBy)
                .Where(c => c.SiteId.Equals(siteId));
        }

        /// <summary>
        /// Pages a site's contacts for display and returns one page of rows together with the total
        /// match count in a CustomDataSource.
        /// </summary>
        public static CustomDataSource List(List<Criteria> searchCriteria, String defaultExpression, List<OrderByStruct> orderBy, int currentPage, int pageSize, int siteId)
        {
            Factory factory = new Factory();

            var contactsList = IQueryableContact(factory, searchCriteria, defaultExpression, orderBy, siteId);

            // Without an explicit order, names sort with nulls last. Ordering by FirstName == null
            // puts false first, then empty names follow non-empty ones, then names sort
            // alphabetically. Example: Bob, null, an empty name and Ann come out as Ann, Bob,
            // empty, null.
            if (orderBy == null)
            {
                contactsList = contactsList.OrderBy(c => c.Person.FirstName == null)
                            .ThenBy(c => c.Person.FirstName == "")
                              .ThenBy(c => c.Person.FirstName);
            }
            // Counted before the join and paging, so it gives the number of all matches, not just
            // the current page.
            int rowsHit = contactsList.Count();
            
            // Joins each contact to its Person for the full name and asks the data context for
            // phone, e-mail, managing agent, member id and activity values by contact id. Skip and
            // Take then cut the page, with currentPage counted from zero. Example: page 2 with a
            // size of 20 skips 40 rows and returns rows 41 to 60.
            var result2 = contactsList.Join(factory.FactoryContext.Persons,
                                                    c => c.PersonId,
                                                    p => p.Id,
                                                    (c, p) => new { ManagingAgent = factory.FactoryContext.ContactManagingAgent(c.Id), Contact = c, Id = c.Id, ContactFullName = p.FirstName + " " + p.LastName, ContactPhoneNumber = factory.FactoryContext.ContactPhone(c.Id), ContactEmail = factory.FactoryContext.ContactEmail(c.Id), MemberId = factory.FactoryContext.ContactMemberId(c.Id), MemberSiteId = c.MemberSiteId, LastActivityDate = factory.FactoryContext.ContactLastActivityDate(c.Id), LastActivityName = Enum.GetName(typeof(ContactActivityType), factory.FactoryContext.ContactLastActivityType(c.Id)), ActivityCount = factory.FactoryContext.ContactActivitiesCount(c.Id) })
                                                    .Skip(pageSize * currentPage)
                                                    .Take(pageSize).ToList();
            CustomDataSource ds = new CustomDataSource(result2, rowsHit);

            return ds;
        }

        /// <summary>
        /// Lists name and e-mail pairs for attaching contacts. Only contacts whose ContactEmail is
        /// not null are paged.
        /// </summary>
        public static PagedDataSource AttachContactsSearch(List<Criteria> searchCriteria, String defaultExpression, List<OrderByStruct> orderBy, int currentPage, int pageSize, int siteId)
        {
            Factory factory = new Factory();

            var contactsList = IQueryableContact(factory, searchCriteria, defaultExpression, orderBy, siteId);
            if (orderBy == null)
            {
                contactsList = contactsList.OrderBy(c => c.Person.FirstName == null)
                              .ThenBy(c => c.Person.FirstName == "")
                              .ThenBy(c => c.Person.FirstName);
            }
            
            // Taken before the e-mail filter below, so the total includes contacts that have no
            // e-mail and will appear on no page.
            int rowsHit = contactsList.Count();

            // Each row's e-mail is requested twice, once for the filter and once for the pair.
            var result2 = contactsList.Where(c => factory.FactoryContext.ContactEmail(c.Id) != null).Join(factory.FactoryContext.Persons,
                                                    c => c.PersonId,
                                                    p => p.Id,
                          (c, p) => new { FullName = p.FirstName + " " + p.LastName, Email = factory.FactoryContext.ContactEmail(c.Id) })
                                                    .Skip(pageSize * currentPage)
                                                    .Take(pageSize).ToList();
            PagedDataSource ds = new PagedDataSource(result2, rowsHit);

            return ds;
        }

        /// <summary>
        /// Like AttachContactsSearch, but it starts from the membership rows of one contact group,
        /// takes each row's Contact, and orders with AddOrder instead of AddContactOrder.
        /// </summary>
        public static PagedDataSource AttachContactsSearchByGroup(List<Criteria> searchCriteria, String defaultExpression, List<OrderByStruct> orderBy, int groupId, int currentPage, int pageSize, int siteId)
        {
            Factory factory = new Factory();
            var contactsList = factory.FactoryContext.ContactGroupContacts.Where(cg => cg.ContactGroupID == groupId).Select(cgc => cgc.Contact)
                .AsQueryable().AddContactClause(searchCriteria).AddContactCriteriaTree<Contact>(defaultExpression,true ,siteId).AddOrder<Contact>(orderBy).Where(c => c.SiteId.Equals(siteId));
            if (orderBy == null)
            {
                contactsList = contactsList.OrderBy(c => c.Person.FirstName == null)
                              .ThenBy(c => c.Person.FirstName == "")
                              .ThenBy(c => c.Person.FirstName);
            }
            
            int rowsHit = contactsList.Count();

            // Reads the name through c.Person rather than through a join. Otherwise the paging and
            // the total count work as in AttachContactsSearch.
            var result2 = contactsList.Where(c => factory.FactoryContext.ContactEmail(c.Id) != null).Select(c => new { FullName = c.Person.FirstName + " " + c.Person.LastName, Email = factory.FactoryContext.ContactEmail(c.Id) })
                                                    .Skip(pageSize * currentPage)
                                                    .Take(pageSize).ToList();
            PagedDataSource ds = new PagedDataSource(result2, rowsHit);

            return ds;
        }

        /// <summary>
        /// Admin grid search: the shared base query, narrowed by an activity type name and a
        /// managing agent, then paged through Search.
        /// </summary>
        public static CustomDataSource AdminList(List<Criteria> searchCriteria, String defaultExpression, List<OrderByStruct> orderBy, int currentPage, int pageSize, int siteId, String strContactActivityType, int managingAgentId)
        {
            Factory factory = new Factory();

            // Clamped at zero, so a negative page number never turns into a negative Skip.
            int fromRow = Math.Max(pageSize * currentPage, 0);

            var contactsList = IQueryableContact(factory, searchCriteria, defaultExpression, orderBy, siteId);
            
            // The name must match a ContactActivityType member exactly. Enum.IsDefined with a
            // string is case-sensitive, so an unknown or differently cased name leaves the list
            // unfiltered instead of making Enum.Parse throw.
            if (!String.IsNullOrEmpty(strContactActivityType) && Enum.IsDefined(typeof(ContactActivityType), strContactActivityType))
            {
                ContactActivityType activityType = (ContactActivityType)Enum.Parse(typeof(ContactActivityType), strContactActivityType);
                // Keeps contacts with at least one activity of that type, anywhere in their
                // history, not only their latest.
                contactsList = contactsList.Where(contact => contact.ContactActivities.Any(activities => activities.ActivityType == activityType));
            }

            // Zero means no agent filter. Any other value keeps contacts whose MemberSite has that
            // member id, which drops contacts without a MemberSite.
            if (managingAgentId != 0)
            {
                contactsList = contactsList.Where(contact => contact.MemberSite.MemberId == managingAgentId);
            }

            return Search(factory, contactsList, fromRow, pageSize);
        }

        /// <summary>
        /// Parses the text before the first '|' as a date and returns null when it is not a date. A
        /// string without '|' is parsed whole.
        /// </summary>
        private static DateTime? LastActivityDate(String from)
        {
            string[] vals = from.Split('|');

            DateTime lastActivityDate = DateTime.Now;
            return DateTime.TryParse(vals[0], out lastActivityDate) ? lastActivityDate : (DateTime?)null;
        }

        /// <summary>
        /// Parses the text after the first '|' as an int, or returns null when it is not a number.
        /// Example: "x|3" gives 3. With no '|', the array has one element and vals[1] throws
        /// IndexOutOfRangeException.
        /// </summary>
        private static int? LastActivityType(String from)
        {
            string[] vals = from.Split('|');

            int lastActivityType = 0;
            return int.TryParse(vals[1], out lastActivityType) ? lastActivityType : (int?)null;
        }
		
        /// <summary>
        /// Shorthand that passes no selected ids. It then picks up the defaults set by the next
        /// overload.
        /// </summary>
        public static CustomDataSource ContactsSearchList(List<Criteria> searchCriteria, String defaultExpression, List<OrderByStruct> orderBy, int currentPage, int pageSize, int siteId, int defaultMLSID, String contactType, int contactActivityType, int managingAgentId, String startDate, String endDate, decimal minPrice, decimal maxPrice, String county, String city, String propertyType, int contactGroupID, String searchFor, String format)
        {
            return ContactsSearchList(searchCriteria, defaultExpression, orderBy, currentPage, pageSize, siteId, defaultMLSID, contactType, contactActivityType, managingAgentId, startDate, endDate, minPrice, maxPrice, county, city, propertyType, contactGroupID, searchFor, format, null);
        }

        /// <summary>
        /// Fills the newer filters with nulls except HasAccount, which it sets to 1. Searches
        /// through this overload and the one above therefore keep only contacts with a null
        /// username and a null password.
        /// </summary>
        public static CustomDataSource ContactsSearchList(List<Criteria> searchCriteria, String defaultExpression, List<OrderByStruct> orderBy, int currentPage, int pageSize, int siteId, int defaultMLSID, String contactType, int contactActivityType, int managingAgentId, String startDate, String endDate, decimal minPrice, decimal maxPrice, String county, String city, String propertyType, int contactGroupID, String searchFor, String format, List<int> SelectedIDs)
        {
            return ContactsSearchList(searchCriteria, defaultExpression, orderBy, currentPage, pageSize, siteId, defaultMLSID, contactType, contactActivityType, managingAgentId, startDate, endDate, minPrice, maxPrice, county, city, propertyType, contactGroupID, searchFor, format, SelectedIDs, null, null, null, null, 1, null, null, null, null, null);
        }

        public static CustomDataSource ContactsSearchList(List<Criteria> searchCriteria, String defaultExpression, List<OrderByStruct> orderBy, int currentPage, int pageSize, int siteId, int defaultMLSID, String contactType, int contactActivityType, int managingAgentId, String startDate, String endDate, decimal minPrice, decimal maxPrice, String county, String city, String propertyType, int contactGroupID, String searchFor, String format, List<int> SelectedIDs, int? contactSource, int? HasGroupAssigned, int? HasManagingAgent, int? HasNotifications, int? HasAccount, int? SPAMContacts, int? ActivityLevel, int? Imported, int? DistributedLeads = null, Int32? ActiveContacts = null)
        {
            // Passes empty birthday bounds, which switch the birthday filters off, and forwards
            // everything else unchanged.
            return ContactsSearchList(searchCriteria, defaultExpression, orderBy, currentPage, pageSize, siteId, defaultMLSID, contactType, contactActivityType, managingAgentId, startDate, endDate, string.Empty, string.Empty, minPrice, maxPrice, county, city, propertyType, contactGroupID, searchFor, format, SelectedIDs, contactSource, HasGroupAssigned, HasManagingAgent, HasNotifications, HasAccount, SPAMContacts, ActivityLevel, Imported, DistributedLeads, ActiveContacts);
        }

        /// <summary>
        /// Full contact search. It turns the dates, agent, group, free text and activity type into
        /// Criteria, builds the shared base query and orders it. It then keeps only the contacts
        /// that SearchContacts returns for the property filters, applies the nullable switches, and
        /// returns the result in the shape that format asks for. For each nullable switch, null or
        /// an unhandled value means no filter.
        /// </summary>
        public static CustomDataSource ContactsSearchList(List<Criteria> searchCriteria, String defaultExpression, List<OrderByStruct> orderBy, int currentPage, int pageSize, int siteId, int defaultMLSID, String contactType, int contactActivityType, int managingAgentId, String startDate, String endDate, String birthdayStart, String birthdayEnd, decimal minPrice, decimal maxPrice, String county, String city, String propertyType, int contactGroupID, String searchFor, String format, List<int> SelectedIDs, int? contactSource, int? HasGroupAssigned, int? HasManagingAgent, int? HasNotifications, int? HasAccount, int? SPAMContacts, int? ActivityLevel, int? Imported, int? DistributedLeads = null, Int32? ActiveContacts = null)
        {
            ContactType cType;

            Factory factory = new Factory();
            // Zero-based start row, clamped at zero. Only the default paged format uses it.
            Int32 fromRow = Math.Max(pageSize * currentPage, 0);

            // Each criterion below is appended to the caller's own searchCriteria list, so the
            // caller's list still holds it after the call. A null list throws here as soon as one
            // of these filters is given.
            if (!String.IsNullOrEmpty(startDate))
            {
                Criteria cri = new Criteria();
                cri.ObjectKey = new CriteriaStruct();
                cri.ObjectKey.QSValue = "LastActivity";
                cri.ObjectKey.Operand = Operand.GreaterThanOrEqualTo;
                cri.ObjectKey.DBObject = "LastActivity";

                // DateTime.Parse throws FormatException on text it cannot read. The time part is
                // dropped, so the bound is midnight of that day.
                cri.Value = DateTime.Parse(startDate).Date;
                cri.Operand = Operand.GreaterThanOrEqualTo;
                searchCriteria.Add(cri);
            }
            if (!String.IsNullOrEmpty(endDate))
            {
                Criteria cri = new Criteria();
                cri.ObjectKey = new CriteriaStruct();
                cri.ObjectKey.QSValue = "LastActivity";
                cri.ObjectKey.Operand = Operand.LessThanOrEqualTo;
                cri.ObjectKey.DBObject = "LastActivity";

                cri.Value = DateTime.Parse(endDate).Date;
                cri.Operand = Operand.LessThanOrEqualTo;
                searchCriteria.Add(cri);
            }

            // The key names a path through the MemberSite association. Zero means no agent filter.
            if (managingAgentId != 0)
            {
                Criteria cri = new Criteria();
                cri.ObjectKey = new CriteriaStruct();
                cri.ObjectKey.QSValue = "MemberSite.MemberId";
                cri.ObjectKey.Operand = Operand.EqualTo;
                cri.ObjectKey.DBObject = "MemberSite.MemberId";

                cri.Value = managingAgentId;
                cri.Operand = Operand.EqualTo;
                searchCriteria.Add(cri);
            }

            // Zero means no group filter.
            if (contactGroupID != 0)
            {
                Criteria cri = new Criteria();
                cri.ObjectKey = new CriteriaStruct();
                cri.ObjectKey.QSValue = "ContactGroup";
                cri.ObjectKey.Operand = Operand.EqualTo;
                cri.ObjectKey.DBObject = "ContactGroup";

                cri.Value = contactGroupID;
                cri.Operand = Operand.EqualTo;
                searchCriteria.Add(cri);
            }
            // searchFor is one text value passed under the ContactFirstLastEmail key.
            // AddContactClause decides how it is compared with names and e-mail.
            if (!String.IsNullOrEmpty(searchFor))
            {
                Criteria cri = new Criteria();
                cri.ObjectKey = new CriteriaStruct();
                cri.ObjectKey.QSValue = "ContactFirstLastEmail";
                cri.ObjectKey.Operand = Operand.EqualTo;
                cri.ObjectKey.DBObject = "ContactFirstLastEmail";

                cri.Value = searchFor;
                cri.Operand = Operand.EqualTo;
                searchCriteria.Add(cri);
            }
            // The activity type arrives as its numeric enum value. Zero means no filter, so an
            // enum member with the value zero, if there is one, cannot be searched for here.
            if(contactActivityType != 0)
            {
                Criteria cri = new Criteria();
                cri.ObjectKey = new CriteriaStruct();
                cri.ObjectKey.QSValue = "ContactActivityType";
                cri.ObjectKey.Operand = Operand.EqualTo;
                cri.ObjectKey.DBObject = "ContactActivityType";

                cri.Value = contactActivityType;
                cri.Operand = Operand.EqualTo;
                searchCriteria.Add(cri);
            }

            // Built after the criteria above are added, so those criteria are part of the base
            // query.
            var contactsList = IQueryableContact(factory, searchCriteria, defaultExpression, orderBy, siteId);			

            if (orderBy == null)
            {
                // With selected ids, those contacts come first: OrderByDescending on a bool puts
                // true before false, and names then sort with nulls last as in List. Example: with
                // ids 7 and 9 selected, both come before all other contacts, and each group is
                // sorted by first name.
                if (SelectedIDs != null && SelectedIDs.Count > 0)
                {
                    contactsList = contactsList.OrderByDescending(c => SelectedIDs.Contains(c.Id))
                            .ThenBy(c => c.Person.FirstName == null)
                            .ThenBy(c => c.Person.FirstName == "")
                              .ThenBy(c => c.Person.FirstName);
                }
                else
                {
                    contactsList = contactsList.OrderBy(c => c.Person.FirstName == null)
                                .ThenBy(c => c.Person.FirstName == "")
                                  .ThenBy(c => c.Person.FirstName);
                }
            }
            // The inner join keeps only contacts whose id appears in the SearchContacts result for
            // the property type, county, city, price range, site and defaultMLSID. A null county
            // or city becomes an empty string and a zero price is passed as null. Other prices are
            // cut to whole numbers, so 250000.75 is passed as 250000.
            IQueryable<Contact> contactsList1 = contactsList.Join(factory.FactoryContext.SearchContacts(propertyType, county == null ? "" : county, city == null ? "" : city, minPrice == 0 ? (Int32?)null : (Int32?)minPrice, maxPrice == 0 ? (Int32?)null : (Int32?)maxPrice, (Int32?)siteId, (Int32?)defaultMLSID),
                        c => (Int32?)c.Id, cs => cs.ContactId, (c, cs) => c);
            // Compares the Source column with contactSource. Contacts with no Source do not match.
            if (contactSource != null)
                contactsList1 = contactsList1.Where(@_ => @_.Source.Value == contactSource.Value);

            if (Imported != null)
                contactsList1 = contactsList1.Where(@_ => @_.UploadSource.Value == Imported.Value);

            // Enum.TryParse is case-sensitive here and also accepts a numeric string. A type it
            // cannot parse leaves the list unfiltered.
            if (!String.IsNullOrEmpty(contactType) && Enum.TryParse(contactType, out cType))
                contactsList1 = contactsList1.Where(@_ => @_.ContactType == cType);

            // HasAccount 0 keeps contacts with both a username and a password, and 1 keeps
            // contacts with neither. A contact with only one of them matches neither value. The
            // test is for null, whereas the HasAccount property also treats empty strings as
            // missing.
            if (HasAccount != null)
            {
                switch (HasAccount.Value)
                {
                    case 0:
                        contactsList1 = contactsList1.Where(@_ => @_.ContactUsername != null && @_.ContactPassword != null);
                        break;
                    case 1:
                        contactsList1 = contactsList1.Where(@_ => @_.ContactUsername == null && @_.ContactPassword == null);
                        break;
                }
            }

            // Value 1 keeps contacts not marked as spam and 2 keeps spam contacts. Value 0 or any
            // other value keeps both.
            if (SPAMContacts != null)
            {
                switch (SPAMContacts.Value)
                {
                    case 1:
                        contactsList1 = contactsList1.Where(@_ => @_.IsSpam == false);
                        break;
                    case 2:
                        contactsList1 = contactsList1.Where(@_ => @_.IsSpam == true);
                        break;
                }
            }

            // Only 0 is handled. It keeps contacts that have some activity whose ActivitySource is
            // 0 and some activity of a type other than SendListingToFriend. Different activities
            // may meet the two tests.
            if (DistributedLeads != null)
            {
                switch (DistributedLeads.Value)
                {
                    case 0:
                        contactsList1 = contactsList1.Where(@_ => @_.ContactActivities.Any(ca => ca.ActivitySource == 0) && @_.ContactActivities.Any(ca => ca.ActivityType != ContactActivityType.SendListingToFriend));
                        break;
                }
            }

            // Levels are set by the age of LastActivity. Hot is within three months of now. Warm
            // is within six months, which also takes in the Hot contacts. Cold is no activity, or
            // activity older than six months. Example: a contact last active four months ago is
            // Warm and not Hot.
            if (ActivityLevel != null)
            {
                switch (ActivityLevel.Value)
                {
                    // Hot
                    case 0:
                        contactsList1 = contactsList1.Where(@_ => @_.LastActivity != null && @_.LastActivity.Value.AddMonths(3) >= DateTime.Now);
                        break;
                    // Warm
                    case 1:
                        contactsList1 = contactsList1.Where(@_ => @_.LastActivity != null && @_.LastActivity.Value.AddMonths(6) >= DateTime.Now);
                        break;
                    // Cold
                    case 2:
                        contactsList1 = contactsList1.Where(@_ => @_.LastActivity == null || @_.LastActivity != null && @_.LastActivity.Value.AddMonths(6) < DateTime.Now);
                        break;
                }
            }

            // Value 0 keeps contacts with a saved search that has at least one notification, and 1
            // keeps those with none.
            if (HasNotifications != null)
            {
                switch (HasNotifications.Value)
                {
                    case 0:
                        contactsList1 = contactsList1.Where(@_ => @_.ContactSavedSearches.Any(css => css.ContactNotifications.Any()));
                        break;
                    case 1:
                        contactsList1 = contactsList1.Where(@_ => !@_.ContactSavedSearches.Any(css => css.ContactNotifications.Any()));
                        break;
                }
            }

            // Value 0 keeps contacts with a MemberSiteId, and 1 keeps those without one.
            if (HasManagingAgent != null)
            {
                switch (HasManagingAgent.Value)
                {
                    case 0:
                        contactsList1 = contactsList1.Where(@_ => @_.MemberSiteId != null);
                        break;
                    case 1:
                        contactsList1 = contactsList1.Where(@_ => @_.MemberSiteId == null);
                        break;
                }
            }

            // Value 0 keeps contacts in at least one group, and 1 keeps contacts in no group.
            if (HasGroupAssigned != null)
            {
                switch (HasGroupAssigned.Value)
                {
                    case 0:
                        contactsList1 = contactsList1.Where(c => c.ContactGroupContacts.Where(x => x.ContactID == c.Id).Any() == true);
                        break;
                    case 1:
                        contactsList1 = contactsList1.Where(c => !c.ContactGroupContacts.Where(x => x.ContactID == c.Id).Any());
                        break;
                }
            }

            // Value 0 keeps contacts marked inactive. Value 1 keeps active ones, counting null as
            // active.
            if (ActiveContacts != null)
            {
                switch (ActiveContacts.Value)
                {
                    case 0:
                        contactsList1 = contactsList1.Where(c => c.Active == false);
                        break;
                    case 1:
                        contactsList1 = contactsList1.Where(c => c.Active == true || c.Active == null);
                        break;
                }
            }

            // Compares month and day only, ignoring the year of both dates. A birthday passes when
            // its month is later than the start's, or when it is in the same month on or after the
            // start day. Example: a start of month 3, day 15 keeps a birthday of month 3, day 20
            // and drops one of month 3, day 10. Contacts without a birthday are dropped.
            if (!string.IsNullOrEmpty(birthdayStart))
            {
                var stDT = DateTime.Parse(birthdayStart).Date;
                contactsList1 = contactsList1.Where(c => 
                    c.Birthday.HasValue && (c.Birthday.Value.Date.Month > stDT.Date.Month ||
                        (c.Birthday.Value.Date.Month == stDT.Date.Month && c.Birthday.Value.Date.Day >= stDT.Date.Day)));
            }
            // Mirror of the start bound: the birthday month must be earlier than the end's, or the
            // same month on or before the end day. When both bounds are given, both apply.
            if (!string.IsNullOrEmpty(birthdayEnd))
            {
                var endDT = DateTime.Parse(birthdayEnd).Date;
                contactsList1 = contactsList1.Where(c => 
                    c.Birthday.HasValue && (c.Birthday.Value.Date.Month < endDT.Date.Month
                        || (c.Birthday.Value.Date.Month == endDT.Date.Month && c.Birthday.Value.Date.Day <= endDT.Date.Day)));
            }


            // format picks the result shape. The import format and the two export formats return
            // every match without paging. Any other value, including null, returns the page that
            // starts at fromRow.
            switch (format)
            {
                case "ForImport":
                    return SearchForImport(factory, contactsList1);

                case "ForExport":
                case "ForRezora":
                    return SearchForExport(factory, contactsList1);

                default:
                    return Search(factory, contactsList1, fromRow, pageSize);
            }
        }
        
        /// <summary>
        /// Pages contacts for a selection list, with the selected ids first. The selected-first
        /// order is applied even when orderBy is given, and it takes precedence over the order that
        /// AddContactOrder built.
        /// </summary>
        public static CustomDataSource ListSelected(List<Criteria> searchCriteria, String defaultExpression, List<OrderByStruct> orderBy, int currentPage, int pageSize, int siteId, List<int> SelectedIDs)
        {
            Factory factory = new Factory();
            
            var contactsList = IQueryableContact(factory, searchCriteria, defaultExpression, orderBy, siteId);

            if (SelectedIDs != null && SelectedIDs.Count > 0)
            {
                // Example: with id 12 selected, contact 12 comes first and the rest follow by
                // first name, nulls last.
                contactsList = contactsList.OrderByDescending(c => SelectedIDs.Contains(c.Id))
                    .ThenBy(c => c.Person.FirstName == null)
                              .ThenBy(c => c.Person.FirstName == "")
                              .ThenBy(c => c.Person.FirstName);
            }
            else
            {
                contactsList = contactsList.OrderBy(c => c.Person.FirstName == null)
                              .ThenBy(c => c.Person.FirstName == "")
                              .ThenBy(c => c.Person.FirstName);
            }

            int rowsHit = contactsList.Count();

            var result2 = contactsList.Join(factory.FactoryContext.Persons,
                                                    c => c.PersonId,
                                                    p => p.Id,
                                                    (c, p) => new { Id = c.Id, ContactFullName = p.FirstName + " " + p.LastName, ContactEmail = factory.FactoryContext.ContactEmail(c.Id) })
                                                    .Skip(pageSize * currentPage)
                                                    .Take(pageSize).ToList();

            CustomDataSource ds = new CustomDataSource(result2, rowsHit);

            return ds;
        }

        /// <summary>
        /// One page of the search, from fromRow, with the total count before paging.
        /// </summary>
        private static CustomDataSource Search(Factory f, IQueryable<Contact> dataSource, int fromRow, int pageSize)
        {
            // Total before paging, counted on the filtered query.
            int rowsHit = dataSource.Count();

            // Projects each contact with its Person's name and with values from context methods
            // called per contact id. Active reads null as true, matching the ActiveContacts
            // filter. The member names of this projection are the column names of the result, so
            // renaming one changes the output.
            var result2 = dataSource.Join(f.FactoryContext.Persons,
                                                    c => c.PersonId,
                                                    p => p.Id,
                                                    (c, p) => new { ManagingAgent = f.FactoryContext.ContactManagingAgent(c.Id), Contact = c, Id = c.Id, ContactFullName = p.FirstName + " " + p.LastName, ContactPhoneNumberPhoneLocalNumber = f.FactoryContext.ContactPhone(c.Id), ContactEmailEmailEmailAddres = f.FactoryContext.ContactEmail(c.Id), MemberId = f.FactoryContext.ContactMemberId(c.Id), HasNewActivities = f.FactoryContext.ContactHasNewActivities(c.Id), MemberSiteId = c.MemberSiteId, LastActivityDate = f.FactoryContext.ContactLastActivityDate(c.Id), LastActivityName = Enum.GetName(typeof(ContactActivityType), f.FactoryContext.ContactLastActivityType(c.Id)), ActivityCount = f.FactoryContext.ContactActivitiesCount(c.Id), Active = c.Active.HasValue ? c.Active.Value : true })
                                                    .Skip(fromRow)
                                                    .Take(pageSize).ToList();

            return new CustomDataSource(result2, rowsHit);
        }

        /// <summary>
        /// Every contact of the search with the name, e-mail and phone an import is matched on.
        /// </summary>
        private static CustomDataSource SearchForImport(Factory f, IQueryable<Contact> dataSource)
        {
            // No paging: every match is loaded, with first and last name kept as separate fields
            // instead of being combined.
            var results = dataSource.Join(f.FactoryContext.Persons,
                                                    c => c.PersonId,
                                                    p => p.Id,
                                                    (c, p) => new { Id = c.Id, FirstName = p.FirstName, LastName = p.LastName, ContactPhoneNumberPhoneLocalNumber = f.FactoryContext.ContactPhone(c.Id), ContactEmailEmailEmailAddres = f.FactoryContext.ContactEmail(c.Id) })
                                                    .ToList();

            // The total equals the number of rows loaded.
            return new CustomDataSource(results, results.Count);
        }

        private static CustomDataSource SearchForExport(Factory f, IQueryable<Contact> dataSource)
        {


            // Same fields as Search plus separate first and last names, without paging and without
            // Active.
            var result2 = dataSource.Join(f.FactoryContext.Persons,
                                                    c => c.PersonId,
                                                    p => p.Id,
                                                    (c, p) => new { ManagingAgent = f.FactoryContext.ContactManagingAgent(c.Id), Contact = c, Id = c.Id, ContactFullName = p.FirstName + " " + p.LastName, FirstName = p.FirstName, LastName = p.LastName, ContactPhoneNumberPhoneLocalNumber = f.FactoryContext.ContactPhone(c.Id), ContactEmailEmailEmailAddres = f.FactoryContext.ContactEmail(c.Id), MemberId = f.FactoryContext.ContactMemberId(c.Id), HasNewActivities = f.FactoryContext.ContactHasNewActivities(c.Id), MemberSiteId = c.MemberSiteId, LastActivityDate = f.FactoryContext.ContactLastActivityDate(c.Id), LastActivityName = Enum.GetName(typeof(ContactActivityType), f.FactoryContext.ContactLastActivityType(c.Id)), ActivityCount = f.FactoryContext.ContactActivitiesCount(c.Id) });

            // Count runs as its own query before ToList loads the rows, so the database is queried
            // twice.
            int rowsHit = result2.Count();

            var results = result2.ToList();

            CustomDataSource ds = new CustomDataSource(results, rowsHit);

            return ds;
        }

        /// <summary>
        /// Lists the names and e-mail addresses of the contacts that have an e-mail.
        /// </summary>
        /// <param name="searchCriteria">The search criteria.</param>
        /// <param name="defaultExpression">The default expression.</param>
        /// <param name="orderBy">The order by.</param>
        /// <param name="currentPage">The current page.</param>
        /// <param name="pageSize">The page size.</param>
        /// <param name="siteId">The site id.</param>
        /// <returns></returns>
        public static List<KeyValuePair<String, String>> ListNameEmail(List<Criteria> searchCriteria, String defaultExpression, List<OrderByStruct> orderBy, int currentPage, int pageSize, int siteId)
        {
            // Clamped start row, as in the other paged methods.
            Factory factory = new Factory();
            Int32 fromRow = Math.Max(pageSize * currentPage, 0);

            // Contacts for which ContactEmail returns null are dropped before the join.
            var contactsList = IQueryableContact(factory, searchCriteria, defaultExpression, orderBy, siteId).Where(c => factory.FactoryContext.ContactEmail(c.Id) != null);

            // Each pair's key is the name followed by the e-mail in square brackets, and its value
            // is the bare e-mail. Distinct removes repeated pairs before the page is cut, so
            // contacts that share both name and e-mail appear once.
            var result = contactsList.Join(factory.FactoryContext.Persons,
                                        c => c.PersonId,
                                        p => p.Id,
                                        (c, p) => new KeyValuePair<String, String>(
                                                                                    String.Format("{0} [{1}]", p.FirstName + " " + p.LastName, factory.FactoryContext.ContactEmail(c.Id)),
                                                                                    factory.FactoryContext.ContactEmail(c.Id)
                                                                                    ))
                                                .Distinct()
                                                .Skip(fromRow)
                                                .Take(pageSize).ToList();

            return result;
        }

		/// <summary>
		/// Lists the contacts of a site.
		/// </summary>
		/// <param name="defaultExpression">The default expression.</param>
		/// <param name="orderBy">The order by.</param>
		/// <param name="siteId">The site id.</param>
		/// <returns></returns>
		public static System.Collections.IList List(String defaultExpression, List<OrderByStruct> orderBy, int siteId)
		{
            // The null argument selects the criteria-list overload below, with no criteria.
            return Contact.List(null, defaultExpression, orderBy, siteId);
		}

        /// <summary>
        /// Lists the specified search criteria.
        /// </summary>
        /// <param name="searchCriteria">The search criteria.</param>
        /// <param name="defaultExpression">The default expression.</param>
        /// <param name="orderBy">The order by.</param>
        /// <param name="siteId">The site id.</param>
        /// <returns></returns>
		public static System.Collections.IList List(List<Criteria> searchCriteria, String defaultExpression, List<OrderByStruct> orderBy, int siteId)
		{
			// Unpaged. It builds the query with AddCriteriaTree and AddOrder rather than the
			// contact-specific variants, and returns every match with address and notes added to
			// the usual fields.
			Factory factory = new Factory();
            var contactsList = factory.FactoryContext.Contacts.AddContactClause(searchCriteria)
                .AddCriteriaTree<Contact>(defaultExpression)
                .AddOrder<Contact>(orderBy)
                .Where(c => c.SiteId.Equals(siteId));

            int rowsHit = contactsList.Count();
			var result2 = contactsList.Join(factory.FactoryContext.Persons,
													c => c.PersonId,
													p => p.Id,
													(c, p) => new { ManagingAgent = factory.FactoryContext.ContactManagingAgent(c.Id), Contact = c, ContactNotes = c.ContactNotes, ContactAddress = factory.FactoryContext.ContactAddress(c.Id), Id = c.Id, ContactFullName = p.FirstName + " " + p.LastName, ContactPhoneNumber = factory.FactoryContext.ContactPhone(c.Id), ContactEmail = factory.FactoryContext.ContactEmail(c.Id), MemberId = factory.FactoryContext.ContactMemberId(c.Id), HasNewActivities = factory.FactoryContext.ContactHasNewActivities(c.Id), MemberSiteId = c.MemberSiteId, LastActivityDate = factory.FactoryContext.ContactLastActivityDate(c.Id), LastActivityName = Enum.GetName(typeof(ContactActivityType), factory.FactoryContext.ContactLastActivityType(c.Id)), ActivityCount = factory.FactoryContext.ContactActivitiesCount(c.Id) });

			return result2.ToList();
		}

        /// <summary>
        /// Saves the action-log entries for this contact and then its loaded parents. It does not
        /// submit the contact itself, which is why UpdateVisitDate calls SubmitChanges first.
        /// </summary>
        internal void SaveLog()
        {
            // The Id is read here, so it must already hold the database key.
            base.SetObjectId(this.Id);
            base.AddLogsToCurrentTransaction();

            // Reading MemberSite or Person may load the entity on first access, and each parent
            // found runs its own Save.
            if (this.MemberSite != null)
                this.MemberSite.Save();

            if (this.Person != null)
                this.Person.Save();
        }

        /// <summary>
        /// Inserts a new contact or submits pending changes to a stored one, then hands the log
        /// entries to the current transaction.
        /// </summary>
        public void Save()
        {
            Factory factory = new Factory();
            // Id zero marks a contact the database has not seen yet. A stored contact needs no
            // insert call.
            if (this.Id == 0)
            {
                factory.FactoryContext.Contacts.InsertOnSubmit(this);
            }

            Factory<calviNoDataContext>.SubmitChanges();

            // Runs after SubmitChanges, so for a new contact the log entries get the
            // database-generated Id written back on insert.
            base.SetObjectId(this.Id);
            base.AddLogsToCurrentTransaction();
        }

        /// <summary>
        /// Loads a contact by key through the generic factory. ToggleSPAM and UpdateVisitDate check
        /// the result for null.
        /// </summary>
        public static Contact GetContactById(int contactId)
        {
            return Factory<calviNoDataContext>.GetEntity<Contact, int>(contactId);
        }

        /// <summary>
        /// True when no contact of the site has this e-mail, or when the first such contact is
        /// currentContactId or has Id 0. Example: editing contact 5 with an e-mail that contact 5
        /// already uses returns true, while an e-mail used by contact 8 returns false.
        /// </summary>
        public bool IsUniqueByEmailAddress(int siteId, string email, int currentContactId)
        {
            Factory factory = new Factory();
            // The e-mail is matched exactly through Person, ContactablePerson, PersonEmails and
            // Email. Only the first matching contact is compared.
            Contact contact = factory.FactoryContext.Contacts.Where(c => c.SiteId == siteId && c.Person.ContactablePerson.Any(cp => cp.PersonEmails.Any(pe => pe.Email.EmailAddres == email))).FirstOrDefault();

            if (contact != null)
                return contact.Id == currentContactId || contact.Id == 0;

            return true;
        }

        /// <summary>
        /// Returns the site's stored contact that has this e-mail, or otherwise an unsaved new
        /// contact from GetNewContact. Callers can tell the two apart because the new one has Id
        /// zero.
        /// </summary>
        public static Contact GetContactByEmail(int siteId, string email)
        {
            Factory factory = new Factory();
            Contact contact = factory.FactoryContext.Contacts.Where(c => c.SiteId == siteId && c.Person.ContactablePerson.Any(cp => cp.PersonEmails.Any(pe => pe.Email.EmailAddres == email))).FirstOrDefault();

            if (contact != null)
                return contact;

            return GetNewContact(siteId);
        }

        /// <summary>
        /// Gets the new contact.
        /// </summary>
        /// <param name="siteId">The site id.</param>
        /// <returns></returns>
        public static Contact GetNewContact(int siteId)
        {
            // New entity from the factory. It is not inserted until Save runs.
            Contact contact = Factory<calviNoDataContext>.GetNewEntity<Contact, int>();
            contact.SiteId = siteId;
            // Because Person is assigned here, setting PersonId directly on this contact will
            // throw from now on.
            contact.Person = Factory<calviNoDataContext>.GetNewEntity<Person, int>();
            contact.ContactType = ContactType.Other;

            return contact;
        }

		/// <summary>
		/// Gets the featured contacts by type.
		/// </summary>
		/// <param name="contactType">Type of the contact.</param>
		/// <param name="assignedContacts">The assigned contacts.</param>
        /// <param name="siteId">The site id.</param>
        /// <param name="totalContactsByType">Type of the total contacts by.</param>
		/// <returns></returns>
		public static System.Collections.IList GetFeaturedContactsByType(ContactType contactType, String assignedContacts, int siteId, out int totalContactsByType)
		{
            // featured true restricts the returned rows to featured contacts, but the out count
            // still covers every contact of the type.
            return GetContactsByType(contactType, assignedContacts, siteId, true, out totalContactsByType);
		}

		/// <summary>
		/// Gets the contacts by type.
		/// </summary>
		/// <param name="contactType">Type of the contact.</param>
		/// <param name="assignedContacts">The assigned contacts.</param>
        /// <param name="siteId">The site id.</param>
        /// <param name="totalContactsByType">Type of the total contacts by.</param>
		/// <returns></returns>
		public static System.Collections.IList GetContactsByType(ContactType contactType, String assignedContacts, int siteId, out int totalContactsByType)
		{
            // null means no Featured filter.
            return GetContactsByType(contactType, assignedContacts, siteId, null, out totalContactsByType);
		}

        /// <summary>
        /// Gets the contacts by type.
        /// </summary>
        /// <param name="contactType">Type of the contact.</param>
        /// <param name="assignedContacts">The assigned contacts.</param>
        /// <param name="siteId">The site id.</param>
        /// <param name="featured">Whether only featured contacts are listed.</param>
        /// <param name="totalContactsByType">Type of the total contacts by.</param>
        /// <returns></returns>
        public static System.Collections.IList GetContactsByType(ContactType contactType, String assignedContacts, int siteId, bool? featured, out int totalContactsByType)
        {
            Factory factory = new Factory();
            List<Criteria> searchCriteria = new List<Criteria>();

            // These criteria use Key and go through AddClause, not the ObjectKey form that
            // AddContactClause receives in ContactsSearchList.
            searchCriteria.Add(new Criteria() { Key = "ContactType", Value = contactType, Operand = Operand.EqualTo });
            // Counted before the Featured criterion is added, so totalContactsByType counts every
            // contact of the type on the site, whatever featured is.
            totalContactsByType = factory.FactoryContext.Contacts.AddClause(searchCriteria).AddCriteriaTree<Contact>(assignedContacts).Where(c => c.SiteId.Equals(siteId)).Count();

            // Only true adds the filter. false behaves like null and does not restrict the result
            // to non-featured contacts.
            if (featured == true)
            {
                searchCriteria.Add(new Criteria() { Key = "Featured", Value = featured, Operand = Operand.EqualTo });
            }
            var contactsList = factory.FactoryContext.Contacts.AddClause(searchCriteria).AddCriteriaTree<Contact>(assignedContacts).Where(c => c.SiteId.Equals(siteId));
            // ContactFullName reads Person.FullName through the association, and the e-mail comes
            // from the context method by contact id.
            var result2 = contactsList.Join(factory.FactoryContext.Persons,
                                                    c => c.PersonId,
                                                    p => p.Id,
                                                    (c, p) => new { ContactId = c.Id, ContactFullName = c.Person.FullName, ContactEmail = factory.FactoryContext.ContactEmail(c.Id) });

            return result2.ToList();
        }

		/// <summary>
		/// Gets the assigned contacts.
		/// </summary>
		/// <param name="searchCriteria">The search criteria.</param>
		/// <param name="defaultExpression">The default expression.</param>
        /// <param name="siteId">The site id.</param>
		/// <returns></returns>
		public static List<Contact> GetAssignedContacts(List<Criteria> searchCriteria, String defaultExpression, int siteId)
		{
			Factory factory = new Factory();
            // Unpaged and unordered list of the site's contacts that match both the criteria list
            // and the default expression.
            return factory.FactoryContext.Contacts.AddContactClause(searchCriteria).AddCriteriaTree<Contact>(defaultExpression).Where(c => c.SiteId.Equals(siteId)).ToList();
		}

        public static string GetContactEmail(int contactId)
        {
            Factory factory = new Factory();
            // Asks the context for the contact's e-mail directly, without loading the contact.
            return factory.FactoryContext.ContactEmail(contactId);
        }

        public static String GetContactFullName (int contactId)
        {
            Factory factory = new Factory();
            // Returns null when no contact has this id.
            return factory.FactoryContext.Contacts.Where(c => c.Id == contactId).Select(c => c.Person.FullName).FirstOrDefault();
        }

        /// <summary>
        /// Determines whether [has account].
        /// </summary>
        /// <returns>
        ///   <c>true</c> if [has account]; otherwise, <c>false</c>.
        /// </returns>
        public bool HasAccount
        {
            get
            {
                // Both the username and the password must be non-empty. An empty string counts as
                // missing.
                if (!String.IsNullOrEmpty(this.ContactUsername) && !String.IsNullOrEmpty(this.ContactPassword))
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// Looks only at the first ContactablePerson. It picks that person's first non-empty
        /// Personal e-mail, failing that the person's first e-mail of any type, and failing that a
        /// new unsaved PersonEmail of Personal type. The placeholder is linked to the first
        /// ContactablePerson, or to a new one built from this Person and SiteId.Value, which throws
        /// when SiteId is null. Person must be set.
        /// </summary>
        public PersonEmail ContactEmail
        {
            get
            {
                PersonEmail email = this.Person.ContactablePerson.Select(cp => cp.PersonEmails.Where(p => p.Email.EmailAddres != null && p.Email.EmailAddres != "" && p.Email.EmailType == EmailType.Personal).FirstOrDefault()).Take(1).SingleOrDefault();
                if (email == null)
                {
                    email = this.Person.ContactablePerson.Select(cp => cp.PersonEmails.FirstOrDefault()).FirstOrDefault();
                }
                
                if (email != null)
                    return email;
                else
                    return new PersonEmail { Email = new Email { EmailType = EmailType.Personal }, Person = this.Person.ContactablePerson.Select(cp => cp).Take(1).SingleOrDefault() ?? new ContactablePerson { Person = this.Person, SiteId = this.SiteId.Value } };
            }
        }

        /// <summary>
        /// Same search for a non-empty TextMessaging e-mail on the first ContactablePerson, with no
        /// fallback to other types. The placeholder has the TextMessaging type.
        /// </summary>
        public PersonEmail TextEmail
        {
            get
            {
                PersonEmail email = this.Person.ContactablePerson.Select(cp => cp.PersonEmails.Where(p => p.Email.EmailAddres != null && p.Email.EmailAddres != "" && p.Email.EmailType == EmailType.TextMessaging).FirstOrDefault()).Take(1).SingleOrDefault();
               
                if (email != null)
                    return email;
                else
                    return new PersonEmail { Email = new Email { EmailType = EmailType.TextMessaging }, Person = this.Person.ContactablePerson.Select(cp => cp).Take(1).SingleOrDefault() ?? new ContactablePerson { Person = this.Person, SiteId = this.SiteId.Value } };
            }
        }

        /// <summary>
        /// Returns the Physical address of the contact's ContactablePerson, or a new unsaved
        /// PersonAddress with an empty Address, linked as in ContactEmail.
        /// </summary>
        public PersonAddress ContactAddress
        {
            get
            {
                PersonAddress address = this.Person.ContactablePerson.Select(cp => cp.PersonAddresses.Where(pa => pa.Address.AddressCategory.Equals(AddressType.Physical)).Take(1).SingleOrDefault()).SingleOrDefault();
                if (address != null)
                    return address;
                else
                    return new PersonAddress { Address = new Address(), Person = this.Person.ContactablePerson.Select(cp => cp).Take(1).SingleOrDefault() ?? new ContactablePerson { Person = this.Person, SiteId = this.SiteId.Value } };
            }
        }

        /// <summary>
        /// First phone of the first ContactablePerson, or a new unsaved phone with an empty
        /// LocalNumber, so callers can read the number without a null check.
        /// </summary>
        public PersonPhone ContactPhoneNumber
        {
            get
            {
                // The null-conditional gives null when the Person has no ContactablePerson, and
                // the placeholder below is used instead.
                PersonPhone phone = this.Person.ContactablePerson.FirstOrDefault()?.PersonPhones.FirstOrDefault();
                
                if (phone != null)
                    return phone;
                else
                {
                    if (phone == null)
                    {
                        phone = new PersonPhone { Phone = new Phone { LocalNumber = "" }, Person = this.Person.ContactablePerson.Select(cp => cp).Take(1).SingleOrDefault() ?? new ContactablePerson { Person = this.Person, SiteId = this.SiteId.Value } };
                    }

                    return phone;
                }
            }
        }

        /// <summary>
        /// All phones of the first ContactablePerson, or a one-item list holding an empty
        /// placeholder, so the returned list is never empty.
        /// </summary>
        public List<PersonPhone> ContactPhoneNumbers
        {
            get
            {
                List<PersonPhone> phones = this.Person.ContactablePerson.FirstOrDefault()?.PersonPhones.ToList();
                if (phones == null || phones.Count == 0)
                {
                    phones = new List<PersonPhone>();
                    var personPhone = new PersonPhone { Phone = new Phone { LocalNumber = "" }, Person = this.Person.ContactablePerson.Select(cp => cp).Take(1).SingleOrDefault() ?? new ContactablePerson { Person = this.Person, SiteId = this.SiteId.Value } };
                    phones.Add(personPhone);
                }

                return phones;
            }
        }

        /// <summary>
        /// Same as ContactPhoneNumbers but for e-mails. The placeholder Email has an empty address
        /// and no type set.
        /// </summary>
        public List<PersonEmail> ContactEmails
        {
            get
            {
                List<PersonEmail> emails = this.Person.ContactablePerson.FirstOrDefault()?.PersonEmails.ToList();
                if (emails == null || emails.Count == 0)
                {
                    emails = new List<PersonEmail>();
                    emails.Add(new PersonEmail { Email = new Email { EmailAddres = "" }, Person = this.Person.ContactablePerson.Select(cp => cp).Take(1).SingleOrDefault() ?? new ContactablePerson { Person = this.Person, SiteId = this.SiteId.Value } });
                }

                return emails;
            }
        }

        /// <summary>
        /// Gets the saved listing.
        /// </summary>
        /// <param name="listingId">The listing id.</param>
        /// <returns></returns>
        public ContactSavedListings GetSavedListingByListingId(int listingId)
        {
            // Expects at most one saved listing per listing id, since SingleOrDefault throws when
            // the set holds two. Without a match, a new listing linked to this contact is returned
            // unsaved.
            ContactSavedListings saveListing = ContactSavedListings.Where(oe => oe.ListingId.Equals(listingId)).SingleOrDefault();

            if (saveListing != null)
                return saveListing;
            else
                return new ContactSavedListings { Contact = this };
        }

        /// <summary>
        /// Returns the latest activity by ActivityDate among this contact's activities whose
        /// ContactID equals contactId, or null. Since the set holds only rows keyed to this
        /// contact's Id, passing another id returns null.
        /// </summary>
        public ContactActivity LastContactActivity(int contactId)
        {
            ContactActivity saveListing = ContactActivities.Where(oe => oe.ContactID.Equals(contactId)).OrderByDescending(c => c.ActivityDate).FirstOrDefault();

            if (saveListing != null)
                return saveListing;
            else
                return null;
        }

        /// <summary>
        /// A contact counts as new until something sets VisitDate, as UpdateVisitDate does.
        /// </summary>
        public bool IsNew
        {
            get
            {
                return !this.VisitDate.HasValue;
            }
        }

        /// <summary>
        /// True for a new contact, or when the latest activity is later than VisitDate.
        /// </summary>
        public bool HasNewActivities
        {
            get
            {
                if (this.IsNew)
                    return true;

                // LastActivity on list is different from the one on the activity
                var lastActivity = this.LastContactActivity(this.Id);
				// Example: a visit at 10:00 and an activity at 11:00 give true. With no activities
				// the right side is null and the lifted comparison is false.
				if (this.VisitDate < lastActivity?.ActivityDate)
                    return true;

                return false;
            }
        }

        /// <summary>
        /// Deletes through the context's DeleteContact and returns its result unchanged. Only a
        /// result of 1 writes a DELETE entry with the deleted id to the generic action log.
        /// </summary>
        public static int Delete(int idToDelete)
        {
            Factory factory = new Factory();
            int success = factory.FactoryContext.DeleteContact(idToDelete);
            if (success == 1)
            {
                GenericActionLog log = new GenericActionLog();
                log.AddLog("Contact Deleted", idToDelete, null, ActionType.DELETE);


            }
            return success;
        }


        /// <summary>
        /// Flips IsSpam and saves. Marking adds a ContactSPAM record and returns 1. Unmarking
        /// deletes the contact's ContactSPAM record for the site and returns 0, the same value as a
        /// failure or a missing contact. Any exception is logged through ObjectDumper and yields 0.
        /// </summary>
        public static int ToggleSPAM(int contactId, int siteId, int currentLoggedUserId, string reason = "")
        {
            int success = 0;

            try
            {
                Contact contact = Contact.GetContactById(contactId);
                if (contact != null)
                {
                    contact.IsSpam = !contact.IsSpam;
                    // Saved before the ContactSPAM record is written, so an exception there leaves
                    // the flag changed and still returns 0.
                    contact.Save();

                    if (contact.IsSpam)
                    { //add to ContactSPAM table
                        success = 1;
                        // Looks up the marking user's MemberSite on this site only to put that
                        // member's name in the default reason.
                        MemberSite memberSite = MemberSite.GetByMemberIdSiteId(MemberUser.GetMemberId(currentLoggedUserId), siteId);

                        ContactSPAM item = new ContactSPAM();
                        item.ContactID = contactId;
                        item.SiteID = siteId;
                        // Reaches the address through null-conditionals. When ContactEmail returns
                        // its placeholder, the stored address is null.
                        item.EmailAddress = contact.ContactEmail?.Email?.EmailAddres;
                        item.MarkedById = currentLoggedUserId;
                        item.MarkedDate = DateTime.Now;
                        // An empty reason gets a default text naming the member who marked the
                        // contact. Any other reason is stored as given.
                        item.MarkedReason = (reason == "") ? "Manually Marked from the dashboard by: " + memberSite?.Member?.Person?.FullName : reason;
                        item.SaveOrUpdate();
                    }
                    else
                    {//delete from ContactSPAM table
                        ContactSPAM.Delete(contactId, siteId);
                    }

                }
            }
            catch (Exception ex)
            {
                ObjectDumper.Error("Contact.MarkAsSpam failed contactId=" + contactId + " siteId=" + siteId, ex);
                success = 0;
            }

            return success;
        }

        /// <summary>
        /// Returns 1 when the contact ends up inactive, 2 when it ends up active, and 0 on any
        /// exception. A missing contact throws on the Active read and so also yields 0.
        /// </summary>
        public static int ToggleActive(int contactId)
        {
            int success = 0;

            try
            {
                Contact contact = Contact.GetContactById(contactId);
                // Null counts as active, so the first toggle sets false. Example: null gives false
                // and 1, true gives false and 1, and false gives true and 2.
                if (!contact.Active.HasValue)
                {
                    contact.Active = false;
                    success = 1;
                }
                else 
                { 
                    success = contact.Active.Value ? 1 : 2;
                    contact.Active = !contact.Active;
                }
                contact.Save();
            }
            catch (Exception ex)
            {
                ObjectDumper.Error("Contact.ToggleActive failed contactId=" + contactId, ex);
                success = 0;
            }

            return success;
        }

        /// <summary>
        /// Stamps the visit time, which makes IsNew false and, until a newer activity arrives,
        /// makes HasNewActivities false. It then submits and saves the log entry that the VisitDate
        /// setter opened.
        /// </summary>
        public static void UpdateVisitDate(int idToUpdate)
        {
            Contact contact = Contact.GetContactById(idToUpdate);
            if (contact != null)
            {
                contact.VisitDate = DateTime.Now;

                // Submitted before SaveLog, because SaveLog reads the Id and does not submit the
                // contact itself.
                Factory<calviNoDataContext>.SubmitChanges();

                contact.SaveLog();
            }
        }

        /// <summary>
        /// Counts the site's activities per type since a start date chosen by period, returning for
        /// each type its number of New-status activities and its total.
        /// </summary>
        public static System.Collections.IList GetContactsActivitiesSummary(String period, String assignedContacts, int siteId)
        {
            DateTime startDate = DateTime.MinValue;

            switch (period)
            {
                case "all":
                    // SqlDateTime.MinValue is the earliest value an SQL Server datetime column
                    // accepts, so every stored activity is included.
                    startDate = (DateTime)System.Data.SqlTypes.SqlDateTime.MinValue;
                    break;
                case "today":
                    // Only dates are compared below, so today means every activity since midnight.
                    startDate = DateTime.Now;
                    break;
                case "week":
                    startDate = DateTime.Now.AddDays(-7);
                    break;
                case "month":
                    startDate = DateTime.Now.AddMonths(-1);
                    break;
                case "year":
                    startDate = DateTime.Now.AddYears(-1);
                    break;
                default:
                    // Any other period is read as a signed month offset, so -3 starts three months
                    // back. Non-numeric text throws FormatException, and a positive number puts
                    // the start in the future.
                    startDate = DateTime.Now.AddMonths(Int32.Parse(period));
                    break;
            }

            // Compares only the date part of both sides. assignedContacts picks the contacts
            // through GetEntities before the site test.
            var result2 = from c in Factory<calviNoDataContext>.GetEntities<Contact>(null, assignedContacts)
                          from ca in c.ContactActivities
                          where ca.ActivityDate.Date >= startDate.Date 
                              && ca.Contact.SiteId.Equals(siteId)
                          group ca by ca.ActivityType into activityGroup
                          select new { 
                              ActivityType = activityGroup.Key,
                              Count = activityGroup.Count(a => a.Status.Equals(ActivityStatus.New)),
                              CountTotal = activityGroup.Count()
                          };
                              
            return result2.ToList();
        }

       /// <summary>
        /// Counts the contact's activities, optionally only those of the given type.
       /// </summary>
       /// <param name="contactId">The contact id.</param>
       /// <param name="activityType">Type of the activity.</param>
       /// <returns></returns>
        public static int CountContactActivitiesByType(int contactId, ContactActivityType? activityType)
        {
            Factory f = new Factory();
            var result = f.FactoryContext.ContactActivities.Where(ca => ca.ContactID.Equals(contactId));

            // A null type counts every activity of the contact.
            if (activityType.HasValue)
                result = result.Where(ca => ca.ActivityType == activityType);

            return result.Count();
        }

        /// <summary>
        /// Gets the Contacts Sent Emails.
        /// </summary>
        /// <param name="contactId">The contact id.</param>
        /// <returns></returns>
        public static int CountContactSentEmails(int contactId)
        {
            Factory f = new Factory();
            return f.FactoryContext.ContactSentEmails.Where(eml => eml.ContactId.Equals(contactId)).Count();
        }

        /// <summary>
        /// Counts the e-mails sent to the contact by agents (ContactActivityType.AgentSendEmail).
        /// </summary>
        /// <param name="contactId">The contact id.</param>
        /// <returns></returns>
        public static int CountContactSentEmailsByAgent(int contactId)
        {
            // Counts agent e-mail activities, which are kept apart from the ContactSentEmails rows
            // counted above.
            Factory f = new Factory();
            return f.FactoryContext.ContactActivities.Where(ca => ca.Contact.Id.Equals(contactId) && ca.ActivityType == ContactActivityType.AgentSendEmail).Count();
        }

        /// <summary>
        /// Counts the contacts saved listings.
        /// </summary>
        /// <param name="contactId">The contact id.</param>
        /// <returns></returns>
        public static int CountContactSavedListings(int contactId)
        {
            Factory f = new Factory();
            return f.FactoryContext.ContactSavedListings.Where(eml => eml.ContactId.Equals(contactId)).Count();
        }

        /// <summary>
        /// Counts the contacts saved searches.
        /// </summary>
        /// <param name="contactId">The contact id.</param>
        /// <returns></returns>
        public static int CountContactSavedSearches(int contactId)
        {
            Factory f = new Factory();
            return f.FactoryContext.ContactSavedSearches.Where(eml => eml.ContactId.Equals(contactId)).Count();
        }

        /// <summary>
        /// Counts the contacts saved notifications.
        /// </summary>
        /// <param name="contactId">The contact id.</param>
        /// <returns></returns>
        public static int CountContactSavedNotifications(int contactId)
        {
            // Notifications belong to saved searches, so they are matched through
            // ContactSavedSearch.ContactId.
            Factory f = new Factory();
            return f.FactoryContext.ContactNotifications.Where(cn => cn.ContactSavedSearch.ContactId.Equals(contactId)).Count();
        }

        /// <summary>
        /// Takes the ten most recent agent e-mail activities of the assigned contacts on the site,
        /// then sorts them oldest first. The query is returned without being run.
        /// </summary>
        public static IQueryable<ContactActivity> GetRecentEmails(String assignedContacts, int siteId)
        {
            Factory f = new Factory();
            var result = from c in Factory<calviNoDataContext>.GetEntities<Contact>(null, assignedContacts)
                         from ca in c.ContactActivities
                         where ca.Contact.SiteId.Equals(siteId) && ca.ActivityType == ContactActivityType.AgentSendEmail
                         select ca;

            return result.OrderByDescending(ca => ca.ActivityDate).Take(10).OrderBy(ca => ca.ActivityDate);
        }

        /// <summary>
        /// Gets the contact groups.
        /// </summary>
        /// <param name="iSiteID">The i site ID.</param>
        /// <returns></returns>
        public static System.Collections.IList GetContactGroups(int iSiteID)
        {
            Factory f = new Factory();
            // Groups the site's contacts by the free-text ContactGroup column, giving one row per
            // distinct value, with a null name when some contacts have no group. The
            // ContactGroupContacts links are not read.
            var result = f.FactoryContext.Contacts.Where(c => c.SiteId == iSiteID).GroupBy(c => c.ContactGroup).Select(q => new { Name = q.Key });

            return result.ToList();
        }

        /// <summary>
        /// Joins the names of the linked groups with a comma and a space, so groups A and B give
        /// "A, B" and no groups give an empty string.
        /// </summary>
        public string GroupsString
        {
            get
            {
                string strResult = string.Empty;
                foreach (var groupContact in ContactGroupContacts)
                {
                    if (!string.IsNullOrEmpty(strResult))
                        strResult += ", ";
                    strResult += string.Format("{0}", groupContact.ContactGroup.Name);
                }
                
                return strResult;
            }
        }

        /// <summary>
        /// Same names as a list. The EntitySet is created in the constructor, so a contact with no
        /// groups gets an empty list.
        /// </summary>
        public List<String> GroupsList
        {
            get
            {
                if (this.ContactGroupContacts != null)
                {
                    return ContactGroupContacts.Select(cg => cg.ContactGroup.Name).ToList();
                }

                return null;
            }
        }
    }
}
