/*
 * Maps dbo.PersonAddress, a link row that joins one ContactablePerson to one Address by their
 * keys, using the same logged setters as the other entities for its three scalar columns. The
 * Person association keeps both sides in step by moving this row between persons' PersonAddresses
 * collections and copying the person's key. The Address association only swaps the referenced
 * entity. Save cascades to the linked Address, and SaveOrUpdate queues a new row for insertion
 * before submitting.
 */
using ralmeVio.DataCore;
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using ralmeVio.Log.DAO;
using ralmeVio.Data.DataContext;

namespace ralmeVio.Data.Entities
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.PersonAddress")]
	public class PersonAddress : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{		
		private int id;

		private int personId;

		private int addressId;

		/// <summary>
		/// The EntityRef holders defer loading of the related row until Entity is read; the
		/// constructor resets them to default so nothing is loaded or assigned yet.
		/// </summary>
		private EntityRef<Address> address;

		private EntityRef<ContactablePerson> person;
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		public PersonAddress()
		{
			address = default(EntityRef<Address>);
			person = default(EntityRef<ContactablePerson>);
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="PersonAddressID", Storage="id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="AddressID", Storage="addressId", DbType="Int NOT NULL")]
		public int AddressId
		{
			get
			{
				return this.addressId;
			}
			set
			{
				if ((this.addressId != value))
				{
					this.OnAddressIdChanging(value);
					this.SendPropertyChanging();
					this.addressId = value;
					this.SendPropertyChanged("AddressId");
					this.OnAddressIdChanged();
				}
			}
		}
		
		/// <summary>
		/// The setter only replaces the referenced Address and raises the notifications; it neither
		/// writes addressId nor logs anything, so AddressId keeps its old value unless it is set
		/// separately.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Address_PersonAddress", Storage="address", ThisKey="AddressId", OtherKey="Id", IsForeignKey=true)]
		public Address Address
		{
			get
			{
				return this.address.Entity;
			}
			set
			{
				Address previousValue = this.address.Entity;
				if ((previousValue != value))
				{
					this.SendPropertyChanging();
					this.address.Entity = value;
					this.SendPropertyChanged("Address");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ContactablePerson_PersonAddress", Storage="person", ThisKey="PersonId", OtherKey="Id", IsForeignKey=true)]
		public ContactablePerson Person
		{
			get
			{
				return this.person.Entity;
			}
			set
			{
				ContactablePerson previousValue = this.person.Entity;
				// While HasLoadedOrAssignedValue is false the body runs even when the new value
				// equals the unloaded null, so the first assignment always wires up the link and
				// the key.
				if (((previousValue != value) 
							|| (this.person.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// This side is cleared before the row is removed from the old person's
					// PersonAddresses, so the row ends up in only the new person's collection.
					if ((previousValue != null))
					{
						this.person.Entity = null;
						previousValue.PersonAddresses.Remove(this);
					}
					this.person.Entity = value;
					if ((value != null))
					{
						value.PersonAddresses.Add(this);
						// The personId field is written directly, bypassing the PersonId setter,
						// so switching persons creates no action log entry and no PersonId change
						// event; assigning null resets the key to 0.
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

		private void OnCreated() { }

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

		private void OnAddressIdChanging(int value) {
			AddActionLog("AddressId", AddressId, value, Log.ActionType.Modified);
		}

		private void OnAddressIdChanged() {
			CommitActionLog("AddressId");
		}
		
		/// <summary>
		/// Beyond its own logs, Save runs Address.Save when an address is present; reading Address
		/// here can trigger the EntityRef's deferred load.
		/// </summary>
		internal void Save() {
			SetObjectId(this.Id);
			AddLogsToCurrentTransaction();
			if (this.Address != null) {
				Address.Save();
			}
		}

		/// <summary>
		/// A key of 0 marks a row that was never inserted, and only then is it queued with
		/// InsertOnSubmit on a fresh Factory's context; the static
		/// Factory&lt;calviNoDataContext&gt;.SubmitChanges call runs in either case.
		/// </summary>
		public static void SaveOrUpdate(PersonAddress personAddress)
		{
			Factory factory = new Factory();
			
			if (personAddress.id == 0)
			{
				factory.FactoryContext.PersonAddresses.InsertOnSubmit(personAddress);
			}

			Factory<calviNoDataContext>.SubmitChanges();
		}

	}
}
