/*
 * Maps one row of dbo.MemberGroup, a named group within a site, together with the set of
 * MemberGroupMember links that belong to it. The member set is wired with attach and detach
 * callbacks. Adding a link to the set points that link's MemberGroup reference at this group, and
 * removing it clears the reference; either way the link's MemberGroupID is updated too. Setters
 * raise change notifications only on a real change, so the data context can track edits.
 */
using System;
using ralmeVio.DataCore;

namespace ralmeVio.Data.Entities
{
    [global::System.Data.Linq.Mapping.Table(Name = "dbo.MemberGroup")]
    public class MemberGroup : global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// Reused for every changing notification; it names no property.
        /// </summary>
        private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);

        private int _Id;

        private string _Name;

        private int _SiteId;

        private string _Description;

        private DateTime _DateCreated;

        /// <summary>
        /// Holds the links whose MemberGroupID equals this group's Id; it is kept in step through
        /// the callbacks passed in the constructor.
        /// </summary>
        private global::System.Data.Linq.EntitySet<MemberGroupMember> _MemberGroupMembers;

        public MemberGroup()
        {
            // The callbacks must be in place before any link is added, or links added to the set
            // would keep their old group reference.
            this._MemberGroupMembers = new global::System.Data.Linq.EntitySet<MemberGroupMember>(new Action<MemberGroupMember>(this.attach_MemberGroupMembers), new Action<MemberGroupMember>(this.detach_MemberGroupMembers));
        }

        /// <summary>
        /// Database identity, 0 until insert.
        /// </summary>
        [global::System.Data.Linq.Mapping.Column(Storage = "_Id", AutoSync = global::System.Data.Linq.Mapping.AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if (this._Id != value)
                {
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }

        /// <summary>
        /// UpdateCheck.Never leaves this column out of the optimistic concurrency check, so an
        /// update is not rejected when another writer changed Name in the meantime. The same holds
        /// for SiteId, Description and DateCreated.
        /// </summary>
        [global::System.Data.Linq.Mapping.Column(Storage = "_Name", DbType = "NVarChar(50)", CanBeNull = false, UpdateCheck = global::System.Data.Linq.Mapping.UpdateCheck.Never)]
        public string Name
        {
            get
            {
                return this._Name;
            }
            set
            {
                if (this._Name != value)
                {
                    this.SendPropertyChanging();
                    this._Name = value;
                    this.SendPropertyChanged("Name");
                }
            }
        }

        [global::System.Data.Linq.Mapping.Column(Storage = "_SiteId", DbType = "Int", UpdateCheck = global::System.Data.Linq.Mapping.UpdateCheck.Never)]
        public int SiteId
        {
            get
            {
                return this._SiteId;
            }
            set
            {
                if (this._SiteId != value)
                {
                    this.SendPropertyChanging();
                    this._SiteId = value;
                    this.SendPropertyChanged("SiteId");
                }
            }
        }

        [global::System.Data.Linq.Mapping.Column(Storage = "_Description", DbType = "NText", UpdateCheck = global::System.Data.Linq.Mapping.UpdateCheck.Never)]
        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                if (this._Description != value)
                {
                    this.SendPropertyChanging();
                    this._Description = value;
                    this.SendPropertyChanged("Description");
                }
            }
        }

        [global::System.Data.Linq.Mapping.Column(Storage = "_DateCreated", DbType = "DateTime NOT NULL", UpdateCheck = global::System.Data.Linq.Mapping.UpdateCheck.Never)]
        public DateTime DateCreated
        {
            get
            {
                return this._DateCreated;
            }
            set
            {
                if (this._DateCreated != value)
                {
                    this.SendPropertyChanging();
                    this._DateCreated = value;
                    this.SendPropertyChanged("DateCreated");
                }
            }
        }

        [global::System.Data.Linq.Mapping.Association(Name = "MemberGroup_MemberGroupMember", Storage = "_MemberGroupMembers", ThisKey = "Id", OtherKey = "MemberGroupID")]
        public global::System.Data.Linq.EntitySet<MemberGroupMember> MemberGroupMembers
        {
            get
            {
                return this._MemberGroupMembers;
            }
            set
            {
                // Assign replaces the set's contents instead of swapping the set object, so the
                // attach and detach callbacks stay connected.
                this._MemberGroupMembers.Assign(value);
            }
        }

        public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if (this.PropertyChanging != null)
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The set calls this when a link is added. It raises this group's changing notification
        /// and points the link back at this group, and the link's setter then copies this group's
        /// Id into MemberGroupID.
        /// </summary>
        private void attach_MemberGroupMembers(MemberGroupMember entity)
        {
            this.SendPropertyChanging();
            entity.MemberGroup = this;
        }

        /// <summary>
        /// The set calls this when a link is removed. The link's reference and its MemberGroupID
        /// become null, and because this association has no DeleteOnNull, the link is updated
        /// rather than deleted.
        /// </summary>
        private void detach_MemberGroupMembers(MemberGroupMember entity)
        {
            this.SendPropertyChanging();
            entity.MemberGroup = null;
        }
    }
}
