/*
 * Maps rows of the dbo.Mate table to LINQ to SQL entities and records each change to a mapped
 * column in an action log. Each column setter runs the same sequence: a changing hook that stages
 * a log entry with the old and new values, the change notifications the data context tracks, the
 * field write, and a changed hook that commits that entry. The integer MateType column picks the
 * concrete class for each row. The two foreign key references keep both sides of their association
 * and the key field in step. Save hands the collected log entries to the current transaction,
 * tagged with the row key.
 */
#pragma warning disable 1591

namespace ralmeVio.Data.Entities
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
    using ralmeVio.Log.DAO;
    using ralmeVio.Log;
    using ralmeVio.DataCore;
    using ralmeVio.Data.DataContext;
    /// <summary>
    /// Discriminator codes map MateType values stored as -1, 0 and 1 to Mate, MateMember and
    /// MatePerson. Any other stored value also yields a plain Mate, because that mapping is the
    /// default.
    /// </summary>
    [Table(Name = @"dbo.Mate")]
    [InheritanceMapping(Code = "-1", Type = typeof(Mate), IsDefault = true)]
    [InheritanceMapping(Code = "0", Type = typeof(MateMember))]
    [InheritanceMapping(Code = "1", Type = typeof(MatePerson))]
    public class Mate : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {
		/// <summary>
		/// One shared args object with an empty property name serves every PropertyChanging event,
		/// so listeners learn that something is changing but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

		private int id;

		private System.Nullable<int> teamMemberId;

		private System.Nullable<int> teamPersonId;

		private MateType mateType;

		private System.Data.Linq.Binary modified;

		private EntitySet<TeamMate> teamMates;

		private EntityRef<Member> teamMember;

		private EntityRef<Person> teamPerson;

		private void OnCreated()
		{
        }

		/// <summary>
		/// The hook reads the old value through the getter, which works because the setter calls it
		/// before writing the field. The entry is only staged here and is committed in OnIdChanged.
		/// </summary>
		private void OnIdChanging(int value)
		{
            if (this.Id != value)
            {
                this.AddActionLog(nameof(Id), this.Id, value, ActionType.Insert);
            }
        }

		private void OnIdChanged()
		{
            this.CommitActionLog(nameof(Id));
        }

		private void OnTeamMemberIdChanging(System.Nullable<int> value)
		{
			if (this.TeamMemberId != value)
			{
                this.AddActionLog(nameof(TeamMemberId), this.TeamMemberId, value, ActionType.Insert);
            }
        }

		private void OnTeamMemberIdChanged()
		{
            this.CommitActionLog(nameof(TeamMemberId));
        }

		private void OnTeamPersonIdChanging(System.Nullable<int> value)
		{
            if (this.TeamPersonId != value)
            {
                this.AddActionLog(nameof(TeamPersonId), this.TeamPersonId, value, ActionType.Insert);
            }
        }

		private void OnTeamPersonIdChanged()
		{
            this.CommitActionLog(nameof(TeamPersonId));
        }

		private void OnMateTypeChanging(MateType value)
		{
            if (this.MateType != value)
            {
                this.AddActionLog(nameof(MateType), this.MateType, value, ActionType.Insert);
            }
        }

		private void OnMateTypeChanged()
		{
            this.CommitActionLog(nameof(MateType));
        }

		private void OnModifiedChanging(System.Data.Linq.Binary value)
		{
            if (this.Modified != value)
            {
                this.AddActionLog(nameof(Modified), this.Modified, value, ActionType.Insert);
            }
        }

		private void OnModifiedChanged()
		{
            this.CommitActionLog(nameof(Modified));
        }

		public Mate()
		{
			// Adding a TeamMate to the set runs attachteamMates, which points the TeamMate back at
			// this Mate. Removing one runs detachteamMates, which clears that link.
			this.teamMates = new EntitySet<TeamMate>(new Action<TeamMate>(this.attachteamMates), new Action<TeamMate>(this.detachteamMates));
			this.teamMember = default(EntityRef<Member>);
			this.teamPerson = default(EntityRef<Person>);
			OnCreated();
		}

		/// <summary>
		/// Because of Storage, LINQ to SQL writes the generated key straight into the id field
		/// after an insert, so this setter and its log hooks run only when code assigns Id.
		/// </summary>
		[Column(Name = @"MateID", Storage = "id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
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
					this.SendPropertyChanged(nameof(Id));
					this.OnIdChanged();
				}
			}
		}

		[Column(Name = @"TeamMemberID", Storage = "teamMemberId", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<int> TeamMemberId
		{
			get
			{
				return this.teamMemberId;
			}
			set
			{
				if ((this.teamMemberId != value))
				{
					this.OnTeamMemberIdChanging(value);
					this.SendPropertyChanging();
					this.teamMemberId = value;
					this.SendPropertyChanged(nameof(TeamMemberId));
					this.OnTeamMemberIdChanged();
				}
			}
		}

		[Column(Name = @"TeamPersonID", Storage = "teamPersonId", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<int> TeamPersonId
		{
			get
			{
				return this.teamPersonId;
			}
			set
			{
				if ((this.teamPersonId != value))
				{
					this.OnTeamPersonIdChanging(value);
					this.SendPropertyChanging();
					this.teamPersonId = value;
					this.SendPropertyChanged(nameof(TeamPersonId));
					this.OnTeamPersonIdChanged();
				}
			}
		}

		/// <summary>
		/// Writing MateType changes only the discriminator stored for the row; an object already in
		/// memory keeps its class.
		/// </summary>
		[Column(Storage = "mateType", DbType = "Int", CanBeNull = true, UpdateCheck = UpdateCheck.Never, IsDiscriminator = true)]
		public MateType MateType
		{
			get
			{
				return this.mateType;
			}
			set
			{
				if ((this.mateType != value))
				{
					this.OnMateTypeChanging(value);
					this.SendPropertyChanging();
					this.mateType = value;
					this.SendPropertyChanged(nameof(MateType));
					this.OnMateTypeChanged();
				}
			}
		}

		/// <summary>
		/// As the version column, this rowversion is what LINQ to SQL compares to detect concurrent
		/// updates, which is why every column here uses UpdateCheck.Never. It is refreshed after
		/// each insert and update.
		/// </summary>
		[Column(Storage = "modified", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
		public System.Data.Linq.Binary Modified
		{
			get
			{
				return this.modified;
			}
			set
			{
				if ((this.modified != value))
				{
					this.OnModifiedChanging(value);
					this.SendPropertyChanging();
					this.modified = value;
					this.SendPropertyChanged(nameof(Modified));
					this.OnModifiedChanged();
				}
			}
		}

		[Association(Name = @"Mate_TeamMate", Storage = "teamMates", ThisKey = "Id", OtherKey = "TeamMateId")]
		public EntitySet<TeamMate> TeamMates
		{
			get
			{
				return this.teamMates;
			}
			set
			{
				// Assign replaces the set's contents rather than swapping the set object, so the
				// callbacks wired in the constructor stay in place.
				this.teamMates.Assign(value);
			}
		}

		[Association(Name = @"Member_Mate", Storage = "teamMember", ThisKey = "TeamMemberId", OtherKey = "Id", IsForeignKey = true)]
		public Member TeamMember
		{
			get
			{
				return this.teamMember.Entity;
			}
			set
			{
				Member previousValue = this.teamMember.Entity;
				// The HasLoadedOrAssignedValue test lets the first assignment through even when
				// the old and new values are both null, so the reference then counts as assigned.
				if (((previousValue != value)
							|| (this.teamMember.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
                        // The reference is cleared before this Mate is removed from the old
                        // member's Mates. If that removal calls back into this setter, the setter
                        // sees no change and stops.
                        this.teamMember.Entity = null;
						previousValue.Mates.Remove(this);
					}
					this.teamMember.Entity = value;
					if ((value != null))
					{
						value.Mates.Add(this);
						// The key field is written directly, bypassing the TeamMemberId setter, so
						// no action log entry is made. For example, assigning a member with Id 7
						// sets teamMemberId to 7, and assigning null sets it to null.
						this.teamMemberId = value.Id;
					}
					else
					{
						this.teamMemberId = default(Nullable<int>);
					}
					this.SendPropertyChanged(nameof(TeamMember));
				}
			}
		}
		
		[Association(Name = @"Person_Mate", Storage = "teamPerson", ThisKey = "TeamPersonId", OtherKey = "Id", IsForeignKey = true)]
		public Person TeamPerson
		{
			get
			{
				return this.teamPerson.Entity;
			}
			set
			{
				Person previousValue = this.teamPerson.Entity;
				if (((previousValue != value)
							|| (this.teamPerson.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// As in TeamMember, clearing first keeps the removal from the old person's
						// Mates from re-entering this setter with a change.
						this.teamPerson.Entity = null;
						previousValue.Mates.Remove(this);
					}
					this.teamPerson.Entity = value;
					if ((value != null))
					{
						value.Mates.Add(this);
						this.teamPersonId = value.Id;
					}
					else
					{
						this.teamPersonId = default(Nullable<int>);
					}
					this.SendPropertyChanged(nameof(TeamPerson));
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

        private void attachteamMates(TeamMate entity)
		{
			this.SendPropertyChanging();
			// Setting Mate on the TeamMate keeps its side of the association matching this set.
			entity.Mate = this;
		}
		
		private void detachteamMates(TeamMate entity)
		{
			this.SendPropertyChanging();
			entity.Mate = null;
		}

        /// <summary>
        /// SetObjectId runs before the logs join the transaction, so the entries carry the row key.
        /// Id holds 0 until the database generates it on insert, so calling Save after the insert
        /// gives the real key.
        /// </summary>
        internal void Save()
        {
            SetObjectId(Id);
            AddLogsToCurrentTransaction();
        }
	}

    /// <summary>
    /// Empty subclass that is selected when MateType is stored as 0.
    /// </summary>
    public class MateMember : Mate
    {
    }

    public class MatePerson : Mate
    {
    }
}
#pragma warning restore 1591
