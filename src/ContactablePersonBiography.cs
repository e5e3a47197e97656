/*
 * Maps each row of the ContactablePersonBiography table, through LINQ to SQL attributes, to an
 * entity that links one contactable person to one remark with a BiographyType. Every setter skips
 * unchanged values; otherwise it raises PropertyChanging before the write and PropertyChanged
 * after it, which is what a change-tracking context listens to. Each foreign key is held both as
 * an int column field and as an EntityRef, and the association setters keep the two in step. All
 * gives a query over the table from a new Factory context.
 */
namespace ralmeVio.Data.Entities {
	using System;
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using ralmeVio.DataCore;
	using System.Linq;
	
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ContactablePersonBiography")]
	public class ContactablePersonBiography : System.ComponentModel.INotifyPropertyChanging, System.ComponentModel.INotifyPropertyChanged, IIdentifier<int>
	{
		/// <summary>
		/// One shared args object with an empty property name serves every PropertyChanging raise,
		/// so listeners learn that something is changing but not which property.
		/// </summary>
		private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private int _ContactablePersonId;
		
		private int _RemarkId;
		
		private BiographyType biographyType;

		/// <summary>
		/// default(EntityRef) starts with nothing loaded or assigned, which is the state the key
		/// setters and the association setter test for.
		/// </summary>
		private EntityRef<ContactablePerson> _ContactablePerson;
		
		private EntityRef<Remark> _Remark;
		
		#region Extensibility Method Definitions

		private void OnCreated()
		{
		}

		#endregion
		
		public ContactablePersonBiography()
		{
			this._ContactablePerson = default(EntityRef<ContactablePerson>);
			this._Remark = default(EntityRef<Remark>);
			OnCreated();
		}
		
		/// <summary>
		/// The database generates the key on insert and AutoSync copies it back into _Id then;
		/// UpdateCheck.Never leaves it out of concurrency checks on update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ContactablePersonId", DbType="Int NOT NULL")]
		public int ContactablePersonId
		{
			get
			{
				return this._ContactablePersonId;
			}
			set
			{
				if ((this._ContactablePersonId != value))
				{
					// Once the ContactablePerson reference has been loaded or assigned, the key
					// must change through that property, so writing the raw key throws here.
					if (this._ContactablePerson.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ContactablePersonId = value;
					this.SendPropertyChanged("ContactablePersonId");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_RemarkId", DbType="Int NOT NULL")]
		public int RemarkId
		{
			get
			{
				return this._RemarkId;
			}
			set
			{
				if ((this._RemarkId != value))
				{
					// Same rule as ContactablePersonId: after Remark is loaded or assigned, the
					// key can only change through Remark.
					if (this._Remark.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._RemarkId = value;
					this.SendPropertyChanged("RemarkId");
				}
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "biographyType", DbType = "Int NOT NULL", CanBeNull = false)]
		public BiographyType BiographyType
		{
			get
			{
				return this.biographyType;
			}
			set
			{
				if ((this.biographyType != value))
				{
					this.SendPropertyChanging();
					this.biographyType = value;
					this.SendPropertyChanged("BiographyType");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ContactablePerson_ContactablePersonBiography", Storage="_ContactablePerson", ThisKey="ContactablePersonId", OtherKey="Id", IsForeignKey=true)]
		public ContactablePerson ContactablePerson
		{
			get
			{
				return this._ContactablePerson.Entity;
			}
			set
			{
				ContactablePerson previousValue = this._ContactablePerson.Entity;
				// The second test lets the first assignment through even when the value equals the
				// empty default, such as null, so the reference becomes marked as assigned.
				if (((previousValue != value) 
							|| (this._ContactablePerson.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						// Clearing the reference first means a call back into this setter during
						// Remove finds previousValue null and does not try to remove again.
						this._ContactablePerson.Entity = null;
						previousValue.ContactablePersonBiographies.Remove(this);
					}
					this._ContactablePerson.Entity = value;
					if ((value != null))
					{
						value.ContactablePersonBiographies.Add(this);
						// The key column follows the new parent's current Id, and a null parent
						// resets it to 0.
						this._ContactablePersonId = value.Id;
					}
					else
					{
						this._ContactablePersonId = default(int);
					}
					this.SendPropertyChanged("ContactablePerson");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Remark_ContactablePersonBiography", Storage="_Remark", ThisKey="RemarkId", OtherKey="Id", IsForeignKey=true)]
		public Remark Remark
		{
			get
			{
				return this._Remark.Entity;
			}
			set
			{
				// Unlike the ContactablePerson setter, this only swaps the reference and copies
				// the key; no collection on Remark is updated, and a first assignment of null is
				// skipped because it equals the empty default.
				if ((this._Remark.Entity != value))
				{
					this.SendPropertyChanging();
					this._Remark.Entity = value;
					if ((value != null))
					{
						this._RemarkId = value.Id;
					}
					else
					{
						this._RemarkId = default(int);
					}
					this.SendPropertyChanged("Remark");
				}
			}
		}
		
		public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;
		
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		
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
				this.PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
			}
		}

        /// <summary>
        /// Returns a deferred query, so nothing runs against the database until the result is
        /// enumerated, and each call builds a separate Factory.
        /// </summary>
        public static System.Linq.IQueryable<ContactablePersonBiography> All()
        {
            var factory = new Factory();
            return factory.FactoryContext.ContactablePersonBiographies;
        }
	}
}
