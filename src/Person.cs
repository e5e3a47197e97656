/*
 * Maps one row of the Persons table to a change-tracked object and records an action-log entry for
 * each column value that actually changes. Every mapped setter runs the same sequence: OnXChanging
 * reads the old value through the getter and passes old and new values to AddActionLog, then the
 * PropertyChanging and PropertyChanged events fire around the field write, and OnXChanged calls
 * CommitActionLog for that same property name. Two EntitySet collections keep the back-reference
 * on related ContactablePerson and Mate rows pointing at this person. SaveOrUpdate queues new rows
 * for insert, submits, and only then hands the now-known Id and the gathered logs to the current
 * transaction through Save.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using ralmeVio.Data.DataContext;
using ralmeVio.DataCore;
using ralmeVio.Log;
using ralmeVio.Log.DAO;

namespace ralmeVio.Data.Entities
{
    /// <summary>
    /// Every column here is mapped with UpdateCheck.Never, so optimistic concurrency on update
    /// rests only on the rowversion Version column further down.
    /// </summary>
    [Table(Name = "dbo.Persons")]
    public class Person : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {
        #region private
        /// <summary>
        /// Backing fields are named in each Column or Association Storage setting, so LINQ to SQL
        /// reads and writes them directly when it loads rows or writes back generated values,
        /// without going through the setters or their logging.
        /// </summary>
        private int id;

        private string personalTitle;

        private string firstName;

        private string middleName;

        private string lastName;

        private string nickName;

        private string suffix;

        private DateTime? birthDate;

        private string gender;

        private string languages;

        private DateTime? modificationTimestamp;

        private string otherContactPrivacyType;

        private Binary version;

        /// <summary>
        /// These two sets are created in the constructor with attach and detach callbacks, and the
        /// property setters replace their contents rather than the references, so the callbacks
        /// stay wired for the object's lifetime.
        /// </summary>
        private EntitySet<ContactablePerson> contactablePerson;

        private EntitySet<Mate> mates;

        #endregion
        #region 扩展方法
        /// <summary>
        /// Hook run as the last step of the constructor, after both EntitySets exist; it does
        /// nothing at present.
        /// </summary>
        private void OnCreated()
        {
        }

        /// <summary>
        /// Runs before the field is assigned, so Id still returns the old value here and the log
        /// entry gets old and new values in that order.
        /// </summary>
        private void OnIdChanging(int value)
        {
            if (Id != value)
            {
                AddActionLog("Id", Id, value, ActionType.Update);
            }
        }

        /// <summary>
        /// Runs after the field write and the PropertyChanged event, so the entry added in
        /// OnIdChanging is committed under the same name, "Id".
        /// </summary>
        private void OnIdChanged()
        {
            CommitActionLog("Id");
        }

        private void OnPersonalTitleChanging(string value)
        {
            if (PersonalTitle != value)
            {
                AddActionLog("PersonalTitle", PersonalTitle, value, ActionType.Update);
            }
        }

        private void OnPersonalTitleChanged()
        {
            CommitActionLog("PersonalTitle");
        }

        /// <summary>
        /// For strings, != compares by value, so null and an empty string count as different and
        /// both produce a log entry, while two equal strings never do.
        /// </summary>
        private void OnFirstNameChanging(string value)
        {
            if (FirstName != value)
            {
                AddActionLog("FirstName", FirstName, value, ActionType.Update);
            }
        }

        private void OnFirstNameChanged()
        {
            CommitActionLog("FirstName");
        }

        private void OnMiddleNameChanging(string value)
        {
            if (MiddleName != value)
            {
                AddActionLog("MiddleName", MiddleName, value, ActionType.Update);
            }
        }

        private void OnMiddleNameChanged()
        {
            CommitActionLog("MiddleName");
        }

        private void OnLastNameChanging(string value)
        {
            if (LastName != value)
            {
                AddActionLog("LastName", LastName, value, ActionType.Update);
            }
        }

        private void OnLastNameChanged()
        {
            CommitActionLog("LastName");
        }

        private void OnNickNameChanging(string value)
        {
            if (NickName != value)
            {
                AddActionLog("NickName", NickName, value, ActionType.Update);
            }
        }

        private void OnNickNameChanged()
        {
            CommitActionLog("NickName");
        }

        private void OnSuffixChanging(string value)
        {
            if (Suffix != value)
            {
                AddActionLog("Suffix", Suffix, value, ActionType.Update);
            }
        }

        private void OnSuffixChanged()
        {
            CommitActionLog("Suffix");
        }

        /// <summary>
        /// The lifted != on DateTime? treats two nulls as equal and a null against any date as
        /// different, so clearing a date that is already null logs nothing.
        /// </summary>
        private void OnBirthDateChanging(DateTime? value)
        {
            if (BirthDate != value)
            {
                AddActionLog("BirthDate", BirthDate, value, ActionType.Update);
            }
        }

        private void OnBirthDateChanged()
        {
            CommitActionLog("BirthDate");
        }

        private void OnGenderChanging(string value)
        {
            if (Gender != value)
            {
                AddActionLog("Gender", Gender, value, ActionType.Update);
            }
        }

        private void OnGenderChanged()
        {
            CommitActionLog("Gender");
        }

        /// <summary>
        /// Same pattern as the other properties; the explicit this. changes nothing, since
        /// Languages is the same property.
        /// </summary>
        private void OnLanguagesChanging(string value)
        {
            if (this.Languages != value)
            {
                AddActionLog("Languages", this.Languages, value, ActionType.Update);
            }
        }

        private void OnLanguagesChanged()
        {
            CommitActionLog("Languages");
        }

        /// <summary>
        /// When this timestamp is changed through its setter, the change is logged like any
        /// ordinary column.
        /// </summary>
        private void OnModificationTimestampChanging(DateTime? value)
        {
            if (ModificationTimestamp != value)
            {
                AddActionLog("ModificationTimestamp", ModificationTimestamp, value, ActionType.Update);
            }
        }

        private void OnModificationTimestampChanged()
        {
            CommitActionLog("ModificationTimestamp");
        }

        private void OnOtherContactPrivacyTypeChanging(string value)
        {
            if (OtherContactPrivacyType != value)
            {
                AddActionLog("OtherContactPrivacyType", OtherContactPrivacyType, value, ActionType.Update);
            }
        }

        private void OnOtherContactPrivacyTypeChanged()
        {
            CommitActionLog("OtherContactPrivacyType");
        }

        /// <summary>
        /// Version is database-generated and refreshed with AutoSync.Always, which LINQ to SQL
        /// writes into the storage field, so this hook runs only when code assigns Version through
        /// the setter.
        /// </summary>
        private void OnVersionChanging(Binary value)
        {
            if (Version != value)
            {
                AddActionLog("Version", Version, value, ActionType.Update);
            }
        }

        private void OnVersionChanged()
        {
            CommitActionLog("Version");
        }

        #endregion

        public Person()
        {
            // The callbacks are passed as delegates so that adding a ContactablePerson or Mate to
            // a set, or removing one, also sets or clears that row's reference back to this
            // person.
            this.contactablePerson = new EntitySet<ContactablePerson>(new Action<ContactablePerson>(this.attachcontactablePerson), new Action<ContactablePerson>(this.detachcontactablePerson));
            this.mates = new EntitySet<Mate>(new Action<Mate>(this.attachmates), new Action<Mate>(this.detachmates));
            OnCreated();
        }

        /// <summary>
        /// IsDbGenerated with AutoSync.OnInsert means a new Person keeps Id 0 until the insert is
        /// submitted; the generated key is then written straight into the id field, which
        /// SaveOrUpdate and Save both rely on.
        /// </summary>
        [Column(Name = "PersonID", Storage = "id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
        public int Id
        {
            get
            {
                return this.id;
            }
            set
            {
                // The guard skips the hooks, events and log when the value is unchanged, so
                // assigning the same value twice produces one log entry at most.
                if ((this.id != value))
                {
                    OnIdChanging(value);
                    // The changing event is raised before the write, so listeners such as the LINQ
                    // to SQL change tracker can capture the original state first.
                    this.SendPropertyChanging();
                    this.id = value;
                    this.SendPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }

        /// <summary>
        /// DbType lengths here are not checked in this class; a longer string is only caught, if at
        /// all, by the database on submit.
        /// </summary>
        [Column(Storage = "personalTitle", DbType = "NVarChar(128)", UpdateCheck = UpdateCheck.Never)]
        public string PersonalTitle
        {
            get
            {
                return this.personalTitle;
            }
            set
            {
                if ((this.personalTitle != value))
                {
                    OnPersonalTitleChanging(value);
                    this.SendPropertyChanging();
                    this.personalTitle = value;
                    this.SendPropertyChanged("PersonalTitle");
                    OnPersonalTitleChanged();
                }
            }
        }

        [Column(Storage = "firstName", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
        public string FirstName
        {
            get
            {
                return this.firstName;
            }
            set
            {
                if ((this.firstName != value))
                {
                    OnFirstNameChanging(value);
                    this.SendPropertyChanging();
                    this.firstName = value;
                    this.SendPropertyChanged("FirstName");
                    OnFirstNameChanged();
                }
            }
        }

        [Column(Storage = "middleName", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
        public string MiddleName
        {
            get
            {
                return this.middleName;
            }
            set
            {
                if ((this.middleName != value))
                {
                    OnMiddleNameChanging(value);
                    this.SendPropertyChanging();
                    this.middleName = value;
                    this.SendPropertyChanged("MiddleName");
                    OnMiddleNameChanged();
                }
            }
        }

        [Column(Storage = "lastName", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
        public string LastName
        {
            get
            {
                return this.lastName;
            }
            set
            {
                if ((this.lastName != value))
                {
                    OnLastNameChanging(value);
                    this.SendPropertyChanging();
                    this.lastName = value;
                    this.SendPropertyChanged("LastName");
                    OnLastNameChanged();
                }
            }
        }

        [Column(Storage = "nickName", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
        public string NickName
        {
            get
            {
                return this.nickName;
            }
            set
            {
                if ((this.nickName != value))
                {
                    OnNickNameChanging(value);
                    this.SendPropertyChanging();
                    this.nickName = value;
                    this.SendPropertyChanged("NickName");
                    OnNickNameChanged();
                }
            }
        }

        [Column(Storage = "suffix", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
        public string Suffix
        {
            get
            {
                return this.suffix;
            }
            set
            {
                if ((this.suffix != value))
                {
                    OnSuffixChanging(value);
                    this.SendPropertyChanging();
                    this.suffix = value;
                    this.SendPropertyChanged("Suffix");
                    OnSuffixChanged();
                }
            }
        }

        [Column(Storage = "birthDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
        public DateTime? BirthDate
        {
            get
            {
                return this.birthDate;
            }
            set
            {
                if ((this.birthDate != value))
                {
                    OnBirthDateChanging(value);
                    this.SendPropertyChanging();
                    this.birthDate = value;
                    this.SendPropertyChanged("BirthDate");
                    OnBirthDateChanged();
                }
            }
        }

        [Column(Storage = "gender", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
        public string Gender
        {
            get
            {
                return this.gender;
            }
            set
            {
                if ((this.gender != value))
                {
                    OnGenderChanging(value);
                    this.SendPropertyChanging();
                    this.gender = value;
                    this.SendPropertyChanged("Gender");
                    OnGenderChanged();
                }
            }
        }

        [Column(Storage = "languages", DbType = "NVarChar(256)", UpdateCheck = UpdateCheck.Never)]
        public string Languages
        {
            get
            {
                return this.languages;
            }
            set
            {
                if ((this.languages != value))
                {
                    OnLanguagesChanging(value);
                    this.SendPropertyChanging();
                    this.languages = value;
                    this.SendPropertyChanged("Languages");
                    OnLanguagesChanged();
                }
            }
        }

        [Column(Storage = "modificationTimestamp", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
        public DateTime? ModificationTimestamp
        {
            get
            {
                return this.modificationTimestamp;
            }
            set
            {
                if ((this.modificationTimestamp != value))
                {
                    OnModificationTimestampChanging(value);
                    this.SendPropertyChanging();
                    this.modificationTimestamp = value;
                    this.SendPropertyChanged("ModificationTimestamp");
                    OnModificationTimestampChanged();
                }
            }
        }

        [Column(Storage = "otherContactPrivacyType", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
        public string OtherContactPrivacyType
        {
            get
            {
                return this.otherContactPrivacyType;
            }
            set
            {
                if ((this.otherContactPrivacyType != value))
                {
                    OnOtherContactPrivacyTypeChanging(value);
                    this.SendPropertyChanging();
                    this.otherContactPrivacyType = value;
                    this.SendPropertyChanged("OtherContactPrivacyType");
                    OnOtherContactPrivacyTypeChanged();
                }
            }
        }

        /// <summary>
        /// IsVersion together with UpdateCheck.Never elsewhere makes this rowversion the only value
        /// compared on update; its generated value is synced back after inserts and updates.
        /// </summary>
        [Column(Storage = "version", AutoSync = AutoSync.Always, DbType = "rowversion", IsDbGenerated = true, IsVersion = true, UpdateCheck = UpdateCheck.Never)]
        public Binary Version
        {
            get
            {
                return this.version;
            }
            set
            {
                if ((this.version != value))
                {
                    OnVersionChanging(value);
                    this.SendPropertyChanging();
                    this.version = value;
                    this.SendPropertyChanged("Version");
                    OnVersionChanged();
                }
            }
        }

        /// <summary>
        /// Links this person's Id to the PersonId column of ContactablePerson rows; the setter uses
        /// Assign so that the existing set, with its callbacks, receives the new items.
        /// </summary>
        [Association(Name = "Person_ContactablePerson", Storage = "contactablePerson", ThisKey = "Id", OtherKey = "PersonId")]
        public EntitySet<ContactablePerson> ContactablePerson
        {
            get
            {
                return this.contactablePerson;
            }
            set
            {
                this.contactablePerson.Assign(value);
            }
        }

        /// <summary>
        /// Links Id to TeamPersonId on Mate rows, so each Mate in this set points back through its
        /// TeamPerson reference.
        /// </summary>
        [Association(Name = "Person_Mate", Storage = "mates", ThisKey = "Id", OtherKey = "TeamPersonId")]
        public EntitySet<Mate> Mates
        {
            get
            {
                return this.mates;
            }
            set
            {
                this.mates.Assign(value);
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every call passes the same shared args object with an empty property name, so handlers
        /// learn that the entity is about to change but not which property.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Unlike the changing event, a new args object carrying the property name is built for
        /// each notification.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Raises PropertyChanging on this person before rewiring, because the relationship change
        /// counts as a change to this entity for listeners.
        /// </summary>
        private void attachcontactablePerson(ContactablePerson entity)
        {
            this.SendPropertyChanging();
            entity.Person = this;
        }

        private void detachcontactablePerson(ContactablePerson entity)
        {
            this.SendPropertyChanging();
            // Clearing the back-reference is what detaches the ContactablePerson from this person
            // when it leaves the set.
            entity.Person = null;
        }
        private void attachmates(Mate entity)
        {
            this.SendPropertyChanging();
            entity.TeamPerson = this;
        }

        private void detachmates(Mate entity)
        {
            this.SendPropertyChanging();
            // Clears the TeamPerson reference on the Mate, mirroring attachmates.
            entity.TeamPerson = null;
        }

        /// <summary>
        /// Uses none of this instance's state; it only passes the key to the static factory lookup
        /// and returns whatever Person that call gives back.
        /// </summary>
        public Person GetByPersonId(int PersonId)
        {
            return Factory<calviNoDataContext>.GetEntityOrNew<Person, int>(PersonId);
        }

        public string FullName
        {
            // Middle name, title and suffix are left out. Trim removes the padding left by a
            // missing part, for example FirstName "Ann" and LastName null give "Ann " and then
            // "Ann", and both null give an empty string, while spaces inside a name are kept.
            get { return string.Format("{0} {1}", FirstName, LastName).Trim(); }
        }

        /// <summary>
        /// Must run after the row is submitted: SetObjectId takes the current Id, which for a new
        /// Person is still 0 before the insert, and the collected logs are then added to the
        /// current transaction.
        /// </summary>
        internal void Save()
        {
            this.SetObjectId(this.Id);
            AddLogsToCurrentTransaction();
        }

        /// <summary>
        /// Expects a non-null person; the id field decides between queueing a new row and relying
        /// on changes already tracked.
        /// </summary>
        public static void SaveOrUpdate(Person person)
        {
            Factory<calviNoDataContext> factory = new Factory<calviNoDataContext>();
            // Id 0 marks a row that has never been inserted, because the database assigns the key;
            // rows loaded from the database are not queued again here.
            if (person.id == 0)
            {
                factory.FactoryContext.Persons.InsertOnSubmit(person);
            }
            // SubmitChanges is called on the static factory, not on the factory instance created
            // above.
            ralmeVio.DataCore.Factory<calviNoDataContext>.SubmitChanges();
            // Reached only if SubmitChanges returns normally, so when the submit throws, no object
            // id is set and no logs join the transaction.
            person.Save();
        }

        /// <summary>
        /// Static and shared by every Person; because nothing mutates it, reusing one instance
        /// avoids creating new args on each property change.
        /// </summary>
        static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
    }
}
