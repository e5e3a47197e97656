/*
 * Maps one row of dbo.ListingExceptions for LINQ to SQL. The row holds a database-generated Id and
 * the ListingId foreign key, which is tied to the Listing association. Every setter raises
 * PropertyChanging before writing its field and PropertyChanged after. The Listing setter keeps
 * both ends in step: it moves the row between the old and new listing's ListingExceptions
 * collections and copies the key. No action-log entries are written here, unlike ListingMedia and
 * Media.
 */
#pragma warning disable 1591

namespace ralmeVio.Data.Entities
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using ralmeVio.DataCore;

	[Table(Name="dbo.ListingExceptions")]
	public class ListingException : INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		/// <summary>
		/// One instance serves every setter, so PropertyChanging handlers receive an empty property
		/// name and cannot tell which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;

		private int _ListingId;

		private EntityRef<Listing> _Listing;

		public ListingException()
		{
			this._Listing = default(EntityRef<Listing>);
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
					// Once the Listing reference is loaded or assigned, the key can only move
					// through Listing. Setting ListingId directly then throws, so the key and the
					// entity cannot name different listings.
					if (this._Listing.HasLoadedOrAssignedValue)
					{
						throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ListingId = value;
					this.SendPropertyChanged("ListingId");
				}
			}
		}

		[Association(Name="Listing_ListingException", Storage="_Listing", ThisKey="ListingId", OtherKey="Id", IsForeignKey=true)]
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
						previousValue.ListingExceptions.Remove(this);
					}
					this._Listing.Entity = value;
					if ((value != null))
					{
						value.ListingExceptions.Add(this);
						// The field is written directly, because the ListingId setter would throw
						// now that the reference has a value. Assigning a listing with Id 42 makes
						// ListingId 42, and assigning null makes it 0.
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
