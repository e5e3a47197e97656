/*
 * Maps one row of dbo.ContactablePerson for LINQ to SQL. It raises change notifications on every
 * column and records old and new values of the core columns through the inherited action-log
 * calls. Child collections (addresses, emails, phones, event links, biographies) are EntitySets
 * whose attach and detach callbacks point each child back at this object, and Person and Media are
 * foreign-key references. Static helpers query the table, load by key, and delete a contact
 * together with its linked phones, emails, addresses, media and, once it has no other contacts,
 * its Person. Save inserts new rows, submits, flushes the action logs and then saves linked
 * entities.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.ComponentModel;
using ralmeVio.Data.DataContext;
using ralmeVio.DataCore;
using ralmeVio.Log;
using ralmeVio.Log.DAO;

namespace ralmeVio.Data.Entities
{
    /// <summary>
    /// The class derives from ActionLogBase for AddActionLog, CommitActionLog, SetObjectId and
    /// AddLogsToCurrentTransaction, and implements both change-notification interfaces so a
    /// tracking DataContext can watch its writes.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ContactablePerson")]
    public class ContactablePerson : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<Int32>
    {

        private int _Id;
        
        private Nullable<int> _PersonId;
        
        private string _BusinessName;
        
        private string _ContactMethod;
        
        private int _SiteId;
        
        private Nullable<int> _MediaId;

    	/// <summary>
    	/// Holds the SQL rowversion, which the database maintains; LINQ to SQL uses this version
    	/// member for optimistic concurrency, which is why every column sets UpdateCheck.Never.
    	/// </summary>
    	private global::System.Data.Linq.Binary _Version;

        private string _Facebook;

        private string _Twitter;

        private string _YouTube;

        private string _LinkedIn;

        private string _Pinterest;

        private string _GooglePlus;

        private string _Zillow;

        private string _Trulia;

        private string _Realtor;

        private string _Instagram;

        private string _ZillowScreenName;

        private string _YouTubePlaylistId;

        private string _VideoBioUrl;

        private string _VideoBioTitle;

        private string _Yelp;

        private string _Instacard;

        private string _RSSFeed;

    	/// <summary>
    	/// Each EntitySet is created once in the constructor with its attach and detach callbacks;
    	/// the property setters call Assign on the existing set rather than replacing it, so those
    	/// callbacks stay wired.
    	/// </summary>
    	private EntitySet<PersonAddress> _PersonAddresses;

    	private EntitySet<PersonEmail> _PersonEmails;

    	private EntitySet<PersonPhone> _PersonPhones;

    	private EntitySet<EventAttendee> _EventAttendees;

    	/// <summary>
    	/// _Events and _Events1 both hold Event rows but through different keys: OrganizerID for
    	/// the first, ContactID for the second.
    	/// </summary>
    	private EntitySet<Event> _Events;

    	private EntitySet<Event> _Events1;

    	private EntitySet<ContactablePersonBiography> _ContactablePersonBiographies;

    	/// <summary>
    	/// EntityRef fields back the Person and Media foreign-key references;
    	/// HasLoadedOrAssignedValue on them guards the MediaId setter and drives the Person setter.
    	/// </summary>
    	private EntityRef<Person> _Person;

    	private EntityRef<Media> _Media;

    	#region Extensibility Method Definitions

    	/// <summary>
    	/// Empty hook that the constructor calls last, after all sets and references exist.
    	/// </summary>
    	private void OnCreated()
    	{
    	}

    	/// <summary>
    	/// Each Changing hook runs before the field is written, so this.Id still returns the old
    	/// value and the log gets the old/new pair; every column is logged with ActionType.Insert.
    	/// </summary>
    	private void OnIdChanging(int value)
        {
            this.AddActionLog("Id", this.Id, value, ActionType.Insert);
        }
    	/// <summary>
    	/// Each Changed hook runs after the field write and the PropertyChanged event, committing
    	/// the pending log entry opened by the matching Changing hook for the same column name.
    	/// </summary>
    	private void OnIdChanged()
    	{
            this.CommitActionLog("Id");
        }

    	private void OnPersonIdChanging(Nullable<int> value)
        {
            this.AddActionLog("PersonId", this.PersonId, value, ActionType.Insert);
        }
    	private void OnPersonIdChanged()
    	{
            this.CommitActionLog("PersonId");
        }
    	
    	private void OnBusinessNameChanging(string value)
        {
            this.AddActionLog("BusinessName", this.BusinessName, value, ActionType.Insert);
        }
    	private void OnBusinessNameChanged()
    	{
            this.CommitActionLog("BusinessName");
        }
    	
    	private void OnContactMethodChanging(string value)
        {
            this.AddActionLog("ContactMethod", this.ContactMethod, value, ActionType.Insert);
        }
    	private void OnContactMethodChanged()
    	{
            this.CommitActionLog("ContactMethod");
        }
    	
    	private void OnSiteIdChanging(int value)
        {
            this.AddActionLog("SiteId", this.SiteId, value, ActionType.Insert);
        }
    	private void OnSiteIdChanged()
    	{
            this.CommitActionLog("SiteId");
        }
    	
    	private void OnMediaIdChanging(Nullable<int> value)
        {
            this.AddActionLog("MediaId", this.MediaId, value, ActionType.Insert);
        }
    	private void OnMediaIdChanged()
    	{
            this.CommitActionLog("MediaId");
        }

    	private void OnVersionChanging(global::System.Data.Linq.Binary value)
        {
            this.AddActionLog("Version", this.Version, value, ActionType.Insert);
        }
    	private void OnVersionChanged()
    	{
            this.CommitActionLog("Version");
        }
        #endregion
		
		/// <summary>
		/// Creating the sets here, before any data is loaded, is what lets LINQ to SQL call the
		/// attach and detach callbacks whenever rows are added to or removed from a collection.
		/// </summary>
		public ContactablePerson()
		{
			this._PersonAddresses = new EntitySet<PersonAddress>(new Action<PersonAddress>(this.attachpersonAddresses), new Action<PersonAddress>(this.detachpersonAddresses));
			this._PersonEmails = new EntitySet<PersonEmail>(new Action<PersonEmail>(this.attachpersonEmails), new Action<PersonEmail>(this.detachpersonEmails));
			this._PersonPhones = new EntitySet<PersonPhone>(new Action<PersonPhone>(this.attachpersonPhones), new Action<PersonPhone>(this.detachpersonPhones));
			this._EventAttendees = new EntitySet<EventAttendee>(new Action<EventAttendee>(this.attach_EventAttendees), new Action<EventAttendee>(this.detach_EventAttendees));
			this._Events = new EntitySet<Event>(new Action<Event>(this.attach_Events), new Action<Event>(this.detach_Events));
			this._Events1 = new EntitySet<Event>(new Action<Event>(this.attach_Events1), new Action<Event>(this.detach_Events1));
			this._ContactablePersonBiographies = new EntitySet<ContactablePersonBiography>(new Action<ContactablePersonBiography>(this.attach_ContactablePersonBiographies), new Action<ContactablePersonBiography>(this.detach_ContactablePersonBiographies));
			// Both references start unloaded and unassigned, so HasLoadedOrAssignedValue is false
			// until LINQ to SQL loads them or code sets Person or Media.
			this._Person = default(EntityRef<Person>);
			this._Media = default(EntityRef<Media>);
			OnCreated();
		}
		
		/// <summary>
		/// Because Storage names _Id, LINQ to SQL reads and writes the field directly when loading
		/// rows or syncing the generated key after insert, so the logging hooks run only when code
		/// assigns Id through this property.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ContactablePersonID", Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public int Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				// Assigning the value already held does nothing: no log, no notification, no
				// change tracking.
				if ((this._Id != value))
				{
					// Order matters: log the old value, notify the tracker so it can snapshot the
					// original row, write the field, announce the change, then commit the log
					// entry.
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this._Id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="PersonID", Storage="_PersonId", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public Nullable<int> PersonId
		{
			get
			{
				return this._PersonId;
			}
			set
			{
				// Nullable comparison treats null and null as equal, so setting null over null is
				// skipped, while null versus 5 counts as a change.
				if ((this._PersonId != value))
				{
					this.OnPersonIdChanging(value);
					this.SendPropertyChanging();
					this._PersonId = value;
					this.SendPropertyChanged("PersonId");
					this.OnPersonIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_BusinessName", DbType="NVarChar(256)", UpdateCheck=UpdateCheck.Never)]
		public string BusinessName
		{
			get
			{
				return this._BusinessName;
			}
			set
			{
				if ((this._BusinessName != value))
				{
					this.OnBusinessNameChanging(value);
					this.SendPropertyChanging();
					this._BusinessName = value;
					this.SendPropertyChanged("BusinessName");
					this.OnBusinessNameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContactMethod", DbType="VarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string ContactMethod
		{
			get
			{
				return this._ContactMethod;
			}
			set
			{
				if ((this._ContactMethod != value))
				{
					this.OnContactMethodChanging(value);
					this.SendPropertyChanging();
					this._ContactMethod = value;
					this.SendPropertyChanged("ContactMethod");
					this.OnContactMethodChanged();
				}
			}
		}
		
		/// <summary>
		/// SiteId is a non-nullable int, so a new instance carries 0 until it is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SiteId", DbType="int", UpdateCheck=UpdateCheck.Never)]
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
					this.OnSiteIdChanging(value);
					this.SendPropertyChanging();
					this._SiteId = value;
					this.SendPropertyChanged("SiteId");
					this.OnSiteIdChanged();
				}
			}
		}
		
		/// <summary>
		/// Setting MediaId after the Media reference has been loaded or assigned throws
		/// ForeignKeyReferenceAlreadyHasValueException; in that state the Media property is the
		/// only way to change the link.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MediaId", DbType="Int", UpdateCheck=UpdateCheck.Never)]
		public Nullable<int> MediaId
		{
			get
			{
				return this._MediaId;
			}
			set
			{
				if ((this._MediaId != value))
				{
					if (this._Media.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnMediaIdChanging(value);
					this.SendPropertyChanging();
					this._MediaId = value;
					this.SendPropertyChanged("MediaId");
					this.OnMediaIdChanged();
				}
			}
		}

		/// <summary>
		/// AutoSync.Always refreshes this value from the database after each insert and update, so
		/// the copy held in memory follows the stored row after every submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Version", AutoSync=AutoSync.Always, IsVersion=true, DbType="rowversion", IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
		public global::System.Data.Linq.Binary Version
		{
			get
			{
				return this._Version;
			}
			set
			{
				if ((this._Version != value))
				{
					this.OnVersionChanging(value);
					this.SendPropertyChanging();
					this._Version = value;
					this.SendPropertyChanged("Version");
					this.OnVersionChanged();
				}
			}
		}

		/// <summary>
		/// This and the other profile-link columns below have no Changing/Changed hooks, so edits
		/// to them raise notifications and are tracked for saving but never reach the action log.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Facebook", DbType="NVarChar(256)", UpdateCheck=UpdateCheck.Never)]
		public string Facebook
		{
			get
			{
				return this._Facebook;
			}
			set
			{
				if ((this._Facebook != value))
				{
					this.SendPropertyChanging();
					this._Facebook = value;
					this.SendPropertyChanged("Facebook");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Twitter", DbType="NVarChar(256)", UpdateCheck=UpdateCheck.Never)]
		public string Twitter
		{
			get
			{
				return this._Twitter;
			}
			set
			{
				if ((this._Twitter != value))
				{
					this.SendPropertyChanging();
					this._Twitter = value;
					this.SendPropertyChanged("Twitter");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_YouTube", DbType="NVarChar(256)", UpdateCheck=UpdateCheck.Never)]
		public string YouTube
		{
			get
			{
				return this._YouTube;
			}
			set
			{
				if ((this._YouTube != value))
				{
					this.SendPropertyChanging();
					this._YouTube = value;
					this.SendPropertyChanged("YouTube");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LinkedIn", DbType="NVarChar(256)", UpdateCheck=UpdateCheck.Never)]
		public string LinkedIn
		{
			get
			{
				return this._LinkedIn;
			}
			set
			{
				if ((this._LinkedIn != value))
				{
					this.SendPropertyChanging();
					this._LinkedIn = value;
					this.SendPropertyChanged("LinkedIn");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Pinterest", DbType="NVarChar(256)", UpdateCheck=UpdateCheck.Never)]
		public string Pinterest
		{
			get
			{
				return this._Pinterest;
			}
			set
			{
				if ((this._Pinterest != value))
				{
					this.SendPropertyChanging();
					this._Pinterest = value;
					this.SendPropertyChanged("Pinterest");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_GooglePlus", DbType="NVarChar(256)", UpdateCheck=UpdateCheck.Never)]
		public string GooglePlus
		{
			get
			{
				return this._GooglePlus;
			}
			set
			{
				if ((this._GooglePlus != value))
				{
					this.SendPropertyChanging();
					this._GooglePlus = value;
					this.SendPropertyChanged("GooglePlus");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Zillow", DbType="NVarChar(256)", UpdateCheck=UpdateCheck.Never)]
		public string Zillow
		{
			get
			{
				return this._Zillow;
			}
			set
			{
				if ((this._Zillow != value))
				{
					this.SendPropertyChanging();
					this._Zillow = value;
					this.SendPropertyChanged("Zillow");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Trulia", DbType="NVarChar(256)", UpdateCheck=UpdateCheck.Never)]
		public string Trulia
		{
			get
			{
				return this._Trulia;
			}
			set
			{
				if ((this._Trulia != value))
				{
					this.SendPropertyChanging();
					this._Trulia = value;
					this.SendPropertyChanged("Trulia");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Realtor", DbType="NVarChar(256)", UpdateCheck=UpdateCheck.Never)]
		public string Realtor
		{
			get
			{
				return this._Realtor;
			}
			set
			{
				if ((this._Realtor != value))
				{
					this.SendPropertyChanging();
					this._Realtor = value;
					this.SendPropertyChanged("Realtor");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Instagram", DbType="NVarChar(256)", UpdateCheck=UpdateCheck.Never)]
		public string Instagram
		{
			get
			{
				return this._Instagram;
			}
			set
			{
				if ((this._Instagram != value))
				{
					this.SendPropertyChanging();
					this._Instagram = value;
					this.SendPropertyChanged("Instagram");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ZillowScreenName", DbType="NVarChar(256)", UpdateCheck=UpdateCheck.Never)]
		public string ZillowScreenName
		{
			get
			{
				return this._ZillowScreenName;
			}
			set
			{
				if ((this._ZillowScreenName != value))
				{
					this.SendPropertyChanging();
					this._ZillowScreenName = value;
					this.SendPropertyChanged("ZillowScreenName");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_YouTubePlaylistId", DbType="NVarChar(256)", UpdateCheck=UpdateCheck.Never)]
		public string YouTubePlaylistId
		{
			get
			{
				return this._YouTubePlaylistId;
			}
			set
			{
				if ((this._YouTubePlaylistId != value))
				{
					this.SendPropertyChanging();
					this._YouTubePlaylistId = value;
					this.SendPropertyChanged("YouTubePlaylistId");
				}
			}
		}

		/// <summary>
		/// Column lengths differ here (128 for VideoBioUrl, 50 for VideoBioTitle, 200 for
		/// Instacard, 256 for most others); the setters do not check length, so the database
		/// enforces these limits on submit.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VideoBioUrl", DbType="NVarChar(128)", UpdateCheck=UpdateCheck.Never)]
		public string VideoBioUrl
		{
			get
			{
				return this._VideoBioUrl;
			}
			set
			{
				if ((this._VideoBioUrl != value))
				{
					this.SendPropertyChanging();
					this._VideoBioUrl = value;
					this.SendPropertyChanged("VideoBioUrl");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VideoBioTitle", DbType="NVarChar(50)", UpdateCheck=UpdateCheck.Never)]
		public string VideoBioTitle
		{
			get
			{
				return this._VideoBioTitle;
			}
			set
			{
				if ((this._VideoBioTitle != value))
				{
					this.SendPropertyChanging();
					this._VideoBioTitle = value;
					this.SendPropertyChanged("VideoBioTitle");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Yelp", DbType="NVarChar(256)", UpdateCheck=UpdateCheck.Never)]
		public string Yelp
		{
			get
			{
				return this._Yelp;
			}
			set
			{
				if ((this._Yelp != value))
				{
					this.SendPropertyChanging();
					this._Yelp = value;
					this.SendPropertyChanged("Yelp");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Instacard", DbType="NVarChar(200)", UpdateCheck=UpdateCheck.Never)]
		public string Instacard
		{
			get
			{
				return this._Instacard;
			}
			set
			{
				if ((this._Instacard != value))
				{
					this.SendPropertyChanging();
					this._Instacard = value;
					this.SendPropertyChanged("Instacard");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RSSFeed", DbType="NVarChar(256)", UpdateCheck=UpdateCheck.Never)]
		public string RSSFeed
		{
			get
			{
				return this._RSSFeed;
			}
			set
			{
				if ((this._RSSFeed != value))
				{
					this.SendPropertyChanging();
					this._RSSFeed = value;
					this.SendPropertyChanged("RSSFeed");
				}
			}
		}
		
		/// <summary>
		/// The association joins this object's Id to the child's PersonId column; PersonEmail and
		/// PersonPhone use the same key pair.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ContactablePerson_PersonAddress", Storage="_PersonAddresses", ThisKey="Id", OtherKey="PersonId")]
		public EntitySet<PersonAddress> PersonAddresses
		{
			get
			{
				return this._PersonAddresses;
			}
			set
			{
				this._PersonAddresses.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ContactablePerson_PersonEmail", Storage="_PersonEmails", ThisKey="Id", OtherKey="PersonId")]
		public EntitySet<PersonEmail> PersonEmails
		{
			get
			{
				return this._PersonEmails;
			}
			set
			{
				this._PersonEmails.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ContactablePerson_PersonPhone", Storage="_PersonPhones", ThisKey="Id", OtherKey="PersonId")]
		public EntitySet<PersonPhone> PersonPhones
		{
			get
			{
				return this._PersonPhones;
			}
			set
			{
				this._PersonPhones.Assign(value);
			}
		}
		
		/// <summary>
		/// Attendee rows point here through their AttendeeID column.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ContactablePerson_EventAttendee", Storage="_EventAttendees", ThisKey="Id", OtherKey="AttendeeID")]
		public EntitySet<EventAttendee> EventAttendees
		{
			get
			{
				return this._EventAttendees;
			}
			set
			{
				this._EventAttendees.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ContactablePerson_Event", Storage="_Events", ThisKey="Id", OtherKey="OrganizerID")]
		public EntitySet<Event> Events
		{
			get
			{
				return this._Events;
			}
			set
			{
				this._Events.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ContactablePerson_Event1", Storage="_Events1", ThisKey="Id", OtherKey="ContactID")]
		public EntitySet<Event> Events1
		{
			get
			{
				return this._Events1;
			}
			set
			{
				this._Events1.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ContactablePerson_ContactablePersonBiography", Storage="_ContactablePersonBiographies", ThisKey="Id", OtherKey="ContactablePersonId")]
		public EntitySet<ContactablePersonBiography> ContactablePersonBiographies
		{
			get
			{
				return this._ContactablePersonBiographies;
			}
			set
			{
				this._ContactablePersonBiographies.Assign(value);
			}
		}
		
		/// <summary>
		/// ThisKey PersonId is the foreign key column on this row; IsForeignKey marks this side as
		/// the one that holds it.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Person_ContactablePerson", Storage="_Person", ThisKey="PersonId", OtherKey="Id", IsForeignKey=true)]
		public Person Person
		{
			get
			{
				return this._Person.Entity;
			}
			set
			{
				Person previousValue = this._Person.Entity;
				// The second test lets an explicit assignment run even when the value matches, as
				// when null is assigned to a reference never loaded: it then becomes assigned and
				// _PersonId is cleared.
				if (((previousValue != value) 
							|| (this._Person.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before removing this from the old Person's
						// collection, so a re-entrant assignment of null coming from that removal
						// finds nothing to change and stops.
						this._Person.Entity = null;
						previousValue.ContactablePerson.Remove(this);
					}
					this._Person.Entity = value;
					if ((value != null))
					{
						value.ContactablePerson.Add(this);
						// The key is copied straight into _PersonId, bypassing the PersonId
						// setter, so a change made through Person raises no PersonId notification
						// and writes no PersonId action-log entry.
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
		
		/// <summary>
		/// The MediaId column is the foreign key for this reference.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Media_ContactablePerson", Storage="_Media", ThisKey="MediaId", OtherKey="Id", IsForeignKey=true)]
		public Media Media
		{
			get
			{
				return this._Media.Entity;
			}
			set
			{
				Media previousValue = this._Media.Entity;
				// Unlike Person, this setter only swaps the reference and raises notifications; it
				// does not touch _MediaId or any collection on Media.
				if ((previousValue != value))
				{
					this.SendPropertyChanging();
					this._Media.Entity = value;
					this.SendPropertyChanged("Media");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// Every setter and attach/detach callback calls this before changing state, so a
		/// subscribed tracker can capture the original values first.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				// Uses the one static emptyChangingEventArgs instance for every call instead of
				// allocating new arguments per change.
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Called after the field write with the public property name, so listeners read the new
		/// value.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// EntitySet calls this when an address row is added to PersonAddresses; setting the
		/// child's Person keeps its side of the link pointing here.
		/// </summary>
		private void attachpersonAddresses(PersonAddress entity)
		{
			this.SendPropertyChanging();
			entity.Person = this;
		}
		
		/// <summary>
		/// Called when a row leaves the collection; clearing the child's Person breaks its side of
		/// the link.
		/// </summary>
		private void detachpersonAddresses(PersonAddress entity)
		{
			this.SendPropertyChanging();
			entity.Person = null;
		}
		
		private void attachpersonEmails(PersonEmail entity)
		{
			this.SendPropertyChanging();
			entity.Person = this;
		}
		
		private void detachpersonEmails(PersonEmail entity)
		{
			this.SendPropertyChanging();
			entity.Person = null;
		}
		
		private void attachpersonPhones(PersonPhone entity)
		{
			this.SendPropertyChanging();
			entity.Person = this;
		}
		
		private void detachpersonPhones(PersonPhone entity)
		{
			this.SendPropertyChanging();
			entity.Person = null;
		}
		
		private void attach_EventAttendees(EventAttendee entity)
		{
			this.SendPropertyChanging();
			entity.ContactablePerson = this;
		}
		
		private void detach_EventAttendees(EventAttendee entity)
		{
			this.SendPropertyChanging();
			entity.ContactablePerson = null;
		}
		
		/// <summary>
		/// Adding to Events makes this object the event's Organizer, while adding to Events1
		/// (below) makes it the event's Contact.
		/// </summary>
		private void attach_Events(Event entity)
		{
			this.SendPropertyChanging();
			entity.Organizer = this;
		}
		
		private void detach_Events(Event entity)
		{
			this.SendPropertyChanging();
			entity.Organizer = null;
		}
		
		private void attach_Events1(Event entity)
		{
			this.SendPropertyChanging();
			entity.Contact = this;
		}
		
		private void detach_Events1(Event entity)
		{
			this.SendPropertyChanging();
			entity.Contact = null;
		}
		
		private void attach_ContactablePersonBiographies(ContactablePersonBiography entity)
		{
			this.SendPropertyChanging();
			entity.ContactablePerson = this;
		}
		
		private void detach_ContactablePersonBiographies(ContactablePersonBiography entity)
		{
			this.SendPropertyChanging();
			entity.ContactablePerson = null;
		}

        /// <summary>
        /// A new Factory is created on each call and its ContactablePersons table is returned as a
        /// query; nothing is read until the caller enumerates it.
        /// </summary>
        public static IQueryable<ContactablePerson> All()
        {
            Factory factory = new Factory();
            return factory.FactoryContext.ContactablePersons;
        }

        /// <summary>
        /// Null arguments are ignored, so callers can pass lookups or references that found
        /// nothing; otherwise the object goes to Factory&lt;calviNoDataContext&gt;.Remove, and
        /// nothing is submitted here.
        /// </summary>
        private static void Remove<T>(T obj) where T : class
        {
            if (obj != null)
            {
                var curObj = obj;
                obj = null;
                Factory<calviNoDataContext>.Remove<T>(curObj);
            }
        }

        /// <summary>
        /// Phones, emails and addresses are each removed as a pair: first the link row, then the
        /// Phone, Email or Address that GetPhoneByID, GetEmailByID or GetAddressByID returns for
        /// its key.
        /// </summary>
        public static void Delete(ContactablePerson contactablePerson)
        {
            Person _tmpPerson;
            foreach (PersonPhone Ph in contactablePerson.PersonPhones)
            {
                Phone _tmpPhone = Phone.GetPhoneByID(Ph.PhoneId);
                Remove(Ph);
                Remove(_tmpPhone);
            }
            foreach (PersonEmail Em in contactablePerson.PersonEmails)
            {
                Email _tmpEmail = Email.GetEmailByID(Em.EmailId);
                Remove(Em);
                Remove(_tmpEmail);
            }
            foreach (PersonAddress Ad in contactablePerson.PersonAddresses)
            {
                Address _tmpAddress = Address.GetAddressByID(Ad.AddressId);
                Remove(Ad);
                Remove(_tmpAddress);
            }
            // Person and Media are read into locals before the contact itself is removed, so they
            // are still at hand for the removals that follow.
            _tmpPerson = contactablePerson.Person;

            Media _tmpMedia = contactablePerson.Media;
            Remove(contactablePerson);
            Remove(_tmpMedia);
            // The first submit applies the removal of the contact and its children; only then is
            // the Person's remaining contact count checked.
            Factory<calviNoDataContext>.SubmitChanges();
            // A Person is deleted only if no ContactablePerson rows remain in its collection: with
            // one other contact still linked the count is 1 and the Person stays, with none it is
            // removed in a second submit.
            if (_tmpPerson != null && _tmpPerson.ContactablePerson.Count == 0)
            {
                Factory<calviNoDataContext>.Remove<Person>(_tmpPerson);
                Factory<calviNoDataContext>.SubmitChanges();
            }
        }

        /// <summary>
        /// Every phone link whose Id equals personPhoneId is matched; its Phone is removed before
        /// the link row. If none match, nothing is removed, but SubmitChanges is still called.
        /// </summary>
        public static void DeletePersonPhone(ContactablePerson cp , int personPhoneId)
        {             
            foreach (PersonPhone Ph in cp.PersonPhones)
            {
                if (Ph.Id == personPhoneId)
                {
                    Remove(Ph.Phone);
                    Remove(Ph);
                }
            }
            Factory<calviNoDataContext>.SubmitChanges();        
        }
        /// <summary>
        /// Same pattern as DeletePersonPhone: the matching link's Email is removed first, then the
        /// link, then changes are submitted.
        /// </summary>
        public static void DeletePersonEmail(ContactablePerson cp, int personEmailId)
        {
            foreach (PersonEmail Em in cp.PersonEmails)
            {
                if (Em.Id == personEmailId)
                {
                    Remove(Em.Email);
                    Remove(Em);
                }
            }
            Factory<calviNoDataContext>.SubmitChanges();
        }
        /// <summary>
        /// One shared instance serves all PropertyChanging events raised by this class.
        /// </summary>
        private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
        #region IIdentifier<int> Members

        /// <summary>
        /// Id 0 marks an instance not yet stored: such an instance is queued for insert, while any
        /// other is only submitted. AutoSync.OnInsert on Id puts the database-generated key into
        /// the field once the submit completes.
        /// </summary>
        public void Save()
        {
            Factory factory = new Factory();
            if (this.Id == 0)
                factory.FactoryContext.ContactablePersons.InsertOnSubmit(this);
            Factory<calviNoDataContext>.SubmitChanges();

            //Log ref Id
            this.SetObjectId(this.Id);

            // After the submit, with the real Id passed to SetObjectId, the pending action-log
            // entries are added to the current transaction.
            this.AddLogsToCurrentTransaction();


            #region Save Links

            // Linked entities are saved only after this row has been submitted, so each one runs
            // its own Save with this row already stored; Person and Media are skipped when null.
            if (this.Person != null)
            {
                this.Person.Save();
            }
            if (this.Media != null)
            {
                this.Media.Save();
            }
            // Each address, email and phone link in the loaded collections is saved in turn, in
            // that order.
            if (this.PersonAddresses != null)
                foreach (PersonAddress _PersonAddresses in this.PersonAddresses)
                    _PersonAddresses.Save();
            
            if (this.PersonEmails != null)
                foreach (PersonEmail _PersonEmails in this.PersonEmails)
                    _PersonEmails.Save();
            
            if (this.PersonPhones != null)
                foreach (PersonPhone _PersonPhones in this.PersonPhones)
                    _PersonPhones.Save();
            #endregion
        }

        #endregion


        /// <summary>
        /// Loads one contact by primary key through the generic
        /// Factory&lt;calviNoDataContext&gt;.GetEntity lookup.
        /// </summary>
        public static ContactablePerson GetContactablePersonById(int contactablePersonId)
        {
            return Factory<calviNoDataContext>.GetEntity<ContactablePerson, int>(contactablePersonId);
        }
    }
}
