/*
 * Maps rows of dbo.CampaignTemplateEmails to a LINQ to SQL object; each row links one
 * CampaignTemplate to one CampaignEmail and carries a Weight and a DaysLaterToSendEmail value. The
 * two foreign keys can be set directly only while their association is neither loaded nor
 * assigned. Once it is, the association properties take over: they write the key fields and keep
 * each parent's CampaignTemplateEmails collection in step. The scalar setters use the usual
 * sequence of compare, Changing hook, PropertyChanging, write, PropertyChanged and Changed hook.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.ComponentModel;

namespace ralmeVio.Data.Entities
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CampaignTemplateEmails")]
	public partial class CampaignTemplateEmail : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _TemplateId;
		
		private int _EmailId;
		
		private int _Weight;
		
		private int _DaysLaterToSendEmail;
		
		/// <summary>
		/// References to the parent rows; HasLoadedOrAssignedValue on these decides whether
		/// TemplateId and EmailId may still be set directly.
		/// </summary>
		private EntityRef<CampaignEmail> _CampaignEmail;
		
		private EntityRef<CampaignTemplate> _CampaignTemplate;
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnTemplateIdChanging(int value);
		partial void OnTemplateIdChanged();
		partial void OnEmailIdChanging(int value);
		partial void OnEmailIdChanged();
		partial void OnWeightChanging(int value);
		partial void OnWeightChanged();
		partial void OnDaysLaterToSendEmailChanging(int value);
		partial void OnDaysLaterToSendEmailChanged();
		#endregion
		
		public CampaignTemplateEmail()
		{
			// default(EntityRef) is an empty reference with nothing loaded or assigned, so both
			// key properties stay settable until an association is touched.
			this._CampaignEmail = default(EntityRef<CampaignEmail>);
			this._CampaignTemplate = default(EntityRef<CampaignTemplate>);
			OnCreated();
		}
		
		/// <summary>
		/// IDENTITY key read back after insert; it stays 0 on a new object, which Save uses to
		/// decide whether to queue an insert.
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
				if ((this._Id != value))
				{
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TemplateId", DbType="Int NOT NULL")]
		public int TemplateId
		{
			get
			{
				return this._TemplateId;
			}
			set
			{
				if ((this._TemplateId != value))
				{
					// With the CampaignTemplate reference already loaded or assigned, a new raw
					// key would point at a different row than the loaded entity, so this throws;
					// set CampaignTemplate instead.
					if (this._CampaignTemplate.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnTemplateIdChanging(value);
					this.SendPropertyChanging();
					this._TemplateId = value;
					this.SendPropertyChanged("TemplateId");
					this.OnTemplateIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailId", DbType="Int NOT NULL")]
		public int EmailId
		{
			get
			{
				return this._EmailId;
			}
			set
			{
				if ((this._EmailId != value))
				{
					// Same guard on the email side: with CampaignEmail loaded or assigned, set
					// CampaignEmail rather than EmailId.
					if (this._CampaignEmail.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnEmailIdChanging(value);
					this.SendPropertyChanging();
					this._EmailId = value;
					this.SendPropertyChanged("EmailId");
					this.OnEmailIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Weight", DbType="Int NOT NULL")]
		public int Weight
		{
			get
			{
				return this._Weight;
			}
			set
			{
				if ((this._Weight != value))
				{
					this.OnWeightChanging(value);
					this.SendPropertyChanging();
					this._Weight = value;
					this.SendPropertyChanged("Weight");
					this.OnWeightChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DaysLaterToSendEmail", DbType="Int NOT NULL")]
		public int DaysLaterToSendEmail
		{
			get
			{
				return this._DaysLaterToSendEmail;
			}
			set
			{
				if ((this._DaysLaterToSendEmail != value))
				{
					this.OnDaysLaterToSendEmailChanging(value);
					this.SendPropertyChanging();
					this._DaysLaterToSendEmail = value;
					this.SendPropertyChanged("DaysLaterToSendEmail");
					this.OnDaysLaterToSendEmailChanged();
				}
			}
		}
		
		/// <summary>
		/// DeleteOnNull makes LINQ to SQL mark this row for deletion on the next submit when the
		/// reference is set to null; DeleteRule records a cascading delete from the email to these
		/// rows.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CampaignEmail_CampaignTemplateEmail", Storage="_CampaignEmail", ThisKey="EmailId", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public CampaignEmail CampaignEmail
		{
			get
			{
				return this._CampaignEmail.Entity;
			}
			set
			{
				CampaignEmail previousValue = this._CampaignEmail.Entity;
				// Runs when the entity differs, or when nothing has been loaded or assigned yet,
				// so the first assignment is processed even if it equals the current null.
				if (((previousValue != value) 
							|| (this._CampaignEmail.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference before Remove means that a call back into this
						// setter with null during Remove finds no previous value on an assigned
						// reference, sees no change and returns.
						this._CampaignEmail.Entity = null;
						previousValue.CampaignTemplateEmails.Remove(this);
					}
					this._CampaignEmail.Entity = value;
					if ((value != null))
					{
						value.CampaignTemplateEmails.Add(this);
						// The key field is written directly, bypassing the EmailId setter, so its
						// guard does not throw and the EmailId hooks are not called.
						this._EmailId = value.Id;
					}
					else
					{
						// Clearing the parent also resets the key to 0.
						this._EmailId = default(int);
					}
					this.SendPropertyChanged("CampaignEmail");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CampaignTemplate_CampaignTemplateEmail", Storage="_CampaignTemplate", ThisKey="TemplateId", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public CampaignTemplate CampaignTemplate
		{
			get
			{
				return this._CampaignTemplate.Entity;
			}
			set
			{
				CampaignTemplate previousValue = this._CampaignTemplate.Entity;
				// Same sequence as CampaignEmail, applied to the template reference and
				// TemplateId.
				if (((previousValue != value) 
							|| (this._CampaignTemplate.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._CampaignTemplate.Entity = null;
						previousValue.CampaignTemplateEmails.Remove(this);
					}
					this._CampaignTemplate.Entity = value;
					if ((value != null))
					{
						value.CampaignTemplateEmails.Add(this);
						this._TemplateId = value.Id;
					}
					else
					{
						this._TemplateId = default(int);
					}
					this.SendPropertyChanged("CampaignTemplate");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Always sends the shared args with an empty property name.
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
	}
}
#pragma warning restore 1591
