/*
 * Maps a record of an email sent to one contact from a scheduled email, with static fetch, list,
 * save and delete helpers in the same pattern as the scheduled-email entity. Reads create a
 * Factory and query its FactoryContext, while Save and Delete submit through the static Factory
 * members. The CampaignScheduledEmail and Contact references each update the parent's
 * CampaignSentEmails collection and copy the parent's Id into ScheduledEmailId or ContactId.
 * Because of this, a key set directly is rejected once its reference has been loaded or assigned.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CampaignSentEmails")]
	public class CampaignSentEmail : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by every PropertyChanging raise, so the event always carries an empty property
		/// name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _ScheduledEmailId;
		
		private int _ContactId;

		private string _Subject;
		
		private string _Body;

		private EntityRef<CampaignScheduledEmail> _CampaignScheduledEmail;

		private EntityRef<Contact> _Contact;

		public static CampaignSentEmail Get(int id)
		{
			var factory = new Factory();
			return factory.FactoryContext.CampaignSentEmails.FirstOrDefault(cse => cse.Id == id);
		}

		/// <summary>
		/// Returns every sent email for the contact in no defined order, and returns an empty list
		/// when there are none.
		/// </summary>
		public static List<CampaignSentEmail> List(int contactId)
		{
			var factory = new Factory();
			return factory.FactoryContext.CampaignSentEmails.Where(cse => cse.ContactId == contactId).ToList();
		}

		/// <summary>
		/// Id 0 means the row has not been inserted yet, because the database assigns the identity
		/// value and AutoSync.OnInsert copies it back on submit.
		/// </summary>
		public void Save()
		{
			var factory = new Factory();
            if (this.Id == 0)
                factory.FactoryContext.CampaignSentEmails.InsertOnSubmit(this);
            Factory.SubmitChanges();
		}

		/// <summary>
		/// Does nothing for an unknown id.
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

		public CampaignSentEmail()
		{
			this._CampaignScheduledEmail = default(EntityRef<CampaignScheduledEmail>);
			this._Contact = default(EntityRef<Contact>);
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScheduledEmailId", DbType="Int NOT NULL")]
		public int ScheduledEmailId
		{
			get
			{
				return this._ScheduledEmailId;
			}
			set
			{
				if ((this._ScheduledEmailId != value))
				{
					// Once the scheduled-email reference is loaded or assigned, the key can only
					// be changed through the CampaignScheduledEmail property, which keeps the key
					// and the parent's collection in step.
					if (this._CampaignScheduledEmail.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ScheduledEmailId = value;
					this.SendPropertyChanged("ScheduledEmailId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContactId", DbType="Int NOT NULL")]
		public int ContactId
		{
			get
			{
				return this._ContactId;
			}
			set
			{
				if ((this._ContactId != value))
				{
					// Same rule for ContactId and the Contact reference.
					if (this._Contact.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ContactId = value;
					this.SendPropertyChanged("ContactId");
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

		/// <summary>
		/// This association has no DeleteOnNull, so setting it to null only sets ScheduledEmailId
		/// to 0 and leaves the row in place.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CampaignScheduledEmail_CampaignSentEmail", Storage="_CampaignScheduledEmail", ThisKey="ScheduledEmailId", OtherKey="Id", IsForeignKey=true)]
		public CampaignScheduledEmail CampaignScheduledEmail
		{
			get
			{
				return this._CampaignScheduledEmail.Entity;
			}
			set
			{
				CampaignScheduledEmail previousValue = this._CampaignScheduledEmail.Entity;
				// Also runs when the value is unchanged but not yet loaded, so the first
				// assignment still adds this row to the parent's collection.
				if (((previousValue != value) 
							|| (this._CampaignScheduledEmail.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._CampaignScheduledEmail.Entity = null;
						// Clearing the reference before removal stops the parent's detach callback
						// from acting on a link that is still set.
						previousValue.CampaignSentEmails.Remove(this);
					}
					this._CampaignScheduledEmail.Entity = value;
					if ((value != null))
					{
						value.CampaignSentEmails.Add(this);
						this._ScheduledEmailId = value.Id;
					}
					else
					{
						this._ScheduledEmailId = default(int);
					}
					this.SendPropertyChanged("CampaignScheduledEmail");
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull means that setting Contact to null marks this row for deletion at the next
		/// submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Contact_CampaignSentEmail", Storage="_Contact", ThisKey="ContactId", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Contact Contact
		{
			get
			{
				return this._Contact.Entity;
			}
			set
			{
				Contact previousValue = this._Contact.Entity;
				if (((previousValue != value) 
							|| (this._Contact.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Contact.Entity = null;
						previousValue.CampaignSentEmails.Remove(this);
					}
					this._Contact.Entity = value;
					if ((value != null))
					{
						value.CampaignSentEmails.Add(this);
						this._ContactId = value.Id;
					}
					else
					{
						// The 0 key here is never saved, because DeleteOnNull deletes the row
						// instead.
						this._ContactId = default(int);
					}
					this.SendPropertyChanged("Contact");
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
	}
}
