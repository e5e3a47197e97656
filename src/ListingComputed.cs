/*
 * Maps one row of dbo.ListingComputed to an object for LINQ to SQL, holding a listing key and a
 * set of text columns. Every setter compares the new value with the stored one. Only when they
 * differ does it raise PropertyChanging, store the field and raise PropertyChanged with the
 * property's name. These two events are the class's only change tracking. It has no action-log
 * base, no logging hooks and no Save method, so none of its edits are queued for logging.
 */
#pragma warning disable 1591

namespace ralmeVio.Data.Entities
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ListingComputed")]
	public class ListingComputed : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared by all instances and sent with every PropertyChanging event; its empty property
		/// name means that event never says which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private int _listingId;
		
		private string _listingMedias;
		
		private string _listingMediasUploaded;
		
		private string _defaultListingMedia;
		
		private string _defaultListingMediaUrl;
		
		private string _fullAddress;
		
		private string _fullStreetAddress;
		
		private string _listingDescription;
		
		private string _listingTitle;
		
		private string _buildingFloors;
		
		private string _virtualTours;
		
		private string _virtualTours3D;
		
		private string _listingVideo;
		
		private string _floorPlans;
		
		private string _files;
		
		private string _cityStateZipAddress;

		public ListingComputed()
		{
		}

		/// <summary>
		/// Primary key generated by the database and read back after insert through
		/// AutoSync.OnInsert; a new object holds 0 until then, and UpdateCheck.Never keeps it out
		/// of concurrency checks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ListingComputedId", Storage="_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this._id;
			}
			set
			{
				// An equal value returns early, so neither event is raised.
				if ((this._id != value))
				{
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}
		
		/// <summary>
		/// A plain int column with no association attribute in this class, so setting it neither
		/// loads nor attaches any Listing object.
		/// </summary>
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
					this.SendPropertyChanging();
					this._listingId = value;
					this.SendPropertyChanged("ListingId");
				}
			}
		}
		
		/// <summary>
		/// Every text column here is NVarChar(MAX) with UpdateCheck.Never, so none of them takes
		/// part in the optimistic concurrency check when a row is updated.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_listingMedias", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string ListingMedias
		{
			get
			{
				return this._listingMedias;
			}
			set
			{
				// String != compares by content, so assigning an equal string built elsewhere
				// raises no events, while null and the empty string count as different values.
				if ((this._listingMedias != value))
				{
					this.SendPropertyChanging();
					this._listingMedias = value;
					this.SendPropertyChanged("ListingMedias");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_listingMediasUploaded", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string ListingMediasUploaded
		{
			get
			{
				return this._listingMediasUploaded;
			}
			set
			{
				if ((this._listingMediasUploaded != value))
				{
					this.SendPropertyChanging();
					this._listingMediasUploaded = value;
					this.SendPropertyChanged("ListingMediasUploaded");
				}
			}
		}
		
		/// <summary>
		/// DefaultListingMedia and DefaultListingMediaUrl are separate columns; neither setter
		/// updates the other, so each must be assigned on its own.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_defaultListingMedia", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string DefaultListingMedia
		{
			get
			{
				return this._defaultListingMedia;
			}
			set
			{
				if ((this._defaultListingMedia != value))
				{
					this.SendPropertyChanging();
					this._defaultListingMedia = value;
					this.SendPropertyChanged("DefaultListingMedia");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_defaultListingMediaUrl", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string DefaultListingMediaUrl
		{
			get
			{
				return this._defaultListingMediaUrl;
			}
			set
			{
				if ((this._defaultListingMediaUrl != value))
				{
					this.SendPropertyChanging();
					this._defaultListingMediaUrl = value;
					this.SendPropertyChanged("DefaultListingMediaUrl");
				}
			}
		}
		
		/// <summary>
		/// No setter derives one address from another: FullAddress, FullStreetAddress and
		/// CityStateZipAddress each hold exactly what was last assigned to them.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fullAddress", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string FullAddress
		{
			get
			{
				return this._fullAddress;
			}
			set
			{
				if ((this._fullAddress != value))
				{
					this.SendPropertyChanging();
					this._fullAddress = value;
					this.SendPropertyChanged("FullAddress");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fullStreetAddress", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string FullStreetAddress
		{
			get
			{
				return this._fullStreetAddress;
			}
			set
			{
				if ((this._fullStreetAddress != value))
				{
					this.SendPropertyChanging();
					this._fullStreetAddress = value;
					this.SendPropertyChanged("FullStreetAddress");
				}
			}
		}
		
		/// <summary>
		/// NVarChar(MAX) sets no column length, and the setter stores the text as given without
		/// trimming or checking it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_listingDescription", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string ListingDescription
		{
			get
			{
				return this._listingDescription;
			}
			set
			{
				if ((this._listingDescription != value))
				{
					this.SendPropertyChanging();
					this._listingDescription = value;
					this.SendPropertyChanged("ListingDescription");
				}
			}
		}
		
		/// <summary>
		/// Stored as assigned; the title is not derived from the description or any other column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_listingTitle", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string ListingTitle
		{
			get
			{
				return this._listingTitle;
			}
			set
			{
				if ((this._listingTitle != value))
				{
					this.SendPropertyChanging();
					this._listingTitle = value;
					this.SendPropertyChanged("ListingTitle");
				}
			}
		}
		
		/// <summary>
		/// Held as text rather than a number; the setter neither parses nor validates it.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_buildingFloors", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string BuildingFloors
		{
			get
			{
				return this._buildingFloors;
			}
			set
			{
				if ((this._buildingFloors != value))
				{
					this.SendPropertyChanging();
					this._buildingFloors = value;
					this.SendPropertyChanged("BuildingFloors");
				}
			}
		}
		
		/// <summary>
		/// VirtualTours and VirtualTours3D are independent columns, and each setter raises
		/// PropertyChanged only under its own name.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_virtualTours", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string VirtualTours
		{
			get
			{
				return this._virtualTours;
			}
			set
			{
				if ((this._virtualTours != value))
				{
					this.SendPropertyChanging();
					this._virtualTours = value;
					this.SendPropertyChanged("VirtualTours");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_virtualTours3D", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string VirtualTours3D
		{
			get
			{
				return this._virtualTours3D;
			}
			set
			{
				if ((this._virtualTours3D != value))
				{
					this.SendPropertyChanging();
					this._virtualTours3D = value;
					this.SendPropertyChanged("VirtualTours3D");
				}
			}
		}
		
		/// <summary>
		/// A change here raises events for ListingVideo only; the media columns above are not
		/// touched.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_listingVideo", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string ListingVideo
		{
			get
			{
				return this._listingVideo;
			}
			set
			{
				if ((this._listingVideo != value))
				{
					this.SendPropertyChanging();
					this._listingVideo = value;
					this.SendPropertyChanged("ListingVideo");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_floorPlans", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string FloorPlans
		{
			get
			{
				return this._floorPlans;
			}
			set
			{
				if ((this._floorPlans != value))
				{
					this.SendPropertyChanging();
					this._floorPlans = value;
					this.SendPropertyChanged("FloorPlans");
				}
			}
		}
		
		/// <summary>
		/// Stored as one string column; any structure inside it is neither parsed nor checked here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_files", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string Files
		{
			get
			{
				return this._files;
			}
			set
			{
				if ((this._files != value))
				{
					this.SendPropertyChanging();
					this._files = value;
					this.SendPropertyChanged("Files");
				}
			}
		}
		
		/// <summary>
		/// Assigned separately from FullAddress, so the two can differ unless the caller keeps them
		/// in step.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cityStateZipAddress", DbType="NVarChar(MAX)", UpdateCheck=UpdateCheck.Never)]
		public string CityStateZipAddress
		{
			get
			{
				return this._cityStateZipAddress;
			}
			set
			{
				if ((this._cityStateZipAddress != value))
				{
					this.SendPropertyChanging();
					this._cityStateZipAddress = value;
					this.SendPropertyChanged("CityStateZipAddress");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// With no handler attached nothing is invoked; otherwise the shared empty-name arguments
		/// are passed, so no allocation happens per call.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new PropertyChangedEventArgs is created on each call, but only when a handler is
		/// attached.
		/// </summary>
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
