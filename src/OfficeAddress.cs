/*
 * Maps rows of dbo.OfficeAddress through LINQ to SQL attributes, pairing an office id with an
 * address id and exposing both related rows as references. Setters compare first and, only on a
 * real change, raise PropertyChanging before writing and PropertyChanged after, the interfaces
 * LINQ to SQL uses to track changes. The Office setter also moves this row between offices'
 * OfficeAddresses collections and copies the office's Id into the foreign key.
 */
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Linq.Expressions;
using ralmeVio.DataCore;

namespace ralmeVio.Data.Entities
{	
	[Table(Name="dbo.OfficeAddress")]
	public class OfficeAddress : INotifyPropertyChanging, INotifyPropertyChanged, ralmeVio.DataCore.IIdentifier<int>
	{	
		private void OnCreated()
		{
		}
		
		public OfficeAddress()
		{
			this._Address = default(EntityRef<Address>);
			this._Office = default(EntityRef<Office>);
			OnCreated();
		}
		
		#region Properties
		
		private int id;
		
		/// <summary>
		/// The database generates the key, and AutoSync.OnInsert copies it back into id after an
		/// insert; UpdateCheck.Never keeps it out of optimistic concurrency checks.
		/// </summary>
		[Column(Name="ID", Storage="id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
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
					this.SendPropertyChanging();
					
					this.id = value;
					this.SendPropertyChanged("Id");					
				}				
			}
		}
		
		private int officeID;
		
		[Column(Name="OfficeID", Storage="officeID", DbType="Int NOT NULL")]
		public int OfficeId
		{
			get
			{
				return this.officeID;
			}
			
			set
			{
				if ((this.officeID != value))
				{					
					this.SendPropertyChanging();					
					this.officeID = value;
					this.SendPropertyChanged("OfficeId");
				}				
			}
		}
		
		private int addressID;
		
		[Column(Name="AddressID", Storage="addressID", DbType="Int NOT NULL")]
		public int AddressId
		{
			get
			{
				return this.addressID;
			}			
			set
			{
				if ((this.addressID != value))
				{					
					this.SendPropertyChanging();
					
					this.addressID = value;
					this.SendPropertyChanged("AddressId");
				}				
			}
		}
		
		private EntityRef<Address> _Address;
		
		[Association(Name="Address_OfficeAddress", Storage="_Address", ThisKey="AddressId", OtherKey="Id", IsForeignKey=true)]
		public Address Address
		{
			get
			{
				return this._Address.Entity;
			}			
			// Only the referenced entity is swapped here; addressID is not written by this setter,
			// unlike officeID in the Office setter below.
			set
			{
				if (((object)this._Address.Entity != (object)value))
				{					
					this.SendPropertyChanging();
					
					this._Address.Entity = value;					
				    this.SendPropertyChanged("Address");
				}				
			}
		}
		
		private EntityRef<Office> _Office;
		
		[Association(Name="Office_OfficeAddress", Storage="_Office", ThisKey="OfficeId", OtherKey="Id", IsForeignKey=true)]
		public Office Office
		{
			get
			{
				return this._Office.Entity;
			}			
			set
			{
				Office previousValue = this._Office.Entity;

				// The second test lets the first assignment through even when it repeats the
				// current value: on a new object, setting Office to null still runs the body and
				// sets officeID to 0.
				if ((((object)previousValue != (object)value) 
							|| (this._Office.HasLoadedOrAssignedValue == false)))
				{					
					this.SendPropertyChanging();

					// The reference is cleared before the old office's collection is updated, so
					// this object already points nowhere when it leaves that collection.
					if (((object)previousValue != null))
					{						
						this._Office.Entity = null;						
						previousValue.OfficeAddresses.Remove(this);
					}
					
					this._Office.Entity = value;
					
					if (((object)value != null))
					{						
						value.OfficeAddresses.Add(this);
						// The field is written directly rather than through OfficeId, so no
						// separate OfficeId events fire; moving to an office with Id 7 leaves
						// OfficeId at 7 after only the Office notifications.
						this.officeID = value.Id;
					}
					
					else
					{
						this.officeID = default(int);
					}
					this.SendPropertyChanged("Office");
				}
			}
		}
		
		#endregion
		
		#region INotifyPropertyChanging & INotifyPropertyChanged
		
		/// <summary>
		/// One shared args object with an empty name serves every PropertyChanging call, so
		/// handlers learn that something is changing but not which property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);
		
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void SendPropertyChanging()
		{
            if ((PropertyChanging != null))
            {
                PropertyChanging(this, emptyChangingEventArgs);
            }		
		}
		
		protected virtual void SendPropertyChanged(string propertyName)
		{
			if ((PropertyChanged != null))
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }		
		}
		
		#endregion

        #region "Static Functions"

        public static IQueryable<OfficeAddress> AllOfficeAddresses()
        {
            // Each call makes a new Factory, so the returned query belongs to that instance's
            // FactoryContext and not to a shared one.
            Factory entity = new Factory();
            return entity.FactoryContext.OfficeAddresses;
        }

        #endregion "Static Functions"
	}
}
