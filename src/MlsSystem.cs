/*
 * Maps dbo.MlsSystems as the parent side of two one-to-many links: listings matched on
 * Listing.MlsId and offices matched on Office.NRDSMLSId. Each set is built with attach and detach
 * methods that set or clear the child's MlsSystem reference when a child is added or removed,
 * raising PropertyChanging on this object first.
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
	/// A multiple listing service that listings and offices come from.
	/// </summary>
	[Table(Name="dbo.MlsSystems")]
	public class MlsSystem : INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;

		private EntitySet<Listing> _Listings;

		private EntitySet<Office> _Offices;

		/// <summary>
		/// The attach and detach methods are wired into the sets here, so any Add or Remove on
		/// Listings or Offices reaches them.
		/// </summary>
		public MlsSystem()
		{
			this._Listings = new EntitySet<Listing>(new Action<Listing>(this.attach_Listings), new Action<Listing>(this.detach_Listings));
			this._Offices = new EntitySet<Office>(new Action<Office>(this.attach_Offices), new Action<Office>(this.detach_Offices));
		}

		/// <summary>
		/// An identity key. A new system has Id 0 until its insert is synced.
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

		[Association(Name="MlsSystem_Listing", Storage="_Listings", ThisKey="Id", OtherKey="MlsId")]
		public EntitySet<Listing> Listings
		{
			get
			{
				return this._Listings;
			}
			set
			{
				// Assign replaces the contents and keeps the same set object, so the callbacks
				// stay attached.
				this._Listings.Assign(value);
			}
		}

		/// <summary>
		/// Offices join on NRDSMLSId, not on an MlsId column.
		/// </summary>
		[Association(Name="MlsSystem_Office", Storage="_Offices", ThisKey="Id", OtherKey="NRDSMLSId")]
		public EntitySet<Office> Offices
		{
			get
			{
				return this._Offices;
			}
			set
			{
				this._Offices.Assign(value);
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
		/// Setting the listing's MlsSystem is what links that listing to this system.
		/// </summary>
		private void attach_Listings(Listing entity)
		{
			this.SendPropertyChanging();
			entity.MlsSystem = this;
		}

		private void detach_Listings(Listing entity)
		{
			this.SendPropertyChanging();
			entity.MlsSystem = null;
		}

		private void attach_Offices(Office entity)
		{
			this.SendPropertyChanging();
			entity.MlsSystem = this;
		}

		/// <summary>
		/// Clears the office's reference when it leaves the Offices set.
		/// </summary>
		private void detach_Offices(Office entity)
		{
			this.SendPropertyChanging();
			entity.MlsSystem = null;
		}
	}
}
#pragma warning restore 1591
