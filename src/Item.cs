/*
 * Maps one row of dbo.Items: an item with an optional category and a nullable Picture number. The
 * category is held both as CategoryID and as an EntityRef. The Category setter keeps them in step
 * and moves this item between the old and new category's Items collections. The CategoryID setter
 * refuses direct changes once the reference is loaded or assigned.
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
	/// A CMS item of a category; Picture is the stored file.
	/// </summary>
	[Table(Name="dbo.Items")]
	public class Item : INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;

		private System.Nullable<int> _CategoryID;

		/// <summary>
		/// This is a bare nullable int with no association here, so setting it loads or checks
		/// nothing.
		/// </summary>
		private System.Nullable<int> _Picture;

		private EntityRef<Category> _Category;

		public Item()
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

		[Column(Storage="_CategoryID", DbType="Int")]
		public System.Nullable<int> CategoryID
		{
			get
			{
				return this._CategoryID;
			}
			set
			{
				if ((this._CategoryID != value))
				{
					// This throws so the key cannot drift from a loaded or assigned Category;
					// change Category instead.
					if (this._Category.HasLoadedOrAssignedValue)
					{
						throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._CategoryID = value;
					this.SendPropertyChanged("CategoryID");
				}
			}
		}

		[Column(Storage="_Picture", DbType="Int")]
		public System.Nullable<int> Picture
		{
			get
			{
				return this._Picture;
			}
			set
			{
				if ((this._Picture != value))
				{
					this.SendPropertyChanging();
					this._Picture = value;
					this.SendPropertyChanged("Picture");
				}
			}
		}

		[Association(Name="Category_Item", Storage="_Category", ThisKey="CategoryID", OtherKey="Id", IsForeignKey=true)]
		public Category Category
		{
			get
			{
				return this._Category.Entity;
			}
			set
			{
				Category previousValue = this._Category.Entity;
				if (((previousValue != value) 
							|| (this._Category.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is emptied first, so a callback from the old category's
						// Items that sets Category to null finds nothing to undo.
						this._Category.Entity = null;
						previousValue.Items.Remove(this);
					}
					this._Category.Entity = value;
					if ((value != null))
					{
						value.Items.Add(this);
						// The Id is copied after the item joins the new category's Items, so a
						// category with Id 3 gives CategoryID 3. The field is written directly
						// because the property setter would now throw.
						this._CategoryID = value.Id;
					}
					else
					{
						// Clearing the category stores a null key.
						this._CategoryID = default(Nullable<int>);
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
