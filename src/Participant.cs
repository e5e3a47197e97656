/*
 * Maps rows of dbo.Participant to LINQ to SQL entities whose column setters log every change in a
 * stage-then-commit order, each entry tagged ActionType.Insert. The ParticipantType column picks
 * one of four classes per row. The listing, team and member references keep both sides of each
 * association and the key field in step, while the person reference only swaps the object.
 * MemberId is the one key whose changed hook also loads and attaches the matching Member. Static
 * helpers return a member's participants as a list, or all participants as a deferred query.
 */
#pragma warning disable 1591

namespace ralmeVio.Data.Entities
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
    using ralmeVio.Log.DAO;
    using ralmeVio.Log;
    using ralmeVio.DataCore;
    using ralmeVio.Data.DataContext;
    /// <summary>
    /// Codes -1, 1, 0 and 2 stored in ParticipantType select Participant, ParticipantMember,
    /// ParticipantTeam and ParticipantPerson. A value that matches none of them falls back to
    /// Participant as the default.
    /// </summary>
    [Table(Name = @"dbo.Participant")]
    [InheritanceMapping(Code = "-1", Type = typeof(Participant), IsDefault = true)]
    [InheritanceMapping(Code = "1", Type = typeof(ParticipantMember))]
    [InheritanceMapping(Code = "0", Type = typeof(ParticipantTeam))]
    [InheritanceMapping(Code = "2", Type = typeof(ParticipantPerson))]
    public class Participant : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {
		/// <summary>
		/// Shared across all instances. The empty name means PropertyChanging never says which
		/// property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int id;

		private System.Nullable<int> teamId;

		private System.Nullable<int> memberId;

		private System.Nullable<int> personId;

		private ParticipantType participantType;

		private ParticipantRole participantRole;

		private System.Data.Linq.Binary modified;

		/// <summary>
		/// This key is not nullable, so a participant whose Listing is set to null holds 0 here.
		/// </summary>
		private int listingId;

		private EntityRef<Listing> listing;

		private EntityRef<Person> person;

		private EntityRef<Team> team;

		private EntityRef<Member> member;

		private void OnCreated()
		{
        }

		/// <summary>
		/// The hook runs before the field is written, so the getter still returns the old value
		/// that goes into the staged log entry; OnIdChanged commits it.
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

		private void OnTeamIdChanging(System.Nullable<int> value)
		{
            if (this.TeamId != value)
            {
                this.AddActionLog(nameof(TeamId), this.TeamId, value, ActionType.Insert);
            }
        }

		private void OnTeamIdChanged()
		{
            this.CommitActionLog(nameof(TeamId));
        }

		private void OnMemberIdChanging(System.Nullable<int> value)
		{
            if (this.MemberId != value)
            {
                this.AddActionLog(nameof(MemberId), this.MemberId, value, ActionType.Insert);
            }
        }

		private void OnMemberIdChanged()
		{
            // Assigning MemberId in code also loads the matching Member and attaches it. That adds
            // this participant to the member's Participants and rewrites memberId from the loaded
            // member's Id without re-entering the setter. With null no lookup is made, and a member
            // already attached is detached. Rows read from the database fill the field through
            // Storage, so loading does not run this lookup.
            if (this.MemberId.HasValue)
                this.Member = Entities.Member.GetByMemberId(this.MemberId.Value);
            else if (this.member.HasLoadedOrAssignedValue && this.member.Entity != null)
                this.Member = null;
            // The commit runs last, after the member reference has been brought in line with the
            // new key.
            this.CommitActionLog(nameof(MemberId));
        }

		private void OnPersonIdChanging(System.Nullable<int> value)
		{
            if (this.PersonId != value)
            {
                this.AddActionLog(nameof(PersonId), this.PersonId, value, ActionType.Insert);
            }
        }

		private void OnPersonIdChanged()
		{
            this.CommitActionLog(nameof(PersonId));
        }

		private void OnParticipantTypeChanging(ParticipantType value)
		{
            if (this.ParticipantType != value)
            {
                this.AddActionLog(nameof(ParticipantType), this.ParticipantType, value, ActionType.Insert);
            }
        }

		private void OnParticipantTypeChanged()
		{
            this.CommitActionLog(nameof(ParticipantType));
        }

		private void OnParticipantRoleChanging(ParticipantRole value)
		{
            if (this.ParticipantRole != value)
            {
                this.AddActionLog(nameof(ParticipantRole), this.ParticipantRole, value, ActionType.Insert);
            }
        }

		private void OnParticipantRoleChanged()
		{
            this.CommitActionLog(nameof(ParticipantRole));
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

		private void OnListingIdChanging(int value)
		{
            if (this.ListingId != value)
            {
                this.AddActionLog(nameof(ListingId), this.ListingId, value, ActionType.Insert);
            }
        }

		private void OnListingIdChanged()
		{
            this.CommitActionLog(nameof(ListingId));
        }

		/// <summary>
		/// No collection is created here, because every association on this entity is a single
		/// reference that is filled on demand or by assignment.
		/// </summary>
		public Participant()
		{
			this.listing = default(EntityRef<Listing>);
			this.person = default(EntityRef<Person>);
			this.team = default(EntityRef<Team>);
			this.member = default(EntityRef<Member>);
			OnCreated();
		}
		
		/// <summary>
		/// Storage sends the database-generated key straight to the id field after an insert, so
		/// the hooks in this setter run only for assignments made from code.
		/// </summary>
		[Column(Name = "ParticipantID", Storage = "id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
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
		
		/// <summary>
		/// Setting TeamId changes only the key and leaves the Team reference as it was. MemberId is
		/// different, because its hook also reloads the reference.
		/// </summary>
		[Column(Name = "TeamID", Storage = "teamId", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<int> TeamId
		{
			get
			{
				return this.teamId;
			}
			set
			{
				if ((this.teamId != value))
				{
					this.OnTeamIdChanging(value);
					this.SendPropertyChanging();
					this.teamId = value;
					this.SendPropertyChanged("TeamId");
					this.OnTeamIdChanged();
				}
			}
		}
		
		[Column(Name = "MemberID", Storage = "memberId", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<int> MemberId
		{
			get
			{
				return this.memberId;
			}
			set
			{
				if ((this.memberId != value))
				{
					// Through OnMemberIdChanged, this setter does more than store a key. For
					// example, setting MemberId from null to 5 stages a log entry, raises both
					// notifications, writes 5, then assigns the member returned for 5 to Member
					// and commits the entry.
					this.OnMemberIdChanging(value);
					this.SendPropertyChanging();
					this.memberId = value;
					this.SendPropertyChanged("MemberId");
					this.OnMemberIdChanged();
				}
			}
		}
		
		[Column(Name = "PersonID", Storage = "personId", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public System.Nullable<int> PersonId
		{
			get
			{
				return this.personId;
			}
			set
			{
				if ((this.personId != value))
				{
					this.OnPersonIdChanging(value);
					this.SendPropertyChanging();
					this.personId = value;
					this.SendPropertyChanged("PersonId");
					this.OnPersonIdChanged();
				}
			}
		}

		/// <summary>
		/// Changing ParticipantType changes only the stored discriminator; an object already loaded
		/// keeps its class.
		/// </summary>
		[Column(Storage = "participantType", DbType = "Int", CanBeNull = true, UpdateCheck = UpdateCheck.Never, IsDiscriminator = true)]
		public ParticipantType ParticipantType
		{
			get
			{
				return this.participantType;
			}
			set
			{
				if ((this.participantType != value))
				{
					this.OnParticipantTypeChanging(value);
					this.SendPropertyChanging();
					this.participantType = value;
					this.SendPropertyChanged("ParticipantType");
					this.OnParticipantTypeChanged();
				}
			}
		}

		[Column(Storage = "participantRole", DbType = "Int", CanBeNull = true, UpdateCheck = UpdateCheck.Never)]
		public ParticipantRole ParticipantRole
		{
			get
			{
				return this.participantRole;
			}
			set
			{
				if ((this.participantRole != value))
				{
					this.OnParticipantRoleChanging(value);
					this.SendPropertyChanging();
					this.participantRole = value;
					this.SendPropertyChanged("ParticipantRole");
					this.OnParticipantRoleChanged();
				}
			}
		}

		/// <summary>
		/// This rowversion is the version column, which LINQ to SQL compares on update to detect
		/// concurrent changes and refreshes after every insert and update. That is why the columns
		/// use UpdateCheck.Never.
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
					this.SendPropertyChanged("Modified");
					this.OnModifiedChanged();
				}
			}
		}
		
		[Column(Name = "ListingID", Storage = "listingId", DbType = "Int NOT NULL", UpdateCheck = UpdateCheck.Never)]
		public int ListingId
		{
			get
			{
				return this.listingId;
			}
			set
			{
				if ((this.listingId != value))
				{
					this.OnListingIdChanging(value);
					this.SendPropertyChanging();
					this.listingId = value;
					this.SendPropertyChanged("ListingId");
					this.OnListingIdChanged();
				}
			}
		}
		
		[Association(Name = "Listing_Participant", Storage = "listing", ThisKey = "ListingId", OtherKey = "Id", IsForeignKey = true)]
		public Listing Listing
		{
			get
			{
				return this.listing.Entity;
			}
			set
			{
				Listing previousValue = this.listing.Entity;
				// HasLoadedOrAssignedValue lets the first assignment through even when it leaves
				// the value null, which marks the reference as assigned.
				if (((previousValue != value) 
							|| (this.listing.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this participant is removed from the old
						// listing's ListingParticipants. If that removal calls back into this
						// setter, the setter sees no change.
						this.listing.Entity = null;
						previousValue.ListingParticipants.Remove(this);
					}
					this.listing.Entity = value;
					if ((value != null))
					{
						value.ListingParticipants.Add(this);
						// listingId is written directly, skipping the ListingId setter and its
						// log. Assigning null writes 0, the default for this non-nullable key.
						this.listingId = value.Id;
					}
					else
					{
						this.listingId = default(int);
					}
					this.SendPropertyChanged("Listing");
				}
			}
		}
		
		[Association(Name = "Person_Participant", Storage = "person", ThisKey = "PersonId", OtherKey = "Id", IsForeignKey = true)]
		public Person Person
		{
			get
			{
				return this.person.Entity;
			}
			set
			{
				// Unlike the other references, this setter only swaps the object. personId keeps
				// its value and no collection on Person is updated. An assignment that does not
				// change the value does nothing, even when nothing was loaded.
				if ((this.person.Entity != value))
				{
					this.SendPropertyChanging();
					this.person.Entity = value;
					this.SendPropertyChanged("Person");
				}
			}
		}
		
		[Association(Name = "Team_Participant", Storage = "team", ThisKey = "TeamId", OtherKey = "Id", IsForeignKey = true)]
		public Team Team
		{
			get
			{
				return this.team.Entity;
			}
			set
			{
				Team previousValue = this.team.Entity;
				if (((previousValue != value) 
							|| (this.team.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing before leaving the old team's Participants stops a callback
						// from that removal from re-entering this setter with a change.
						this.team.Entity = null;
						previousValue.Participants.Remove(this);
					}
					this.team.Entity = value;
					if ((value != null))
					{
						value.Participants.Add(this);
						// teamId is written directly, without an action log entry. Assigning a
						// team with Id 3 sets teamId to 3, and assigning null clears it.
						this.teamId = value.Id;
					}
					else
					{
						this.teamId = default(Nullable<int>);
					}
					this.SendPropertyChanged("Team");
				}
			}
		}
		
		[Association(Name = "Member_Participant", Storage = "member", ThisKey = "MemberId", OtherKey = "Id", IsForeignKey = true)]
		public Member Member
		{
			get
			{
				return this.member.Entity;
			}
			set
			{
				Member previousValue = this.member.Entity;
				if (((previousValue != value) 
							|| (this.member.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before this participant leaves the old member's
						// Participants, so a callback from that removal finds nothing to change.
						this.member.Entity = null;
						previousValue.Participants.Remove(this);
					}
					this.member.Entity = value;
					if ((value != null))
					{
						value.Participants.Add(this);
						// Assigning Member from code writes memberId without an action log entry.
						// For example, a member with Id 9 sets memberId to 9.
						this.memberId = value.Id;
					}
					else
					{
						this.memberId = default(Nullable<int>);
					}
					this.SendPropertyChanged("Member");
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
        /// SetObjectId runs before the logs join the transaction so that they carry the key. Id is
        /// 0 until the database generates it on insert.
        /// </summary>
        internal void Save()
        {
            SetObjectId(Id);
            AddLogsToCurrentTransaction();
        }

        /// <summary>
        /// The nullable MemberId is compared with the given key, so rows with no member never
        /// match. The result is a new list, which is empty when no row matches.
        /// </summary>
        public static List<Participant> GetByMemberId(int memberId)
        {
            return Factory.List<Participant>().Where(p => p.MemberId == memberId).ToList();
        }

        /// <summary>
        /// Each call creates a new Factory and returns its context's Participants table as an
        /// unexecuted query. Nothing is read until the query is enumerated, and the returned
        /// entities belong to that context.
        /// </summary>
        public static IQueryable<Participant> All()
        {
            var factory = new Factory();
            return factory.FactoryContext.Participants;
        }
    }

    /// <summary>
    /// Empty subclass that is chosen when ParticipantType is stored as 1.
    /// </summary>
    public class ParticipantMember : Participant
    {
    }

    public class ParticipantTeam : Participant
    {
    }

    public class ParticipantPerson : Participant
    {
    }
}
#pragma warning restore 1591
