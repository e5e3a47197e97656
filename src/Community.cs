/*
 * Maps dbo.Communities to a LINQ to SQL object with a name, an optional senior-community flag and
 * text, and a one-to-many collection of CommunitySchool rows joined on CommunityId. The scalar
 * setters run the sequence of compare, Changing hook, PropertyChanging, write, PropertyChanged and
 * Changed hook. The class derives from ActionLogBase and implements IIdentifier<int>. The
 * constructor wires the school collection to two callbacks, so that adding a school to the set or
 * removing it also sets or clears that school's Community reference.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.ComponentModel;

namespace ralmeVio.Data.Entities
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Communities")]
	public partial class Community : ralmeVio.Log.DAO.ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, ralmeVio.DataCore.IIdentifier<int>
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int id;
		
		private string communityName;
		
		private System.Nullable<bool> seniorCommunityPresent;
		
		private string seniorCommunity;
		
		/// <summary>
		/// Created in the constructor and never replaced; the CommunitySchools setter changes only
		/// its contents.
		/// </summary>
		private EntitySet<CommunitySchool> communitySchools;

		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnIdChanging(int value);
		partial void OnIdChanged();
		partial void OnCommunityNameChanging(string value);
		partial void OnCommunityNameChanged();
		partial void OnSeniorCommunityPresentChanging(System.Nullable<bool> value);
		partial void OnSeniorCommunityPresentChanged();
		partial void OnSeniorCommunityChanging(string value);
		partial void OnSeniorCommunityChanged();
		#endregion
		
		public Community()
		{
			// Built before OnCreated runs, so hook code already finds a usable collection; the
			// attach and detach callbacks fire whenever a school enters or leaves the set.
			this.communitySchools = new EntitySet<CommunitySchool>(new Action<CommunitySchool>(this.attachcommunitySchools), new Action<CommunitySchool>(this.detachcommunitySchools));
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="CommunityID", Storage="id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="communityName", DbType="NVarChar(50)")]
		public string CommunityName
		{
			get
			{
				return this.communityName;
			}
			set
			{
				if ((this.communityName != value))
				{
					this.OnCommunityNameChanging(value);
					this.SendPropertyChanging();
					this.communityName = value;
					this.SendPropertyChanged("CommunityName");
					this.OnCommunityNameChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable bit where null is distinct from false; the != check treats them as different,
		/// so switching between null and false counts as a change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="seniorCommunityPresent", DbType="Bit")]
		public System.Nullable<bool> SeniorCommunityPresent
		{
			get
			{
				return this.seniorCommunityPresent;
			}
			set
			{
				if ((this.seniorCommunityPresent != value))
				{
					this.OnSeniorCommunityPresentChanging(value);
					this.SendPropertyChanging();
					this.seniorCommunityPresent = value;
					this.SendPropertyChanged("SeniorCommunityPresent");
					this.OnSeniorCommunityPresentChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="seniorCommunity", DbType="NVarChar(50)")]
		public string SeniorCommunity
		{
			get
			{
				return this.seniorCommunity;
			}
			set
			{
				if ((this.seniorCommunity != value))
				{
					this.OnSeniorCommunityChanging(value);
					this.SendPropertyChanging();
					this.seniorCommunity = value;
					this.SendPropertyChanged("SeniorCommunity");
					this.OnSeniorCommunityChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Community_CommunitySchool", Storage="communitySchools", ThisKey="Id", OtherKey="CommunityId")]
		public EntitySet<CommunitySchool> CommunitySchools
		{
			get
			{
				return this.communitySchools;
			}
			set
			{
				// Assign replaces the set's contents with the given items, running detach for
				// entries that leave and attach for those added, instead of swapping the
				// collection object.
				this.communitySchools.Assign(value);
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
		/// PropertyChanging is raised on the community first, then the school's Community is
		/// pointed at this community.
		/// </summary>
		private void attachcommunitySchools(CommunitySchool entity)
		{
			this.SendPropertyChanging();
			entity.Community = this;
		}
		
		/// <summary>
		/// Mirror of attach: the school's Community reference is set to null when the school leaves
		/// the set.
		/// </summary>
		private void detachcommunitySchools(CommunitySchool entity)
		{
			this.SendPropertyChanging();
			entity.Community = null;
		}
	}
}
#pragma warning restore 1591
