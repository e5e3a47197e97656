/*
 * Maps rows of dbo.EnhancedListing to objects for LINQ to SQL and records edits to most columns
 * through the inherited action-log methods. Each logged setter first queues an entry with the old
 * and new value. It then raises PropertyChanging, stores the field, raises PropertyChanged and
 * commits that column's entry. Save later passes the Id and the queued entries to the current
 * transaction. The Listing association keeps the ListingId key and the listing's EnhancedListings
 * collection in step, and GetEnhancedListingBySiteId reuses or creates the row for one listing and
 * site.
 */
#pragma warning disable 1591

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
	using ralmeVio.DataCore;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.EnhancedListing")]
	public class EnhancedListing : ralmeVio.Log.DAO.ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		
		/// <summary>
		/// One shared instance with an empty property name is sent with every PropertyChanging
		/// event, so listeners of that event cannot tell which property is about to change; only
		/// PropertyChanged carries the name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private string _webId;
		
		private System.Nullable<bool> _showListingOnline;
		
		private int _listingId;
		
		private int _siteId;
		
		private System.Nullable<bool> _hideMLSPhotos;
		
		/// <summary>
		/// The default EntityRef starts with no loaded or assigned value, a state the Listing
		/// setter tests so that its first assignment always runs.
		/// </summary>
		private EntityRef<Listing> _listing;

		#region Extensibility Method Definitions
		private void OnCreated()
		{
		}

		private void OnIdChanging(int value)
		{
			// Runs before the field is assigned, so the Id getter still returns the old value; a
			// change from 5 to 7 queues ("Id", 5, 7, Update).
			AddActionLog("Id", Id, value, ralmeVio.Log.ActionType.Update);
		}

		private void OnIdChanged()
		{
			CommitActionLog("Id");
		}

		private void OnWebIdChanging(string value)
		{
			AddActionLog("WebId", WebId, value, ralmeVio.Log.ActionType.Update);
		}

		private void OnWebIdChanged()
		{
			CommitActionLog("WebId");
		}

		private void OnShowListingOnlineChanging(System.Nullable<bool> value)
		{
			AddActionLog("ShowListingOnline", ShowListingOnline, value, ralmeVio.Log.ActionType.Update);
		}

		private void OnShowListingOnlineChanged()
		{
			CommitActionLog("ShowListingOnline");
		}

		private void OnListingIdChanging(int value)
		{
			AddActionLog("ListingId", ListingId, value, ralmeVio.Log.ActionType.Update);
		}

		private void OnListingIdChanged()
		{
			CommitActionLog("ListingId");
		}

		private void OnSiteIdChanging(int value)
		{
			AddActionLog("SiteId", SiteId, value, ralmeVio.Log.ActionType.Update);
		}

		private void OnSiteIdChanged()
		{
			CommitActionLog("SiteId");
		}
		#endregion

		public EnhancedListing()
		{
			this._listing = default(EntityRef<Listing>);
			this.OnCreated();
		}

		/// <summary>
		/// Database-generated primary key; AutoSync.OnInsert makes LINQ to SQL read the generated
		/// value back after insert, and UpdateCheck.Never keeps it out of the optimistic
		/// concurrency check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="EnhancedListingID", Storage="_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this._id;
			}
			set
			{
				// Assigning the value already held returns early, raising no events and queuing no
				// log entry.
				if ((this._id != value))
				{
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_webId", DbType="NVarChar(100)", UpdateCheck=UpdateCheck.Never)]
		public string WebId
		{
			get
			{
				return this._webId;
			}
			set
			{
				if ((this._webId != value))
				{
					this.OnWebIdChanging(value);
					this.SendPropertyChanging();
					this._webId = value;
					this.SendPropertyChanged("WebId");
					this.OnWebIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_showListingOnline", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> ShowListingOnline
		{
			get
			{
				return this._showListingOnline;
			}
			set
			{
				// The lifted != treats null and false as different values, so going from null to
				// false is logged as a change.
				if ((this._showListingOnline != value))
				{
					this.OnShowListingOnlineChanging(value);
					this.SendPropertyChanging();
					this._showListingOnline = value;
					this.SendPropertyChanged("ShowListingOnline");
					this.OnShowListingOnlineChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ListingID", Storage="_listingId", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public int ListingId
		{
			get
			{
				return this._listingId;
			}
			set
			{
				if ((this._listingId != value))
				{
					this.OnListingIdChanging(value);
					this.SendPropertyChanging();
					this._listingId = value;
					this.SendPropertyChanged("ListingId");
					this.OnListingIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="SiteID", Storage="_siteId", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public int SiteId
		{
			get
			{
				return this._siteId;
			}
			set
			{
				if ((this._siteId != value))
				{
					this.OnSiteIdChanging(value);
					this.SendPropertyChanging();
					this._siteId = value;
					this.SendPropertyChanged("SiteId");
					this.OnSiteIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hideMLSPhotos", DbType="Bit", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<bool> HideMLSPhotos
		{
			get
			{
				return this._hideMLSPhotos;
			}
			set
			{
				if ((this._hideMLSPhotos != value))
				{
					// Unlike the other columns, this setter calls no Changing or Changed hook, so
					// it raises the property events without queuing an action-log entry.
					this.SendPropertyChanging();
					this._hideMLSPhotos = value;
					this.SendPropertyChanged("HideMLSPhotos");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Listing_EnhancedListing", Storage="_listing", ThisKey="ListingId", OtherKey="Id", IsForeignKey=true)]
		public Listing Listing
		{
			get
			{
				return this._listing.Entity;
			}
			set
			{
				Listing previousValue = this._listing.Entity;
				// The second test lets the first assignment through even when both sides are null,
				// so assigning null to a fresh object still sets the key to 0.
				if (((previousValue != value) 
							|| (this._listing.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The back-reference is cleared before this object leaves the old
						// listing's collection, so it is already detached when that collection
						// changes.
						this._listing.Entity = null;
						previousValue.EnhancedListings.Remove(this);
					}
					this._listing.Entity = value;
					if ((value != null))
					{
						value.EnhancedListings.Add(this);
						// Writes the field directly, so the key follows the new listing without
						// the ListingId setter's events or log entry; a listing with Id 12 sets
						// ListingId to 12.
						this._listingId = value.Id;
					}
					else
					{
						this._listingId = default(int);
					}
					this.SendPropertyChanged("Listing");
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

		internal void Save()
		{
			// The current Id goes to the base class before the queued entries are handed over; for
			// a row not yet inserted, Id is still 0 unless set by hand.
			SetObjectId(Id);
			AddLogsToCurrentTransaction();
		}

		public static EnhancedListing GetEnhancedListingBySiteId(Listing l, int siteId)
		{
			// Matches rows in the listing's EnhancedListings by site and by this listing's Id;
			// Take(1) stops SingleOrDefault from throwing when several match, so the first match
			// or null comes back.
			EnhancedListing existing = l.EnhancedListings.Where(el => el._siteId.Equals(siteId) && el.ListingId.Equals(l.Id)).Take(1).SingleOrDefault();

			// In the initializer Listing is set first, which adds the new row to
			// l.EnhancedListings and copies l.Id into ListingId; setting SiteId afterwards queues
			// a log entry.
			return existing != null ? existing : new EnhancedListing { Listing = l, SiteId = siteId };
		}
	}
}
#pragma warning restore 1591
