/*
 * Maps rows of the dbo.Emails table to a LINQ to SQL entity whose audited property setters record
 * changes through the ActionLogBase helpers. An audited setter ignores an equal value. Otherwise
 * it calls its On...Changing hook to add a log entry with the old and new value, raises
 * PropertyChanging, stores the field, raises PropertyChanged, and calls On...Changed to commit
 * that entry. ImportedFromMLSId and SiteId raise the events but write no log. Static helpers load,
 * query and persist emails through Factory, and Save attaches the collected log entries to the
 * current transaction under the row's Id.
 */
using System;
using System.Linq;
using System.Data.Linq.Mapping;
using System.Data.Linq;
using System.ComponentModel;
using System.Collections;
using ralmeVio.DataCore;
using ralmeVio.Log.DAO;
using ralmeVio.Log;
using ralmeVio.Data.DataContext;

namespace ralmeVio.Data.Entities
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Emails")]
    public class Email : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {
        
        /// <summary>
        /// One shared args object is reused for every PropertyChanging event, so handlers of that
        /// event are not told which property is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        private int id;
        
        private string privacyType;
        
        private System.Nullable<int> preferenceOrder;
        
        private string emailAddres;
        
        private EmailType _EmailType;
        
        private System.Nullable<bool> showOnline;
        
        private System.Nullable<int> importedFromMLSId;
        
        private System.Nullable<int> siteId;
        
        #region Extensibility Method Definitions
        /// <summary>
        /// Runs once from the constructor and does nothing.
        /// </summary>
        private void OnCreated()
        {
        }
        /// <summary>
        /// Runs before the field is written, so Id still returns the old value and the entry pairs
        /// old with new; the key "Id" must match the one committed in OnIdChanged.
        /// </summary>
        private void OnIdChanging(int value)
        {
            this.AddActionLog("Id", Id, value, ActionType.Update);
        }
        /// <summary>
        /// Runs after the new value is stored and commits the entry opened under the same key by
        /// OnIdChanging.
        /// </summary>
        private void OnIdChanged()
        {
            this.CommitActionLog("Id");
        }
        private void OnPrivacyTypeChanging(string value)
        {
            this.AddActionLog("PrivacyType", PrivacyType, value, ActionType.Update);
        }
        private void OnPrivacyTypeChanged()
        {
            this.CommitActionLog("PrivacyType");
        }
        private void OnPreferenceOrderChanging(System.Nullable<int> value)
        {
            this.AddActionLog("PreferenceOrder", PreferenceOrder, value, ActionType.Update);
        }
        private void OnPreferenceOrderChanged()
        {
            this.CommitActionLog("PreferenceOrder");
        }
        private void OnEmailAddresChanging(string value)
        {
            this.AddActionLog("EmailAddres", EmailAddres, value, ActionType.Update);
        }
        private void OnEmailAddresChanged()
        {
            this.CommitActionLog("EmailAddres");
        }
        /// <summary>
        /// Uses this.EmailType to reach the property, since the bare name EmailType also names the
        /// enum type.
        /// </summary>
        private void OnEmailTypeChanging(EmailType value)
        {
            this.AddActionLog("EmailType", this.EmailType, value, ActionType.Update);
        }
        private void OnEmailTypeChanged()
        {
            this.CommitActionLog("EmailType");
        }
        private void OnShowOnlineChanging(System.Nullable<bool> value)
        {
            this.AddActionLog("ShowOnline", ShowOnline, value, ActionType.Update);
        }
        private void OnShowOnlineChanged()
        {
            this.CommitActionLog("ShowOnline");
        }
        #endregion
        
        /// <summary>
        /// Only calls the empty OnCreated hook; all fields start at their defaults, so Id is 0 and
        /// EmailType holds the enum's zero value.
        /// </summary>
        public Email()
        {
            OnCreated();
        }

        /// <summary>
        /// Because Storage names the field, LINQ to SQL fills id directly when loading or syncing
        /// after insert, so these logging hooks run only when code assigns the property.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="EmailID", Storage="id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
        public int Id
        {
            get
            {
                return this.id;
            }
            set
            {
                // Assigning the current value does nothing: no events and no log entry. With
                // nullable fields, null to 5 counts as a change and null to null does not.
                if ((this.id != value))
                {
                    // The hook must run before the field is overwritten so the log captures the
                    // previous value.
                    this.OnIdChanging(value);
                    this.SendPropertyChanging();
                    this.id = value;
                    this.SendPropertyChanged("Id");
                    this.OnIdChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="privacyType", DbType="NVarChar(50)")]
        public string PrivacyType
        {
            get
            {
                return this.privacyType;
            }
            set
            {
                if ((this.privacyType != value))
                {
                    this.OnPrivacyTypeChanging(value);
                    this.SendPropertyChanging();
                    this.privacyType = value;
                    this.SendPropertyChanged("PrivacyType");
                    this.OnPrivacyTypeChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="preferenceOrder", DbType="Int")]
        public System.Nullable<int> PreferenceOrder
        {
            get
            {
                return this.preferenceOrder;
            }
            set
            {
                if ((this.preferenceOrder != value))
                {
                    this.OnPreferenceOrderChanging(value);
                    this.SendPropertyChanging();
                    this.preferenceOrder = value;
                    this.SendPropertyChanged("PreferenceOrder");
                    this.OnPreferenceOrderChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="emailAddres", DbType="NVarChar(256)")]
        public string EmailAddres
        {
            get
            {
                return this.emailAddres;
            }
            set
            {
                if ((this.emailAddres != value))
                {
                    this.OnEmailAddresChanging(value);
                    this.SendPropertyChanging();
                    this.emailAddres = value;
                    this.SendPropertyChanged("EmailAddres");
                    this.OnEmailAddresChanged();
                }
            }
        }
        
        /// <summary>
        /// Stored as an int column that cannot be null, holding the enum's numeric value.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailType", DbType="int", CanBeNull=false)]
        public EmailType EmailType {
            get
            {
                return this._EmailType;
            }
            set
            {
                if ((this._EmailType != value))
                {
                    this.OnEmailTypeChanging(value);
                    this.SendPropertyChanging();
                    this._EmailType = value;
                    this.SendPropertyChanged("EmailType");
                    this.OnEmailTypeChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="showOnline", DbType="bit")]
        public System.Nullable<bool> ShowOnline
        {
            get
            {
                return this.showOnline;
            }
            set
            {
                if ((this.showOnline != value))
                {
                    this.OnShowOnlineChanging(value);
                    this.SendPropertyChanging();
                    this.showOnline = value;
                    this.SendPropertyChanged("ShowOnline");
                    this.OnShowOnlineChanged();
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="importedFromMLSId", DbType="Int")]
        public System.Nullable<int> ImportedFromMLSId
        {
            get
            {
                return this.importedFromMLSId;
            }
            set
            {
                // No log hooks are called here, so changes to this column are not audited, though
                // the change events still fire.
                if ((this.importedFromMLSId != value))
                {
                    this.SendPropertyChanging();
                    this.importedFromMLSId = value;
                    this.SendPropertyChanged("ImportedFromMLSId");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="siteId", DbType="Int")]
        public System.Nullable<int> SiteId
        {
            get
            {
                return this.siteId;
            }
            set
            {
                // Like ImportedFromMLSId, this setter raises the change events but adds no log
                // entry.
                if ((this.siteId != value))
                {
                    this.SendPropertyChanging();
                    this.siteId = value;
                    this.SendPropertyChanged("SiteId");
                }
            }
        }
        
        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// The null check skips the call when nobody has subscribed.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// A new args object is made for each call so that it carries the changed property's name.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The pending log entries are tagged with the current Id before being added. A new email's
        /// Id stays 0 until its insert is submitted and synced back, so calling this earlier tags
        /// the entries with 0.
        /// </summary>
        internal void Save()
        {
            this.SetObjectId(Id);
            this.AddLogsToCurrentTransaction();
        }
        /// <summary>
        /// Looks up one email whose Id property equals emailID through the generic factory.
        /// </summary>
        public static Email GetEmailByID(int emailID)
        {
            return Factory<calviNoDataContext>.GetByProperty<Email>("Id", emailID);
        }

        /// <summary>
        /// Each call creates a new Factory and returns its Emails table as a query that has not run
        /// yet, so filters added by callers become part of the SQL.
        /// </summary>
        public static IQueryable<Email> AllEmails()
        {
            Factory factory = new Factory();

            return factory.FactoryContext.Emails;
        }
        
        /// <summary>
        /// Despite the name, this returns the matching emails rather than a number. It yields the
        /// emails whose address equals the argument, as an untyped sequence that is only queried
        /// when enumerated.
        /// </summary>
        public static IEnumerable GetCountByEmailAddres(string sEmailAddress)
        {
            return AllEmails().Where(q => q.EmailAddres == sEmailAddress);
        }

        public static void SaveOrUpdate(Email email)
        {
            Factory factory = new Factory();

            // An id of 0 marks an email not yet stored, because the database assigns ids. Only
            // then is the email queued for insert, and an existing email is not attached here.
            if (email.id == 0)
            {
                factory.FactoryContext.Emails.InsertOnSubmit(email);
            }
            // Submits through the generic factory rather than the local factory instance used for
            // the insert above.
            Factory<calviNoDataContext>.SubmitChanges();
        }
    }
}
