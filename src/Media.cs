/*
 * Maps dbo.Medias for LINQ to SQL, one stored picture, tour, document or video with its URL, file
 * name, description, type and flags. Every setter follows the ListingMedia pattern. An On…Changing
 * hook logs the old and new value, change events are raised, and an On…Changed hook commits the
 * entry. Save hands the pending entries to the current transaction, and ListingMedia.Save calls it
 * for the linked media. The type has no associations, so it never refers back to the rows that use
 * it.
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
	/// A picture, tour, document or video; ResourceId is the stored file.
	/// </summary>
	[Table(Name="dbo.Medias")]
	public class Media : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		/// <summary>
		/// One instance serves every setter, so PropertyChanging handlers receive an empty property
		/// name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;

		private string _MediaUrl;

		private string _MediaFileName;

		private string _MediaDescription;

		/// <summary>
		/// The enum is stored in an Int NOT NULL column, so each MediaType value is persisted as
		/// its underlying number.
		/// </summary>
		private MediaType _MediaType;

		private System.Nullable<bool> _IsMainPicture;

		private System.Nullable<int> _ResourceId;

		#region Extensibility Method Definitions
		/// <summary>
		/// Each Changing hook runs before the field is assigned, so the getter returns the old
		/// value. For example, changing MediaUrl from a.jpg to b.jpg records MediaUrl, a.jpg,
		/// b.jpg.
		/// </summary>
		private void OnIdChanging(int value)
		{
			this.AddActionLog("Id", this.Id, value);
		}

		private void OnIdChanged()
		{
			this.CommitActionLog("Id");
		}

		private void OnMediaUrlChanging(string value)
		{
			this.AddActionLog("MediaUrl", this.MediaUrl, value);
		}

		private void OnMediaUrlChanged()
		{
			this.CommitActionLog("MediaUrl");
		}

		private void OnMediaFileNameChanging(string value)
		{
			this.AddActionLog("MediaFileName", this.MediaFileName, value);
		}

		private void OnMediaFileNameChanged()
		{
			this.CommitActionLog("MediaFileName");
		}

		private void OnMediaDescriptionChanging(string value)
		{
			this.AddActionLog("MediaDescription", this.MediaDescription, value);
		}

		private void OnMediaDescriptionChanged()
		{
			this.CommitActionLog("MediaDescription");
		}

		private void OnMediaTypeChanging(MediaType value)
		{
			this.AddActionLog("MediaType", this.MediaType, value);
		}

		private void OnMediaTypeChanged()
		{
			this.CommitActionLog("MediaType");
		}

		private void OnIsMainPictureChanging(System.Nullable<bool> value)
		{
			this.AddActionLog("IsMainPicture", this.IsMainPicture, value);
		}

		private void OnIsMainPictureChanged()
		{
			this.CommitActionLog("IsMainPicture");
		}

		private void OnResourceIdChanging(System.Nullable<int> value)
		{
			this.AddActionLog("ResourceId", this.ResourceId, value);
		}

		private void OnResourceIdChanged()
		{
			this.CommitActionLog("ResourceId");
		}

		#endregion

		/// <summary>
		/// There are no EntityRef fields to initialise, because ListingMedia's Media reference is
		/// one-way and Media holds nothing back.
		/// </summary>
		public Media()
		{
		}

		/// <summary>
		/// The database assigns the identity, and AutoSync.OnInsert writes it back into Id after
		/// the insert.
		/// </summary>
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}

		[Column(Storage="_MediaUrl", DbType="NVarChar(500)")]
		public string MediaUrl
		{
			get
			{
				return this._MediaUrl;
			}
			set
			{
				// String inequality compares text, so assigning the same text skips the log and
				// the events. Null and an empty string count as different.
				if ((this._MediaUrl != value))
				{
					this.OnMediaUrlChanging(value);
					this.SendPropertyChanging();
					this._MediaUrl = value;
					this.SendPropertyChanged("MediaUrl");
					this.OnMediaUrlChanged();
				}
			}
		}

		[Column(Storage="_MediaFileName", DbType="NVarChar(256)")]
		public string MediaFileName
		{
			get
			{
				return this._MediaFileName;
			}
			set
			{
				if ((this._MediaFileName != value))
				{
					this.OnMediaFileNameChanging(value);
					this.SendPropertyChanging();
					this._MediaFileName = value;
					this.SendPropertyChanged("MediaFileName");
					this.OnMediaFileNameChanged();
				}
			}
		}

		[Column(Storage="_MediaDescription", DbType="NVarChar(MAX)")]
		public string MediaDescription
		{
			get
			{
				return this._MediaDescription;
			}
			set
			{
				if ((this._MediaDescription != value))
				{
					this.OnMediaDescriptionChanging(value);
					this.SendPropertyChanging();
					this._MediaDescription = value;
					this.SendPropertyChanged("MediaDescription");
					this.OnMediaDescriptionChanged();
				}
			}
		}

		[Column(Storage="_MediaType", DbType="Int NOT NULL")]
		public MediaType MediaType
		{
			get
			{
				return this._MediaType;
			}
			set
			{
				if ((this._MediaType != value))
				{
					this.OnMediaTypeChanging(value);
					this.SendPropertyChanging();
					this._MediaType = value;
					this.SendPropertyChanged("MediaType");
					this.OnMediaTypeChanged();
				}
			}
		}

		[Column(Storage="_IsMainPicture", DbType="Bit")]
		public System.Nullable<bool> IsMainPicture
		{
			get
			{
				return this._IsMainPicture;
			}
			set
			{
				// Nullable comparison treats null as a distinct value. Setting false on a null
				// IsMainPicture is therefore a change that is logged and raised.
				if ((this._IsMainPicture != value))
				{
					this.OnIsMainPictureChanging(value);
					this.SendPropertyChanging();
					this._IsMainPicture = value;
					this.SendPropertyChanged("IsMainPicture");
					this.OnIsMainPictureChanged();
				}
			}
		}

		[Column(Storage="_ResourceId", DbType="Int")]
		public System.Nullable<int> ResourceId
		{
			get
			{
				return this._ResourceId;
			}
			set
			{
				// ResourceId follows the same nullable rule: going from null to 0 counts as a
				// change and writes a log entry.
				if ((this._ResourceId != value))
				{
					this.OnResourceIdChanging(value);
					this.SendPropertyChanging();
					this._ResourceId = value;
					this.SendPropertyChanged("ResourceId");
					this.OnResourceIdChanged();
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
			// A media not yet inserted still has Id 0, so its entries are stamped with 0.
			this.SetObjectId(this.Id);
			this.AddLogsToCurrentTransaction();
		}
	}
}
#pragma warning restore 1591
