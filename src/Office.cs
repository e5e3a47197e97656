/*
 * Maps one row of dbo.Offices to a LINQ to SQL entity that raises change notifications and records
 * column edits in an action log, and it also holds static query helpers for offices. Most column
 * setters follow one sequence: skip if the value is unchanged, give the old and new values to the
 * base log, raise PropertyChanging, write the field, raise PropertyChanged, then commit that
 * property's log entry. Child collections are EntitySets whose attach and detach callbacks set or
 * clear each child's back-reference to this office. The MlsSystem reference keeps nrdsMLSId and
 * that system's Offices list in step. The static methods query through Factory contexts for
 * lookups, filtered and paged lists, and a cached homepage rotation, and SaveOrUpdate submits
 * changes before calling Save so the logs carry the database-generated Id.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Data.Linq.SqlClient;

using ralmeVio.Data.Entities;
using ralmeVio.DataCore;
using ralmeVio.Data.DataContext;
using ralmeVio.Log.DAO;
using ralmeVio.Log;

namespace ralmeVio.Data.Entities
{
	/// <summary>
	/// Entity for dbo.Offices. ActionLogBase supplies the AddActionLog, CommitActionLog,
	/// SetObjectId and AddLogsToCurrentTransaction calls used below, and Id satisfies
	/// IIdentifier&lt;int&gt;.
	/// </summary>
	[Table(Name="dbo.Offices")]
	public class Office : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		
		/// <summary>
		/// Every instance shares this one object for every PropertyChanging raise, so no event args
		/// are allocated per change. It names no particular property, so listeners learn only that
		/// something on this office is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// The column mappings name these private fields as Storage, so LINQ to SQL writes the
		/// fields directly when it loads a row. Loading therefore never runs the setters, the log
		/// hooks or the change events; only code that assigns the properties does.
		/// </summary>
		private int id;

        private string officeLevelLabel;
		
		private string systemOfficeId;
		
		private System.Nullable<int> associationOfficeId;
		
		private string officeName;
		
		private System.Nullable<int> brokerId;
		
		private string officeCorporateName;
		
		private string nrdsOfficeType;
		
		private string nrdsBranchId;
		
		private string nrdsBranchType;
		
		private string taxId;
		
		private string corporateLicense;
		
		private string officeCounty;
		
		private string contactManager;
		
		private System.Nullable<int> nrdsMainOfficeId;
		
		private System.Nullable<int> nrdsBillingOfficeId;
		
		private System.Nullable<int> nrdsFranchiseId;
		
		private System.Nullable<int> nrdsParentCompanyId;
		
		private System.Nullable<int> nrdsAssociationId;
		
		/// <summary>
		/// Foreign key behind the MlsSystem association. The MlsSystem setter writes this field
		/// directly so that the key always matches the assigned system.
		/// </summary>
		private System.Nullable<int> nrdsMLSId;
		
		private System.Nullable<System.DateTime> nrdsJoinedDate;
		
		private System.Nullable<System.DateTime> nrdsStatusDate;
		
		private string nrdsStatusCode;
		
		private System.Nullable<int> nrdsSalesPersonCount;
		
		private System.Nullable<int> nrdsPointOfEntry;
		
		private System.Nullable<System.DateTime> modificationTimestamp;
		
		private string branchMLSCode;

		private string websiteURL;

		/// <summary>
		/// Key matched against Media.Id by the Media association. Its setter refuses any change
		/// once _Media has been loaded or assigned.
		/// </summary>
		private System.Nullable<int> mediaId;

		private System.Nullable<bool> hasSite;

        /// <summary>
        /// The constructor creates each EntitySet with this office's attach and detach callbacks.
        /// LINQ to SQL fills each set lazily from the association mapped on its property.
        /// </summary>
        private EntitySet<Team> teams;
				
		/// <summary>
		/// The four listing sets each gather listings that point at this office through a different
		/// column (EntryOfficeId, ListingOfficeId, OtherOfficeId, SellingOfficeId), so one Listing
		/// can appear in several of them at once.
		/// </summary>
		private EntitySet<Listing> entryOfficeListings;
		
		private EntitySet<Listing> officeListings;
		
		private EntitySet<Listing> otherOfficeListings;
		
		private EntitySet<Listing> sellingOfficeListings;
		
		private EntitySet<OfficeAddress> officeAddresses;
		
		private EntitySet<OfficeEmails> officeEmails;
		
		private EntitySet<OfficePhones> officePhones;
		
		private EntitySet<Member> members;

        private EntitySet<ListingContact> listingContacts;
		
		/// <summary>
		/// These start as default(EntityRef&lt;T&gt;), with nothing loaded or assigned. The MediaId
		/// and NRDSMLSId setters test exactly that state before allowing a key change.
		/// </summary>
		private EntityRef<Media> _Media;
		
		private EntityRef<MlsSystem> _MlsSystem;
		
		#region Extensibility Method Definitions
		/// <summary>
		/// Runs last in the constructor, after every association is set up. Its body is empty, so
		/// construction does no further work.
		/// </summary>
		private void OnCreated()
		{
		}

		/// <summary>
		/// Each *Changing hook in this region runs before its field is written, so the getter still
		/// returns the old value and the base log receives both values as an Update. For example,
		/// changing OfficeName from "A" to "B" logs "A" and "B" under "OfficeName".
		/// </summary>
		private void OnIdChanging(int value)
		{
			base.AddActionLog("Id", Id, value, ActionType.Update);
		}

		/// <summary>
		/// Each *Changed hook runs after the write and after PropertyChanged. It commits under the
		/// same property-name string that its paired *Changing hook passed to AddActionLog.
		/// </summary>
		private void OnIdChanged()
		{
			base.CommitActionLog("Id");
		}
		
		/// <summary>
		/// Same pairing as the Id hooks. Only an assignment that changes the value reaches it,
		/// because the setter skips equal values.
		/// </summary>
		private void OnOfficeLevelLabelChanging(string value)
		{
			base.AddActionLog("OfficeLevelLabel", OfficeLevelLabel, value, ActionType.Update);
		}

        private void OnOfficeLevelLabelChanged()
		{
			base.CommitActionLog("OfficeLevelLabel");
		}
        
		private void OnSystemOfficeIdChanging(string value)
		{
			base.AddActionLog("SystemOfficeId", SystemOfficeId, value, ActionType.Update);
		}

		private void OnSystemOfficeIdChanged()
		{
			base.CommitActionLog("SystemOfficeId");
		}
		
		private void OnAssociationOfficeIdChanging(System.Nullable<int> value)
		{
			base.AddActionLog("AssociationOfficeId", AssociationOfficeId, value, ActionType.Update);
		}

		private void OnAssociationOfficeIdChanged()
		{
			base.CommitActionLog("AssociationOfficeId");
		}
		
		private void OnOfficeNameChanging(string value)
		{
			base.AddActionLog("OfficeName", OfficeName, value, ActionType.Update);
		}

		private void OnOfficeNameChanged()
		{
			base.CommitActionLog("OfficeName");
		}
		
		private void OnBrokerIdChanging(System.Nullable<int> value)
		{
			base.AddActionLog("BrokerId", BrokerId, value, ActionType.Update);
		}

		private void OnBrokerIdChanged()
		{
			base.CommitActionLog("BrokerId");
		}
		
		private void OnOfficeCorporateNameChanging(string value)
		{
			base.AddActionLog("OfficeCorporateName", OfficeCorporateName, value, ActionType.Update);
		}

		private void OnOfficeCorporateNameChanged()
		{
			base.CommitActionLog("OfficeCorporateName");
		}
		
		private void OnNRDSOfficeTypeChanging(string value)
		{
			base.AddActionLog("NRDSOfficeType", NRDSOfficeType, value, ActionType.Update);
		}

		private void OnNRDSOfficeTypeChanged()
		{
			base.CommitActionLog("NRDSOfficeType");
		}
		
		private void OnNRDSBranchIdChanging(string value)
		{
			base.AddActionLog("NRDSBranchId", NRDSBranchId, value, ActionType.Update);
		}

		private void OnNRDSBranchIdChanged()
		{
			base.CommitActionLog("NRDSBranchId");
		}
		
		private void OnNRDSBranchTypeChanging(string value)
		{
			base.AddActionLog("NRDSBranchType", NRDSBranchType, value, ActionType.Update);
		}

		private void OnNRDSBranchTypeChanged()
		{
			base.CommitActionLog("NRDSBranchType");
		}
		
		private void OnTaxIdChanging(string value)
		{
			base.AddActionLog("TaxId", TaxId, value, ActionType.Update);
		}

		private void OnTaxIdChanged()
		{
			base.CommitActionLog("TaxId");
		}
		
		private void OnCorporateLicenseChanging(string value)
		{
			base.AddActionLog("CorporateLicense", CorporateLicense, value, ActionType.Update);
		}

		private void OnCorporateLicenseChanged()
		{
			base.CommitActionLog("CorporateLicense");
		}
		
		private void OnOfficeCountyChanging(string value)
		{
			base.AddActionLog("OfficeCounty", OfficeCounty, value, ActionType.Update);
		}

		private void OnOfficeCountyChanged()
		{
			base.CommitActionLog("OfficeCounty");
		}
		
		private void OnContactManagerChanging(string value)
		{
			base.AddActionLog("ContactManager", ContactManager, value, ActionType.Update);
		}

		private void OnContactManagerChanged()
		{
			base.CommitActionLog("ContactManager");
		}
		
		private void OnNRDSMainOfficeIdChanging(System.Nullable<int> value)
		{
			base.AddActionLog("NRDSMainOfficeId", NRDSMainOfficeId, value, ActionType.Update);
		}

		private void OnNRDSMainOfficeIdChanged()
		{
			base.CommitActionLog("NRDSMainOfficeId");
		}
		
		private void OnNRDSBillingOfficeIdChanging(System.Nullable<int> value)
		{
			base.AddActionLog("NRDSBillingOfficeId", NRDSBillingOfficeId, value, ActionType.Update);
		}

		private void OnNRDSBillingOfficeIdChanged()
		{
			base.CommitActionLog("NRDSBillingOfficeId");
		}
		
		private void OnNRDSFranchiseIdChanging(System.Nullable<int> value)
		{
			base.AddActionLog("NRDSFranchiseId", NRDSFranchiseId, value, ActionType.Update);
		}

		private void OnNRDSFranchiseIdChanged()
		{
			base.CommitActionLog("NRDSFranchiseId");
		}
		
		private void OnNRDSParentCompanyIdChanging(System.Nullable<int> value)
		{
			base.AddActionLog("NRDSParentCompanyId", NRDSParentCompanyId, value, ActionType.Update);
		}

		private void OnNRDSParentCompanyIdChanged()
		{
			base.CommitActionLog("NRDSParentCompanyId");
		}
		
		private void OnNRDSAssociationIdChanging(System.Nullable<int> value)
		{
			base.AddActionLog("NRDSAssociationId", NRDSAssociationId, value, ActionType.Update);
		}

		private void OnNRDSAssociationIdChanged()
		{
			base.CommitActionLog("NRDSAssociationId");
		}
		
		/// <summary>
		/// Reached only when no MlsSystem has been loaded or assigned, because the NRDSMLSId setter
		/// throws first in that case. Key changes made through the MlsSystem property write the
		/// field directly and skip this hook.
		/// </summary>
		private void OnNRDSMLSIdChanging(System.Nullable<int> value)
		{
			base.AddActionLog("NRDSMLSId", NRDSMLSId, value, ActionType.Update);
		}

		private void OnNRDSMLSIdChanged()
		{
			base.CommitActionLog("NRDSMLSId");
		}
		
		private void OnNRDSJoinedDateChanging(System.Nullable<System.DateTime> value)
		{
			base.AddActionLog("NRDSJoinedDate", NRDSJoinedDate, value, ActionType.Update);
		}

		private void OnNRDSJoinedDateChanged()
		{
			base.CommitActionLog("NRDSJoinedDate");
		}
		
		private void OnNRDSStatusDateChanging(System.Nullable<System.DateTime> value)
		{
			base.AddActionLog("NRDSStatusDate", NRDSStatusDate, value, ActionType.Update);
		}

		private void OnNRDSStatusDateChanged()
		{
			base.CommitActionLog("NRDSStatusDate");
		}
		
		private void OnNRDSStatusCodeChanging(string value)
		{
			base.AddActionLog("NRDSStatusCode", NRDSStatusCode, value, ActionType.Update);
		}

		private void OnNRDSStatusCodeChanged()
		{
			base.CommitActionLog("NRDSStatusCode");
		}
		
		private void OnNRDSSalesPersonCountChanging(System.Nullable<int> value)
		{
			base.AddActionLog("NRDSSalesPersonCount", NRDSSalesPersonCount, value, ActionType.Update);
		}

		private void OnNRDSSalesPersonCountChanged()
		{
			base.CommitActionLog("NRDSSalesPersonCount");
		}
		
		private void OnNRDSPointOfEntryChanging(System.Nullable<int> value)
		{
			base.AddActionLog("NRDSPointOfEntry", NRDSPointOfEntry, value, ActionType.Update);
		}

		private void OnNRDSPointOfEntryChanged()
		{
			base.CommitActionLog("NRDSPointOfEntry");
		}
		
		/// <summary>
		/// ModificationTimestamp is logged like any other column. Because loading writes the field
		/// directly, only an explicit assignment produces an entry here.
		/// </summary>
		private void OnModificationTimestampChanging(System.Nullable<System.DateTime> value)
		{
			base.AddActionLog("ModificationTimestamp", ModificationTimestamp, value, ActionType.Update);
		}

		private void OnModificationTimestampChanged()
		{
			base.CommitActionLog("ModificationTimestamp");
		}
		
		private void OnBranchMLSCodeChanging(string value)
		{
			base.AddActionLog("BranchMLSCode", BranchMLSCode, value, ActionType.Update);
		}

		private void OnBranchMLSCodeChanged()
		{
			base.CommitActionLog("BranchMLSCode");
		}
		
		/// <summary>
		/// Like the NRDSMLSId hook, this is reached only while _Media is neither loaded nor
		/// assigned.
		/// </summary>
		private void OnMediaIdChanging(System.Nullable<int> value)
		{
			base.AddActionLog("MediaId", MediaId, value, ActionType.Update);
		}

		private void OnMediaIdChanged()
		{
			base.CommitActionLog("MediaId");
		}

		#endregion
		
		/// <summary>
		/// Wires each child set to this office's attach and detach callbacks, so adding a child to
		/// a set points that child's back-reference at this office, and removing it clears the
		/// reference.
		/// </summary>
		public Office()
		{
            this.teams = new EntitySet<Team>(new Action<Team>(this.attachteams), new Action<Team>(this.detachteams));
					
			this.entryOfficeListings = new EntitySet<Listing>(new Action<Listing>(this.attachentryOfficeListings), new Action<Listing>(this.detachentryOfficeListings));
			
			this.officeListings = new EntitySet<Listing>(new Action<Listing>(this.attachofficeListings), new Action<Listing>(this.detachofficeListings));
			
			this.otherOfficeListings = new EntitySet<Listing>(new Action<Listing>(this.attachotherOfficeListings), new Action<Listing>(this.detachotherOfficeListings));
			
			this.sellingOfficeListings = new EntitySet<Listing>(new Action<Listing>(this.attachsellingOfficeListings), new Action<Listing>(this.detachsellingOfficeListings));
			
			this.officeAddresses = new EntitySet<OfficeAddress>(new Action<OfficeAddress>(this.attachofficeAddresses), new Action<OfficeAddress>(this.detachofficeAddresses));
			
			this.officeEmails = new EntitySet<OfficeEmails>(new Action<OfficeEmails>(this.attachofficeEmails), new Action<OfficeEmails>(this.detachofficeEmails));
			
			this.officePhones = new EntitySet<OfficePhones>(new Action<OfficePhones>(this.attachofficePhones), new Action<OfficePhones>(this.detachofficePhones));
			
			this.members = new EntitySet<Member>(new Action<Member>(this.attachmembers), new Action<Member>(this.detachmembers));

            this.listingContacts = new EntitySet<ListingContact>(new Action<ListingContact>(attachlistingContacts), new Action<ListingContact>(detachlistingContacts));
			
			// Both references start empty. They load lazily when first read, or become assigned
			// once their setter runs.
			this._Media = default(EntityRef<Media>);
			
			this._MlsSystem = default(EntityRef<MlsSystem>);
			
			OnCreated();
		}
		
		/// <summary>
		/// Primary key generated by the database. AutoSync.OnInsert makes LINQ to SQL copy the new
		/// value into the id field after the insert, and UpdateCheck.Never keeps the key out of
		/// concurrency checks. SaveOrUpdate treats an Id of 0 as a new office.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="OfficeID", Storage="id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this.id;
			}
			set
			{
				// An equal value returns at once and produces no log entry or event. The *Changing
				// hook must run before the write, or it would log the new value as the old one.
				if ((this.id != value))
				{
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this.id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="officeLevelLabel", DbType="NVarChar(50)")]
		public string OfficeLevelLabel
		{
			get
			{
				return this.officeLevelLabel;
			}
			set
			{
				// String != compares by value, so assigning an equal string from a different
				// instance does nothing. A difference only in letter case still counts as a change
				// and is logged.
				if ((this.officeLevelLabel != value))
				{
					this.OnOfficeLevelLabelChanging(value);
					this.SendPropertyChanging();
                    this.officeLevelLabel = value;
					this.SendPropertyChanged("OfficeLevelLabel");
					this.OnOfficeLevelLabelChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="systemOfficeId", DbType="NVarChar(50)")]
		public string SystemOfficeId
		{
			get
			{
				return this.systemOfficeId;
			}
			set
			{
				if ((this.systemOfficeId != value))
				{
					this.OnSystemOfficeIdChanging(value);
					this.SendPropertyChanging();
					this.systemOfficeId = value;
					this.SendPropertyChanged("SystemOfficeId");
					this.OnSystemOfficeIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="associationOfficeId", DbType="Int")]
		public System.Nullable<int> AssociationOfficeId
		{
			get
			{
				return this.associationOfficeId;
			}
			set
			{
				// Nullable comparison counts null-to-null as no change. A move from null to 5, or
				// from 5 to null, is a change and is logged.
				if ((this.associationOfficeId != value))
				{
					this.OnAssociationOfficeIdChanging(value);
					this.SendPropertyChanging();
					this.associationOfficeId = value;
					this.SendPropertyChanged("AssociationOfficeId");
					this.OnAssociationOfficeIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="officeName", DbType="NVarChar(150)")]
		public string OfficeName
		{
			get
			{
				return this.officeName;
			}
			set
			{
				if ((this.officeName != value))
				{
					this.OnOfficeNameChanging(value);
					this.SendPropertyChanging();
					this.officeName = value;
					this.SendPropertyChanged("OfficeName");
					this.OnOfficeNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="brokerId", DbType="Int")]
		public System.Nullable<int> BrokerId
		{
			get
			{
				return this.brokerId;
			}
			set
			{
				if ((this.brokerId != value))
				{
					this.OnBrokerIdChanging(value);
					this.SendPropertyChanging();
					this.brokerId = value;
					this.SendPropertyChanged("BrokerId");
					this.OnBrokerIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="officeCorporateName", DbType="NVarChar(150)")]
		public string OfficeCorporateName
		{
			get
			{
				return this.officeCorporateName;
			}
			set
			{
				if ((this.officeCorporateName != value))
				{
					this.OnOfficeCorporateNameChanging(value);
					this.SendPropertyChanging();
					this.officeCorporateName = value;
					this.SendPropertyChanged("OfficeCorporateName");
					this.OnOfficeCorporateNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="nrdsOfficeType", DbType="NVarChar(50)")]
		public string NRDSOfficeType
		{
			get
			{
				return this.nrdsOfficeType;
			}
			set
			{
				if ((this.nrdsOfficeType != value))
				{
					this.OnNRDSOfficeTypeChanging(value);
					this.SendPropertyChanging();
					this.nrdsOfficeType = value;
					this.SendPropertyChanged("NRDSOfficeType");
					this.OnNRDSOfficeTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="nrdsBranchId", DbType="NVarChar(50)")]
		public string NRDSBranchId
		{
			get
			{
				return this.nrdsBranchId;
			}
			set
			{
				if ((this.nrdsBranchId != value))
				{
					this.OnNRDSBranchIdChanging(value);
					this.SendPropertyChanging();
					this.nrdsBranchId = value;
					this.SendPropertyChanged("NRDSBranchId");
					this.OnNRDSBranchIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="nrdsBranchType", DbType="NVarChar(50)")]
		public string NRDSBranchType
		{
			get
			{
				return this.nrdsBranchType;
			}
			set
			{
				if ((this.nrdsBranchType != value))
				{
					this.OnNRDSBranchTypeChanging(value);
					this.SendPropertyChanging();
					this.nrdsBranchType = value;
					this.SendPropertyChanged("NRDSBranchType");
					this.OnNRDSBranchTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="taxId", DbType="NVarChar(50)")]
		public string TaxId
		{
			get
			{
				return this.taxId;
			}
			set
			{
				if ((this.taxId != value))
				{
					this.OnTaxIdChanging(value);
					this.SendPropertyChanging();
					this.taxId = value;
					this.SendPropertyChanged("TaxId");
					this.OnTaxIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="corporateLicense", DbType="NVarChar(50)")]
		public string CorporateLicense
		{
			get
			{
				return this.corporateLicense;
			}
			set
			{
				if ((this.corporateLicense != value))
				{
					this.OnCorporateLicenseChanging(value);
					this.SendPropertyChanging();
					this.corporateLicense = value;
					this.SendPropertyChanged("CorporateLicense");
					this.OnCorporateLicenseChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="officeCounty", DbType="NVarChar(50)")]
		public string OfficeCounty
		{
			get
			{
				return this.officeCounty;
			}
			set
			{
				if ((this.officeCounty != value))
				{
					this.OnOfficeCountyChanging(value);
					this.SendPropertyChanging();
					this.officeCounty = value;
					this.SendPropertyChanged("OfficeCounty");
					this.OnOfficeCountyChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="contactManager", DbType="NVarChar(50)")]
		public string ContactManager
		{
			get
			{
				return this.contactManager;
			}
			set
			{
				if ((this.contactManager != value))
				{
					this.OnContactManagerChanging(value);
					this.SendPropertyChanging();
					this.contactManager = value;
					this.SendPropertyChanged("ContactManager");
					this.OnContactManagerChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="nrdsMainOfficeId", DbType="Int")]
		public System.Nullable<int> NRDSMainOfficeId
		{
			get
			{
				return this.nrdsMainOfficeId;
			}
			set
			{
				if ((this.nrdsMainOfficeId != value))
				{
					this.OnNRDSMainOfficeIdChanging(value);
					this.SendPropertyChanging();
					this.nrdsMainOfficeId = value;
					this.SendPropertyChanged("NRDSMainOfficeId");
					this.OnNRDSMainOfficeIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="nrdsBillingOfficeId", DbType="Int")]
		public System.Nullable<int> NRDSBillingOfficeId
		{
			get
			{
				return this.nrdsBillingOfficeId;
			}
			set
			{
				if ((this.nrdsBillingOfficeId != value))
				{
					this.OnNRDSBillingOfficeIdChanging(value);
					this.SendPropertyChanging();
					this.nrdsBillingOfficeId = value;
					this.SendPropertyChanged("NRDSBillingOfficeId");
					this.OnNRDSBillingOfficeIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="nrdsFranchiseId", DbType="Int")]
		public System.Nullable<int> NRDSFranchiseId
		{
			get
			{
				return this.nrdsFranchiseId;
			}
			set
			{
				if ((this.nrdsFranchiseId != value))
				{
					this.OnNRDSFranchiseIdChanging(value);
					this.SendPropertyChanging();
					this.nrdsFranchiseId = value;
					this.SendPropertyChanged("NRDSFranchiseId");
					this.OnNRDSFranchiseIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="nrdsParentCompanyId", DbType="Int")]
		public System.Nullable<int> NRDSParentCompanyId
		{
			get
			{
				return this.nrdsParentCompanyId;
			}
			set
			{
				if ((this.nrdsParentCompanyId != value))
				{
					this.OnNRDSParentCompanyIdChanging(value);
					this.SendPropertyChanging();
					this.nrdsParentCompanyId = value;
					this.SendPropertyChanged("NRDSParentCompanyId");
					this.OnNRDSParentCompanyIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="nrdsAssociationId", DbType="Int")]
		public System.Nullable<int> NRDSAssociationId
		{
			get
			{
				return this.nrdsAssociationId;
			}
			set
			{
				if ((this.nrdsAssociationId != value))
				{
					this.OnNRDSAssociationIdChanging(value);
					this.SendPropertyChanging();
					this.nrdsAssociationId = value;
					this.SendPropertyChanged("NRDSAssociationId");
					this.OnNRDSAssociationIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="nrdsMLSId", DbType="Int")]
		public System.Nullable<int> NRDSMLSId
		{
			get
			{
				return this.nrdsMLSId;
			}
			set
			{
				if ((this.nrdsMLSId != value))
				{
					// Once MlsSystem has been loaded or assigned, the key can change only through
					// the MlsSystem property. A direct write throws
					// ForeignKeyReferenceAlreadyHasValueException before anything is logged or
					// raised.
					if (this._MlsSystem.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnNRDSMLSIdChanging(value);
					this.SendPropertyChanging();
					this.nrdsMLSId = value;
					this.SendPropertyChanged("NRDSMLSId");
					this.OnNRDSMLSIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="nrdsJoinedDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> NRDSJoinedDate
		{
			get
			{
				return this.nrdsJoinedDate;
			}
			set
			{
				if ((this.nrdsJoinedDate != value))
				{
					this.OnNRDSJoinedDateChanging(value);
					this.SendPropertyChanging();
					this.nrdsJoinedDate = value;
					this.SendPropertyChanged("NRDSJoinedDate");
					this.OnNRDSJoinedDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="nrdsStatusDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> NRDSStatusDate
		{
			get
			{
				return this.nrdsStatusDate;
			}
			set
			{
				if ((this.nrdsStatusDate != value))
				{
					this.OnNRDSStatusDateChanging(value);
					this.SendPropertyChanging();
					this.nrdsStatusDate = value;
					this.SendPropertyChanged("NRDSStatusDate");
					this.OnNRDSStatusDateChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="nrdsStatusCode", DbType="NVarChar(50)")]
		public string NRDSStatusCode
		{
			get
			{
				return this.nrdsStatusCode;
			}
			set
			{
				if ((this.nrdsStatusCode != value))
				{
					this.OnNRDSStatusCodeChanging(value);
					this.SendPropertyChanging();
					this.nrdsStatusCode = value;
					this.SendPropertyChanged("NRDSStatusCode");
					this.OnNRDSStatusCodeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="nrdsSalesPersonCount", DbType="Int")]
		public System.Nullable<int> NRDSSalesPersonCount
		{
			get
			{
				return this.nrdsSalesPersonCount;
			}
			set
			{
				if ((this.nrdsSalesPersonCount != value))
				{
					this.OnNRDSSalesPersonCountChanging(value);
					this.SendPropertyChanging();
					this.nrdsSalesPersonCount = value;
					this.SendPropertyChanged("NRDSSalesPersonCount");
					this.OnNRDSSalesPersonCountChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="nrdsPointOfEntry", DbType="Int")]
		public System.Nullable<int> NRDSPointOfEntry
		{
			get
			{
				return this.nrdsPointOfEntry;
			}
			set
			{
				if ((this.nrdsPointOfEntry != value))
				{
					this.OnNRDSPointOfEntryChanging(value);
					this.SendPropertyChanging();
					this.nrdsPointOfEntry = value;
					this.SendPropertyChanged("NRDSPointOfEntry");
					this.OnNRDSPointOfEntryChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="modificationTimestamp", DbType="DateTime")]
		public System.Nullable<System.DateTime> ModificationTimestamp
		{
			get
			{
				return this.modificationTimestamp;
			}
			set
			{
				if ((this.modificationTimestamp != value))
				{
					this.OnModificationTimestampChanging(value);
					this.SendPropertyChanging();
					this.modificationTimestamp = value;
					this.SendPropertyChanged("ModificationTimestamp");
					this.OnModificationTimestampChanged();
				}
			}
		}
		
		/// <summary>
		/// Declared as NVarchar(15) in the mapping. GetByBranchMLSCode looks offices up by this
		/// column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="branchMLSCode", DbType="NVarchar(15)")]
		public string BranchMLSCode
		{
			get
			{
				return this.branchMLSCode;
			}
			set
			{
				if ((this.branchMLSCode != value))
				{
					this.OnBranchMLSCodeChanging(value);
					this.SendPropertyChanging();
					this.branchMLSCode = value;
					this.SendPropertyChanged("BranchMLSCode");
					this.OnBranchMLSCodeChanged();
				}
			}
		}

		/// <summary>
		/// This setter has no log hooks. A change raises both events but leaves no action log
		/// entry.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "websiteURL", DbType = "NVarchar(128)")]
        public string WebsiteURL
        {
            get
            {
                return this.websiteURL;
            }
            set
            {
                if ((this.websiteURL != value))
                {
                    this.SendPropertyChanging();
                    this.websiteURL = value;
                    this.SendPropertyChanged("WebsiteURL");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "mediaId", DbType = "Int")]
		public System.Nullable<int> MediaId
		{
			get
			{
				return this.mediaId;
			}
			set
			{
				if ((this.mediaId != value))
				{
					// Same guard as NRDSMLSId. After Media is loaded or assigned, this key column
					// can no longer be written through the property.
					if (this._Media.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnMediaIdChanging(value);
					this.SendPropertyChanging();
					this.mediaId = value;
					this.SendPropertyChanged("MediaId");
					this.OnMediaIdChanged();
				}
			}
		}

        /// <summary>
        /// Like WebsiteURL, this property raises events without writing to the action log.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "hasSite", DbType = "Bit")]
        public System.Nullable<bool> HasSite
        {
            get
            {
                return this.hasSite;
            }
            set
            {
                if ((this.hasSite != value))
                {
                    this.SendPropertyChanging();
                    this.hasSite = value;
                    this.SendPropertyChanged("HasSite");
                }
            }
        }

		/// <summary>
		/// Joins this office's Id to Team.OfficeId. The setter calls Assign, which replaces the
		/// set's contents rather than the set object, so the attach and detach callbacks run for
		/// the teams that are added and removed.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Office_Team", Storage="teams", ThisKey="Id", OtherKey="OfficeId")]
        public EntitySet<Team> Teams
		{
			get
			{
				return this.teams;
			}
			set
			{
                this.teams.Assign(value);
			}
		}
		
		/// <summary>
		/// Listings whose EntryOfficeId equals this Id. The attach callback sets
		/// Listing.EntryOffice.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Office_Listing", Storage="entryOfficeListings", ThisKey="Id", OtherKey="EntryOfficeId")]
		public EntitySet<Listing> EntryOfficeListings
		{
			get
			{
				return this.entryOfficeListings;
			}
			set
			{
				this.entryOfficeListings.Assign(value);
			}
		}
		
		/// <summary>
		/// Listings whose ListingOfficeId equals this Id. The attach callback sets Listing.Office.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Office_Listing1", Storage="officeListings", ThisKey="Id", OtherKey="ListingOfficeId")]
		public EntitySet<Listing> OfficeListings
		{
			get
			{
				return this.officeListings;
			}
			set
			{
				this.officeListings.Assign(value);
			}
		}
		
		/// <summary>
		/// Listings whose OtherOfficeId equals this Id. The attach callback sets
		/// Listing.OtherOffice.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Office_Listing2", Storage="otherOfficeListings", ThisKey="Id", OtherKey="OtherOfficeId")]
		public EntitySet<Listing> OtherOfficeListings
		{
			get
			{
				return this.otherOfficeListings;
			}
			set
			{
				this.otherOfficeListings.Assign(value);
			}
		}
		
		/// <summary>
		/// Listings whose SellingOfficeId equals this Id. The attach callback sets
		/// Listing.SellingOffice.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Office_Listing3", Storage="sellingOfficeListings", ThisKey="Id", OtherKey="SellingOfficeId")]
		public EntitySet<Listing> SellingOfficeListings
		{
			get
			{
				return this.sellingOfficeListings;
			}
			set
			{
				this.sellingOfficeListings.Assign(value);
			}
		}
		
		/// <summary>
		/// GetOfficeAddressByType, DisplayAddress and the list queries read this set. The type
		/// lookup expects at most one address per AddressCategory.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Office_OfficeAddress", Storage="officeAddresses", ThisKey="Id", OtherKey="OfficeId")]
		public EntitySet<OfficeAddress> OfficeAddresses
		{
			get
			{
				return this.officeAddresses;
			}
			set
			{
				this.officeAddresses.Assign(value);
			}
		}
		
		/// <summary>
		/// Source for GetOfficeEmailByType and DisplayEmail, and for the email filters in List.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Office_OfficeEmails", Storage="officeEmails", ThisKey="Id", OtherKey="OfficeId")]
		public EntitySet<OfficeEmails> OfficeEmails
		{
			get
			{
				return this.officeEmails;
			}
			set
			{
				this.officeEmails.Assign(value);
			}
		}
		
		/// <summary>
		/// Source for GetOfficePhoneByType, DisplayPhone and DisplayFax.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Office_OfficePhones", Storage="officePhones", ThisKey="Id", OtherKey="OfficeId")]
		public EntitySet<OfficePhones> OfficePhones
		{
			get
			{
				return this.officePhones;
			}
			set
			{
				this.officePhones.Assign(value);
			}
		}
		
		/// <summary>
		/// Members whose OfficeId equals this Id. The attach and detach callbacks set or clear
		/// Member.Office.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Office_Member", Storage="members", ThisKey="Id", OtherKey="OfficeId")]
		public EntitySet<Member> Members
		{
			get
			{
				return this.members;
			}
			set
			{
				this.members.Assign(value);
			}
		}

		/// <summary>
		/// ListingContact rows keyed by OfficeId. Assign runs the attach and detach callbacks like
		/// the other sets.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Office_ListingContact", Storage="listingContacts", ThisKey="Id", OtherKey="OfficeId")]
        public EntitySet<ListingContact> ListingContacts
        {
			get
			{
                return this.listingContacts;
			}
			set
			{
                this.listingContacts.Assign(value);
			}
		}
		
		/// <summary>
		/// Foreign-key side of the association. Its ThisKey is MediaId, which is compared with
		/// Media.Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Media_Office", Storage="_Media", ThisKey="MediaId", OtherKey="Id", IsForeignKey=true)]
		public Media Media
		{
			get
			{
				return this._Media.Entity;
			}
			set
			{
				// Swaps only the referenced entity and raises the events. Unlike MlsSystem, this
				// setter neither writes mediaId nor touches any collection on Media.
				if ((this._Media.Entity != value))
				{
					this.SendPropertyChanging();
					this._Media.Entity = value;
					this.SendPropertyChanged("Media");
				}
			}
		}
		
		/// <summary>
		/// Foreign-key side of the association. Its ThisKey is NRDSMLSId, matched against
		/// MlsSystem.Id.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="MlsSystem_Office", Storage="_MlsSystem", ThisKey="NRDSMLSId", OtherKey="Id", IsForeignKey=true)]
		public MlsSystem MlsSystem
		{
			get
			{
				return this._MlsSystem.Entity;
			}
			set
			{
				MlsSystem previousValue = this._MlsSystem.Entity;
				// The second test lets the first assignment through even when the value equals the
				// current entity, for example null onto a reference that has not loaded. This
				// marks the reference as assigned and syncs the key.
				if (((previousValue != value) 
							|| (this._MlsSystem.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so any call back into this
						// setter during Remove finds no previous value and goes no further.
						this._MlsSystem.Entity = null;
						previousValue.Offices.Remove(this);
					}
					this._MlsSystem.Entity = value;
					if ((value != null))
					{
						// Adding to the new system's Offices keeps the other side of the relation
						// in step. The key is then written to the field, not the property, because
						// the NRDSMLSId setter would throw now that the reference is assigned. For
						// example, a system with Id 7 sets nrdsMLSId to 7.
						value.Offices.Add(this);
						this.nrdsMLSId = value.Id;
					}
					else
					{
						// Assigning null also clears the key. Like the non-null branch, this
						// bypasses the log hooks, so changing the system leaves no NRDSMLSId
						// entry.
						this.nrdsMLSId = default(Nullable<int>);
					}
					this.SendPropertyChanged("MlsSystem");
				}
			}
		}

        public event PropertyChangingEventHandler PropertyChanging;
		
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised before every write. LINQ to SQL change tracking listens to PropertyChanging on
        /// INotifyPropertyChanging entities so it can keep the original values before the first
        /// modification.
        /// </summary>
        protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

        /// <summary>
        /// Raised after each write, with a new args object that carries the property name.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

        /// <summary>
        /// Called by the Teams set when a team is added. It raises PropertyChanging on this office,
        /// then points the team at this office so both sides agree.
        /// </summary>
        private void attachteams(Team entity)
		{
			this.SendPropertyChanging();
			entity.Office = this;
		}

        /// <summary>
        /// Called when a team is removed from Teams, including removals done by Assign. It clears
        /// the team's Office reference.
        /// </summary>
        private void detachteams(Team entity)
		{
			this.SendPropertyChanging();
			entity.Office = null;
		}
		
		/// <summary>
		/// Same pattern for the entry-office role. Only Listing.EntryOffice is set, so the
		/// listing's other office references stay as they are.
		/// </summary>
		private void attachentryOfficeListings(Listing entity)
		{
			this.SendPropertyChanging();
			entity.EntryOffice = this;
		}
		
		private void detachentryOfficeListings(Listing entity)
		{
			this.SendPropertyChanging();
			entity.EntryOffice = null;
		}
		
		/// <summary>
		/// The ListingOfficeId role maps to Listing.Office, not to a property named after the set.
		/// </summary>
		private void attachofficeListings(Listing entity)
		{
			this.SendPropertyChanging();
			entity.Office = this;
		}
		
		private void detachofficeListings(Listing entity)
		{
			this.SendPropertyChanging();
			entity.Office = null;
		}
		
		/// <summary>
		/// Sets Listing.OtherOffice when a listing joins OtherOfficeListings.
		/// </summary>
		private void attachotherOfficeListings(Listing entity)
		{
			this.SendPropertyChanging();
			entity.OtherOffice = this;
		}
		
		private void detachotherOfficeListings(Listing entity)
		{
			this.SendPropertyChanging();
			entity.OtherOffice = null;
		}
		
		/// <summary>
		/// Sets Listing.SellingOffice when a listing joins SellingOfficeListings.
		/// </summary>
		private void attachsellingOfficeListings(Listing entity)
		{
			this.SendPropertyChanging();
			entity.SellingOffice = this;
		}
		
		private void detachsellingOfficeListings(Listing entity)
		{
			this.SendPropertyChanging();
			entity.SellingOffice = null;
		}
		
		/// <summary>
		/// The address, email, phone, member and listing-contact callbacks below follow the same
		/// pattern, each setting or clearing that child's Office.
		/// </summary>
		private void attachofficeAddresses(OfficeAddress entity)
		{
			this.SendPropertyChanging();
			entity.Office = this;
		}
		
		private void detachofficeAddresses(OfficeAddress entity)
		{
			this.SendPropertyChanging();
			entity.Office = null;
		}
		
		private void attachofficeEmails(OfficeEmails entity)
		{
			this.SendPropertyChanging();
			entity.Office = this;
		}
		
		private void detachofficeEmails(OfficeEmails entity)
		{
			this.SendPropertyChanging();
			entity.Office = null;
		}
		
		private void attachofficePhones(OfficePhones entity)
		{
			this.SendPropertyChanging();
			entity.Office = this;
		}
		
		private void detachofficePhones(OfficePhones entity)
		{
			this.SendPropertyChanging();
			entity.Office = null;
		}
		
		private void attachmembers(Member entity)
		{
			this.SendPropertyChanging();
			entity.Office = this;
		}
		
		private void detachmembers(Member entity)
		{
			this.SendPropertyChanging();
			entity.Office = null;
		}

        private void attachlistingContacts(ListingContact entity)
        {
			this.SendPropertyChanging();
            entity.Office = this;
		}

        private void detachlistingContacts(ListingContact entity)
        {
			this.SendPropertyChanging();
            entity.Office = null;
        }

        #region Data Access

        /// <summary>
        /// Tags the pending log entries with this office's Id, then queues them on the current
        /// transaction. It must run after the insert has been submitted, or a new office would be
        /// logged under Id 0.
        /// </summary>
        internal void Save()
        {
            base.SetObjectId(this.Id);
            AddLogsToCurrentTransaction();
        }

        /// <summary>
        /// Lookup through the generic factory, matching the argument against the BranchMLSCode
        /// column.
        /// </summary>
        public static Office GetByBranchMLSCode(string BranchMLSId)
        {
            return ralmeVio.DataCore.Factory<calviNoDataContext>.GetByProperty<Office>("BranchMLSCode", BranchMLSId);
        }

        /// <summary>
        /// Equals inside the query is translated to a SQL equality test. FirstOrDefault returns
        /// null when no row matches. No ordering is applied, so when several rows match, the one
        /// returned is whichever the database yields first.
        /// </summary>
        public static Office GetByNRDSBranchId(string NRDSBranchId)
        {
            Factory factory = new Factory();
            return (from o in factory.FactoryContext.Offices
                    where o.NRDSBranchId.Equals(NRDSBranchId)
                    select o).FirstOrDefault();
        }

        /// <summary>
        /// Lookup by primary key through the same generic property lookup.
        /// </summary>
        public static Office GetByOfficeId(int officeId)
        {
            return ralmeVio.DataCore.Factory<calviNoDataContext>.GetByProperty<Office>("Id", officeId);
        }

        /// <summary>
        /// AddCriteriaTree turns searchExpression into a filter on the Offices table. The whole
        /// result is loaded into a list.
        /// </summary>
        public static List<Office> GetOffices(string searchExpression)
        {
            Factory factory = new Factory();
            var Offices = factory.FactoryContext.Offices.AddCriteriaTree<Office>(searchExpression).ToList();
            return Offices;
        }

        /// <summary>
        /// Returns at most one office for a homepage slot. The office list for the site is built
        /// once through the cache, and each call picks the entry with the lowest Count other than
        /// exclude, then increments that entry's Count. If the cache hands back the same list
        /// instance each time, repeated calls therefore rotate through the offices.
        /// </summary>
        public static System.Collections.IList GetHomepageOffices(string searchExpression, int siteId, int exclude)
        {
            List<DisplayOffice> retVal;
            CacheUtil cacheUtil = new CacheUtil();
            // The key holds only siteId, so calls with the same siteId share one cached list
            // whatever searchExpression they pass. The expression is used only when the list is
            // first built.
            var key = string.Format("GetHomepageOffices:{0}", siteId);
            retVal = cacheUtil.GetFromCache<List<DisplayOffice>>(key, () =>
            {
                Factory factory = new Factory();
                var Offices = factory.FactoryContext.Offices.AddCriteriaTree<Office>(searchExpression);
                // The projection runs in SQL. FullAddress comes from the context's FullAddress
                // function applied to the AddressId of the office's physical address, and Count
                // starts at 0 for every office.
                retVal = (from o in Offices
                          select new DisplayOffice()
                          {
                              OfficeName = o.OfficeName,
                              OfficeId = o.Id,
                              FullAddress = factory.FactoryContext.FullAddress(o.OfficeAddresses.Where(oe => oe.Address.AddressCategory.Equals(AddressType.Physical)).SingleOrDefault().AddressId),

                              Count = 0
                          }).ToList();
                return retVal;
            });
            // OrderBy is stable, so ties keep list order. For example, counts [1, 0, 0] with
            // exclude equal to the second office's Id return the third office. An empty list, or
            // one holding only the excluded office, returns an empty result.
            var result = retVal.Where(displayOffice => displayOffice.OfficeId != exclude).OrderBy(displayOffice => displayOffice.Count).Take(1).ToList();
            // The increment changes the DisplayOffice object that the cached list also holds. The
            // element type is private, which is why the method returns a non-generic IList.
            result.ForEach(item => item.Count++);
            return result;
        }

        /// <summary>
        /// Same as the one-argument GetOffices, with the sort list applied through AddOrder before
        /// the query runs.
        /// </summary>
        public static List<Office> GetOffices(string searchExpression, List<OrderByStruct> orderBy)
        {
            Factory factory = new Factory();
            var Offices = factory.FactoryContext.Offices.AddCriteriaTree<Office>(searchExpression).AddOrder(orderBy).ToList();
            return Offices;
        }

        /// <summary>
        /// Each row pairs the office with its first physical address, its emails and its phones.
        /// Count runs as its own query before ToList runs the main one; the filter on Id yields at
        /// most one row.
        /// </summary>
        public static CustomDataSource GetOfficeForGenerator(int officeId)
        {
            Factory factory = new Factory();
            var Offices = factory.FactoryContext.Offices.Where(o => o.Id == officeId).Cast<Office>().Select(o => new
            {
                Office = o,
                OfficeAddress = o.OfficeAddresses.Where(oa => oa.Address.AddressCategory == AddressType.Physical).First(),
                o.OfficeEmails,
                o.OfficePhones
            });
            int count = Offices.Count();
            return new CustomDataSource(Offices.ToList(), count);
        }

        public static List<Office> List()
        {
            return ralmeVio.DataCore.Factory<calviNoDataContext>.List<Office>();
        }

        /// <summary>
        /// Builds the admin list query. It applies the criteria list, then the default expression,
        /// then the ordering, then projects each office with its physical address, emails and
        /// phones. An optional text search chosen by SearchIn follows, then paging.
        /// </summary>
        public static CustomDataSource List(List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy, int currentPage, int pageSize, string SearchFor, string SearchIn)
        {
            Factory factory = new Factory();
            // currentPage is zero-based. With pageSize 20, page 0 skips 0 rows and page 2 skips
            // 40. Max clamps a negative product to 0.
            int startingIndex = Math.Max(pageSize * currentPage, 0);
            var Offices = factory.FactoryContext.Offices.AddClause(searchCriteria).AddCriteriaTree<Office>(defaultExpression).AddOrder(orderBy).Cast<Office>().Select(o => new
            {
                Office = o,
                OfficeAddress = o.OfficeAddresses.Where(oa => oa.Address.AddressCategory == AddressType.Physical).First(),
                o.OfficeEmails,
                o.OfficePhones
            });
            // SearchIn selects the search field: "0" everything, "1" office name, "2" address
            // parts, "3" email, "4" exact Id, "5" corporate name. Any other value, null included,
            // adds no filter.
            switch (SearchIn)
            {
                case "0":
                    // An empty SearchFor leaves the query unfiltered in every case.
                    if (SearchFor != "")
                    {
                        // Matches when any address part, either name, or any email address
                        // contains the text, or when the Id written as a string equals it exactly.
                        Offices = Offices.Where(o => o.OfficeAddress.Address.StateOrProvince.Contains(SearchFor) ||
                                                     o.OfficeAddress.Address.City.Contains(SearchFor) ||
                                                     o.OfficeAddress.Address.StreetName.Contains(SearchFor) ||
                                                     o.OfficeAddress.Address.StreetNumber.Contains(SearchFor) ||
                                                     o.OfficeAddress.Address.StreetDirSuffix.Contains(SearchFor)||
                                                     o.Office.OfficeName.Contains(SearchFor) ||
                                                     o.Office.OfficeCorporateName.Contains(SearchFor) ||
                                                     o.OfficeEmails.Where(oe=>oe.Email.EmailAddres.Contains(SearchFor)).Any() || 
                                                     o.Office.Id.ToString() == SearchFor);

                    }
                    break;
                case "1":
                    if (SearchFor != "")
                    {
                        // Substring match on OfficeName.
                        Offices = Offices.Where(o => o.Office.OfficeName.Contains(SearchFor));
                    }
                    break;
                case "2":
                    if (SearchFor != "")
                    {
                        // Substring match on the physical address parts only: state, city, street
                        // name, street number and direction suffix.
                        Offices = Offices.Where(o => o.OfficeAddress.Address.StateOrProvince.Contains(SearchFor) ||
                                                     o.OfficeAddress.Address.City.Contains(SearchFor) ||
                                                     o.OfficeAddress.Address.StreetName.Contains(SearchFor) ||
                                                     o.OfficeAddress.Address.StreetNumber.Contains(SearchFor) ||
                                                     o.OfficeAddress.Address.StreetDirSuffix.Contains(SearchFor));
                    }
                    break;
                case "3":
                    if (SearchFor != "")
                    {
                        // Keeps offices with at least one email address that contains the text.
                        Offices = Offices.Where(o => o.OfficeEmails.Where(oe => oe.Email.EmailAddres.Contains(SearchFor)).Any());
                    }
                    break;
                case "4":
                    if (SearchFor != "")
                    {
                        // Whole-string comparison, so "42" matches Id 42 but "042" and "4" do not.
                        Offices = Offices.Where(o => o.Office.Id.ToString() == SearchFor) ;
                    }
                    break;
                case "5":
                    if (SearchFor != "")
                    {
                        // Substring match on OfficeCorporateName.
                        Offices = Offices.Where(o => o.Office.OfficeCorporateName.Contains(SearchFor));
                    }
                    break;
                default:
                    break;
            }
            // Counted before paging, so the CustomDataSource receives the total number of matching
            // rows for the pager along with only the current page.
            int count = Offices.Count();
            Offices = Offices.Skip(startingIndex).Take(pageSize);
            return new CustomDataSource(Offices.ToList(), count);
        }

        /// <summary>
        /// Same base query and paging as List. It has two independent filters instead of one chosen
        /// field.
        /// </summary>
        public static CustomDataSource PerformanceList(List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy, int currentPage, int pageSize, string SearchAddress, string SearchName)
        {
            Factory factory = new Factory();
            int startingIndex = Math.Max(pageSize * currentPage, 0);
            var Offices = factory.FactoryContext.Offices.AddClause(searchCriteria).AddCriteriaTree<Office>(defaultExpression).AddOrder(orderBy).Cast<Office>()
                .Select(o => new
                {
                    Office = o,
                    OfficeAddress = o.OfficeAddresses.Where(oa => oa.Address.AddressCategory == AddressType.Physical).First(),
                    o.OfficeEmails,
                    o.OfficePhones
                });
            // A null or empty SearchName skips the name filter.
            if (!String.IsNullOrEmpty(SearchName))
            {
                Offices = Offices.Where(o => o.Office.OfficeName.Contains(SearchName));
            }
            // When both filters are given they combine with AND. For example, name "North" and
            // address "Main" keep only offices whose name contains "North" and whose physical
            // address contains "Main".
            if (!String.IsNullOrEmpty(SearchAddress))
            {
                Offices = Offices.Where(o => o.OfficeAddress.Address.StateOrProvince.Contains(SearchAddress) ||
                                                o.OfficeAddress.Address.City.Contains(SearchAddress) ||
                                                o.OfficeAddress.Address.StreetName.Contains(SearchAddress) ||
                                                o.OfficeAddress.Address.StreetNumber.Contains(SearchAddress) ||
                                                o.OfficeAddress.Address.StreetDirSuffix.Contains(SearchAddress));
            }
            // Total is taken before Skip and Take, as in List.
            int count = Offices.Count();
            Offices = Offices.Skip(startingIndex).Take(pageSize);
            return new CustomDataSource(Offices.ToList(), count);
        }

        /// <summary>
        /// Returns the office's email of the given type that is shown online. When none qualifies,
        /// it returns a new, unsaved OfficeEmails built for this office with an Email of that type,
        /// so callers can read it without a null check.
        /// </summary>
        public OfficeEmails GetOfficeEmailByType(EmailType emailType)
        {
            // With no emails at all, the placeholder is built at once.
            if (OfficeEmails == null || !OfficeEmails.Any())
            {
                return new OfficeEmails
                {
                    Office = this,
                    Email = new Email
                    {
                        EmailType = emailType,
                    },
                };
            }
            // Both the type and ShowOnline must match. For example, two Office-type emails, one
            // hidden and one shown, return the shown one; if both are hidden, the placeholder is
            // returned.
            OfficeEmails officeEmail = OfficeEmails.Where(oe => oe.Email.EmailType.Equals(emailType)).FirstOrDefault(oe => oe.Email.ShowOnline==true);
            return officeEmail ?? new OfficeEmails
                                      {
                                          Office = this,
                                          Email = new Email
                                                      {
                                                          EmailType = emailType,
                                                      },
                                      };
        }

        /// <summary>
        /// Like the email lookup, it needs both the type and ShowOnline. The placeholder gets no
        /// Phone, so DisplayPhone and DisplayFax pass on whatever Phone a new OfficePhones holds.
        /// </summary>
        public OfficePhones GetOfficePhoneByType(PhoneType phoneType)
        {
            OfficePhones officePhone = OfficePhones.Where(oe => oe.Phone.PhoneType.Equals(phoneType)).FirstOrDefault(op => op.Phone.ShowOnline==true);
            return officePhone ?? new OfficePhones
            {
                Office = this,
            };
        }

        /// <summary>
        /// Reads the Address of the physical office address, or of the placeholder when there is
        /// none.
        /// </summary>
        public Address DisplayAddress
        {
            get
            {
                return GetOfficeAddressByType(AddressType.Physical).Address;
            }
        }

        /// <summary>
        /// Phone of the first shown-online Voice entry.
        /// </summary>
        public Phone DisplayPhone
        {
            get
            {
                return GetOfficePhoneByType(PhoneType.Voice).Phone;
            }
        }

        /// <summary>
        /// Phone of the first shown-online Fax entry.
        /// </summary>
        public Phone DisplayFax
        {
            get
            {
                return GetOfficePhoneByType(PhoneType.Fax).Phone;
            }
        }

        /// <summary>
        /// Email of the first shown-online entry of type Office, or the placeholder's new Email.
        /// </summary>
        public Email DisplayEmail
        {
            get
            {
                return GetOfficeEmailByType(EmailType.Office).Email;
            }
        }

        /// <summary>
        /// SingleOrDefault throws InvalidOperationException when the office has two addresses of
        /// the same category. No match returns a new OfficeAddress for this office.
        /// </summary>
        public OfficeAddress GetOfficeAddressByType(AddressType addressType)
        {
            OfficeAddress officeAddress = OfficeAddresses.Where(oe => oe.Address.AddressCategory.Equals(addressType)).SingleOrDefault();
            return officeAddress ?? new OfficeAddress
            {
                Office = this,
            };
        }

        /// <summary>
        /// Inserts a new office or submits changes to an existing one, then writes its action logs.
        /// </summary>
        public static void SaveOrUpdate(Office office)
        {
            Factory factory = new Factory();
            // An Id of 0 means the row was never inserted. An office that came from the database
            // already has a generated Id and is only submitted.
            if (office.Id == 0)
            {
                factory.FactoryContext.Offices.InsertOnSubmit(office);
            }
            // Submitting makes the database assign the Id, which AutoSync copies back into the
            // office before Save uses it.
            ralmeVio.DataCore.Factory<calviNoDataContext>.SubmitChanges();
            office.Save();
        }

        /// <summary>
        /// Private projection for GetHomepageOffices. Count is a per-entry counter used only to
        /// choose the least-shown office.
        /// </summary>
        private class DisplayOffice
        {
            public string OfficeName { get; set; }

            public int OfficeId { get; set; }

            public string FullAddress { get; set; }

            public int Count { get; set; }
        }

        #endregion
    }
}
