/*
 * Maps rows of dbo.OfficeEmails, a link between one office and one email, onto LINQ to SQL with
 * change notifications. Each setter raises PropertyChanging and PropertyChanged only when the new
 * value differs. Assigning Office keeps both sides in step: the row leaves the previous office's
 * OfficeEmails, joins the new one's, and officeID takes that office's Id.
 */
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Linq.Expressions;
using ralmeVio.DataCore;

namespace ralmeVio.Data.Entities
{	
	[Table(Name="dbo.OfficeEmails")]
	public class OfficeEmails : INotifyPropertyChanging, INotifyPropertyChanged, ralmeVio.DataCore.IIdentifier<int>
	{	
		private void OnCreated()
		{
		}
		
		public OfficeEmails()
		{
			this._Email = default(EntityRef<Email>);
			this._Office = default(EntityRef<Office>);
			OnCreated();
		}
		
		#region Properties
		
		private int id;
		
		/// <summary>
		/// The key is database generated and read back into id on insert; it never takes part in
		/// update conflict checks.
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
		
		private int emailID;
		
		[Column(Name="EmailID", Storage="emailID", DbType="Int NOT NULL")]
		public int EmailId
		{
			get
			{
				return this.emailID;
			}			
			set
			{
				if ((this.emailID != value))
				{					
					this.SendPropertyChanging();
					
					this.emailID = value;
					this.SendPropertyChanged("EmailId");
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
		
		private EntityRef<Email> _Email;
		
		[Association(Name="Email_OfficeEmails", Storage="_Email", ThisKey="EmailId", OtherKey="Id", IsForeignKey=true)]
		public Email Email
		{
			get
			{
				return this._Email.Entity;
			}			
			// Compared by reference, so an equal but distinct Email object still counts as a
			// change; emailID itself stays as it was.
			set
			{
				if (((object)this._Email.Entity != (object)value))
				{					
					this.SendPropertyChanging();
					
					this._Email.Entity = value;					
				    this.SendPropertyChanged("Email");
				}				
			}
		}
		
		private EntityRef<Office> _Office;
		
		[Association(Name="Office_OfficeEmails", Storage="_Office", ThisKey="OfficeId", OtherKey="Id", IsForeignKey=true)]
		public Office Office
		{
			get
			{
				return this._Office.Entity;
			}			
			set
			{
				Office previousValue = this._Office.Entity;

				// An unloaded, unassigned reference always passes, so the first assignment runs
				// the body even when the value matches the current one.
				if ((((object)previousValue != (object)value) 
							|| (this._Office.HasLoadedOrAssignedValue == false)))
				{					
					this.SendPropertyChanging();

					if (((object)previousValue != null))
					{						
						this._Office.Entity = null;						
						previousValue.OfficeEmails.Remove(this);
					}
					
					this._Office.Entity = value;
					
					if (((object)value != null))
					{						
						// The new office's collection gains this row before the key is copied, so
						// after assigning an office with Id 12, both OfficeEmails and officeID
						// point at it; null instead resets officeID to 0.
						value.OfficeEmails.Add(this);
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
		/// Shared by all instances and every property, so PropertyChanging never names the property
		/// that is changing.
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

        public static IQueryable<OfficeEmails> AllOfficeEmails()
        {
            // A new Factory is created per call, and the query is tied to that instance's
            // FactoryContext.
            Factory entity = new Factory();
            return entity.FactoryContext.OfficeEmails;
        }

        #endregion "Static Functions"
	}
}
