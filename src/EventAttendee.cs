/*
 * Maps one row of dbo.EventAttendees: an event id and an optional attendee who is a
 * ContactablePerson. EventId is a plain column with no link here. The attendee is kept both as
 * AttendeeID and as an EntityRef, and the ContactablePerson setter keeps the two in step, moving
 * this row between the old and new person's EventAttendees collections.
 */
#pragma warning disable 1591

namespace ralmeVio.Data.Entities
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using ralmeVio.DataCore;

	[Table(Name="dbo.EventAttendees")]
	public class EventAttendee : INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;

		/// <summary>
		/// No association backs this key, so any int is taken and nothing ties it to a loaded
		/// event.
		/// </summary>
		private int _EventId;

		private System.Nullable<int> _AttendeeID;

		private EntityRef<ContactablePerson> _ContactablePerson;

		public EventAttendee()
		{
			this._ContactablePerson = default(EntityRef<ContactablePerson>);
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

		[Column(Storage="_EventId", DbType="Int NOT NULL")]
		public int EventId
		{
			get
			{
				return this._EventId;
			}
			set
			{
				if ((this._EventId != value))
				{
					this.SendPropertyChanging();
					this._EventId = value;
					this.SendPropertyChanged("EventId");
				}
			}
		}

		[Column(Storage="_AttendeeID", DbType="Int")]
		public System.Nullable<int> AttendeeID
		{
			get
			{
				return this._AttendeeID;
			}
			set
			{
				if ((this._AttendeeID != value))
				{
					// After the attendee reference is loaded or assigned, the key can change only
					// through ContactablePerson; a direct write throws.
					if (this._ContactablePerson.HasLoadedOrAssignedValue)
					{
						throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._AttendeeID = value;
					this.SendPropertyChanged("AttendeeID");
				}
			}
		}

		[Association(Name="ContactablePerson_EventAttendee", Storage="_ContactablePerson", ThisKey="AttendeeID", OtherKey="Id", IsForeignKey=true)]
		public ContactablePerson ContactablePerson
		{
			get
			{
				return this._ContactablePerson.Entity;
			}
			set
			{
				ContactablePerson previousValue = this._ContactablePerson.Entity;
				// This runs on a real change, or when the reference has never been loaded or
				// assigned, even if both values are null.
				if (((previousValue != value) 
							|| (this._ContactablePerson.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the row is removed from the old
						// collection, so a callback from it that sets the attendee to null sees no
						// change left to make.
						this._ContactablePerson.Entity = null;
						previousValue.EventAttendees.Remove(this);
					}
					this._ContactablePerson.Entity = value;
					if ((value != null))
					{
						value.EventAttendees.Add(this);
						// The Id is set on the field directly, because the AttendeeID setter would
						// throw now that the reference holds a value.
						this._AttendeeID = value.Id;
					}
					else
					{
						this._AttendeeID = default(Nullable<int>);
					}
					this.SendPropertyChanged("ContactablePerson");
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
