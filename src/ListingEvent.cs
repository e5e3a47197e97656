/*
 * Maps one row of dbo.ListingEvents tying an event to a listing, and records field changes through
 * its ActionLogBase base. The Id, ListingId and EventId setters wrap each real change with the log
 * hooks. The changing hook records the field name with its old and new value before the write, and
 * the changed hook commits that entry after it. The Listing and Event link setters write the key
 * fields directly, so changes made through them skip the log. Save then stamps the pending entries
 * with this Id and hands them to the current transaction.
 */
#pragma warning disable 1591

namespace ralmeVio.Data.Entities
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using ralmeVio.DataCore;
	using ralmeVio.Log.DAO;

	/// <summary>
	/// Ties an event to a listing.
	/// </summary>
	[Table(Name="dbo.ListingEvents")]
	public class ListingEvent : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;

		private int _ListingId;

		private int _EventId;

		private EntityRef<Listing> _Listing;

		private EntityRef<Event> _Event;

		#region Extensibility Method Definitions
		/// <summary>
		/// This reads this.Id before the field is written, which is why the setter calls it first;
		/// a call after the write would log the new value twice.
		/// </summary>
		private void OnIdChanging(int value)
		{
			this.AddActionLog("Id", this.Id, value);
		}

		private void OnIdChanged()
		{
			this.CommitActionLog("Id");
		}

		private void OnListingIdChanging(int value)
		{
			this.AddActionLog("ListingId", this.ListingId, value);
		}

		private void OnListingIdChanged()
		{
			this.CommitActionLog("ListingId");
		}

		private void OnEventIdChanging(int value)
		{
			this.AddActionLog("EventId", this.EventId, value);
		}

		private void OnEventIdChanged()
		{
			this.CommitActionLog("EventId");
		}

		#endregion

		public ListingEvent()
		{
			this._Listing = default(EntityRef<Listing>);
			this._Event = default(EntityRef<Event>);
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
					// Hook order matters: log the old value, notify, write, notify, commit. An
					// entry is committed only once the write has run.
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}

		[Column(Storage="_ListingId", DbType="Int NOT NULL")]
		public int ListingId
		{
			get
			{
				return this._ListingId;
			}
			set
			{
				if ((this._ListingId != value))
				{
					// This check comes before the log hook, so a rejected key change leaves no
					// pending entry.
					if (this._Listing.HasLoadedOrAssignedValue)
					{
						throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnListingIdChanging(value);
					this.SendPropertyChanging();
					this._ListingId = value;
					this.SendPropertyChanged("ListingId");
					this.OnListingIdChanged();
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
					if (this._Event.HasLoadedOrAssignedValue)
					{
						throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnEventIdChanging(value);
					this.SendPropertyChanging();
					this._EventId = value;
					this.SendPropertyChanged("EventId");
					this.OnEventIdChanged();
				}
			}
		}

		[Association(Name="Listing_ListingEvent", Storage="_Listing", ThisKey="ListingId", OtherKey="Id", IsForeignKey=true)]
		public Listing Listing
		{
			get
			{
				return this._Listing.Entity;
			}
			set
			{
				Listing previousValue = this._Listing.Entity;
				if (((previousValue != value) 
							|| (this._Listing.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Listing.Entity = null;
						// The reference is cleared before this row leaves the old listing's
						// ListingEvents, so a callback from that collection that nulls Listing
						// finds nothing to change.
						previousValue.ListingEvents.Remove(this);
					}
					this._Listing.Entity = value;
					if ((value != null))
					{
						value.ListingEvents.Add(this);
						// The Id is set on the field, so neither the ListingId setter's throw nor
						// its log hooks run here; a listing with Id 42 gives ListingId 42.
						this._ListingId = value.Id;
					}
					else
					{
						this._ListingId = default(int);
					}
					this.SendPropertyChanged("Listing");
				}
			}
		}

		[Association(Name="Event_ListingEvent", Storage="_Event", ThisKey="EventId", OtherKey="Id", IsForeignKey=true)]
		public Event Event
		{
			get
			{
				return this._Event.Entity;
			}
			set
			{
				Event previousValue = this._Event.Entity;
				if (((previousValue != value) 
							|| (this._Event.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The Event link is one-way: no collection on Event is updated, and removing
					// the event stores 0 in the non-nullable key.
					this._Event.Entity = value;
					if ((value != null))
					{
						this._EventId = value.Id;
					}
					else
					{
						this._EventId = default(int);
					}
					this.SendPropertyChanged("Event");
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
		/// Stamps the pending log entries with this Id and adds them to the current transaction; it
		/// submits nothing.
		/// </summary>
		internal void Save()
		{
			// Id is 0 until the insert syncs it back, so calling Save before then stamps 0 on the
			// entries.
			this.SetObjectId(this.Id);
			this.AddLogsToCurrentTransaction();
		}
	}
}
#pragma warning restore 1591
