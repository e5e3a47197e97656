/*
 * Maps rows of dbo.ContactSPAM through LINQ to SQL, each marking an email address or contact as
 * spam, optionally for one site, with who marked it, when, why and extra data. Each mapped setter
 * acts only when the value differs: it raises PropertyChanging with an empty name, stores the
 * value, then raises PropertyChanged with the property name. Static helpers query the ContactsSPAM
 * table through a new Factory, and writes go out through
 * Factory<calviNoDataContext>.SubmitChanges. Deletes queue the removal, then add, commit and save
 * an action log, and only then submit.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using ralmeVio.DataCore;
using ralmeVio.Log.DAO;
using ralmeVio.Data.DataContext;

namespace ralmeVio.Data.Entities
{
	[Table(Name = "dbo.ContactSPAM")]
	public class ContactSPAM: ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		/// <summary>
		/// One cached args object with an empty property name is shared by every setter, so raising
		/// PropertyChanging allocates nothing per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;

		private System.Nullable<int> _ContactID;

		private System.Nullable<int> _SiteID;

		private string _EmailAddress;

		private System.Nullable<int> _MarkedById;

		private System.Nullable<System.DateTime> _MarkedDate;

		private string _MarkedReason;

		private  string _MarkedAdditionalData;

		private System.Nullable<bool> _AllowSiteOverride;

		private EntityRef<Contact> _Contact;

		public ContactSPAM()
		{
					
			this._Contact = default(EntityRef<Contact>);
		}
		
		/// <summary>
		/// The key is generated by the database, and AutoSync.OnInsert copies it back after an
		/// insert. That is why SaveOrUpdate treats Id 0 as a row not yet stored.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ContactSpamId", Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ContactId", Storage="_ContactID", DbType="Int NULL")]
		public System.Nullable<int> ContactID
		{
			get
			{
				return this._ContactID;
			}
			set
			{
				if ((this._ContactID != value))
				{
					this.SendPropertyChanging();
					this._ContactID = value;
					this.SendPropertyChanged("ContactID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="SiteId", Storage="_SiteID", DbType="Int NULL")]
		public System.Nullable<int> SiteID
		{
			get
			{
				return this._SiteID;
			}
			set
			{
				if ((this._SiteID != value))
				{
					this.SendPropertyChanging();
					this._SiteID = value;
					this.SendPropertyChanged("SiteID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="Email", Storage="_EmailAddress", DbType="NVarChar(256) NULL")]
		public string EmailAddress
		{
			get
			{
				return this._EmailAddress;
			}
			set
			{
				if ((this._EmailAddress != value))
				{
					this.SendPropertyChanging();
					this._EmailAddress = value;
					this.SendPropertyChanged("EmailAddress");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="MarkedBy", Storage="_MarkedById", DbType="Int NULL")]
		public System.Nullable<int> MarkedById
		{
			get
			{
				return this._MarkedById;
			}
			set
			{
				if ((this._MarkedById != value))
				{
					this.SendPropertyChanging();
					this._MarkedById = value;
					this.SendPropertyChanged("MarkedById");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="MarkedOn", Storage="_MarkedDate", DbType="DateTime NULL")]
		public System.Nullable<System.DateTime> MarkedDate
		{
			get
			{
				return this._MarkedDate;
			}
			set
			{
				if ((this._MarkedDate != value))
				{
					this.SendPropertyChanging();
					this._MarkedDate = value;
					this.SendPropertyChanged("MarkedDate");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="Reason", Storage="_MarkedReason", DbType="NVarChar(256) NULL")]
		public string MarkedReason
		{
			get
			{
				return this._MarkedReason;
			}
			set
			{
				if ((this._MarkedReason != value))
				{
					this.SendPropertyChanging();
					this._MarkedReason = value;
					this.SendPropertyChanged("MarkedReason");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="AdditionalData", Storage="_MarkedAdditionalData", DbType="NVarChar(MAX) NULL")]
		public string MarkedAdditionalData
		{
			get
			{
				return this._MarkedAdditionalData;
			}
			set
			{
				if ((this._MarkedAdditionalData != value))
				{
					this.SendPropertyChanging();
					this._MarkedAdditionalData = value;
					this.SendPropertyChanged("MarkedAdditionalData");
				}
			}
		}
		
		/// <summary>
		/// No Name is given, so the column name is the member name, AllowSiteOverride.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AllowSiteOverride", DbType="bit NULL")]
		public bool? AllowSiteOverride
		{
			get
			{
				return this._AllowSiteOverride;
			}
			set 
			{
				if ((this._AllowSiteOverride != value))
				{
					this.SendPropertyChanging();
					this._AllowSiteOverride = value;
					this.SendPropertyChanged("AllowSiteOverride");
				}
			}
		}
		
		/// <summary>
		/// Rows are joined on ContactID against Contact.Id. This setter replaces only the entity
		/// held in _Contact and does not write ContactID itself.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Contact_ContactSPAM", Storage="_Contact", ThisKey="ContactID", OtherKey="Id", IsForeignKey=true)]
		public Contact Contact
		{
			get
			{
				return this._Contact.Entity;
			}
			set
			{
				if ((this._Contact.Entity != value))
				{
					this.SendPropertyChanging();
					this._Contact.Entity = value;
					this.SendPropertyChanged("Contact");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Listeners learn only that this object is about to change, not which property, because
		/// the shared empty-name args are always passed.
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

		/// <summary>
		/// Sets the log's object id to this row's Id and adds the pending logs to the current
		/// transaction. It then repeats the same step on the linked Contact when one is set. Delete
		/// calls it before submitting, so Id still holds the stored key.
		/// </summary>
		internal void SaveLog()
		{
			SetObjectId(Id);
			AddLogsToCurrentTransaction();
			if (Contact != null)
			{
				Contact.SaveLog();
			}
		}

		#region method

		/// <summary>
		/// Not public. It passes the key straight to
		/// Factory&lt;calviNoDataContext&gt;.GetEntityOrNew.
		/// </summary>
		protected static ContactSPAM GetById(int contactSpamId)
		{
			return Factory<calviNoDataContext>.GetEntityOrNew<ContactSPAM, int>(contactSpamId);
		}

		
		/// <summary>
		/// Finds the global entry for an address; because of the ?? 0, a null SiteID and a SiteID
		/// of 0 both count as global. It returns null for null or empty input. It also returns null
		/// whenever the query throws, including when SingleOrDefault meets two global rows for the
		/// same address.
		/// </summary>
		public static ContactSPAM GetByEmail(string email)
		{
			Factory dataFactory = new Factory();

			try
			{
				if (string.IsNullOrEmpty(email))
				{
					return null;
				}

				return dataFactory.FactoryContext.ContactsSPAM
										.Where(_ => _.EmailAddress == email && (_.SiteID ?? 0 )== 0)
										.SingleOrDefault();
			}
			catch (Exception)
			{
				//do nothing
				return null;
			}
		}

		/// <summary>
		/// Matches contact and site exactly, so rows with a null SiteID never match. Unlike
		/// GetByEmail, nothing is caught here, so more than one match throws.
		/// </summary>
		protected static ContactSPAM GetByContactId_SiteId(int contactId, int siteId)
		{
			Factory dataFactory = new Factory();
			return dataFactory.FactoryContext.ContactsSPAM
												.Where(_ => _.ContactID == contactId && _.SiteID == siteId)
												.SingleOrDefault();
		}

		/// <summary>
		/// Id 0 means the row is new, so it is queued for insert. For any other Id nothing is
		/// queued, and the call only submits pending changes.
		/// </summary>
		public void SaveOrUpdate()
		{
			Factory dataFactory = new Factory();

			if (this.Id == 0)
			{
				dataFactory.FactoryContext.ContactsSPAM.InsertOnSubmit(this);
			}

			Factory<calviNoDataContext>.SubmitChanges();
		}

		/// <summary>
		/// An unknown key does nothing. Otherwise the steps run in this order: queue the delete,
		/// add and commit a Delete action log, push the logs with SaveLog, then submit.
		/// </summary>
		public static void Delete(int contactSpamId)
		{
			Factory dataFactory = new Factory();
			ContactSPAM contactSPAM = dataFactory.FactoryContext.ContactsSPAM.Where(_ => _.Id == contactSpamId).SingleOrDefault();
			if (contactSPAM != null)
			{
				dataFactory.FactoryContext.ContactsSPAM.DeleteOnSubmit(contactSPAM);

				contactSPAM.AddActionLog("ContactSPAM Deleted", contactSPAM.Id, null, ralmeVio.Log.ActionType.Delete);
				contactSPAM.CommitActionLog("ContactSPAM Deleted");
				contactSPAM.SaveLog();

				Factory<calviNoDataContext>.SubmitChanges();
			}
		}

		/// <summary>
		/// Counts rows for exactly this site. CountBySite(0) therefore skips rows with a null
		/// SiteID, which GetByEmail treats as global.
		/// </summary>
		public static int CountBySite(int siteId)
		{
			Factory dataFactory = new Factory();
			return dataFactory.FactoryContext.ContactsSPAM.Where(_ => _.SiteID == siteId).Count();
		}

		/// <summary>
		/// Same steps as Delete(int), but the row is chosen by contact and site. More than one
		/// match throws from SingleOrDefault.
		/// </summary>
		public static void Delete(int contactId, int siteId)
		{
			Factory dataFactory = new Factory();
			ContactSPAM contactSPAM = dataFactory.FactoryContext.ContactsSPAM.Where(_ => _.ContactID == contactId && _.SiteID == siteId).SingleOrDefault();
			if (contactSPAM != null)
			{
				dataFactory.FactoryContext.ContactsSPAM.DeleteOnSubmit(contactSPAM);

				contactSPAM.AddActionLog("ContactSPAM Deleted", contactSPAM.Id, null, ralmeVio.Log.ActionType.Delete);
				contactSPAM.CommitActionLog("ContactSPAM Deleted");
				contactSPAM.SaveLog();

				Factory<calviNoDataContext>.SubmitChanges();
			}
		}
		#endregion
	}

}
