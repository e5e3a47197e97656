/*
 * Maps dbo.PersonEmails, a link row that joins one ContactablePerson to one Email by their keys,
 * with logged setters for its three scalar columns. The Person association keeps both sides in
 * step through the person's PersonEmails collection, while the Email association only swaps the
 * referenced entity. Static helpers expose all rows as a query and count matches for an address
 * and site. They also delete a row together with its email, and queue new rows for insertion
 * before submitting.
 */
using System;
using System.Linq;
using ralmeVio.DataCore;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using ralmeVio.Data.DataContext;
using ralmeVio.Log.DAO;

namespace ralmeVio.Data.Entities
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PersonEmails")]
	public class PersonEmail : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		
		private int id;

		private int personId;

		private int emailId;

		private EntityRef<Email> email;
		
		private EntityRef<ContactablePerson> person;

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		public PersonEmail()
		{
			email = default(EntityRef<Email>);
			person = default(EntityRef<ContactablePerson>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="PersonEmailsID", Storage="id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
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
					this.OnIdChanging(value);
					this.SendPropertyChanging();
					this.id = value;
					this.SendPropertyChanged("Id");
					this.OnIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="PersonID", Storage="personId", DbType="Int NOT NULL")]
		public int PersonId
		{
			get
			{
				return this.personId;
			}
			set
			{
				if ((this.personId != value))
				{
					this.OnPersonIdChanging(value);
					this.SendPropertyChanging();
					this.personId = value;
					this.SendPropertyChanged("PersonId");
					this.OnPersonIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="EmailID", Storage="emailId", DbType="Int NOT NULL")]
		public int EmailId
		{
			get
			{
				return this.emailId;
			}
			set
			{
				if ((this.emailId != value))
				{
					this.OnEmailIdChanging(value);
					this.SendPropertyChanging();
					this.emailId = value;
					this.SendPropertyChanged("EmailId");
					this.OnEmailIdChanged();
				}
			}
		}
		
		/// <summary>
		/// As with Address on PersonAddress, only the reference is replaced; EmailId is not updated
		/// and no log entry is written.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Email_PersonEmail", Storage="email", ThisKey="EmailId", OtherKey="Id", IsForeignKey=true)]
		public Email Email
		{
			get
			{
				return this.email.Entity;
			}
			set
			{
				Email previousValue = this.email.Entity;
				if ((previousValue != value))
				{
					this.SendPropertyChanging();
					this.email.Entity = value;
					this.SendPropertyChanged("Email");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ContactablePerson_PersonEmail", Storage="person", ThisKey="PersonId", OtherKey="Id", IsForeignKey=true)]
		public ContactablePerson Person
		{
			get
			{
				return this.person.Entity;
			}
			set
			{
				ContactablePerson previousValue = this.person.Entity;
				// While HasLoadedOrAssignedValue is false the body runs even if both values are
				// null, so the first assignment always updates the collection and the key.
				if (((previousValue != value) 
							|| (this.person.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this.person.Entity = null;
						previousValue.PersonEmails.Remove(this);
					}
					this.person.Entity = value;
					if ((value != null))
					{
						value.PersonEmails.Add(this);
						// The personId field is set directly rather than through PersonId, so this
						// key change is neither logged nor announced as a PersonId change.
						this.personId = value.Id;
					}
					else
					{
						this.personId = default(int);
					}
					this.SendPropertyChanged("Person");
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

		private void OnCreated() {}

		private void OnIdChanging(int value) {
			AddActionLog("Id", Id, value, Log.ActionType.Modified);
		}

		private void OnIdChanged() {
			CommitActionLog("Id");
		}

		private void OnPersonIdChanging(int value) {
			AddActionLog("PersonId", PersonId, value, Log.ActionType.Modified);
		}

		private void OnPersonIdChanged() {
			CommitActionLog("PersonId");
		}

		private void OnEmailIdChanging(int value) {
			AddActionLog("EmailId", EmailId, value, Log.ActionType.Modified);
		}

		private void OnEmailIdChanged() {
			CommitActionLog("EmailId");
		}
		
		/// <summary>
		/// Returns the table from a fresh Factory's context as an unexecuted IQueryable, so callers
		/// can add filters that LINQ to SQL runs as one query when the result is enumerated.
		/// </summary>
		public static IQueryable<PersonEmail> AllPersonEmails() {
			Factory factory = new Factory();
			return factory.FactoryContext.PersonEmails;
		}

		/// <summary>
		/// Returns a count, not an id: the number of rows whose email's EmailAddres equals
		/// sEmailAddress and whose person's SiteId equals iSiteID, with both navigations turned
		/// into joins inside one COUNT query. For example, an address linked to two persons on site
		/// 3 gives 2 for site 3 and 0 for any other site.
		/// </summary>
		public static int GetByEmailSiteID(string sEmailAddress, int iSiteID) {
			return AllPersonEmails()
					.Where(pe => pe.Email.EmailAddres == sEmailAddress && pe.Person.SiteId == iSiteID)
					.Count();
		}

		/// <summary>
		/// Save logs this row under its key and then cascades to the linked Email when there is
		/// one.
		/// </summary>
		internal void Save() {
			SetObjectId(Id);
			AddLogsToCurrentTransaction();
			if (this.Email != null) {
				Email.Save();
			}
		}

		/// <summary>
		/// The Email is captured before the link row is queued for deletion so it can be queued
		/// too, and both deletes go out in one SubmitChanges. A row with Id 0 was never stored, so
		/// nothing is queued, but SubmitChanges still runs on the new context.
		/// </summary>
		public static void Remove(PersonEmail personEmail) {
			Factory factory = new Factory();
			if (personEmail.Id != 0) {
				Email email = personEmail.Email;
				factory.FactoryContext.PersonEmails.DeleteOnSubmit(personEmail);
				if (email != null) {
					factory.FactoryContext.Emails.DeleteOnSubmit(email);
				}
			}
			factory.FactoryContext.SubmitChanges();
		}

		/// <summary>
		/// Only a row with Id 0 is queued for insertion on a fresh Factory's context; the static
		/// Factory&lt;calviNoDataContext&gt;.SubmitChanges call runs whether or not anything was
		/// queued.
		/// </summary>
		public static void SaveOrUpdate(PersonEmail personEmail)
		{
			Factory factory = new Factory();
			
			if (personEmail.Id == 0)
			{
				factory.FactoryContext.PersonEmails.InsertOnSubmit(personEmail);
			}

			Factory<calviNoDataContext>.SubmitChanges();
		}

	}
}
