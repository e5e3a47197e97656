/*
 * Maps rows of dbo.SpaceDetails to an entity that announces every property change through the
 * change-notification events and also passes it to the inherited action-log methods. Each setter
 * ignores an equal value. Otherwise it calls the matching OnXChanging hook while the old value can
 * still be read, raises PropertyChanging, stores the field, raises PropertyChanged and then calls
 * OnXChanged. The Changing hooks give AddActionLog the property name, old value, new value and
 * ActionType.Update, and the Changed hooks call CommitActionLog with the same name, so each change
 * sits between that pair of calls. Save passes Id to SetObjectId and then calls
 * AddLogsToCurrentTransaction.
 */
#pragma warning disable 1591

namespace ralmeVio.Data.Entities
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using ralmeVio.DataCore;
	using ralmeVio.Log;
	using ralmeVio.Log.DAO;
	using System;

	[Table(Name="dbo.SpaceDetails")]
	public partial class SpaceDetail : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		/// <summary>
		/// One shared args object with an empty property name serves every change on every
		/// instance, so PropertyChanging listeners learn only that some property is about to
		/// change, not which one.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int id;

		private System.Nullable<decimal> areaTotal;

		private System.Nullable<int> wallMaterialId;

		private string floorMaterial;

		private System.Nullable<bool> heated;

		private System.Nullable<bool> finished;

		private System.Nullable<decimal> finishedPercent;

		private string finishedDescription;

		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnAreaTotalChanging(System.Nullable<decimal> value);
		partial void OnAreaTotalChanged();
		partial void OnWallMaterialIdChanging(System.Nullable<int> value);
		partial void OnWallMaterialIdChanged();
		partial void OnFloorMaterialChanging(string value);
		partial void OnFloorMaterialChanged();
		partial void OnHeatedChanging(System.Nullable<bool> value);
		partial void OnHeatedChanged();
		partial void OnFinishedChanging(System.Nullable<bool> value);
		partial void OnFinishedChanged();
		partial void OnFinishedPercentChanging(System.Nullable<decimal> value);
		partial void OnFinishedPercentChanged();
		partial void OnFinishedDescriptionChanging(string value);
		partial void OnFinishedDescriptionChanged();
		#endregion

		/// <summary>
		/// Runs from the Id setter before the field is written, so this.Id still returns the old
		/// key; an assignment from 0 to 42 logs "Id" with old 0 and new 42.
		/// </summary>
		partial void OnIdChanging(int value)
		{
			this.AddActionLog("Id", this.Id, value, ActionType.Update);
		}

		/// <summary>
		/// Runs after the new key is stored and PropertyChanged has fired, and uses the same name
		/// string that its Changing hook gave AddActionLog.
		/// </summary>
		partial void OnIdChanged()
		{
			this.CommitActionLog("Id");
		}

		/// <summary>
		/// Runs before areaTotal is overwritten, so a change from 10 to 12 logs AreaTotal with old
		/// 10 and new 12; each of the Changing hooks below follows this ordering.
		/// </summary>
		partial void OnAreaTotalChanging(System.Nullable<decimal> value)
		{
			this.AddActionLog("AreaTotal", this.AreaTotal, value, ActionType.Update);
		}

		/// <summary>
		/// Each Changed hook repeats the exact name string of its Changing partner, so renaming a
		/// property means changing both strings.
		/// </summary>
		partial void OnAreaTotalChanged()
		{
			this.CommitActionLog("AreaTotal");
		}

		partial void OnWallMaterialIdChanging(System.Nullable<int> value)
		{
			this.AddActionLog("WallMaterialId", this.WallMaterialId, value, ActionType.Update);
		}

		partial void OnWallMaterialIdChanged()
		{
			this.CommitActionLog("WallMaterialId");
		}

		partial void OnFloorMaterialChanging(string value)
		{
			this.AddActionLog("FloorMaterial", this.FloorMaterial, value, ActionType.Update);
		}

		partial void OnFloorMaterialChanged()
		{
			this.CommitActionLog("FloorMaterial");
		}

		partial void OnHeatedChanging(System.Nullable<bool> value)
		{
			this.AddActionLog("Heated", this.Heated, value, ActionType.Update);
		}

		partial void OnHeatedChanged()
		{
			this.CommitActionLog("Heated");
		}

		partial void OnFinishedChanging(System.Nullable<bool> value)
		{
			this.AddActionLog("Finished", this.Finished, value, ActionType.Update);
		}

		partial void OnFinishedChanged()
		{
			this.CommitActionLog("Finished");
		}

		partial void OnFinishedPercentChanging(System.Nullable<decimal> value)
		{
			this.AddActionLog("FinishedPercent", this.FinishedPercent, value, ActionType.Update);
		}

		partial void OnFinishedPercentChanged()
		{
			this.CommitActionLog("FinishedPercent");
		}

		partial void OnFinishedDescriptionChanging(string value)
		{
			this.AddActionLog("FinishedDescription", this.FinishedDescription, value, ActionType.Update);
		}

		partial void OnFinishedDescriptionChanged()
		{
			this.CommitActionLog("FinishedDescription");
		}

		public SpaceDetail()
		{
			this.OnCreated();
		}

		/// <summary>
		/// The database generates the key, and AutoSync.OnInsert reads it back after an insert
		/// through the id storage field, so that sync does not go through this setter or its log
		/// hooks.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="SpaceDetailID", Storage="id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this.id;
			}
			set
			{
				// An equal assignment stops here, with no hooks, no events and no log entry.
				if ((this.id != value))
				{
					// The order matters: the hook reads the old value, PropertyChanging lets the
					// LINQ to SQL change tracker capture the original before the write, and
					// PropertyChanged and the closing hook run only once the field holds the new
					// value.
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this.id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}

		/// <summary>
		/// Decimal(18,0) has no fractional digits, so a value such as 12.5 is not stored as 12.5.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="areaTotal", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> AreaTotal
		{
			get
			{
				return this.areaTotal;
			}
			set
			{
				// Nullable comparison treats null to null as equal and null to 5 as a change, so
				// clearing a value is logged too.
				if ((this.areaTotal != value))
				{
					this.OnAreaTotalChanging(value);
					this.SendPropertyChanging();
					this.areaTotal = value;
					this.SendPropertyChanged("AreaTotal");
					this.OnAreaTotalChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="WallMaterialID", Storage="wallMaterialId", DbType="Int")]
		public System.Nullable<int> WallMaterialId
		{
			get
			{
				return this.wallMaterialId;
			}
			set
			{
				if ((this.wallMaterialId != value))
				{
					this.OnWallMaterialIdChanging(value);
					this.SendPropertyChanging();
					this.wallMaterialId = value;
					this.SendPropertyChanged("WallMaterialId");
					this.OnWallMaterialIdChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="floorMaterial", DbType="NVarChar(50)")]
		public string FloorMaterial
		{
			get
			{
				return this.floorMaterial;
			}
			set
			{
				// Strings compare by value, so an assignment from null to an empty string counts
				// as a change and is logged.
				if ((this.floorMaterial != value))
				{
					this.OnFloorMaterialChanging(value);
					this.SendPropertyChanging();
					this.floorMaterial = value;
					this.SendPropertyChanged("FloorMaterial");
					this.OnFloorMaterialChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="heated", DbType="Bit")]
		public System.Nullable<bool> Heated
		{
			get
			{
				return this.heated;
			}
			set
			{
				if ((this.heated != value))
				{
					this.OnHeatedChanging(value);
					this.SendPropertyChanging();
					this.heated = value;
					this.SendPropertyChanged("Heated");
					this.OnHeatedChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="finished", DbType="Bit")]
		public System.Nullable<bool> Finished
		{
			get
			{
				return this.finished;
			}
			set
			{
				if ((this.finished != value))
				{
					this.OnFinishedChanging(value);
					this.SendPropertyChanging();
					this.finished = value;
					this.SendPropertyChanged("Finished");
					this.OnFinishedChanged();
				}
			}
		}

		/// <summary>
		/// This column also has scale 0, so a percentage such as 37.5 loses its fraction in the
		/// database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="finishedPercent", DbType="Decimal(18,0)")]
		public System.Nullable<decimal> FinishedPercent
		{
			get
			{
				return this.finishedPercent;
			}
			set
			{
				if ((this.finishedPercent != value))
				{
					this.OnFinishedPercentChanging(value);
					this.SendPropertyChanging();
					this.finishedPercent = value;
					this.SendPropertyChanged("FinishedPercent");
					this.OnFinishedPercentChanged();
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="finishedDescription", DbType="NVarChar(250)")]
		public string FinishedDescription
		{
			get
			{
				return this.finishedDescription;
			}
			set
			{
				if ((this.finishedDescription != value))
				{
					this.OnFinishedDescriptionChanging(value);
					this.SendPropertyChanging();
					this.finishedDescription = value;
					this.SendPropertyChanged("FinishedDescription");
					this.OnFinishedDescriptionChanged();
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Called before each field write with the shared empty-name args; when nothing is
		/// subscribed, nothing is raised.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Unlike the changing event, this builds new args on each call that carry the property
		/// name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// The key is handed to SetObjectId before the collected logs go to
		/// AddLogsToCurrentTransaction; on a new row whose generated key has not been synced back
		/// yet, Id is still 0 here.
		/// </summary>
		internal void Save()
		{
			this.SetObjectId(this.Id);
			this.AddLogsToCurrentTransaction();
		}
	}
}
#pragma warning restore 1591
