/*
 * Maps the link table that ties one autoresponder to one contact activity type, holding both the
 * foreign key and a reference to the owning autoresponder. The key and the reference are kept in
 * step. Setting the reference rewrites the key and moves the row between the old and new parents'
 * ActivityTypes sets. Once a reference is loaded or assigned, changing the key directly is
 * refused.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using ralmeVio.DataCore;
using System.Data.Common;
using System.Xml.Linq;


namespace ralmeVio.Data.Entities
{
	[Table(Name="dbo.EmailAutorespondersActivityType")]
	public class EmailAutorespondersActivityType : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int id;
		
		private System.Nullable<int> autoresponderId;
		
		/// <summary>
		/// The column is an Int, so the table stores the enum's numeric value.
		/// </summary>
		private ContactActivityType contactActivityType;
		
		private EntityRef<EmailAutoresponder> _EmailAutoresponder;
		
		public EmailAutorespondersActivityType()
		{
			this._EmailAutoresponder = default(EntityRef<EmailAutoresponder>);
		}
		
		[Column(Storage="id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this.id;
			}
			set
			{
				if ((this.id != value))
				{
					this.SendPropertyChanging();
					this.id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		[Column(Storage="autoresponderId", DbType="Int NULL")]
		public System.Nullable<int> AutoresponderId
		{
			get
			{
				return this.autoresponderId;
			}
			set
			{
				if ((this.autoresponderId != value))
				{
					// Once the reference is loaded or assigned, the key may change only through
					// EmailAutoresponder, so the two cannot disagree.
					if (this._EmailAutoresponder.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this.autoresponderId = value;
					this.SendPropertyChanged("AutoresponderId");
				}
			}
		}
		
		[Column(Storage="contactActivityType", DbType="Int NULL", CanBeNull=true)]
		public ContactActivityType ContactActivityType
		{
			get
			{
				return this.contactActivityType;
			}
			set
			{
				if ((this.contactActivityType != value))
				{
					this.SendPropertyChanging();
					this.contactActivityType = value;
					this.SendPropertyChanged("ContactActivityType");
				}
			}
		}
		
		[Association(Name="EmailAutoresponder_EmailAutorespondersActivityType", Storage="_EmailAutoresponder", ThisKey="AutoresponderId", OtherKey="Id", IsForeignKey=true)]
		public EmailAutoresponder EmailAutoresponder
		{
			get
			{
				return this._EmailAutoresponder.Entity;
			}
			set
			{
				EmailAutoresponder previousValue = this._EmailAutoresponder.Entity;
				// The second test lets the first assignment through even when it equals the
				// current value, because the reference is not yet marked loaded or assigned.
				if (((previousValue != value) 
							|| (this._EmailAutoresponder.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so the old parent's detach
						// callback, which sets this property to null, finds nothing left to
						// change.
						this._EmailAutoresponder.Entity = null;
						previousValue.ActivityTypes.Remove(this);
					}
					// The new reference is set before Add, so the attach callback assigns the same
					// value and returns without doing anything more.
					this._EmailAutoresponder.Entity = value;
					if ((value != null))
					{
						value.ActivityTypes.Add(this);
						this.autoresponderId = value.Id;
					}
					else
					{
						this.autoresponderId = default(Nullable<int>);
					}
					this.SendPropertyChanged("EmailAutoresponder");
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
