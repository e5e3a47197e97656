/*
 * Maps a row of dbo.MemberUser, which links a member to a user id and a site id, as a LINQ to SQL
 * entity. Each scalar setter records the old and new value through the action-log base class and
 * raises change notifications. The static helpers create a Factory per call and query MemberUsers.
 * SaveChanges sets the fields and submits them to the database. Only after that does Save attach
 * the pending logs to the current transaction and to the member's logs, so a new row already has
 * its database-generated Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

using ralmeVio.DataCore;
using ralmeVio.Log;
using ralmeVio.Log.DAO;

namespace ralmeVio.Data.Entities
{
	[Table(Name="dbo.MemberUser")]
	public class MemberUser : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		
		/// <summary>
		/// One shared instance with an empty property name is reused for every PropertyChanging
		/// event, so those listeners never learn which property is changing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int id;
		
		private int _MemberId;
		
		private int _UserId;
		
		private int _SiteId;
		
		/// <summary>
		/// Holds the associated Member. A default value has HasLoadedOrAssignedValue false, which
		/// is what lets MemberId be set directly.
		/// </summary>
		private EntityRef<Member> _Member;
		
		#region Extensibility Method Definitions
		private void OnCreated()
		{
		}
		/// <summary>
		/// Records the old and new Id under the name "Id" before the field changes. OnIdChanged
		/// then commits that entry, so the two hooks must run in this order.
		/// </summary>
		private void OnIdChanging(int value)
		{
			if (this.Id != value)
			{
				this.AddActionLog("Id", this.Id, value);
			}
		}
		/// <summary>
		/// Runs after the field is assigned and closes the log entry opened by OnIdChanging.
		/// </summary>
		private void OnIdChanged()
		{
			this.CommitActionLog("Id");
		}
		private void OnMemberIdChanging(int value)
		{
			if (this.MemberId != value)
			{
				this.AddActionLog("MemberId", this.MemberId, value);
			}
		}
		private void OnMemberIdChanged()
		{
			this.CommitActionLog("MemberId");
		}
		private void OnUserIdChanging(int value)
		{
			if (this.UserId != value)
			{
				this.AddActionLog("UserId", this.UserId, value);
			}
		}
		private void OnUserIdChanged()
		{
			this.CommitActionLog("UserId");
		}
		private void OnSiteIdChanging(int value)
		{
			if (this.SiteId != value)
			{
				this.AddActionLog("SiteId", this.SiteId, value);
			}
		}
		private void OnSiteIdChanged()
		{
			this.CommitActionLog("SiteId");
		}
		#endregion

		public MemberUser()
		{
			// Leaves the Member reference unassigned, so the MemberId setter does not throw.
			this._Member = default(EntityRef<Member>);
			OnCreated();
		}
		
        #region Document
        /// <summary>
        /// Get the Member Id associated with the current user.
        /// </summary>
        /// <param name="userSiteId">Id of the current user</param>
        /// <returns>The MemberId corresponding to the current userId</returns>
        #endregion
        public static int GetMemberId(int userSiteId)
        {
            // No OrderBy is applied, so the first row returned when several match is not defined.
            // If no row matches, FirstOrDefault yields 0; for example, an unknown userSiteId
            // returns 0.
            Factory f = new Factory();

            return f.FactoryContext.MemberUsers.Where(mu => mu.UserId == userSiteId).Select(mu => mu.MemberId).FirstOrDefault();
        }

        #region Document
        /// <summary>
        /// Return the memeber user with its reference to site for given memberId.
        /// </summary>
        /// <param name="memberId">Id of the current member</param>
        /// <param name="siteId">site id of the member</param>
        /// <returns>MemberUser instance if one exists, otherwise null</returns>
        #endregion
        public static MemberUser GetByMemberId(int memberId, int siteId)
        {
            Factory f = new Factory();
            // Both site and member must match. Returns null when nothing matches.
            return f.FactoryContext.MemberUsers.Where(ms => ms.SiteId.Equals(siteId) && ms.MemberId.Equals(memberId)).FirstOrDefault();
        }

        #region Document
        /// <summary>
        /// Get the User Id associated with memberId and siteId.
        /// </summary>
        /// <param name="memberId">member id</param>
        /// <param name="siteId">site id</param>
        /// <returns>The userId corresponding to the current memberId and siteId</returns>
        #endregion
        public static int GetUserId(int memberId, int siteId)
        {
            Factory f = new Factory();

            // Returns 0 when no row matches the member and site.
            return f.FactoryContext.MemberUsers.Where(mu => mu.SiteId == siteId && mu.MemberId == memberId).Select(mu => mu.UserId).FirstOrDefault();
        }

        #region Document
        /// <summary>
        /// Get the first memberUser entity of a member
        /// </summary>
        /// <param name="memberId">The id of the member</param>
        /// <returns>Return the memberUser entity if one exists, otherwise null</returns>
        #endregion
        public static MemberUser GetByMemberId(int memberId)
        {
            Factory f = new Factory();
            // Ignores the site, so with several sites the row returned is whichever comes first.
            return f.FactoryContext.MemberUsers.Where(ms => ms.MemberId.Equals(memberId)).FirstOrDefault();
        }

        #region Document
        /// <summary>
        /// Insert or update the user generated by generator
        /// </summary>
        /// <param name="memberUserId">unique member user id</param>
        /// <param name="memberId">unique member id</param>
        /// <param name="siteId">site id</param>
        /// <param name="userSiteId">site user id</param>
        #endregion
        public static int SaveChanges(int memberUserId, int memberId, int siteId, int userSiteId)
        {
            // The row is fetched or created by memberUserId. Each setter below logs a change only
            // if its value actually differs.
            MemberUser mu = DataCore.Factory<DataContext.calviNoDataContext>.GetEntityOrNew<MemberUser, int>(memberUserId);
            mu.MemberId = memberId;
            mu.SiteId = siteId;
            mu.UserId = userSiteId;

            // Submitting first lets the database assign Id for a new row, which AutoSync OnInsert
            // copies back before Save reads it.
            DataCore.Factory<ralmeVio.Data.DataContext.calviNoDataContext>.SubmitChanges();

            // Must follow SubmitChanges, because Save passes Id to the logs.
            mu.Save();
            

            return mu.Id;
        }
		
		internal void Save()
        {
            // Tags the pending log entries with this row's Id before they join the current
            // transaction.
            this.SetObjectId(this.Id);
            this.AddLogsToCurrentTransaction();

            // Requires Member to be non-null, resolved through the MemberId association.
            this.Member.SaveLogs();
        }

        #region Method

        #region Document
        /// <summary>
        /// Save MemberUser object
        /// </summary>
        /// <param name="mu">MemberUser object</param>
        #endregion
        public static void SaveMemberUserForGenerator(MemberUser mu)
        {
            Factory f = new Factory();
            // An Id of 0 marks a row not yet inserted, since the database generates Id. Only such
            // rows are queued for insert.
            if (mu.Id == 0)
            {
                f.FactoryContext.MemberUsers.InsertOnSubmit(mu);
            }
            ralmeVio.DataCore.Factory<DataContext.calviNoDataContext>.SubmitChanges();
        }

        #endregion
		
		/// <summary>
		/// MemberId is the foreign key matched against Member.Id. Assigning Member keeps MemberId
		/// in step.
		/// </summary>
		[Association(Name="Member_MemberUser", Storage="_Member", ThisKey="MemberId", OtherKey="Id", IsForeignKey=true)]
		public Member Member
		{
			get
			{
				return this._Member.Entity;
			}
			set
			{
				Member previousValue = this._Member.Entity;
				// Proceeds on a real change, or on the first assignment even if the value is the
				// same.
				if (((previousValue != value) 
							|| (this._Member.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clears the reference before removing this row from the old member's
						// collection, so neither side still points at the other.
						this._Member.Entity = null;
						previousValue.MemberUsers.Remove(this);
					}
					this._Member.Entity = value;
					if ((value != null))
					{
						value.MemberUsers.Add(this);
						// Writes the backing field directly, bypassing the MemberId setter. No
						// action-log entry or MemberId notification is raised here.
						this._MemberId = value.Id;
					}
					else
					{
						// Clearing Member resets MemberId to 0.
						this._MemberId = default(int);
					}
					this.SendPropertyChanged("Member");
				}
			}
		}

        #region Data Properties

		
		/// <summary>
		/// The database generates Id on insert, and AutoSync writes it back to this property.
		/// </summary>
		[Column(Storage="id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this.id;
			}
			set
            {
                if (this.id != value)
                {
                    // Logs the old value first, then notifies, assigns, and commits the log.
                    // Skipped entirely when the value is the same.
                    this.OnIdChanging(value);
                    this.SendPropertyChanging();
                    this.id = value;
                    this.SendPropertyChanged("Id");
                    this.OnIdChanged();
                }
			}
		}
		
		[Column(Storage="_MemberId", DbType="Int NOT NULL")]
		public int MemberId
		{
			get
			{
				return this._MemberId;
			}
			set
			{
				if ((this._MemberId != value))
				{
					// Once Member has been loaded or assigned, MemberId can change only through
					// Member. A direct change throws.
					if (this._Member.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnMemberIdChanging(value);
					this.SendPropertyChanging();
					this._MemberId = value;
					this.SendPropertyChanged("MemberId");
					this.OnMemberIdChanged();
				}
			}
		}
		
		[Column(Storage="_UserId", DbType="Int NOT NULL")]
		public int UserId
		{
			get
			{
				return this._UserId;
			}
			set
			{
				if ((this._UserId != value))
				{
					// Same log, notify, assign, commit sequence as Id.
					this.OnUserIdChanging(value);
					this.SendPropertyChanging();
					this._UserId = value;
					this.SendPropertyChanged("UserId");
					this.OnUserIdChanged();
				}
			}
		}
		
		[Column(Storage="_SiteId", DbType="Int NOT NULL")]
		public int SiteId
		{
			get
			{
				return this._SiteId;
			}
			set
			{
				if ((this._SiteId != value))
				{
					// Same sequence as the other setters, so a site change is logged under
					// "SiteId".
					this.OnSiteIdChanging(value);
					this.SendPropertyChanging();
					this._SiteId = value;
					this.SendPropertyChanged("SiteId");
					this.OnSiteIdChanged();
				}
			}
        }

        #endregion

        #region Event Handlers

        #region INotifyPropertyChanged Members

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion

        #region Document
        /// <summary>
        /// Raises the PropertyChanging event.
        /// </summary>
        #endregion
        protected virtual void SendPropertyChanging()
        {
            // With no subscribers the event is null, so nothing is raised.
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        #region Document
        /// <summary>
        /// Raises the PropertyChanged event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        #endregion
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                // Unlike PropertyChanging, a new args object is built each time and carries the
                // property name.
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion
    }
}
