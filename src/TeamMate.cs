/*
 * Maps rows of dbo.TeamMates, a link entity that joins one Team to an optional Mate and carries a
 * TeamRole. Scalar setters skip equal values and raise PropertyChanging before the field write and
 * PropertyChanged after it. The Team and Mate setters keep both sides in step: they take this row
 * out of the old parent's TeamMates set, add it to the new parent's set and copy that parent's Id
 * into the foreign-key field. Team's attach and detach callbacks for its TeamMates set go through
 * the Team setter here.
 */
#pragma warning disable 1591

namespace ralmeVio.Data.Entities
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Collections.Generic;
	using System.ComponentModel;
	using ralmeVio.DataCore;
	using System;

	[Table(Name="dbo.TeamMates")]
	public partial class TeamMate : INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int id;

		/// <summary>
		/// This NOT NULL key to Team.Id is written directly by the Team setter, bypassing the
		/// TeamId property.
		/// </summary>
		private int teamId;

		/// <summary>
		/// This nullable key points at Mate.Id and is written directly by the Mate setter.
		/// </summary>
		private System.Nullable<int> teamMateId;

		private TeamRole teamRole;

		private EntityRef<Team> team;

		private EntityRef<Mate> mate;

		#region Extensibility Method Definitions
		partial void OnCreated();
		#endregion

		public TeamMate()
		{
			this.team = default(EntityRef<Team>);
			this.mate = default(EntityRef<Mate>);
			this.OnCreated();
		}

		/// <summary>
		/// The key is generated by the database and read back on insert through the id field.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ID", Storage="id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this.id = value;
					this.SendPropertyChanged("Id");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="TeamID", Storage="teamId", DbType="Int NOT NULL")]
		public int TeamId
		{
			get
			{
				return this.teamId;
			}
			set
			{
				if ((this.teamId != value))
				{
					this.SendPropertyChanging();
					this.teamId = value;
					this.SendPropertyChanged("TeamId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="TeamMateID", Storage="teamMateId", DbType="Int")]
		public System.Nullable<int> TeamMateId
		{
			get
			{
				return this.teamMateId;
			}
			set
			{
				if ((this.teamMateId != value))
				{
					this.SendPropertyChanging();
					this.teamMateId = value;
					this.SendPropertyChanged("TeamMateId");
				}
			}
		}

		/// <summary>
		/// The enum is stored in an Int column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="teamRole", DbType="Int", CanBeNull=true)]
		public TeamRole TeamRole
		{
			get
			{
				return this.teamRole;
			}
			set
			{
				if ((this.teamRole != value))
				{
					this.SendPropertyChanging();
					this.teamRole = value;
					this.SendPropertyChanged("TeamRole");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Team_TeamMate", Storage="team", ThisKey="TeamId", OtherKey="Id", IsForeignKey=true)]
		public Team Team
		{
			get
			{
				return this.team.Entity;
			}
			set
			{
				Team previousValue = this.team.Entity;
				// The body also runs when the reference was never loaded or assigned, so a first
				// assignment is always applied.
				if (((previousValue != value) 
							|| (this.team.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so if Remove calls back into
						// this setter with null, that call finds previousValue null and stops.
						this.team.Entity = null;
						previousValue.TeamMates.Remove(this);
					}
					this.team.Entity = value;
					if ((value != null))
					{
						// Joining the new team's set and copying its key follows; a team with Id 5
						// gives teamId 5, and a team not yet saved gives 0.
						value.TeamMates.Add(this);
						this.teamId = value.Id;
					}
					else
					{
						// The column cannot hold null, so clearing the team leaves TeamId at 0
						// rather than null.
						this.teamId = default(int);
					}
					this.SendPropertyChanged("Team");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Mate_TeamMate", Storage="mate", ThisKey="TeamMateId", OtherKey="Id", IsForeignKey=true)]
		public Mate Mate
		{
			get
			{
				return this.mate.Entity;
			}
			set
			{
				Mate previousValue = this.mate.Entity;
				if (((previousValue != value) 
							|| (this.mate.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this.mate.Entity = null;
						previousValue.TeamMates.Remove(this);
					}
					this.mate.Entity = value;
					if ((value != null))
					{
						value.TeamMates.Add(this);
						// The Mate's Id goes into teamMateId, the column named TeamMateID.
						this.teamMateId = value.Id;
					}
					else
					{
						// Clearing the mate sets TeamMateId to null.
						this.teamMateId = default(Nullable<int>);
					}
					this.SendPropertyChanged("Mate");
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
