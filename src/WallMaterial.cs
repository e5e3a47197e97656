/*
 * Maps a row of dbo.WallMaterials, which has only its Id, with change tracking and action logging.
 * A change to Id passes the old and new value to AddActionLog before PropertyChanging and the
 * write, then calls CommitActionLog after PropertyChanged.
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

	[Table(Name="dbo.WallMaterials")]
	public class WallMaterial : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;

		#region Extensibility Method Definitions
		private void OnIdChanging(int value)
		{
			// this.Id still holds the old value here, because the setter calls this method before
			// writing _Id.
			this.AddActionLog("Id", this.Id, value);
		}

		private void OnIdChanged()
		{
			this.CommitActionLog("Id");
		}

		#endregion

		public WallMaterial()
		{
		}

		/// <summary>
		/// Generated by the database on insert and synced back, so Save called before the insert
		/// stamps the log entries with 0.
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
			this.SetObjectId(this.Id);
			this.AddLogsToCurrentTransaction();
		}
	}
}
#pragma warning restore 1591
