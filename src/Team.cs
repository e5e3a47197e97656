/*
 * Maps rows of dbo.Team to an entity that raises change notifications for its columns and keeps
 * three relationships consistent from both sides: two child sets whose members point back at the
 * team, and an optional office. Scalar setters skip equal values and write their field only
 * between PropertyChanging and PropertyChanged. The Office setter moves the team between offices'
 * Teams sets and copies the office key into officeId. The child sets call the attach and detach
 * callbacks given in the constructor, which set or clear each added or removed member's Team
 * reference. Every column except the rowversion Modified has UpdateCheck.Never, so update
 * conflicts are detected through Modified alone.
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

	[Table(Name="dbo.Team")]
	public partial class Team : INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		/// <summary>
		/// One shared empty-name args object for all PropertyChanging events of every instance.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int id;

		private string name;

		private string website;

		private System.Nullable<int> officeId;

		private System.Data.Linq.Binary modified;

		private System.Nullable<System.DateTime> added;

		private string language;

		private string contactMethod;

		/// <summary>
		/// Built once in the constructor with the attach and detach callbacks and never replaced;
		/// the Participants setter only changes its contents.
		/// </summary>
		private EntitySet<Participant> participants;

		private EntitySet<TeamMate> teamMates;

		/// <summary>
		/// Starts as an empty reference with nothing loaded or assigned, which the Office setter
		/// checks through HasLoadedOrAssignedValue.
		/// </summary>
		private EntityRef<Office> office;

		#region Extensibility Method Definitions
		partial void OnCreated();
		#endregion

		/// <summary>
		/// Both sets are created with their callbacks before OnCreated runs, so items added from
		/// then on already update their Team reference.
		/// </summary>
		public Team()
		{
			this.participants = new EntitySet<Participant>(new Action<Participant>(this.attachparticipants), new Action<Participant>(this.detachparticipants));
			this.teamMates = new EntitySet<TeamMate>(new Action<TeamMate>(this.attachteamMates), new Action<TeamMate>(this.detachteamMates));
			this.office = default(EntityRef<Office>);
			this.OnCreated();
		}

		/// <summary>
		/// The key is generated by the database and read back through the id field on insert; a new
		/// Team has Id 0 until then.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="TeamID", Storage="id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="name", DbType="NVarChar(256)", UpdateCheck=UpdateCheck.Never)]
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				if ((this.name != value))
				{
					this.SendPropertyChanging();
					this.name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="website", DbType="NVarChar(256)", UpdateCheck=UpdateCheck.Never)]
		public string Website
		{
			get
			{
				return this.website;
			}
			set
			{
				if ((this.website != value))
				{
					this.SendPropertyChanging();
					this.website = value;
					this.SendPropertyChanged("Website");
				}
			}
		}

		/// <summary>
		/// Setting OfficeId changes only the key field and leaves the Office reference and the
		/// office's Teams set untouched; the Office setter writes officeId directly and does not go
		/// through here.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="OfficeID", Storage="officeId", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<int> OfficeId
		{
			get
			{
				return this.officeId;
			}
			set
			{
				if ((this.officeId != value))
				{
					this.SendPropertyChanging();
					this.officeId = value;
					this.SendPropertyChanged("OfficeId");
				}
			}
		}

		/// <summary>
		/// A rowversion value that the database changes on every insert and update. AutoSync.Always
		/// reads it back after each one, and IsVersion makes it the value LINQ to SQL compares when
		/// it updates or deletes this row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="modified", AutoSync=AutoSync.Always, DbType="rowversion", IsDbGenerated=true, IsVersion=true, UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					this.modified = value;
					this.SendPropertyChanged("Modified");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="added", DbType="DateTime", UpdateCheck=UpdateCheck.Never)]
		public System.Nullable<System.DateTime> Added
		{
			get
			{
				return this.added;
			}
			set
			{
				if ((this.added != value))
				{
					this.SendPropertyChanging();
					this.added = value;
					this.SendPropertyChanged("Added");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="language", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string Language
		{
			get
			{
				return this.language;
			}
			set
			{
				if ((this.language != value))
				{
					this.SendPropertyChanging();
					this.language = value;
					this.SendPropertyChanged("Language");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="contactMethod", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string ContactMethod
		{
			get
			{
				return this.contactMethod;
			}
			set
			{
				if ((this.contactMethod != value))
				{
					this.SendPropertyChanging();
					this.contactMethod = value;
					this.SendPropertyChanged("ContactMethod");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Team_Participant", Storage="participants", ThisKey="Id", OtherKey="TeamId")]
		public EntitySet<Participant> Participants
		{
			get
			{
				return this.participants;
			}
			// Assign swaps the contents of the existing set instead of replacing the set object,
			// so the attach and detach callbacks still run for the items that come and go.
			set
			{
				this.participants.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Team_TeamMate", Storage="teamMates", ThisKey="Id", OtherKey="TeamId")]
		public EntitySet<TeamMate> TeamMates
		{
			get
			{
				return this.teamMates;
			}
			set
			{
				this.teamMates.Assign(value);
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Office_Team", Storage="office", ThisKey="OfficeId", OtherKey="Id", IsForeignKey=true)]
		public Office Office
		{
			get
			{
				return this.office.Entity;
			}
			set
			{
				Office previousValue = this.office.Entity;
				// The body also runs when the reference was never loaded or assigned, so a first
				// assignment is recorded even if it equals what Entity returned.
				if (((previousValue != value) 
							|| (this.office.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before Remove, so if the removal sets this
						// property to null again, that call finds previousValue already null and
						// does nothing.
						this.office.Entity = null;
						previousValue.Teams.Remove(this);
					}
					this.office.Entity = value;
					if ((value != null))
					{
						// Adding the team to the new office's set and copying its key keeps both
						// sides in step; with an office whose Id is 7, officeId becomes 7.
						value.Teams.Add(this);
						this.officeId = value.Id;
					}
					else
					{
						// Clearing the office also clears the foreign key, so OfficeId reads null
						// afterwards.
						this.officeId = default(Nullable<int>);
					}
					this.SendPropertyChanged("Office");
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
		/// The participants set calls this when an item is added; PropertyChanging is raised on the
		/// team before the participant's Team is pointed here.
		/// </summary>
		private void attachparticipants(Participant entity)
		{
			this.SendPropertyChanging();
			entity.Team = this;
		}

		/// <summary>
		/// Called when a participant is removed from the set; its Team is set to null.
		/// </summary>
		private void detachparticipants(Participant entity)
		{
			this.SendPropertyChanging();
			entity.Team = null;
		}

		/// <summary>
		/// Sets the mate's Team, whose setter takes the row out of any previous team's TeamMates
		/// set and copies this team's Id into its TeamId.
		/// </summary>
		private void attachteamMates(TeamMate entity)
		{
			this.SendPropertyChanging();
			entity.Team = this;
		}

		private void detachteamMates(TeamMate entity)
		{
			this.SendPropertyChanging();
			entity.Team = null;
		}
	}
}
#pragma warning restore 1591
