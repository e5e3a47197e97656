/*
 * Maps a row of dbo.ListingContacts to a LINQ to SQL entity that ties an office, an agent and a
 * contact together through nullable foreign keys. Setters write only when the value changes, and
 * they raise PropertyChanging and PropertyChanged around the write. Setting a raw id throws once
 * its matching reference has been loaded or assigned. The Office setter keeps the old and new
 * offices' ListingContacts collections in step; the Person and Contact setters only swap the
 * reference and rewrite the id.
 */
namespace ralmeVio.Data.Entities
{
    using System;
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Linq.Expressions;
    using ralmeVio.DataCore;

    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ListingContacts")]
    public class ListingContact : INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {
        #region Private Fields

        private int _Id;
        
        private Nullable<int> _OfficeId;
        
        /// <summary>
        /// The agent's key; the Person association uses this column, not a column named after
        /// Person.
        /// </summary>
        private Nullable<int> _AgentId;
        
        private Nullable<int> _ContactId;
        
        private EntityRef<Office> _Office;
        
        /// <summary>
        /// Holds the agent, joined from AgentId to Person.Id.
        /// </summary>
        private EntityRef<Person> _Person;

        private EntityRef<Contact> _Contact;

        #endregion 

        public ListingContact()
        {
            this._Office = default(EntityRef<Office>);
            this._Person = default(EntityRef<Person>);
            this._Contact = default(EntityRef<Contact>);
            OnCreated();
        }

        #region Public Properties

        /// <summary>
        /// The database generates this key in column ListingContactId, and AutoSync.OnInsert copies
        /// it back after insert, so it reads 0 before saving.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="ListingContactId", Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if ((this._Id != value))
                {
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OfficeId", DbType="Int")]
        public Nullable<int> OfficeId
        {
            get
            {
                return this._OfficeId;
            }
            set
            {
                if ((this._OfficeId != value))
                {
                    // Once the Office reference is loaded or assigned, a differing raw id would
                    // conflict with it, so this throws; assign Office instead, which also updates
                    // OfficeId.
                    if (this._Office.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._OfficeId = value;
                    this.SendPropertyChanged("OfficeId");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AgentId", DbType="Int")]
        public Nullable<int> AgentId
        {
            get
            {
                return this._AgentId;
            }
            set
            {
                if ((this._AgentId != value))
                {
                    // AgentId is guarded by the Person reference, because Person is the
                    // association that reads this column.
                    if (this._Person.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._AgentId = value;
                    this.SendPropertyChanged("AgentId");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContactId", DbType="Int")]
        public Nullable<int> ContactId
        {
            get
            {
                return this._ContactId;
            }
            set
            {
                if ((this._ContactId != value))
                {
                    if (this._Contact.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._ContactId = value;
                    this.SendPropertyChanged("ContactId");
                }
            }
        }

        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Office_ListingContact", Storage="_Office", ThisKey="OfficeId", OtherKey="Id", IsForeignKey=true)]
        public Office Office
        {
            get
            {
                return this._Office.Entity;
            }
            set
            {
                Office previousValue = this._Office.Entity;
                // The second test lets the setter run when the value is unchanged but the
                // reference was never loaded or assigned, so assigning null then marks it assigned
                // and clears OfficeId.
                if (((previousValue != value) 
                            || (this._Office.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is nulled before Remove, so if the removal re-enters this
                        // setter with null, the check above finds no change and stops.
                        this._Office.Entity = null;
                        previousValue.ListingContacts.Remove(this);
                    }
                    this._Office.Entity = value;
                    if ((value != null))
                    {
                        value.ListingContacts.Add(this);
                        // OfficeId takes the office's current Id, which is 0 for an office that
                        // has not been inserted yet.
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
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Person_ListingContact", Storage="_Person", ThisKey="AgentId", OtherKey="Id", IsForeignKey=true)]
        public Person Person
        {
            get
            {
                return this._Person.Entity;
            }
            set
            {
                // Only the entity comparison is made here, so assigning null to a reference that
                // was never loaded or assigned does nothing and leaves AgentId as it was.
                if ((this._Person.Entity != value))
                {
                    this.SendPropertyChanging();
                    this._Person.Entity = value;
                    if ((value != null))
                    {
                        // AgentId follows the assigned person; no collection on Person is updated
                        // here.
                        this._AgentId = value.Id;
                    }
                    else
                    {
                        this._AgentId = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Person");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Contact_ListingContact", Storage="_Contact", ThisKey="ContactId", OtherKey="Id", IsForeignKey=true)]
        public Contact Contact
        {
            get
            {
                return this._Contact.Entity;
            }
            set
            {
                // As with Person, only the reference and ContactId change; no collection on
                // Contact is touched, and assigning null to an unloaded reference is a no-op.
                if ((this._Contact.Entity != value))
                {
                    this.SendPropertyChanging();
                    this._Contact.Entity = value;
                    if ((value != null))
                    {
                        this._ContactId = value.Id;
                    }
                    else
                    {
                        this._ContactId = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("Contact");
                }
            }
        }

        #endregion 

        #region Public Events

        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;

        #endregion 

        #region Protected Methods

        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                // Passes the one shared static args instance, whose property name is empty, for
                // every changing event.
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

        #endregion 

        #region Private Fields

        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        #endregion

        /// <summary>
        /// Empty hook that the constructor calls after resetting the three references.
        /// </summary>
        private void OnCreated()
        {
        }
    }
}
