/*
 * Maps one row of dbo.Rooms for LINQ to SQL and records an action-log entry for each scalar
 * change. Each scalar setter skips equal values and calls an On...Changing hook, which passes the
 * property name, old value and new value to AddActionLog. It then raises the change events, stores
 * the value, and calls an On...Changed hook that runs CommitActionLog for the same name. The
 * Building, Window and RoomCategory setters keep their key field and the other side's Rooms
 * collection in step; PlanarDimension and WallMaterial swap only the reference. Save passes the Id
 * to SetObjectId and then calls AddLogsToCurrentTransaction.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using ralmeVio.Log;
using ralmeVio.Log.DAO;
using ralmeVio.DataCore;


namespace ralmeVio.Data.Entities
{
	[Table(Name="dbo.Rooms")]
	public class Room : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging call, so
		/// handlers are not told which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int id;
		
		private System.Nullable<int> _BuildingID;
		
		private System.Nullable<int> category;
		
		private string _RoomLevel;
		
		private System.Nullable<int> roomDimensionsID;
		
		private System.Nullable<decimal> _RoomHeight;
		
		private string _FloorMaterial;
		
		private string _Description;
		
		private string doorsDescriptionId;
		
		private string _ID_TrimFinishDescription;
		
		private string firePlaceFuelType;
		
		private string fireplaceDetails;
		
		private System.Nullable<int> windowID;
		
		private System.Nullable<int> wallMaterialID;
		
		private EntityRef<Building> _Building;
		
		private EntityRef<PlanarDimension> _PlanarDimension;
		
		private EntityRef<WallMaterial> _WallMaterial;
		
		private EntityRef<Window> _Window;
		
		/// <summary>
		/// The Aux association behind RoomCategory is keyed by CategoryId, which maps to the
		/// Category column.
		/// </summary>
		private EntityRef<Aux> roomCategory;

		#region Extensibility Method Definitions
		/// <summary>
		/// This empty hook is called at the end of the constructor. Code placed here runs for every
		/// new instance, including instances LINQ to SQL creates when materializing query results.
		/// </summary>
		private void OnCreated()
		{
		}
		/// <summary>
		/// These hooks read the property getter for the old value, so they must run before the
		/// backing field is written. For example, changing RoomHeight from 8 to 10 logs
		/// ("RoomHeight", 8, 10, Update). Called after the write, both values would read 10.
		/// </summary>
		private void OnIdChanging(int value)
		{
			AddActionLog("Id", Id, value, ActionType.Update);
		}
		/// <summary>
		/// Each Changed hook passes CommitActionLog the same name string that its matching Changing
		/// hook passed to AddActionLog.
		/// </summary>
		private void OnIdChanged()
		{
			CommitActionLog("Id");
		}
		/// <summary>
		/// This hook is reached only through the BuildingID setter. Assigning the Building
		/// reference writes _BuildingID directly and records nothing here.
		/// </summary>
		private void OnBuildingIDChanging(System.Nullable<int> value)
		{
			AddActionLog("BuildingID", BuildingID, value, ActionType.Update);
		}
		private void OnBuildingIDChanged()
		{
			CommitActionLog("BuildingID");
		}
		private void OnCategoryIdChanging(System.Nullable<int> value)
		{
			AddActionLog("CategoryId", CategoryId, value, ActionType.Update);
		}
		private void OnCategoryIdChanged()
		{
			CommitActionLog("CategoryId");
		}
		private void OnRoomLevelChanging(string value)
		{
			AddActionLog("RoomLevel", RoomLevel, value, ActionType.Update);
		}
		private void OnRoomLevelChanged()
		{
			CommitActionLog("RoomLevel");
		}
		/// <summary>
		/// Setting the PlanarDimension reference never changes roomDimensionsID, so only direct
		/// assignment of RoomDimensionsId is logged.
		/// </summary>
		private void OnRoomDimensionsIdChanging(System.Nullable<int> value)
		{
			AddActionLog("RoomDimensionsId", RoomDimensionsId, value, ActionType.Update);
		}
		private void OnRoomDimensionsIdChanged()
		{
			CommitActionLog("RoomDimensionsId");
		}
		private void OnRoomHeightChanging(System.Nullable<decimal> value)
		{
			AddActionLog("RoomHeight", RoomHeight, value, ActionType.Update);
		}
		private void OnRoomHeightChanged()
		{
			CommitActionLog("RoomHeight");
		}
		private void OnFloorMaterialChanging(string value)
		{
			AddActionLog("FloorMaterial", FloorMaterial, value, ActionType.Update);
		}
		private void OnFloorMaterialChanged()
		{
			CommitActionLog("FloorMaterial");
		}
		private void OnDescriptionChanging(string value)
		{
			AddActionLog("Description", Description, value, ActionType.Update);
		}
		private void OnDescriptionChanged()
		{
			CommitActionLog("Description");
		}
		private void OnDoorsDescriptionIdChanging(string value)
		{
			AddActionLog("DoorsDescriptionId", DoorsDescriptionId, value, ActionType.Update);
		}
		private void OnDoorsDescriptionIdChanged()
		{
			CommitActionLog("DoorsDescriptionId");
		}
		private void OnTrimFinishDescriptionIdChanging(string value)
		{
			AddActionLog("TrimFinishDescriptionId", TrimFinishDescriptionId, value, ActionType.Update);
		}
		private void OnTrimFinishDescriptionIdChanged()
		{
			CommitActionLog("TrimFinishDescriptionId");
		}
		private void OnFirePlaceFuelTypeChanging(string value)
		{
			AddActionLog("FirePlaceFuelType", FirePlaceFuelType, value, ActionType.Update);
		}
		private void OnFirePlaceFuelTypeChanged()
		{
			CommitActionLog("FirePlaceFuelType");
		}
		private void OnFireplaceDetailsChanging(string value)
		{
			AddActionLog("FireplaceDetails", FireplaceDetails, value, ActionType.Update);
		}
		private void OnFireplaceDetailsChanged()
		{
			CommitActionLog("FireplaceDetails");
		}
		/// <summary>
		/// The Window setter writes windowID without passing through WindowId, so this hook does
		/// not run when a room is relinked by reference.
		/// </summary>
		private void OnWindowIdChanging(System.Nullable<int> value)
		{
			AddActionLog("WindowId", WindowId, value, ActionType.Update);
		}
		private void OnWindowIdChanged()
		{
			CommitActionLog("WindowId");
		}
		private void OnWallMaterialIdChanging(System.Nullable<int> value)
		{
			AddActionLog("WallMaterialId", WallMaterialId, value, ActionType.Update);
		}
		private void OnWallMaterialIdChanged()
		{
			CommitActionLog("WallMaterialId");
		}
		#endregion
		
		/// <summary>
		/// The constructor leaves every association unloaded and unassigned before running
		/// OnCreated.
		/// </summary>
		public Room()
		{
			this._Building = default(EntityRef<Building>);
			this._PlanarDimension = default(EntityRef<PlanarDimension>);
			this._WallMaterial = default(EntityRef<WallMaterial>);
			this._Window = default(EntityRef<Window>);
			this.roomCategory = default(EntityRef<Aux>);
			OnCreated();
		}
		
		/// <summary>
		/// Storage names the id field, so LINQ to SQL writes the generated key straight into it
		/// after insert. That bypasses this setter and its log hook.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="RoomID", Storage="id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this.id;
			}
			
			set
			{
				if ((this.id != value))
				{
				    this.OnIdChanging(value);
					
					this.SendPropertyChanging();
					this.id = value;
					this.SendPropertyChanged("Id");
                    this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="BuildingId", Storage="_BuildingID", DbType="Int")]
		public System.Nullable<int> BuildingID
		{
			get
			{
				return this._BuildingID;
			}
			
			set
			{
				if ((this._BuildingID != value))
				{
					// Once the Building reference has been loaded or assigned, the key can only
					// change through the Building setter, and direct assignment throws. The
					// CategoryId, RoomDimensionsId, WindowId and WallMaterialId setters have no
					// such check.
					if (this._Building.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnBuildingIDChanging(value);
					this.SendPropertyChanging();
					this._BuildingID = value;
					this.SendPropertyChanged("BuildingID");
					this.OnBuildingIDChanged();
				}
			}
		}
		
		/// <summary>
		/// The property CategoryId maps to the column Category. The RoomCategory setter writes the
		/// same backing field.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="Category", Storage="category", DbType="Int")]
		public System.Nullable<int> CategoryId
		{
			get
			{
				return this.category;
			}
			
			set
			{
				if ((this.category != value))
				{
					this.OnCategoryIdChanging(value);
					this.SendPropertyChanging();
					this.category = value;
					this.SendPropertyChanged("CategoryId");
					this.OnCategoryIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RoomLevel", DbType="NVarChar(50)")]
		public string RoomLevel
		{
			get
			{
				return this._RoomLevel;
			}
			
			set
			{
				if ((this._RoomLevel != value))
				{
					this.OnRoomLevelChanging(value);
					this.SendPropertyChanging();
					this._RoomLevel = value;
					this.SendPropertyChanged("RoomLevel");
					this.OnRoomLevelChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="RoomDimensionsID", Storage="roomDimensionsID", DbType="Int")]
		public System.Nullable<int> RoomDimensionsId
		{
			get
			{
				return this.roomDimensionsID;
			}
			
			set
			{
				if ((this.roomDimensionsID != value))
				{
					this.OnRoomDimensionsIdChanging(value);
					this.SendPropertyChanging();
					this.roomDimensionsID = value;
					this.SendPropertyChanged("RoomDimensionsId");
					this.OnRoomDimensionsIdChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,0) has scale 0, so a height such as 8.6 cannot keep its fraction in the
		/// database. The log hook still receives the value exactly as passed to the setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RoomHeight", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> RoomHeight
		{
			get
			{
				return this._RoomHeight;
			}
			
			set
			{
				if ((this._RoomHeight != value))
				{
					this.OnRoomHeightChanging(value);
					this.SendPropertyChanging();
					this._RoomHeight = value;
					this.SendPropertyChanged("RoomHeight");
					this.OnRoomHeightChanged();
				}
			}
		}
		
		/// <summary>
		/// The setter accepts strings of any length. The NVarChar(50) limit is enforced only by the
		/// database when changes are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FloorMaterial", DbType="NVarChar(50)")]
		public string FloorMaterial
		{
			get
			{
				return this._FloorMaterial;
			}
			
			set
			{
				if ((this._FloorMaterial != value))
				{
					this.OnFloorMaterialChanging(value);
					this.SendPropertyChanging();
					this._FloorMaterial = value;
					this.SendPropertyChanged("FloorMaterial");
					this.OnFloorMaterialChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="NVarChar(250)")]
		public string Description
		{
			get
			{
				return this._Description;
			}
			
			set
			{
				if ((this._Description != value))
				{
					this.OnDescriptionChanging(value);
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
					this.OnDescriptionChanged();
				}
			}
		}
		
		/// <summary>
		/// A text column named ID_DoorsDescription, up to 250 characters, logged under the property
		/// name DoorsDescriptionId.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ID_DoorsDescription", Storage="doorsDescriptionId", DbType="NVarChar(250)")]
		public string DoorsDescriptionId
		{
			get
			{
				return this.doorsDescriptionId;
			}
			
			set
			{
				if ((this.doorsDescriptionId != value))
				{
					this.OnDoorsDescriptionIdChanging(value);
					this.SendPropertyChanging();
					this.doorsDescriptionId = value;
					this.SendPropertyChanged("DoorsDescriptionId");
					this.OnDoorsDescriptionIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ID_TrimFinishDescription", Storage="_ID_TrimFinishDescription", DbType="NVarChar(250)")]
		public string TrimFinishDescriptionId
		{
			get
			{
				return this._ID_TrimFinishDescription;
			}
			
			set
			{
				if ((this._ID_TrimFinishDescription != value))
				{
					this.OnTrimFinishDescriptionIdChanging(value);
					this.SendPropertyChanging();
					this._ID_TrimFinishDescription = value;
					this.SendPropertyChanged("TrimFinishDescriptionId");
					this.OnTrimFinishDescriptionIdChanged();
				}
			}
		}
		
		/// <summary>
		/// The F_ prefixed column names appear only in the mapping. The property names are what the
		/// action log records.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="F_FirePlaceFuelType", Storage="firePlaceFuelType", DbType="NVarChar(50)")]
		public string FirePlaceFuelType
		{
			get
			{
				return this.firePlaceFuelType;
			}
			
			set
			{
				if ((this.firePlaceFuelType != value))
				{
					this.OnFirePlaceFuelTypeChanging(value);
					this.SendPropertyChanging();
					this.firePlaceFuelType = value;
					this.SendPropertyChanged("FirePlaceFuelType");
					this.OnFirePlaceFuelTypeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="F_FireplaceDetails", Storage="fireplaceDetails", DbType="NVarChar(250)")]
		public string FireplaceDetails
		{
			get
			{
				return this.fireplaceDetails;
			}
			
			set
			{
				if ((this.fireplaceDetails != value))
				{
					this.OnFireplaceDetailsChanging(value);
					this.SendPropertyChanging();
					this.fireplaceDetails = value;
					this.SendPropertyChanged("FireplaceDetails");
					this.OnFireplaceDetailsChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="WindowID", Storage="windowID", DbType="Int")]
		public System.Nullable<int> WindowId
		{
			get
			{
				return this.windowID;
			}
			
			set
			{
				if ((this.windowID != value))
				{
					this.OnWindowIdChanging(value);
					this.SendPropertyChanging();
					this.windowID = value;
					this.SendPropertyChanged("WindowId");
					this.OnWindowIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="WallMaterialID", Storage="wallMaterialID", DbType="Int")]
		public System.Nullable<int> WallMaterialId
		{
			get
			{
				return this.wallMaterialID;
			}
			
			set
			{
				if ((this.wallMaterialID != value))
				{
					this.OnWallMaterialIdChanging(value);
					this.SendPropertyChanging();
					this.wallMaterialID = value;
					this.SendPropertyChanged("WallMaterialId");
					this.OnWallMaterialIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Building_Room", Storage="_Building", ThisKey="BuildingID", OtherKey="Id", IsForeignKey=true)]
		public Building Building
		{
			get
			{
				return this._Building.Entity;
			}
			
			set
			{
				Building previousValue = this._Building.Entity;
				// As with the other reference setters, assigning null to a never-loaded reference
				// still runs the body and resets BuildingID to null.
				if (((previousValue != value) 
							|| (this._Building.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Building.Entity = null;
						// The old building loses this room from its Rooms before the new building
						// adds it, so the room is not listed under both.
						previousValue.Rooms.Remove(this);
					}
					this._Building.Entity = value;
					if ((value != null))
					{
						value.Rooms.Add(this);
						// The field is written directly because the BuildingID setter would now
						// throw. This also skips OnBuildingIDChanging. Relinking a room from
						// building 3 to building 7 sets the key to 7 with no action-log entry.
						this._BuildingID = value.Id;
					}
					else
					{
						this._BuildingID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Building");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="PlanarDimension_Room", Storage="_PlanarDimension", ThisKey="RoomDimensionsId", OtherKey="Id", IsForeignKey=true)]
		public PlanarDimension PlanarDimension
		{
			get
			{
				return this._PlanarDimension.Entity;
			}
			
			set
			{
				// Only the reference changes here. RoomDimensionsId keeps its old value until it
				// is set separately, and no collection on PlanarDimension is updated.
				if ((this._PlanarDimension.Entity != value))
				{
					this.SendPropertyChanging();
					this._PlanarDimension.Entity = value;
					this.SendPropertyChanged("PlanarDimension");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="WallMaterial_Room", Storage="_WallMaterial", ThisKey="WallMaterialId", OtherKey="Id", IsForeignKey=true)]
		public WallMaterial WallMaterial
		{
			get
			{
				return this._WallMaterial.Entity;
			}
			
			set
			{
				// As with PlanarDimension, WallMaterialId is left as it was and no collection on
				// WallMaterial is touched.
				if ((this._WallMaterial.Entity != value))
				{
					this.SendPropertyChanging();
					this._WallMaterial.Entity = value;
					this.SendPropertyChanged("WallMaterial");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Window_Room", Storage="_Window", ThisKey="WindowId", OtherKey="Id", IsForeignKey=true)]
		public Window Window
		{
			get
			{
				return this._Window.Entity;
			}
			
			set
			{
				Window previousValue = this._Window.Entity;
				if (((previousValue != value) 
							|| (this._Window.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Window.Entity = null;
						previousValue.Rooms.Remove(this);
					}
					this._Window.Entity = value;
					if ((value != null))
					{
						value.Rooms.Add(this);
						// Writing windowID directly bypasses the WindowId setter and its log hook.
						// A room moved to a window with Id 4 gets WindowId 4 silently.
						this.windowID = value.Id;
					}
					else
					{
						this.windowID = default(Nullable<int>);
					}
					this.SendPropertyChanged("Window");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Aux_Room", Storage="roomCategory", ThisKey="CategoryId", OtherKey="Id", IsForeignKey=true)]
		public Aux RoomCategory
		{
			get
			{
				return this.roomCategory.Entity;
			}
			
			set
			{
				Aux previousValue = this.roomCategory.Entity;
				if (((previousValue != value) 
							|| (this.roomCategory.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this.roomCategory.Entity = null;
						previousValue.Rooms.Remove(this);
					}
					this.roomCategory.Entity = value;
					if ((value != null))
					{
						value.Rooms.Add(this);
						// Assigning an Aux with Id 5 sets CategoryId to 5 without an action-log
						// entry. Assigning null clears it to null.
						this.category = value.Id;
					}
					else
					{
						this.category = default(Nullable<int>);
					}
					this.SendPropertyChanged("RoomCategory");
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
        /// Passes Id to SetObjectId and then calls AddLogsToCurrentTransaction. Unlike
        /// ContactActivity.SaveLog, it does not go on to related entities.
        /// </summary>
        internal void Save()
        {
            SetObjectId(Id);
            AddLogsToCurrentTransaction();
        }
	}
}
#pragma warning restore 1591
