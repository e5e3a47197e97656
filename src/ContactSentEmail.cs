/*
 * Maps the dbo.ContactSentEmails table for LINQ to SQL and adds static helpers to read, save,
 * count and page its rows. Each setter raises PropertyChanging before it writes and
 * PropertyChanged after, and only when the value actually differs. The Contact association keeps
 * ContactId and the contact's ContactSentEmails collection in step. The paged List overloads chain
 * down to one query: search criteria, then an optional expression, then ordering. That final
 * overload returns a projected page together with the unpaged row count.
 */
namespace ralmeVio.Data.Entities
{
	using ralmeVio.Data;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using ralmeVio.DataCore;
	using System.Linq;
	using System.Linq.Expressions;
	using ralmeVio.Data.DataContext;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ContactSentEmails")]
	public class ContactSentEmail : INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		/// <summary>
		/// A single shared instance with an empty property name is reused for every changing
		/// notification, so no new args object is created per change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

		private int _Id;

		private System.Nullable<int> _ContactId;

		private System.Nullable<int> _EmailId;

		private string _Message;

		private string _ExtraContent;

		private System.Nullable<System.DateTime> _DateSent;

		private System.Nullable<int> _Type;

		/// <summary>
		/// EntityRef holds the associated row so LINQ to SQL can load it when first read; it starts
		/// at its default value in the constructor.
		/// </summary>
		private EntityRef<Email> _Email;

		private EntityRef<Contact> _Contact;

		private void OnCreated()
		{
		}

		public ContactSentEmail()
		{
			this._Email = default(EntityRef<Email>);
			this._Contact = default(EntityRef<Contact>);
			OnCreated();
		}

		/// <summary>
		/// The database generates the key, and AutoSync.OnInsert reads it back after insert; until
		/// then it stays 0, which Save uses to tell new rows from existing ones.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="ContactSentEmailsId", Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContactId", DbType="Int")]
		public System.Nullable<int> ContactId
		{
			get
			{
				return this._ContactId;
			}
			set
			{
				if ((this._ContactId != value))
				{
					// Once Contact has been loaded or assigned, the raw key cannot be changed
					// here, because it would disagree with the referenced entity; change it
					// through the Contact property instead.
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

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EmailId", DbType="Int")]
		public System.Nullable<int> EmailId
		{
			get
			{
				return this._EmailId;
			}
			set
			{
				if ((this._EmailId != value))
				{
					// Same guard as ContactId: after Email is loaded or assigned, EmailId is
					// locked.
					if (this._Email.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._EmailId = value;
					this.SendPropertyChanged("EmailId");
				}
			}
		}

		/// <summary>
		/// Text columns are left out of the optimistic concurrency check, since UpdateCheck.Never
		/// stops their old values from being compared on update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Message", DbType="Text", UpdateCheck=UpdateCheck.Never)]
		public string Message
		{
			get
			{
				return this._Message;
			}
			set
			{
				if ((this._Message != value))
				{
					this.SendPropertyChanging();
					this._Message = value;
					this.SendPropertyChanged("Message");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExtraContent", DbType="Text", UpdateCheck=UpdateCheck.Never)]
		public string ExtraContent
		{
			get
			{
				return this._ExtraContent;
			}
			set
			{
				if ((this._ExtraContent != value))
				{
					this.SendPropertyChanging();
					this._ExtraContent = value;
					this.SendPropertyChanged("ExtraContent");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateSent", DbType="DateTime")]
		public System.Nullable<System.DateTime> DateSent
		{
			get
			{
				return this._DateSent;
			}
			set
			{
				if ((this._DateSent != value))
				{
					this.SendPropertyChanging();
					this._DateSent = value;
					this.SendPropertyChanged("DateSent");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Type", DbType="Int")]
		public System.Nullable<int> Type
		{
			get
			{
				return this._Type;
			}
			set
			{
				if ((this._Type != value))
				{
					this.SendPropertyChanging();
					this._Type = value;
					this.SendPropertyChanged("Type");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Email_ContactSentEmail", Storage="_Email", ThisKey="EmailId", OtherKey="Id", IsForeignKey=true)]
		public Email Email
		{
			get
			{
				return this._Email.Entity;
			}
			set
			{
				if ((this._Email.Entity != value))
				{
					this.SendPropertyChanging();
					this._Email.Entity = value;
					this.SendPropertyChanged("Email");
				}
			}
		}

		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Contact_ContactSentEmail", Storage="_Contact", ThisKey="ContactId", OtherKey="Id", IsForeignKey=true)]
		public Contact Contact
		{
			get
			{
				return this._Contact.Entity;
			}
			set
			{
				Contact previousValue = this._Contact.Entity;
				// The second test lets the first assignment run even when the value equals the
				// current one, for example null, so the reference becomes marked as assigned.
				if (((previousValue != value)
							|| (this._Contact.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// The reference is cleared before the row leaves the old contact's
						// collection, so the old link is already gone while that collection
						// changes.
						this._Contact.Entity = null;
						previousValue.ContactSentEmails.Remove(this);
					}
					this._Contact.Entity = value;
					if ((value != null))
					{
						value.ContactSentEmails.Add(this);
						// The key is written to the field directly, because the ContactId setter
						// would throw now that the reference is assigned.
						this._ContactId = value.Id;
					}
					else
					{
						// Assigning null also clears the foreign key, leaving no orphaned id.
						this._ContactId = default(Nullable<int>);
					}
					this.SendPropertyChanged("Contact");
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

        public static ContactSentEmail GetSentEmailById(int sentEmailId)
        {
            // Looks the row up by its "Id" property name through the shared Factory helper.
            return Factory.GetByProperty<ContactSentEmail>("Id", sentEmailId);
        }

		public static void Save(ContactSentEmail cse)
		{

			var factory = new Factory();

			// A zero Id means the row was never inserted, so it is queued for insert; a row that
			// already has an Id is just submitted with its tracked changes.
			if (cse.Id == 0)
				factory.FactoryContext.ContactSentEmails.InsertOnSubmit(cse);

			Factory.SubmitChanges();
		}

		public static List<ContactSentEmail> List()
		{
			return Factory.List<ContactSentEmail>();
		}

		public static CustomDataSource List(int contactId, int siteId)
		{
			// Returns every matching row as one page: page 0 with a page size of Int32.MaxValue.
			return List(contactId, 0, Int32.MaxValue, siteId);
		}

		public static Int32 Count(int contactId)
		{
			var factory = new Factory();

			// Counts the sent emails whose ContactId equals contactId.
			return factory.FactoryContext.ContactSentEmails.Where(_ => _.ContactId == contactId).Count();
		}

		public static CustomDataSource List(int contactId, int currentPage, int pageSize, int siteId)
		{
			var criteria = new List<Criteria>();

			var tmpCriteria = new Criteria();
			var tmpCriteriaStruct = CriteriaDictionary.GetCriteriaStruct("ContactSentEmailcontactId");

			// If the lookup returns a default CriteriaStruct, no filter is added, and the list
			// covers sent emails for all contacts.
			if (!tmpCriteriaStruct.Equals(new CriteriaStruct()))
			{
				tmpCriteria.ObjectKey = tmpCriteriaStruct;
				tmpCriteria.Value = contactId;
			}
			else
				tmpCriteria = null;

			// adding criteria
			if (tmpCriteria != null)
			{
				tmpCriteria.Operand = tmpCriteriaStruct.Operand;
				criteria.Add(tmpCriteria);
			}

			return List(criteria, new List<OrderByStruct>(), currentPage, pageSize, siteId);
		}

		public static CustomDataSource List(List<Criteria> searchCriteria, List<OrderByStruct> orderBy,
                                            int currentPage, int pageSize, int siteId)
		{
            return List(searchCriteria, null, orderBy, currentPage, pageSize, siteId);
		}

        public static CustomDataSource List(List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy,
											int currentPage, int pageSize, int siteId)
		{
			var factory = new Factory();

			// currentPage is zero-based: page 2 with pageSize 10 skips 20 rows and shows rows 21
			// to 30. A negative product is clamped to 0.
			int startRowIndex = Math.Max(pageSize * currentPage, 0);
			IQueryable<ContactSentEmail> agents = factory.FactoryContext.ContactSentEmails.AddClause<ContactSentEmail>(searchCriteria).AddCriteriaTree<ContactSentEmail>(defaultExpression).AddOrder<ContactSentEmail>(orderBy);
			// The total is counted before Skip/Take, so callers get the full match count for
			// paging, not just the size of this page.
			int totalRowCount = agents.Count();

			agents = agents.Skip(startRowIndex).Take(pageSize);

			// Each row is projected to Id, Type, DateSent, a Message that falls back to
			// ExtraContent when empty or null, and the address reached through
			// Contact.ContactEmail.Email.
			var adList = ((IQueryable)agents).Cast<ContactSentEmail>()
				.Select(m => new { m.Id, m.Type, m.DateSent, Message = string.IsNullOrEmpty(m.Message) ? m.ExtraContent : m.Message, ContactEmail = m.Contact.ContactEmail.Email.EmailAddres });

			return new CustomDataSource(adList.ToList(), totalRowCount);
		}
	}
}
