/*
 * Maps one row of dbo.MemberGroupMembers, which links a member to an optional member group. The
 * MemberGroup reference works with MemberGroup's attach and detach callbacks. Setting the
 * reference moves the link between groups' member sets and copies the group's Id into
 * MemberGroupID. In turn, adding or removing the link in a group's set updates this reference.
 * Once a reference is loaded or assigned, its raw key can no longer be changed directly.
 */
using System;
using System.Collections.Generic;
using ralmeVio.DataCore;

namespace ralmeVio.Data.Entities
{
    [global::System.Data.Linq.Mapping.Table(Name = "dbo.MemberGroupMembers")]
    public class MemberGroupMember : global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// One shared instance with an empty property name serves all changing notifications.
        /// </summary>
        private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);

        private int _Id;

        private int _MemberID;

        private Nullable<int> _MemberGroupID;

        private global::System.Data.Linq.EntityRef<MemberGroup> _MemberGroup;

        private global::System.Data.Linq.EntityRef<Member> _Member;

        public MemberGroupMember()
        {
            // References start unloaded, so MemberID and MemberGroupID may be set directly until a
            // reference is loaded or assigned.
            this._MemberGroup = default(global::System.Data.Linq.EntityRef<MemberGroup>);
            this._Member = default(global::System.Data.Linq.EntityRef<Member>);
        }

        /// <summary>
        /// Identity assigned by the database on insert and synced back; it is 0 before that.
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

        [global::System.Data.Linq.Mapping.Column(Storage = "_MemberID", DbType = "Int NOT NULL")]
        public int MemberID
        {
            get
            {
                return this._MemberID;
            }
            set
            {
                if (this._MemberID != value)
                {
                    // Once Member is loaded or set, a new key here would disagree with the
                    // reference, so the call fails instead.
                    if (this._Member.HasLoadedOrAssignedValue)
                    {
                        throw new global::System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._MemberID = value;
                    this.SendPropertyChanged("MemberID");
                }
            }
        }

        [global::System.Data.Linq.Mapping.Column(Storage = "_MemberGroupID", DbType = "Int")]
        public Nullable<int> MemberGroupID
        {
            get
            {
                return this._MemberGroupID;
            }
            set
            {
                // Null-aware comparison: moving from null to a group id, or back, counts as a
                // change.
                if (this._MemberGroupID != value)
                {
                    if (this._MemberGroup.HasLoadedOrAssignedValue)
                    {
                        throw new global::System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._MemberGroupID = value;
                    this.SendPropertyChanged("MemberGroupID");
                }
            }
        }

        [global::System.Data.Linq.Mapping.Association(Name = "MemberGroup_MemberGroupMember", Storage = "_MemberGroup", ThisKey = "MemberGroupID", OtherKey = "Id", IsForeignKey = true, DeleteRule = "CASCADE")]
        public MemberGroup MemberGroup
        {
            get
            {
                return this._MemberGroup.Entity;
            }
            set
            {
                MemberGroup previousValue = this._MemberGroup.Entity;
                // The body also runs when the same value meets a never-loaded reference, so the
                // first assignment always marks the reference as set and syncs the key.
                if (previousValue != value || this._MemberGroup.HasLoadedOrAssignedValue == false)
                {
                    this.SendPropertyChanging();
                    if (previousValue != null)
                    {
                        // Clearing first matters. Remove runs
                        // MemberGroup.detach_MemberGroupMembers, which sets this property to null;
                        // the reference is already null and marked assigned, so that nested call
                        // fails the check above and does nothing.
                        this._MemberGroup.Entity = null;
                        previousValue.MemberGroupMembers.Remove(this);
                    }
                    this._MemberGroup.Entity = value;
                    if (value != null)
                    {
                        // Add runs the group's attach callback, which assigns this same group
                        // back. Since previousValue now equals value and the reference is
                        // assigned, that nested call also does nothing.
                        value.MemberGroupMembers.Add(this);
                        // Example: moving the link to a group with Id 4 stores 4 here; assigning
                        // null leaves MemberGroupID null.
                        this._MemberGroupID = value.Id;
                    }
                    else
                    {
                        this._MemberGroupID = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("MemberGroup");
                }
            }
        }

        /// <summary>
        /// DeleteOnNull means that a null Member marks this link for deletion on the next submit.
        /// </summary>
        [global::System.Data.Linq.Mapping.Association(Name = "Member_MemberGroupMember", Storage = "_Member", ThisKey = "MemberID", OtherKey = "Id", IsForeignKey = true, DeleteOnNull = true, DeleteRule = "CASCADE")]
        public Member Member
        {
            get
            {
                return this._Member.Entity;
            }
            set
            {
                if ((object)this._Member.Entity != (object)value)
                {
                    this.SendPropertyChanging();
                    this._Member.Entity = value;
                    this.SendPropertyChanged("Member");
                }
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
    }
}
