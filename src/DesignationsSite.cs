/*
 * Maps rows of dbo.DesignationsSite, each linking one designation (DesignationId) to one site
 * (SiteId) under its own identity Id. Alongside the raw foreign key it holds an EntityRef to the
 * Designation. Once that reference has been loaded or assigned, changing DesignationId directly
 * throws, which keeps the key and the reference from pointing at different rows. The class offers
 * lookup by id, Save for insert or submit, and Delete by id, and Designation's per-site queries
 * read this table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using ralmeVio.DataCore;

namespace ralmeVio.Data.Entities
{
        [Table(Name="dbo.DesignationsSite")]
        public class DesignationsSite : INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
        {
            private int _Id;
            
            private int _DesignationId;
            
            private int _SiteId;
            
            /// <summary>
            /// Holder for the related Designation, filled by LINQ to SQL through the Association
            /// mapping on the Designation property.
            /// </summary>
            private EntityRef<Designation> _Designation;
            #region Extensibility Method Definitions
            private void OnCreated()
            {
            }
            #endregion

            public DesignationsSite()
            {
                // Starts the holder unloaded, so HasLoadedOrAssignedValue is false and
                // DesignationId can be set freely until the reference is used.
                this._Designation = default(EntityRef<Designation>);
                OnCreated();
            }
			
			/// <summary>
			/// Identity key that stays 0 until the database assigns it on insert; Save tests for
			/// that 0.
			/// </summary>
			[Column(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
			
			[Column(Storage="_DesignationId", DbType="Int NOT NULL")]
			public int DesignationId
			{
				get
				{
                    return this._DesignationId;
				}
				set
				{
                    if ((this._DesignationId != value))
					{
						// Once the Designation reference is loaded or assigned, a direct id change
						// is refused with ForeignKeyReferenceAlreadyHasValueException, so the id
						// and the object cannot end up referring to different rows.
						if (this._Designation.HasLoadedOrAssignedValue)
						{
							throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
						}
                        this.SendPropertyChanging();
                        this._DesignationId = value;
                        this.SendPropertyChanged("DesignationId");
					}
				}
			}
			
			[Column(Storage="_SiteId", DbType="Int NOT NULL")]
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
                        this.SendPropertyChanging();
                        this._SiteId = value;
                        this.SendPropertyChanged("SiteId");
					}
				}
			}
			
			/// <summary>
			/// DeleteOnNull=true makes LINQ to SQL delete this link row on submit when Designation
			/// is set to null.
			/// </summary>
			[Association(Name="Designation_DesignationsSite", Storage="_Designation", ThisKey="DesignationId", OtherKey="Id", IsForeignKey=true, DeleteOnNull=true, DeleteRule="CASCADE")]
			public Designation Designation
			{
				get
				{
					return this._Designation.Entity;
				}
				set
				{
					Designation previousValue = this._Designation.Entity;
					// The comparison is by reference, so assigning a different instance counts as
					// a change even if its content is equal.
					if (object.ReferenceEquals(previousValue, value) == false)
					{
                        this.SendPropertyChanging();
						// Only the referenced entity is swapped here; nothing on the Designation
						// side is updated from this setter.
						this._Designation.Entity = value;
                        this.SendPropertyChanged("Designation");
					}
				}
			}

            #region INotifyPropertyChanging and INotifyPropertyChanged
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
            #endregion

            #region Extractors
            /// <summary>
            /// 	Gets the designation site record by its id.
            /// </summary>
            /// <param name="designationSiteId">
            /// A <see cref="System.Int32"/>
            /// </param>
            /// <returns>
            /// A <see cref="DesignationsSite"/>
            /// </returns>
            public static DesignationsSite GetDesignationSiteById(int designationSiteId)
            {
                var data = new Factory();
                // Returns null when no link row has that id.
                return data.FactoryContext.DesignationsSite.Where(ds => ds.Id == designationSiteId).FirstOrDefault();
            }
            #endregion
          
            #region Operations
            
            /// <summary>
            /// 	Saves this entity to the database.
            /// </summary>
            public void Save()
            {
                var data = new Factory();
                // Id 0 marks a row that has not been inserted; for any other Id, only changes
                // already tracked are submitted.
                if (Id == 0)
                {
                    data.FactoryContext.DesignationsSite.InsertOnSubmit(this);
                }
                data.FactoryContext.SubmitChanges();
            }

            /// <summary>
            /// 	Removes the specified designationSite id.
            /// </summary>
            /// <param name="designationSiteId">
            /// A <see cref="System.Int32"/>
            /// </param>
            public static void Delete(int designationSiteId)
            {
                // GetDesignationSiteById runs on its own Factory instance, and the row it returns,
                // or null, goes to Factory.Remove before the static submit.
                Factory.Remove(GetDesignationSiteById(designationSiteId));
                Factory.SubmitChanges();
            }
            #endregion

            /// <summary>
            /// Set static emptyChangingEventArgs variable
            /// </summary>
            private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		}
}
