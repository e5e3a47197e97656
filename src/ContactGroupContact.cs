/*
 * Maps one row of dbo.ContactGroupContacts, which links a contact to an optional contact group,
 * and offers static helpers to look up, list, delete and save these links. The ContactGroup and
 * Contact references keep the ContactGroupID and ContactID keys in step with themselves. Once a
 * reference is loaded or set, its raw key can no longer be changed directly. Every setter raises
 * PropertyChanging before a real change and PropertyChanged after it, so change tracking sees the
 * edit. Lookups return null when no row matches, and the delete helpers then do nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ralmeVio.DataCore;
using ralmeVio.Log;

namespace ralmeVio.Data.Entities
{
    [global::System.Data.Linq.Mapping.Table(Name = "dbo.ContactGroupContacts")]
    public class ContactGroupContact : global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged, IIdentifier<int>
    {
        /// <summary>
        /// One shared instance with an empty property name serves every changing notification, so
        /// listeners learn that the entity is about to change but not which property.
        /// </summary>
        private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);

        private int _Id;

        private int _ContactID;

        private Nullable<int> _ContactGroupID;

        /// <summary>
        /// Its HasLoadedOrAssignedValue flag is what locks ContactGroupID against direct edits.
        /// </summary>
        private global::System.Data.Linq.EntityRef<ContactGroup> _ContactGroup;

        private global::System.Data.Linq.EntityRef<Contact> _Contact;

        public ContactGroupContact()
        {
            // Both references start unloaded, so the key setters accept new values until a
            // reference is loaded or assigned.
            this._ContactGroup = default(global::System.Data.Linq.EntityRef<ContactGroup>);
            this._Contact = default(global::System.Data.Linq.EntityRef<Contact>);
        }

        /// <summary>
        /// The database assigns this identity on insert and AutoSync writes it back, so a new
        /// entity reads 0 until it is submitted; Save relies on that 0.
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

        [global::System.Data.Linq.Mapping.Column(Storage = "_ContactID", DbType = "Int NOT NULL")]
        public int ContactID
        {
            get
            {
                return this._ContactID;
            }
            set
            {
                if (this._ContactID != value)
                {
                    // Once Contact is loaded or set, the key must change through Contact instead;
                    // a different number here throws rather than letting key and reference
                    // disagree.
                    if (this._Contact.HasLoadedOrAssignedValue)
                    {
                        throw new global::System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._ContactID = value;
                    this.SendPropertyChanged("ContactID");
                }
            }
        }

        [global::System.Data.Linq.Mapping.Column(Storage = "_ContactGroupID", DbType = "Int")]
        public Nullable<int> ContactGroupID
        {
            get
            {
                return this._ContactGroupID;
            }
            set
            {
                // Nullable comparison: null to 5 or 5 to null counts as a change, but null to null
                // does not.
                if (this._ContactGroupID != value)
                {
                    if (this._ContactGroup.HasLoadedOrAssignedValue)
                    {
                        throw new global::System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._ContactGroupID = value;
                    this.SendPropertyChanged("ContactGroupID");
                }
            }
        }

        [global::System.Data.Linq.Mapping.Association(Name = "ContactGroup_ContactGroupContact", Storage = "_ContactGroup", ThisKey = "ContactGroupID", OtherKey = "Id", IsForeignKey = true, DeleteRule = "CASCADE")]
        public ContactGroup ContactGroup
        {
            get
            {
                return this._ContactGroup.Entity;
            }
            set
            {
                ContactGroup previousValue = this._ContactGroup.Entity;
                // The body also runs when the same value is assigned to a reference that was never
                // loaded, so that assignment marks the reference as set and syncs the key.
                if (previousValue != value || this._ContactGroup.HasLoadedOrAssignedValue == false)
                {
                    this.SendPropertyChanging();
                    if (previousValue != null)
                    {
                        // The reference is cleared before the link leaves the old group's
                        // collection. If that removal sets this property back to null, the nested
                        // call finds an assigned null reference and changes nothing.
                        this._ContactGroup.Entity = null;
                        previousValue.ContactGroupContacts.Remove(this);
                    }
                    this._ContactGroup.Entity = value;
                    if (value != null)
                    {
                        value.ContactGroupContacts.Add(this);
                        // Example: assigning a group whose Id is 7 stores 7 in ContactGroupID;
                        // assigning null sets it to null, leaving the link without a group.
                        this._ContactGroupID = value.Id;
                    }
                    else
                    {
                        this._ContactGroupID = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("ContactGroup");
                }
            }
        }

        /// <summary>
        /// DeleteOnNull means that setting Contact to null marks this link for deletion on the next
        /// submit.
        /// </summary>
        [global::System.Data.Linq.Mapping.Association(Name = "Contact_ContactGroupContact", Storage = "_Contact", ThisKey = "ContactID", OtherKey = "Id", IsForeignKey = true, DeleteOnNull = true, DeleteRule = "CASCADE")]
        public Contact Contact
        {
            get
            {
                return this._Contact.Entity;
            }
            set
            {
                Contact previousValue = this._Contact.Entity;
                if ((object)previousValue != (object)value || this._Contact.HasLoadedOrAssignedValue == false)
                {
                    this.SendPropertyChanging();
                    if ((object)previousValue != null)
                    {
                        this._Contact.Entity = null;
                        previousValue.ContactGroupContacts.Remove(this);
                    }
                    this._Contact.Entity = value;
                    if ((object)value != null)
                    {
                        value.ContactGroupContacts.Add(this);
                        this._ContactID = value.Id;
                    }
                    else
                    {
                        // With no contact, the non-nullable key falls back to 0.
                        this._ContactID = default(int);
                    }
                    this.SendPropertyChanged("Contact");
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

        /// <summary>
        /// Returns null when no link has this Id.
        /// </summary>
        public static ContactGroupContact Get(int id)
        {
            Factory factory = new Factory();

            return factory.FactoryContext.ContactGroupContacts
                .Where(cgc => cgc.Id == id)
                .FirstOrDefault();
        }

        /// <summary>
        /// A link whose ContactGroupID is null never matches, because groupId is always a number.
        /// </summary>
        public static ContactGroupContact Get(int contactId, int groupId)
        {
            Factory factory = new Factory();

            return factory.FactoryContext.ContactGroupContacts
                .Where(cgc => cgc.ContactID == contactId && cgc.ContactGroupID == groupId)
                .FirstOrDefault();
        }

        /// <summary>
        /// Projects only the contact ids. The list is empty when the group has no links, and it
        /// repeats an id if the same contact is linked twice.
        /// </summary>
        public static List<int> ListContactIDsByGroup(int groupId)
        {
            Factory factory = new Factory();

            return factory.FactoryContext.ContactGroupContacts
                .Where(cgc => cgc.ContactGroupID == groupId)
                .Select(cgc => cgc.ContactID)
                .ToList();
        }

        /// <summary>
        /// Looks the link up first, so an unknown id is ignored; a found row is removed and the
        /// change is submitted at once.
        /// </summary>
        public static void Delete(int id)
        {
            ContactGroupContact cgc = Get(id);
            if (cgc != null)
            {
                Factory<DataContext.calviNoDataContext>.Remove<ContactGroupContact>(cgc);
                Factory<DataContext.calviNoDataContext>.SubmitChanges();
                return;
            }
        }

        /// <summary>
        /// Works like Delete but finds the link by its contact and group pair; only the first match
        /// is removed.
        /// </summary>
        public static void DeleteByContactAndGroup(int contactId, int groupId)
        {
            ContactGroupContact cgc = Get(contactId, groupId);
            if (cgc != null)
            {
                Factory<DataContext.calviNoDataContext>.Remove<ContactGroupContact>(cgc);
                Factory<DataContext.calviNoDataContext>.SubmitChanges();
                return;
            }
        }

        public void Save()
        {
            Factory factory = new Factory();
            // A zero Id means the entity was never inserted, so it is queued for insert; an
            // existing row is not queued again, and the submit writes only its tracked changes.
            if (Id == 0)
            {

                factory.FactoryContext.ContactGroupContacts.InsertOnSubmit(this);
            }
            Factory<DataContext.calviNoDataContext>.SubmitChanges();
        }

    }
}
