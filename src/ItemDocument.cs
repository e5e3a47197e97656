/*
 * Maps one row of dbo.ItemDocuments, tying a media record to an item by id, and offers a query
 * that lists an item's media. The Media link is one-way: its setter updates the EntityRef and
 * copies the media's Id into MediaId but touches no collection on Media. MediaId refuses direct
 * changes once that reference is loaded or assigned.
 */
#pragma warning disable 1591

namespace ralmeVio.Data.Entities
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Collections.Generic;
	using System.Linq;
	using ralmeVio.DataCore;

	/// <summary>
	/// Ties a media document to a CMS item.
	/// </summary>
	[Table(Name="dbo.ItemDocuments")]
	public class ItemDocument : INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;

		/// <summary>
		/// This is a plain key with no association here, so nothing checks the item side.
		/// </summary>
		private int _ItemId;

		private int _MediaId;

		private EntityRef<Media> _Media;

		public ItemDocument()
		{
			this._Media = default(EntityRef<Media>);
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

		[Column(Storage="_ItemId", DbType="Int NOT NULL")]
		public int ItemId
		{
			get
			{
				return this._ItemId;
			}
			set
			{
				if ((this._ItemId != value))
				{
					this.SendPropertyChanging();
					this._ItemId = value;
					this.SendPropertyChanged("ItemId");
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
					this.SendPropertyChanging();
					this._MediaId = value;
					this.SendPropertyChanged("MediaId");
				}
			}
		}

		[Association(Name="Media_ItemDocument", Storage="_Media", ThisKey="MediaId", OtherKey="Id", IsForeignKey=true)]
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
					// Unlike Item.Category, this setter updates no back-collection on the old or
					// new media.
					this._Media.Entity = value;
					if ((value != null))
					{
						this._MediaId = value.Id;
					}
					else
					{
						// MediaId is a non-nullable int, so removing the media stores 0 rather
						// than null.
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
		/// Filters ItemDocuments by ItemId and projects each row's Media. ToList runs the query at
		/// once, an item with no documents gives an empty list, and two rows naming the same media
		/// return it twice.
		/// </summary>
		public static List<Media> GetMediaByItemId(int itemId)
		{
			return new Factory().FactoryContext.ItemDocuments.Where(d => d.ItemId == itemId).Select(d => d.Media).ToList();
		}
	}
}
#pragma warning restore 1591
