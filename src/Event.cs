/*
 * Maps one row of dbo.Events: a typed event with optional start and end dates, priority and
 * description, and two optional links to ContactablePerson, one as Organizer and one as Contact.
 * Scalar setters notify only on a real change. Each link is held twice, as a nullable key column
 * and as an EntityRef. The link setter keeps both in step by moving this event between the old and
 * new person's collection (Events for Organizer, Events1 for Contact) and copying the person's Id
 * into the key. Once a link is loaded or assigned, the key setter refuses direct edits.
 */
#pragma warning disable 1591

namespace ralmeVio.Data.Entities
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using ralmeVio.DataCore;

	/// <summary>
	/// An open house, broker open house or temporary off-market period, by Type.
	/// </summary>
	[Table(Name="dbo.Events")]
	public class Event : INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;

		/// <summary>
		/// The Type is stored as an Int column, so the enum is written and read as its integer
		/// value.
		/// </summary>
		private EventType _Type;

		private System.Nullable<System.DateTime> _StartDate;

		private System.Nullable<System.DateTime> _EndDate;

		private System.Nullable<int> _Priority;

		private string _Description;

		private System.Nullable<int> _OrganizerID;

		private System.Nullable<int> _ContactID;

		private EntityRef<ContactablePerson> _Organizer;

		private EntityRef<ContactablePerson> _Contact;

		/// <summary>
		/// A default EntityRef has nothing loaded or assigned, so the key setters accept direct
		/// writes until a link entity is set or loaded.
		/// </summary>
		public Event()
		{
			this._Organizer = default(EntityRef<ContactablePerson>);
			this._Contact = default(EntityRef<ContactablePerson>);
		}

		[Column(Storage="_Id", DbType="Int NOT NULL IDENTITY", AutoSync=AutoSync.OnInsert, IsPrimaryKey=true, IsDbGenerated=true)]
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

		[Column(Storage="_Type", DbType="Int NOT NULL")]
		public EventType Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged("Type");
				}
			}
		}

		[Column(Storage="_StartDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> StartDate
		{
			get
			{
				return this._StartDate;
			}
			set
			{
				if ((this._StartDate != value))
				{
					this.SendPropertyChanging();
					this._StartDate = value;
					this.SendPropertyChanged("StartDate");
				}
			}
		}

		[Column(Storage="_EndDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> EndDate
		{
			get
			{
				return this._EndDate;
			}
			set
			{
				if ((this._EndDate != value))
				{
					this.SendPropertyChanging();
					this._EndDate = value;
					this.SendPropertyChanged("EndDate");
				}
			}
		}

		[Column(Storage="_Priority", DbType="Int")]
		public System.Nullable<int> Priority
		{
			get
			{
				return this._Priority;
			}
			set
			{
				if ((this._Priority != value))
				{
					this.SendPropertyChanging();
					this._Priority = value;
					this.SendPropertyChanged("Priority");
				}
			}
		}

		[Column(Storage="_Description", DbType="NVarChar(MAX)")]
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

		[Column(Storage="_OrganizerID", DbType="Int")]
		public System.Nullable<int> OrganizerID
		{
			get
			{
				return this._OrganizerID;
			}
			set
			{
				if ((this._OrganizerID != value))
				{
					// Once the Organizer reference holds a value, changing only the key would
					// leave key and entity disagreeing, so this throws; change the link through
					// Organizer instead.
					if (this._Organizer.HasLoadedOrAssignedValue)
					{
						throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._OrganizerID = value;
					this.SendPropertyChanged("OrganizerID");
				}
			}
		}

		[Column(Storage="_ContactID", DbType="Int")]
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
					if (this._Contact.HasLoadedOrAssignedValue)
					{
						throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ContactID = value;
					this.SendPropertyChanged("ContactID");
				}
			}
		}

		[Association(Name="ContactablePerson_Event", Storage="_Organizer", ThisKey="OrganizerID", OtherKey="Id", IsForeignKey=true)]
		public ContactablePerson Organizer
		{
			get
			{
				return this._Organizer.Entity;
			}
			set
			{
				ContactablePerson previousValue = this._Organizer.Entity;
				// This also runs when the value equals the current one but nothing was loaded or
				// assigned yet, so even a first assignment of null marks the reference as
				// assigned.
				if (((previousValue != value) 
							|| (this._Organizer.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this event leaves the old person's
						// Events, so a callback from that collection that sets Organizer to null
						// finds nothing left to change.
						this._Organizer.Entity = null;
						previousValue.Events.Remove(this);
					}
					this._Organizer.Entity = value;
					if ((value != null))
					{
						// The event joins the new person's Events first and then copies the
						// person's Id: a person with Id 7 leaves OrganizerID at 7.
						value.Events.Add(this);
						// The Id is written to the field rather than the OrganizerID property,
						// because that property's check would throw now that the reference is
						// assigned.
						this._OrganizerID = value.Id;
					}
					else
					{
						// Clearing the link sets the key back to null, so the column is written as
						// NULL.
						this._OrganizerID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Organizer");
				}
			}
		}

		[Association(Name="ContactablePerson_Event1", Storage="_Contact", ThisKey="ContactID", OtherKey="Id", IsForeignKey=true)]
		public ContactablePerson Contact
		{
			get
			{
				return this._Contact.Entity;
			}
			set
			{
				ContactablePerson previousValue = this._Contact.Entity;
				if (((previousValue != value) 
							|| (this._Contact.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Contact.Entity = null;
						// The Contact link uses the person's Events1 collection, keeping it apart
						// from the organizer's Events.
						previousValue.Events1.Remove(this);
					}
					this._Contact.Entity = value;
					if ((value != null))
					{
						value.Events1.Add(this);
						this._ContactID = value.Id;
					}
					else
					{
						this._ContactID = default(Nullable<int>);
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
#pragma warning restore 1591
