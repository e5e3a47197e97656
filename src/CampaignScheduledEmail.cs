/*
 * Maps the scheduled-email rows of a campaign for LINQ to SQL and adds static helpers to fetch,
 * list, save and delete them. Reads go through a fresh Factory's FactoryContext, while writes go
 * through the static Factory.SubmitChanges and Factory.Remove. Each mapped setter raises
 * PropertyChanging before it writes and PropertyChanged after it writes, so the change tracker
 * sees every edit. The Campaign, CampaignEmail and CampaignSentEmails associations keep both ends
 * in step: setting a parent adds or removes this row in the parent's collection and copies the
 * parent's key into the matching foreign-key field.
 */
namespace ralmeVio.Data.Entities
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CampaignScheduledEmails")]
	public class CampaignScheduledEmail : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One args instance is shared by every PropertyChanging raise, so listeners always receive
		/// an empty property name and cannot tell which member is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _CampaignId;
		
		private System.Nullable<int> _EmailId;
		
		private string _Subject;
		
		private string _Body;
		
		private System.DateTime _Date;
		
		private bool _Sent;

		private EntitySet<CampaignSentEmail> _CampaignSentEmails;

		private EntityRef<CampaignEmail> _CampaignEmail;

		private EntityRef<Campaign> _Campaign;

		/// <summary>
		/// Returns null when no row has the given id.
		/// </summary>
		public static CampaignScheduledEmail Get(int id)
		{
			var factory = new Factory();
			return factory.FactoryContext.CampaignScheduledEmails.FirstOrDefault(cse => cse.Id == id);
		}

		/// <summary>
		/// Returns the rows for one campaign, earliest Date first. A null campaignId returns an
		/// empty list, because CampaignId is a NOT NULL column and SQL equality with NULL is never
		/// true.
		/// </summary>
		public static List<CampaignScheduledEmail> List(int? campaignId)
		{
			var factory = new Factory();
			return factory.FactoryContext.CampaignScheduledEmails.Where(cse => cse.CampaignId == campaignId).OrderBy(cse => cse.Date).ToList();
		}

		/// <summary>
		/// Compares only the date part, so a row due at 15:30 matches any time passed in on that
		/// same day. Only unsent rows of active campaigns are returned, and their order is not
		/// defined.
		/// </summary>
		public static List<CampaignScheduledEmail> List(DateTime day)
		{
			var factory = new Factory();
            return factory.FactoryContext.CampaignScheduledEmails.Where(cse => cse.Date.Date == day.Date && cse.Campaign.Active && !cse.Sent).ToList();
        }

		/// <summary>
		/// An Id of 0 marks a row that has not been stored yet, because the identity value is
		/// generated on insert and AutoSync.OnInsert copies it back. Rows with a nonzero Id are
		/// only submitted.
		/// </summary>
		public void Save()
		{
			var factory = new Factory();
            if (this.Id == 0)
                factory.FactoryContext.CampaignScheduledEmails.InsertOnSubmit(this);
            Factory.SubmitChanges();
		}

		/// <summary>
		/// An unknown id is ignored, and nothing is submitted.
		/// </summary>
		public static void Delete(int id)
		{
			var record = Get(id);
			if (record != null)
			{
				Factory.Remove(record);
				Factory.SubmitChanges();
			}
		}
		
		/// <summary>
		/// The attach and detach callbacks make adding a sent email to this collection also point
		/// that email back at this row.
		/// </summary>
		public CampaignScheduledEmail()
		{
			this._CampaignSentEmails = new EntitySet<CampaignSentEmail>(new Action<CampaignSentEmail>(this.attach_CampaignSentEmails), new Action<CampaignSentEmail>(this.detach_CampaignSentEmails));
			this._CampaignEmail = default(EntityRef<CampaignEmail>);
			this._Campaign = default(EntityRef<Campaign>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_CampaignId", DbType="Int NOT NULL")]
		public int CampaignId
		{
			get
			{
				return this._CampaignId;
			}
			set
			{
				// The key can only be set directly while the Campaign reference is neither loaded
				// nor assigned. After that the change must go through the Campaign property, which
				// updates the key and both collections together.
				if ((this._CampaignId != value))
				{
					if (this._Campaign.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CampaignId = value;
					this.SendPropertyChanged("CampaignId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailId", DbType="Int")]
		public System.Nullable<int> EmailId
		{
			get
			{
				return this._EmailId;
			}
			set
			{
				if ((this._EmailId != value))
				{
					// The same rule applies to EmailId and the CampaignEmail reference. EmailId is
					// nullable, so a scheduled email does not need a linked CampaignEmail.
					if (this._CampaignEmail.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._EmailId = value;
					this.SendPropertyChanged("EmailId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Subject", DbType="NVarChar(100)")]
		public string Subject
		{
			get
			{
				return this._Subject;
			}
			set
			{
				if ((this._Subject != value))
				{
					this.SendPropertyChanging();
					this._Subject = value;
					this.SendPropertyChanged("Subject");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Body", DbType="NVarChar(MAX)")]
		public string Body
		{
			get
			{
				return this._Body;
			}
			set
			{
				if ((this._Body != value))
				{
					this.SendPropertyChanging();
					this._Body = value;
					this.SendPropertyChanged("Body");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Date", DbType="DateTime NOT NULL")]
		public System.DateTime Date
		{
			get
			{
				return this._Date;
			}
			set
			{
				if ((this._Date != value))
				{
					this.SendPropertyChanging();
					this._Date = value;
					this.SendPropertyChanged("Date");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Sent", DbType="Bit NOT NULL")]
		public bool Sent
		{
			get
			{
				return this._Sent;
			}
			set
			{
				if ((this._Sent != value))
				{
					this.SendPropertyChanging();
					this._Sent = value;
					this.SendPropertyChanged("Sent");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CampaignScheduledEmail_CampaignSentEmail", Storage="_CampaignSentEmails", ThisKey="Id", OtherKey="ScheduledEmailId")]
		public EntitySet<CampaignSentEmail> CampaignSentEmails
		{
			get
			{
				return this._CampaignSentEmails;
			}
			set
			{
				// Assign replaces the whole contents, and each item added or removed passes
				// through the attach and detach callbacks.
				this._CampaignSentEmails.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CampaignEmail_CampaignScheduledEmail", Storage="_CampaignEmail", ThisKey="EmailId", OtherKey="Id", IsForeignKey=true, DeleteRule="SET NULL")]
		public CampaignEmail CampaignEmail
		{
			get
			{
				return this._CampaignEmail.Entity;
			}
			set
			{
				CampaignEmail previousValue = this._CampaignEmail.Entity;
				// The unloaded check lets an assignment go ahead even when the value equals the
				// current one, so the first assignment also registers this row in the parent's
				// collection and sets the key.
				if (((previousValue != value) 
							|| (this._CampaignEmail.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._CampaignEmail.Entity = null;
						// The old reference is cleared before removing from the old parent's
						// collection, so the removal does not find a stale link on this row.
						previousValue.CampaignScheduledEmails.Remove(this);
					}
					this._CampaignEmail.Entity = value;
					if ((value != null))
					{
						value.CampaignScheduledEmails.Add(this);
						this._EmailId = value.Id;
					}
					else
					{
						// Setting CampaignEmail to null also sets EmailId to null, which leaves
						// the row in place without an email link.
						this._EmailId = default(Nullable<int>);
					}
					this.SendPropertyChanged("CampaignEmail");
				}
			}
		}

		/// <summary>
		/// DeleteOnNull marks this row for deletion at the next submit when Campaign is set to
		/// null, so detaching a scheduled email from its campaign deletes it.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Campaign_CampaignScheduledEmail", Storage="_Campaign", ThisKey="CampaignId", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Campaign Campaign
		{
			get
			{
				return this._Campaign.Entity;
			}
			set
			{
				Campaign previousValue = this._Campaign.Entity;
				if (((previousValue != value) 
							|| (this._Campaign.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Campaign.Entity = null;
						previousValue.CampaignScheduledEmails.Remove(this);
					}
					this._Campaign.Entity = value;
					if ((value != null))
					{
						value.CampaignScheduledEmails.Add(this);
						this._CampaignId = value.Id;
					}
					else
					{
						// CampaignId falls back to 0 here, which matches no campaign. The row is
						// removed by the DeleteOnNull rule above rather than saved with that key.
						this._CampaignId = default(int);
					}
					this.SendPropertyChanged("Campaign");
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
		/// Runs when a sent email is added to CampaignSentEmails. Setting its
		/// CampaignScheduledEmail also copies this Id into its ScheduledEmailId.
		/// </summary>
		private void attach_CampaignSentEmails(CampaignSentEmail entity)
		{
			this.SendPropertyChanging();
			entity.CampaignScheduledEmail = this;
		}
		
		private void detach_CampaignSentEmails(CampaignSentEmail entity)
		{
			this.SendPropertyChanging();
			entity.CampaignScheduledEmail = null;
		}
	}
}
