/*
 * Maps one row of dbo.Members for LINQ to SQL and records each column change in the action log
 * inherited from ActionLogBase. Each column setter runs the same steps in order: return at once if
 * the value is unchanged, call a Changing hook that passes AddActionLog the column name with the
 * old and new values, raise PropertyChanging, write the field, raise PropertyChanged, then call a
 * Changed hook that passes CommitActionLog the column name. The Person, Office and Title
 * references keep their foreign key fields in step. The four child sets call attach and detach
 * methods here that point each child back at this member. SaveLogs stamps the pending entries with
 * whatever Id holds at the time of the call.
 */
#pragma warning disable 1591

namespace ralmeVio.Data.Entities
{
	using System;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Linq;
	using ralmeVio.DataCore;
	using ralmeVio.Log.DAO;

	/// <summary>
	/// An agent: a person working for an office, with a title. Column changes go to the action log,
	/// which SaveLogs hands to the current transaction.
	/// </summary>
	[Table(Name="dbo.Members")]
	public class Member : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		/// <summary>
		/// A single shared instance with an empty property name is used for every PropertyChanging
		/// event, so listeners learn that this member is about to change but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		/// <summary>
		/// LINQ to SQL fills this through the Storage mapping, both when loading a row and when
		/// syncing the generated value after an insert. That bypasses the Id setter, so neither
		/// write adds an action log entry.
		/// </summary>
		private int _Id;

		/// <summary>
		/// _PersonId, _OfficeId and _TitleId are written by their id setters and also directly by
		/// the Person, Office and Title reference setters. Null means no related row.
		/// </summary>
		private System.Nullable<int> _PersonId;

		private System.Nullable<int> _OfficeId;

		private System.Nullable<int> _TitleId;

		/// <summary>
		/// SiteId has no matching reference property, so its setter has no loaded-reference guard.
		/// </summary>
		private System.Nullable<int> _SiteId;

		private System.Nullable<bool> _HasSite;

		/// <summary>
		/// Maps to NVarChar(50) in the database.
		/// </summary>
		private string _MLSKey;

		/// <summary>
		/// A default EntityRef holds no entity and reports HasLoadedOrAssignedValue as false. That
		/// flag decides whether the matching id setter throws.
		/// </summary>
		private EntityRef<Person> _Person;

		private EntityRef<Office> _Office;

		private EntityRef<Title> _Title;

		private EntitySet<MemberSite> _MemberSites;

		private EntitySet<MemberUser> _MemberUsers;

		private EntitySet<Participant> _Participants;

		private EntitySet<Mate> _Mates;

		#region Extensibility Method Definitions
		/// <summary>
		/// This hook runs before the field write, so this.Id still returns the old value. Changing
		/// Id from 5 to 8 passes ("Id", 5, 8) to AddActionLog.
		/// </summary>
		private void OnIdChanging(int value)
		{
			this.AddActionLog("Id", this.Id, value);
		}

		/// <summary>
		/// This runs after PropertyChanged and passes only the column name, pairing with the
		/// AddActionLog call made for the same name by the Changing hook.
		/// </summary>
		private void OnIdChanged()
		{
			this.CommitActionLog("Id");
		}

		private void OnPersonIdChanging(System.Nullable<int> value)
		{
			this.AddActionLog("PersonId", this.PersonId, value);
		}

		private void OnPersonIdChanged()
		{
			this.CommitActionLog("PersonId");
		}

		private void OnOfficeIdChanging(System.Nullable<int> value)
		{
			this.AddActionLog("OfficeId", this.OfficeId, value);
		}

		private void OnOfficeIdChanged()
		{
			this.CommitActionLog("OfficeId");
		}

		private void OnTitleIdChanging(System.Nullable<int> value)
		{
			this.AddActionLog("TitleId", this.TitleId, value);
		}

		private void OnTitleIdChanged()
		{
			this.CommitActionLog("TitleId");
		}

		private void OnSiteIdChanging(System.Nullable<int> value)
		{
			this.AddActionLog("SiteId", this.SiteId, value);
		}

		private void OnSiteIdChanged()
		{
			this.CommitActionLog("SiteId");
		}

		private void OnHasSiteChanging(System.Nullable<bool> value)
		{
			this.AddActionLog("HasSite", this.HasSite, value);
		}

		private void OnHasSiteChanged()
		{
			this.CommitActionLog("HasSite");
		}

		private void OnMLSKeyChanging(string value)
		{
			this.AddActionLog("MLSKey", this.MLSKey, value);
		}

		private void OnMLSKeyChanged()
		{
			this.CommitActionLog("MLSKey");
		}

		#endregion

		/// <summary>
		/// Each child set is given this member's attach and detach methods, so adding a child to
		/// MemberSites, MemberUsers, Participants or Mates sets that child's back reference to this
		/// member.
		/// </summary>
		public Member()
		{
			this._MemberSites = new EntitySet<MemberSite>(new Action<MemberSite>(this.attach_MemberSites), new Action<MemberSite>(this.detach_MemberSites));
			this._MemberUsers = new EntitySet<MemberUser>(new Action<MemberUser>(this.attach_MemberUsers), new Action<MemberUser>(this.detach_MemberUsers));
			this._Participants = new EntitySet<Participant>(new Action<Participant>(this.attach_Participants), new Action<Participant>(this.detach_Participants));
			this._Mates = new EntitySet<Mate>(new Action<Mate>(this.attach_Mates), new Action<Mate>(this.detach_Mates));
			// The references start unloaded and unassigned, so PersonId, OfficeId and TitleId can
			// be set freely on a new object until a reference is assigned.
			this._Person = default(EntityRef<Person>);
			this._Office = default(EntityRef<Office>);
			this._Title = default(EntityRef<Title>);
		}

		/// <summary>
		/// This is an identity column. On a new object Id stays 0 until the insert is submitted,
		/// when AutoSync writes the generated value back.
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
				// Setting the current value again returns here, with no hooks, events or log
				// entry.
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

		[Column(Storage="_PersonId", DbType="Int")]
		public System.Nullable<int> PersonId
		{
			get
			{
				return this._PersonId;
			}
			set
			{
				if ((this._PersonId != value))
				{
					// Once the Person reference has been loaded or assigned, changing the id
					// throws. Assign Person instead, which rewrites _PersonId itself. Setting the
					// id to its current value still passes, because the equality check comes
					// first.
					if (this._Person.HasLoadedOrAssignedValue)
					{
						throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnPersonIdChanging(value);
					this.SendPropertyChanging();
					this._PersonId = value;
					this.SendPropertyChanged("PersonId");
					this.OnPersonIdChanged();
				}
			}
		}

		[Column(Storage="_OfficeId", DbType="Int")]
		public System.Nullable<int> OfficeId
		{
			get
			{
				return this._OfficeId;
			}
			set
			{
				if ((this._OfficeId != value))
				{
					if (this._Office.HasLoadedOrAssignedValue)
					{
						throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnOfficeIdChanging(value);
					this.SendPropertyChanging();
					this._OfficeId = value;
					this.SendPropertyChanged("OfficeId");
					this.OnOfficeIdChanged();
				}
			}
		}

		[Column(Storage="_TitleId", DbType="Int")]
		public System.Nullable<int> TitleId
		{
			get
			{
				return this._TitleId;
			}
			set
			{
				if ((this._TitleId != value))
				{
					if (this._Title.HasLoadedOrAssignedValue)
					{
						throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnTitleIdChanging(value);
					this.SendPropertyChanging();
					this._TitleId = value;
					this.SendPropertyChanged("TitleId");
					this.OnTitleIdChanged();
				}
			}
		}

		[Column(Storage="_SiteId", DbType="Int")]
		public System.Nullable<int> SiteId
		{
			get
			{
				return this._SiteId;
			}
			set
			{
				// With no reference to guard, SiteId can be changed at any time, and every change
				// is logged.
				if ((this._SiteId != value))
				{
					this.OnSiteIdChanging(value);
					this.SendPropertyChanging();
					this._SiteId = value;
					this.SendPropertyChanged("SiteId");
					this.OnSiteIdChanged();
				}
			}
		}

		[Column(Storage="_HasSite", DbType="Bit")]
		public System.Nullable<bool> HasSite
		{
			get
			{
				return this._HasSite;
			}
			set
			{
				if ((this._HasSite != value))
				{
					this.OnHasSiteChanging(value);
					this.SendPropertyChanging();
					this._HasSite = value;
					this.SendPropertyChanged("HasSite");
					this.OnHasSiteChanged();
				}
			}
		}

		[Column(Storage="_MLSKey", DbType="NVarChar(50)")]
		public string MLSKey
		{
			get
			{
				return this._MLSKey;
			}
			set
			{
				// String != compares by value, so changing "A1" to "A1" does nothing, but changing
				// null to "" counts as a change and is logged.
				if ((this._MLSKey != value))
				{
					this.OnMLSKeyChanging(value);
					this.SendPropertyChanging();
					this._MLSKey = value;
					this.SendPropertyChanged("MLSKey");
					this.OnMLSKeyChanged();
				}
			}
		}

		[Association(Name="Person_Member", Storage="_Person", ThisKey="PersonId", OtherKey="Id", IsForeignKey=true)]
		public Person Person
		{
			get
			{
				return this._Person.Entity;
			}
			set
			{
				Person previousValue = this._Person.Entity;
				// The second condition lets the body run even when the value is unchanged but the
				// reference was never loaded or assigned. For example, assigning null marks the
				// reference as assigned, and after that a later PersonId change throws.
				if (((previousValue != value) 
							|| (this._Person.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					this._Person.Entity = value;
					if ((value != null))
					{
						// The field is written directly rather than through PersonId, so no
						// PersonId hooks run and no PersonId PropertyChanged is raised. Assigning
						// a Person with Id 12 changes the key without adding a "PersonId" log
						// entry.
						this._PersonId = value.Id;
					}
					else
					{
						this._PersonId = default(Nullable<int>);
					}
					this.SendPropertyChanged("Person");
				}
			}
		}

		[Association(Name="Office_Member", Storage="_Office", ThisKey="OfficeId", OtherKey="Id", IsForeignKey=true)]
		public Office Office
		{
			get
			{
				return this._Office.Entity;
			}
			set
			{
				Office previousValue = this._Office.Entity;
				if (((previousValue != value) 
							|| (this._Office.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The reference is cleared before the member is removed from the old office's
					// Members. If that removal calls back into this setter with null, the guard
					// then sees no change and does nothing.
					if ((previousValue != null))
					{
						this._Office.Entity = null;
						previousValue.Members.Remove(this);
					}
					this._Office.Entity = value;
					if ((value != null))
					{
						// The member is added to the new office's Members, and then the key is
						// copied. An office that has not been inserted yet has Id 0, so 0 is
						// stored here until the ids are resolved.
						value.Members.Add(this);
						this._OfficeId = value.Id;
					}
					else
					{
						this._OfficeId = default(Nullable<int>);
					}
					this.SendPropertyChanged("Office");
				}
			}
		}

		[Association(Name="Title_Member", Storage="_Title", ThisKey="TitleId", OtherKey="Id", IsForeignKey=true)]
		public Title Title
		{
			get
			{
				return this._Title.Entity;
			}
			set
			{
				// Follows the same detach-then-attach order as Office, with the title's collection
				// named Member.
				Title previousValue = this._Title.Entity;
				if (((previousValue != value) 
							|| (this._Title.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Title.Entity = null;
						previousValue.Member.Remove(this);
					}
					this._Title.Entity = value;
					if ((value != null))
					{
						value.Member.Add(this);
						this._TitleId = value.Id;
					}
					else
					{
						this._TitleId = default(Nullable<int>);
					}
					this.SendPropertyChanged("Title");
				}
			}
		}

		[Association(Name="Member_MemberSite", Storage="_MemberSites", ThisKey="Id", OtherKey="MemberId")]
		public EntitySet<MemberSite> MemberSites
		{
			get
			{
				return this._MemberSites;
			}
			set
			{
				// Assign replaces the contents of the existing set, not the set object, so the
				// attach and detach callbacks wired in the constructor stay in effect.
				this._MemberSites.Assign(value);
			}
		}

		[Association(Name="Member_MemberUser", Storage="_MemberUsers", ThisKey="Id", OtherKey="MemberId")]
		public EntitySet<MemberUser> MemberUsers
		{
			get
			{
				return this._MemberUsers;
			}
			set
			{
				this._MemberUsers.Assign(value);
			}
		}

		[Association(Name="Member_Participant", Storage="_Participants", ThisKey="Id", OtherKey="MemberId")]
		public EntitySet<Participant> Participants
		{
			get
			{
				return this._Participants;
			}
			set
			{
				this._Participants.Assign(value);
			}
		}

		/// <summary>
		/// Unlike the other child sets, Mates are matched on Mate.TeamMemberId, and their back
		/// reference is TeamMember.
		/// </summary>
		[Association(Name="Member_Mate", Storage="_Mates", ThisKey="Id", OtherKey="TeamMemberId")]
		public EntitySet<Mate> Mates
		{
			get
			{
				return this._Mates;
			}
			set
			{
				this._Mates.Assign(value);
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Virtual, so a subclass can change or suppress the notification. The reference and attach
		/// paths also call it without a matching column hook.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}

		/// <summary>
		/// Unlike the changing event, this creates a new args object for each call so that it
		/// carries the property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}

		/// <summary>
		/// PropertyChanging is raised on this member before the child's Member is set. Setting the
		/// child's reference is what ties the child's key to this member.
		/// </summary>
		private void attach_MemberSites(MemberSite entity)
		{
			this.SendPropertyChanging();
			entity.Member = this;
		}

		private void detach_MemberSites(MemberSite entity)
		{
			this.SendPropertyChanging();
			entity.Member = null;
		}

		private void attach_MemberUsers(MemberUser entity)
		{
			this.SendPropertyChanging();
			entity.Member = this;
		}

		private void detach_MemberUsers(MemberUser entity)
		{
			this.SendPropertyChanging();
			entity.Member = null;
		}

		private void attach_Participants(Participant entity)
		{
			this.SendPropertyChanging();
			entity.Member = this;
		}

		private void detach_Participants(Participant entity)
		{
			this.SendPropertyChanging();
			entity.Member = null;
		}

		/// <summary>
		/// Sets TeamMember, the Mate property that matches the TeamMemberId key used by the Mates
		/// association.
		/// </summary>
		private void attach_Mates(Mate entity)
		{
			this.SendPropertyChanging();
			entity.TeamMember = this;
		}

		private void detach_Mates(Mate entity)
		{
			this.SendPropertyChanging();
			entity.TeamMember = null;
		}

		/// <summary>
		/// The contactable person of this member's person on the given site, or null.
		/// </summary>
		public ContactablePerson ContactablePersonForSite(int siteId)
		{
			// Reading Person can trigger a deferred load. When several contactable persons share
			// the site id, the first one in the collection's order is returned.
			return this.Person == null ? null : this.Person.ContactablePerson.FirstOrDefault(cp => cp.SiteId == siteId);
		}

		public static Member GetByMemberId(int memberId)
		{
			// Delegates to Factory.GetEntity with Member as the entity type and int as the key
			// type.
			return Factory.GetEntity<Member, int>(memberId);
		}

		/// <summary>
		/// Stamps the pending log entries with this Id and adds them to the current transaction; it
		/// submits nothing.
		/// </summary>
		internal void SaveLogs()
		{
			// The Id is stamped before the entries are added to the transaction, so they carry it
			// when they join. For a member that has not been submitted yet, Id is still 0 at this
			// point.
			this.SetObjectId(this.Id);
			this.AddLogsToCurrentTransaction();
		}
	}
}
#pragma warning restore 1591
