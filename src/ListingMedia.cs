/*
 * Maps dbo.ListingMedia for LINQ to SQL, linking one Listing to one Media with a visibility flag
 * and an optional order. Each column setter brackets its write with an action-log pair. The
 * On…Changing hook records the property, old value and new value, and the On…Changed hook commits
 * that entry. Save stamps the pending entries with this row's Id, moves them into the current
 * transaction, and then saves the linked Media. UpdateVisibility and Delete act on Factory's
 * context and end with its SubmitChanges.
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
	/// Ties a media file to a listing, with its order and whether it shows online. The table is
	/// dbo.ListingMedia: dbo.ListingMedias is a function of the data context.
	/// </summary>
	[Table(Name="dbo.ListingMedia")]
	public class ListingMedia : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<long>
	{
		/// <summary>
		/// One instance serves every setter, so PropertyChanging handlers receive an empty property
		/// name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private long _Id;

		private int _ListingId;

		private int _MediaId;

		private bool _ShowOnline;

		private System.Nullable<int> _ListingMediaOrder;

		private EntityRef<Listing> _Listing;

		private EntityRef<Media> _Media;

		#region Extensibility Method Definitions
		/// <summary>
		/// Each Changing hook runs before the field is assigned, so the getter still returns the
		/// old value. For example, turning ShowOnline from true to false records ShowOnline, true,
		/// false, and the matching Changed hook commits it afterwards.
		/// </summary>
		private void OnIdChanging(long value)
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

		private void OnMediaIdChanging(int value)
		{
			this.AddActionLog("MediaId", this.MediaId, value);
		}

		private void OnMediaIdChanged()
		{
			this.CommitActionLog("MediaId");
		}

		private void OnShowOnlineChanging(bool value)
		{
			this.AddActionLog("ShowOnline", this.ShowOnline, value);
		}

		private void OnShowOnlineChanged()
		{
			this.CommitActionLog("ShowOnline");
		}

		private void OnListingMediaOrderChanging(System.Nullable<int> value)
		{
			this.AddActionLog("ListingMediaOrder", this.ListingMediaOrder, value);
		}

		private void OnListingMediaOrderChanged()
		{
			this.CommitActionLog("ListingMediaOrder");
		}

		#endregion

		public ListingMedia()
		{
			this._Listing = default(EntityRef<Listing>);
			this._Media = default(EntityRef<Media>);
		}

		/// <summary>
		/// The BigInt identity maps to long, which is why this type implements
		/// IIdentifier&lt;long&gt; rather than IIdentifier&lt;int&gt;.
		/// </summary>
		[Column(Storage="_Id", DbType="BigInt NOT NULL IDENTITY", AutoSync=AutoSync.OnInsert, IsPrimaryKey=true, IsDbGenerated=true)]
		public long Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Every setter does nothing when the value is unchanged, so assigning the same
				// value writes no log entry and raises no event.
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
					// Once the Listing reference is loaded or assigned, ListingId can only change
					// through Listing. Setting it directly then throws.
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

		[Column(Storage="_MediaId", DbType="Int NOT NULL")]
		public int MediaId
		{
			get
			{
				return this._MediaId;
			}
			set
			{
				if ((this._MediaId != value))
				{
					if (this._Media.HasLoadedOrAssignedValue)
					{
						throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnMediaIdChanging(value);
					this.SendPropertyChanging();
					this._MediaId = value;
					this.SendPropertyChanged("MediaId");
					this.OnMediaIdChanged();
				}
			}
		}

		[Column(Storage="_ShowOnline", DbType="Bit NOT NULL")]
		public bool ShowOnline
		{
			get
			{
				return this._ShowOnline;
			}
			set
			{
				if ((this._ShowOnline != value))
				{
					this.OnShowOnlineChanging(value);
					this.SendPropertyChanging();
					this._ShowOnline = value;
					this.SendPropertyChanged("ShowOnline");
					this.OnShowOnlineChanged();
				}
			}
		}

		[Column(Storage="_ListingMediaOrder", DbType="Int")]
		public System.Nullable<int> ListingMediaOrder
		{
			get
			{
				return this._ListingMediaOrder;
			}
			set
			{
				if ((this._ListingMediaOrder != value))
				{
					this.OnListingMediaOrderChanging(value);
					this.SendPropertyChanging();
					this._ListingMediaOrder = value;
					this.SendPropertyChanged("ListingMediaOrder");
					this.OnListingMediaOrderChanged();
				}
			}
		}

		[Association(Name="Listing_ListingMedia", Storage="_Listing", ThisKey="ListingId", OtherKey="Id", IsForeignKey=true)]
		public Listing Listing
		{
			get
			{
				return this._Listing.Entity;
			}
			set
			{
				Listing previousValue = this._Listing.Entity;
				// The HasLoadedOrAssignedValue test lets the first assignment run even when the
				// value equals the unloaded null, so assigning null still marks the reference as
				// assigned.
				if (((previousValue != value) 
							|| (this._Listing.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Listing.Entity = null;
						previousValue.ListingMedias.Remove(this);
					}
					this._Listing.Entity = value;
					if ((value != null))
					{
						value.ListingMedias.Add(this);
						// Writing the field directly skips the ListingId setter, so moving the row
						// to another listing logs no ListingId entry. For example, assigning a
						// listing with Id 7 sets ListingId to 7, and null sets it to 0.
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

		/// <summary>
		/// The link is one-way: the setter touches no collection on Media. It only copies Media.Id
		/// into the key, or 0 for null, and it writes no MediaId log entry.
		/// </summary>
		[Association(Name="Media_ListingMedia", Storage="_Media", ThisKey="MediaId", OtherKey="Id", IsForeignKey=true)]
		public Media Media
		{
			get
			{
				return this._Media.Entity;
			}
			set
			{
				Media previousValue = this._Media.Entity;
				if (((previousValue != value) 
							|| (this._Media.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					this._Media.Entity = value;
					if ((value != null))
					{
						this._MediaId = value.Id;
					}
					else
					{
						this._MediaId = default(int);
					}
					this.SendPropertyChanged("Media");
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
		/// Adds this row's pending log entries to the current transaction, then those of its Media.
		/// </summary>
		internal void Save()
		{
			// For a row not yet inserted, Id is still 0 here, because the database assigns it on
			// insert.
			this.SetObjectId(this.Id);
			this.AddLogsToCurrentTransaction();
			// The linked Media's entries join the same transaction only when the reference
			// resolves to an entity.
			if (this.Media != null)
			{
				this.Media.Save();
			}
		}

		/// <summary>
		/// Shows or hides one listing media and submits; false when no such row exists.
		/// </summary>
		public static bool UpdateVisibility(bool showOnline, long listingMediaId)
		{
			// When no row has this id, false is returned and nothing is submitted.
			ListingMedia listingMedia = Factory.GetEntity<ListingMedia, long>(listingMediaId);
			if (listingMedia == null)
			{
				return false;
			}
			listingMedia.ShowOnline = showOnline;
			// Save runs before SubmitChanges so the log entries are already in the current
			// transaction. The result is SubmitChanges' own.
			listingMedia.Save();
			return Factory.SubmitChanges();
		}

		/// <summary>
		/// Deletes the row (null deletes nothing) and submits the shared context.
		/// </summary>
		public static bool Delete(ListingMedia listingMedia)
		{
			// SubmitChanges is called even when nothing was removed, so other pending changes in
			// Factory's context are submitted too. The deletion adds no log entries, since Save is
			// not called.
			Factory.Remove<ListingMedia>(listingMedia);
			return Factory.SubmitChanges();
		}
	}
}
#pragma warning restore 1591
