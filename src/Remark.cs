/*
 * Maps a row of dbo.Remarks (Id, text Value, Language) and records each change of a mapped
 * property for the action log of ActionLogBase. A setter given a new value runs, in order:
 * OnXChanging, which hands AddActionLog the property name, the current value and the incoming one;
 * PropertyChanging; the field write; PropertyChanged; and OnXChanged, which calls CommitActionLog
 * for that name.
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
	/// A text in one language (a null Language serves every culture).
	/// </summary>
	[Table(Name="dbo.Remarks")]
	public class Remark : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;

		private string _Value;

		private string _Language;

		#region Extensibility Method Definitions
		/// <summary>
		/// Called before _Id is overwritten, so this.Id still yields the old value; moving the call
		/// after the write would log the new value as both old and new.
		/// </summary>
		private void OnIdChanging(int value)
		{
			this.AddActionLog("Id", this.Id, value);
		}

		private void OnIdChanged()
		{
			this.CommitActionLog("Id");
		}

		/// <summary>
		/// Setting Value from "a" to "b" logs ("Value", "a", "b"); setting "a" again logs nothing,
		/// as the setter skips equal strings.
		/// </summary>
		private void OnValueChanging(string value)
		{
			this.AddActionLog("Value", this.Value, value);
		}

		private void OnValueChanged()
		{
			this.CommitActionLog("Value");
		}

		private void OnLanguageChanging(string value)
		{
			this.AddActionLog("Language", this.Language, value);
		}

		private void OnLanguageChanged()
		{
			this.CommitActionLog("Language");
		}

		#endregion

		public Remark()
		{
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}

		[Column(Storage="_Value", DbType="NVarChar(MAX)")]
		public string Value
		{
			get
			{
				return this._Value;
			}
			set
			{
				if ((this._Value != value))
				{
					this.OnValueChanging(value);
					this.SendPropertyChanging();
					this._Value = value;
					this.SendPropertyChanged("Value");
					this.OnValueChanged();
				}
			}
		}

		[Column(Storage="_Language", DbType="NVarChar(10)")]
		public string Language
		{
			get
			{
				return this._Language;
			}
			set
			{
				if ((this._Language != value))
				{
					this.OnLanguageChanging(value);
					this.SendPropertyChanging();
					this._Language = value;
					this.SendPropertyChanged("Language");
					this.OnLanguageChanged();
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
			// Id is read at call time; on a row not yet inserted it is still 0, so the entries get
			// 0 unless the insert has already written the generated key back.
			this.SetObjectId(this.Id);
			this.AddLogsToCurrentTransaction();
		}
	}
}
#pragma warning restore 1591
