/*
 * Maps a row of dbo.VideoPlayerFiles that may belong to one Category, with change notifications
 * for LINQ to SQL tracking. The link is held twice, as the key CategoryId and as the Category
 * reference, and the Category setter keeps both of them, and the category's VideoPlayerFiles list,
 * in step.
 */
#pragma warning disable 1591

namespace ralmeVio.Data.Entities
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using ralmeVio.DataCore;

	[Table(Name="dbo.VideoPlayerFiles")]
	public class VideoPlayerFile : INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;

		private System.Nullable<int> _CategoryId;

		private EntityRef<Category> _Category;

		public VideoPlayerFile()
		{
			this._Category = default(EntityRef<Category>);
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

		[Column(Storage="_CategoryId", DbType="Int")]
		public System.Nullable<int> CategoryId
		{
			get
			{
				return this._CategoryId;
			}
			set
			{
				if ((this._CategoryId != value))
				{
					// Once the reference has been loaded or assigned, the raw key can no longer be
					// changed; change Category instead.
					if (this._Category.HasLoadedOrAssignedValue)
					{
						throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CategoryId = value;
					this.SendPropertyChanged("CategoryId");
				}
			}
		}

		[Association(Name="Category_VideoPlayerFile", Storage="_Category", ThisKey="CategoryId", OtherKey="Id", IsForeignKey=true)]
		public Category Category
		{
			get
			{
				return this._Category.Entity;
			}
			set
			{
				Category previousValue = this._Category.Entity;
				// Also entered when the reference is still unloaded, even if the value equals the
				// current one.
				if (((previousValue != value) 
							|| (this._Category.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// Moving a file from category 3 to 7 takes it out of 3's VideoPlayerFiles,
					// adds it to 7's and sets the key to 7; assigning null clears the key.
					if ((previousValue != null))
					{
						this._Category.Entity = null;
						previousValue.VideoPlayerFiles.Remove(this);
					}
					this._Category.Entity = value;
					if ((value != null))
					{
						value.VideoPlayerFiles.Add(this);
						// Written to the field rather than through CategoryId, whose setter would
						// throw now that the reference holds a value.
						this._CategoryId = value.Id;
					}
					else
					{
						this._CategoryId = default(Nullable<int>);
					}
					this.SendPropertyChanged("Category");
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
