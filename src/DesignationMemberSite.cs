/*
 * Maps one row of dbo.DesignationsMemberSites, pairing a designation id with a member site id
 * under a database-generated Id. Every setter acts only on a real change. It raises
 * PropertyChanging before the write and PropertyChanged with the property name after, which lets a
 * LINQ to SQL change tracker record the edit.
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
	/// Join row stating that a member site holds a designation.
	/// </summary>
	[Table(Name="dbo.DesignationsMemberSites")]
	public class DesignationMemberSite : INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		/// <summary>
		/// One instance with an empty name serves every PropertyChanging raise, so no argument
		/// object is built per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;

		private int _DesignationId;

		private int _MemberSiteId;

		public DesignationMemberSite()
		{
		}

		/// <summary>
		/// The database generates this value and it is read back after insert, so it stays 0 until
		/// the row is submitted.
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
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}

		/// <summary>
		/// This is a plain key with no association here, so any int is accepted with no check
		/// against a loaded entity.
		/// </summary>
		[Column(Storage="_DesignationId", DbType="Int NOT NULL")]
		public int DesignationId
		{
			get
			{
				return this._DesignationId;
			}
			set
			{
				if ((this._DesignationId != value))
				{
					this.SendPropertyChanging();
					this._DesignationId = value;
					this.SendPropertyChanged("DesignationId");
				}
			}
		}

		[Column(Storage="_MemberSiteId", DbType="Int NOT NULL")]
		public int MemberSiteId
		{
			get
			{
				return this._MemberSiteId;
			}
			set
			{
				if ((this._MemberSiteId != value))
				{
					this.SendPropertyChanging();
					this._MemberSiteId = value;
					this.SendPropertyChanged("MemberSiteId");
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
