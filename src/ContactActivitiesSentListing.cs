using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using ralmeVio.DataCore;
using ralmeVio.Data.DataContext;

namespace ralmeVio.Data.Entities
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ContactActivitiesSentListings")]
	public class ContactActivitiesSentListing : INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private System.Nullable<int> _ContactActivityId;
		
		private int _ListingId;
		
		private int _ContactNotificationId;
		
		private System.DateTime _DateSent;
		
		private EntityRef<ContactNotification> _ContactNotification;
		
		private EntityRef<Listing> _Listing;
		
		#region Extensibility Method Definitions
		
		private void OnCreated()
		{
		}
		
		#endregion		
		
		public ContactActivitiesSentListing()
		{
			this._ContactNotification = default(EntityRef<ContactNotification>);
			this._Listing = default(EntityRef<Listing>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContactActivityId", DbType="Int")]
		public System.Nullable<int> ContactActivityId
		{
			get
			{
				return this._ContactActivityId;
			}
			set
			{
				if ((this._ContactActivityId != value))
				{
					this.SendPropertyChanging();
					this._ContactActivityId = value;
					this.SendPropertyChanged("ContactActivityId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ListingId", DbType="Int NOT NULL")]
		public int ListingId
		{
			get
			{
				return this._ListingId;
			}
			set
			{
				if ((this._ListingId != value))
				{
					if (this._Listing.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ListingId = value;
					this.SendPropertyChanged("ListingId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContactNotificationId", DbType="Int NOT NULL")]
		public int ContactNotificationId
		{
			get
			{
				return this._ContactNotificationId;
			}
			set
			{
				if ((this._ContactNotificationId != value))
				{
					if (this._ContactNotification.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ContactNotificationId = value;
					this.SendPropertyChanged("ContactNotificationId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateSent", DbType="DateTime NOT NULL")]
		public System.DateTime DateSent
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ContactNotification_ContactActivitiesSentListing", Storage="_ContactNotification", ThisKey="ContactNotificationId", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public ContactNotification ContactNotification
		{
			get
			{
				return this._ContactNotification.Entity;
			}
			set
			{
				ContactNotification previousValue = this._ContactNotification.Entity;
				if (((previousValue != value) 
							|| (this._ContactNotification.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._ContactNotification.Entity = null;
						previousValue.ContactActivitiesSentListings.Remove(this);
					}
					this._ContactNotification.Entity = value;
					if ((value != null))
					{
						value.ContactActivitiesSentListings.Add(this);
						this._ContactNotificationId = value.Id;
					}
					else
					{
						this._ContactNotificationId = default(int);
					}
					this.SendPropertyChanged("ContactNotification");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Listing_ContactActivitiesSentListing", Storage="_Listing", ThisKey="ListingId", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
		public Listing Listing
		{
			get
			{
				return this._Listing.Entity;
			}
			set
			{
				Listing previousValue = this._Listing.Entity;
				if (((previousValue != value) 
							|| (this._Listing.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Listing.Entity = null;
						previousValue.ContactActivitiesSentListings.Remove(this);
					}
					this._Listing.Entity = value;
					if ((value != null))
					{
						value.ContactActivitiesSentListings.Add(this);
						this._ListingId = value.Id;
					}
					else
					{
						this._ListingId = default(int);
					}
					this.SendPropertyChanged("Listing");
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

		public static bool WasAlreadySentForNotification(ContactNotification cn, Listing l)
		{
			Factory factory = new Factory();
			bool wasSent = factory.FactoryContext.ContactActivitiesSentListings.Where(
				casl =>
				casl.ContactNotificationId.Equals(cn.Id) && casl.ListingId.Equals(l.Id) &&
				((!l.LastModified.HasValue && l.ListingDatesListDateTime > casl.DateSent) ||
				 (l.LastModified.HasValue && l.LastModified.Value > cn.LastSent))).Any();
			return wasSent;
		}

		public static ContactActivitiesSentListing GetById(int id)
		{
			ContactActivitiesSentListing retVal = Factory<calviNoDataContext>.GetEntityOrNew<ContactActivitiesSentListing, int>(id);
			return retVal;
		}

		public static CustomDataSource List(List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy, int contactNotificationId)
		{
			return List(searchCriteria, defaultExpression, orderBy, 0, int.MaxValue, 0, contactNotificationId);
		}

		public static CustomDataSource List(List<Criteria> searchCriteria, string defaultExpression, List<OrderByStruct> orderBy, int currentPage, int pageSize, int contactActivityId, int contactNotificationId)
		{
			Factory factory = new Factory();
			int skippedRows = Math.Max(pageSize * currentPage, 0);
			IQueryable<ContactActivitiesSentListing> customerValueAlertList =
				factory.FactoryContext.ContactActivitiesSentListings.AddClause(searchCriteria).AddCriteriaTree(defaultExpression).AddOrder(
					orderBy).Where(c => c.ContactNotificationId.Equals(contactNotificationId));
			if(contactActivityId != 0)
			{
				customerValueAlertList = customerValueAlertList.Where(c => c.ContactActivityId.Equals(contactActivityId));
			}

			int rowCount = customerValueAlertList.Count();
			return new CustomDataSource(customerValueAlertList.Skip(skippedRows).Take(pageSize).Select(
				ca => ca).ToList(), rowCount);
		}

		public static void SaveOrUpdate(ContactActivitiesSentListing casl)
		{
			Factory factory = new Factory();
			if (casl.Id == 0)
			{
				factory.FactoryContext.ContactActivitiesSentListings.InsertOnSubmit(casl);
			}
			Factory<calviNoDataContext>.SubmitChanges();
		}

		public static void Delete(int id)
		{
			Factory factory = new Factory();
			ContactActivitiesSentListing caslToDelete = factory.FactoryContext.ContactActivitiesSentListings.Where(ca => ca.Id == id).SingleOrDefault();
			if (caslToDelete != null)
			{
				factory.FactoryContext.ContactActivitiesSentListings.DeleteOnSubmit(caslToDelete);
				Factory<calviNoDataContext>.SubmitChanges();
			}
		}
	}
}
