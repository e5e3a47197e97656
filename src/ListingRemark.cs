/*
 * Maps rows of the ListingRemark table to an entity that ties a listing to a remark with a
 * RemarkType and an optional SiteId, and records edits to its scalar columns through the action
 * log methods inherited from ActionLogBase. Each scalar setter that sees a new value calls its
 * On...Changing hook, which passes the property name, old value and new value to AddActionLog,
 * then raises the change events, stores the value and calls On...Changed to commit under the same
 * name. The Listing and Remark association setters write the key fields directly, so they raise
 * change events but add no log entries. Save calls SetObjectId and AddLogsToCurrentTransaction and
 * then saves the attached Remark.
 */
namespace ralmeVio.Data.Entities {
	using System;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using ralmeVio.DataCore;
	using ralmeVio.Log;
	using ralmeVio.Log.DAO;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ListingRemark")]
	public class ListingRemark : ActionLogBase, System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged, IIdentifier<int>
	{
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _ListingId;
		
		private int _RemarkId;

		private RemarkType remarkType;
		
		private System.Nullable<int> _SiteId;
		
		private EntityRef<Listing> _Listing;
		
		private EntityRef<Remark> _Remark;
		
		#region Extensibility Method Definitions
		private void OnCreated()
		{
		}

        /// <summary>
        /// Runs before the field is written, so this.Id still gives the old value that the log
        /// entry pairs with the new one.
        /// </summary>
        private void OnIdChanging(int value)
        {
            AddActionLog("Id", this.Id, value, ActionType.Update);
        }

        /// <summary>
        /// Called after the new value is stored and PropertyChanged has fired, closing the entry
        /// opened by OnIdChanging under the same name.
        /// </summary>
        private void OnIdChanged()
        {
            CommitActionLog("Id");
        }
        
        private void OnListingIdChanging(int value)
        {
            AddActionLog("ListingId", this.ListingId, value, ActionType.Update);
        }

        private void OnListingIdChanged()
        {
            CommitActionLog("ListingId");
        }

        private void OnRemarkIdChanging(int value)
        {
            AddActionLog("RemarkId", this.RemarkId, value, ActionType.Update);
        }

        private void OnRemarkIdChanged()
        {
            CommitActionLog("RemarkId");
        }

        private void OnRemarkTypeChanging(RemarkType value)
        {
            AddActionLog("RemarkType", this.RemarkType, value, ActionType.Update);
        }

        private void OnRemarkTypeChanged()
        {
            CommitActionLog("RemarkType");
        }

        /// <summary>
        /// SiteId is nullable, so the old and new values passed to the log may be null.
        /// </summary>
        private void OnSiteIdChanging(int? value)
        {
            AddActionLog("SiteId", this.SiteId, value, ActionType.Update);
        }

        private void OnSiteIdChanged()
        {
            CommitActionLog("SiteId");
        }

		#endregion
		
		public ListingRemark()
		{
			this._Listing = default(EntityRef<Listing>);
			this._Remark = default(EntityRef<Remark>);
			OnCreated();
		}
		

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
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
					// The order matters: the log hook reads the old value, SendPropertyChanging
					// fires before the write, and the commit hook comes after PropertyChanged.
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ListingId", DbType="Int NOT NULL")]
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
					// Raw key writes are refused once Listing has been loaded or assigned; the key
					// must then change through Listing, and that path does not reach the action
					// log.
					if (this._Listing.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnListingIdChanging(value);
					this.SendPropertyChanging();
					this._ListingId = value;
					this.SendPropertyChanged("ListingId");
					this.OnListingIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RemarkId", DbType="Int NOT NULL")]
		public int RemarkId
		{
			get
			{
				return this._RemarkId;
			}
			set
			{
				if ((this._RemarkId != value))
				{
					if (this._Remark.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnRemarkIdChanging(value);
					this.SendPropertyChanging();
					this._RemarkId = value;
					this.SendPropertyChanged("RemarkId");
					this.OnRemarkIdChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "remarkType", DbType = "Int NOT NULL", CanBeNull = false)]
		public RemarkType RemarkType
		{
			get
			{
				return this.remarkType;
			}
			set
			{
				if ((this.remarkType != value))
				{
					this.OnRemarkTypeChanging(value);
					this.SendPropertyChanging();
					this.remarkType = value;
					this.SendPropertyChanged("RemarkType");
					this.OnRemarkTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SiteId", DbType="Int")]
		public System.Nullable<int> SiteId
		{
			get
			{
				return this._SiteId;
			}
			set
			{
				// Lifted comparison on int?: null against null counts as equal, and null against
				// any number counts as a change.
				if ((this._SiteId != value))
				{
					this.OnSiteIdChanging(value);
					this.SendPropertyChanging();
					this._SiteId = value;
					this.SendPropertyChanged("SiteId");
					this.OnSiteIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Listing_ListingRemark", Storage="_Listing", ThisKey="ListingId", OtherKey="Id", IsForeignKey=true)]
		public Listing Listing
		{
			get
			{
				return this._Listing.Entity;
			}
			set
			{
				Listing previousValue = this._Listing.Entity;
				// Also proceeds when the reference has never been loaded or assigned, so a first
				// assignment equal to the default still marks it as assigned.
				if (((previousValue != value) 
							|| (this._Listing.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing first means a call back into this setter while Remove runs sees
						// previousValue null and skips a second removal.
						this._Listing.Entity = null;
						previousValue.ListingRemarks.Remove(this);
					}
					this._Listing.Entity = value;
					if ((value != null))
					{
						value.ListingRemarks.Add(this);
						// Writes _ListingId rather than ListingId, which avoids both the
						// foreign-key exception and the log hooks; a null listing resets it to 0.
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Remark_ListingRemark", Storage="_Remark", ThisKey="RemarkId", OtherKey="Id", IsForeignKey=true)]
		public Remark Remark
		{
			get
			{
				return this._Remark.Entity;
			}
			set
			{
				if ((this._Remark.Entity != value))
				{
					this.SendPropertyChanging();
					this._Remark.Entity = value;
					// Only the reference and key change here; no collection on Remark is touched,
					// and null resets the key to 0.
					this._RemarkId = (value != null) ? value.Id : default(int);
					this.SendPropertyChanged("Remark");
				}
			}
		}
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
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
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}

        internal void Save()
        {
            // Id is database generated, so it is 0 here unless the insert has already filled it
            // in.
            this.SetObjectId(this.Id);
            this.AddLogsToCurrentTransaction();
            if (this.Remark != null)
            {
                // A null Remark is skipped; otherwise the remark's own Save runs after this
                // entity's logs are added to the transaction.
                this.Remark.Save();
            }
        }

    }
}
