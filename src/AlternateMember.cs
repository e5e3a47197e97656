/*
 * Maps rows of dbo.AlternateMembers as a LINQ to SQL entity, where each row pairs a main member
 * (MemberId, MlsKey, MlsSystem) with an auxiliary one (AuxMemberId, AuxMlsKey, AuxMlsSystem).
 * Every setter raises PropertyChanging before it stores a new value and PropertyChanged after, so
 * a data context can record the old state for change tracking. The static helpers each open a new
 * Factory and query its FactoryContext.AlternateMembers table by member ids. Save and Delete
 * finish through Factory's static Remove and SubmitChanges.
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
        [Table(Name="dbo.AlternateMembers")]
        public class AlternateMember : INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
        {
            /// <summary>
            /// Backing field for the identity key. It stays 0 until the database assigns a value on
            /// insert, and Save uses that 0 to decide whether to insert.
            /// </summary>
            private int _Id;
            
            private int _MemberId;
            
            private string _MlsKey;
            
            private int _MlsSystem;
            
            private int _AuxMemberId;
            
            private string _AuxMlsKey;
            
            private int _AuxMlsSystem;

            #region Extensibility Method Definitions
            /// <summary>
            /// Empty hook called from the constructor, where per-instance setup can go.
            /// </summary>
            private void OnCreated()
            {
            }
            #endregion
            
		    public AlternateMember()
            {
                OnCreated();
            }
			
			/// <summary>
			/// IsDbGenerated with AutoSync.OnInsert means the IDENTITY column produces the key and
			/// it is copied back into _Id once the insert is submitted.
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
                    // The equality guard skips both notifications when the value is unchanged, so
                    // assigning the same value does not mark the entity as modified.
                    if ((this._Id != value))
					{
                        // Raised before the field changes so a tracking context can capture the
                        // original value first; reversing the order would record the new value as
                        // the original.
                        this.SendPropertyChanging();
                        this._Id = value;
                        this.SendPropertyChanged("Id");
					}
				}
			}
			
			[Column(Storage="_MemberId", DbType="Int NOT NULL")]
			public int MemberId
			{
				get
				{
                    return this._MemberId;
				}
				set
				{
                    if ((this._MemberId != value))
					{
                        this.SendPropertyChanging();
                        this._MemberId = value;
                        this.SendPropertyChanged("MemberId");
					}
				}
			}
			
			/// <summary>
			/// The column is NOT NULL and holds at most 50 characters, so MlsKey needs a value
			/// before an insert is submitted.
			/// </summary>
			[Column(Storage="_MlsKey", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
			public string MlsKey
			{
				get
				{
                    return this._MlsKey;
				}
				set
				{
                    if ((this._MlsKey != value))
					{
                        this.SendPropertyChanging();
                        this._MlsKey = value;
                        this.SendPropertyChanged("MlsKey");
					}
				}
			}
			
			[Column(Storage="_MlsSystem", DbType="Int NOT NULL")]
			public int MlsSystem
			{
				get
				{
                    return this._MlsSystem;
				}
				set
				{
                    if ((this._MlsSystem != value))
					{
                        this.SendPropertyChanging();
                        this._MlsSystem = value;
                        this.SendPropertyChanged("MlsSystem");
					}
				}
			}
			
			[Column(Storage="_AuxMemberId", DbType="Int NOT NULL")]
			public int AuxMemberId
			{
				get
				{
                    return this._AuxMemberId;
				}
				set
				{
                    if ((this._AuxMemberId != value))
					{
                        this.SendPropertyChanging();
                        this._AuxMemberId = value;
                        this.SendPropertyChanged("AuxMemberId");
					}
				}
			}
			
			[Column(Storage="_AuxMlsKey", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
			public string AuxMlsKey
			{
				get
				{
                    return this._AuxMlsKey;
				}
				set
				{
                    if ((this._AuxMlsKey != value))
					{
                        this.SendPropertyChanging();
                        this._AuxMlsKey = value;
                        this.SendPropertyChanged("AuxMlsKey");
					}
				}
			}
			
			[Column(Storage="_AuxMlsSystem", DbType="Int NOT NULL")]
			public int AuxMlsSystem
			{
				get
				{
                    return this._AuxMlsSystem;
				}
				set
				{
                    if ((this._AuxMlsSystem != value))
					{
                        this.SendPropertyChanging();
                        this._AuxMlsSystem = value;
                        this.SendPropertyChanged("AuxMlsSystem");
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
                    // Passes the shared empty-name arguments, so subscribers learn that some
                    // property is about to change but not which one.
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

            #region Canned extractor operations

            /// <summary>
            /// Returns the first row linking memberId to auxMemberId, or null when there is none.
            /// The query has no ordering, so if several rows match, which one comes first is not
            /// fixed.
            /// </summary>
            public static AlternateMember GetByMainAndAuxMemberId(int memberId, int auxMemberId)
            {
                var data = new Factory();
                return data.FactoryContext.AlternateMembers.Where(am => am.MemberId == memberId && am.AuxMemberId == auxMemberId).FirstOrDefault();
            }

            /// <summary>
            /// Returns every row whose main member is memberId, or an empty list when there are
            /// none.
            /// </summary>
            public static List<AlternateMember> ListByMemberId(int memberId)
            {
                var data = new Factory();
                return data.FactoryContext.AlternateMembers.Where(am => am.MemberId == memberId).ToList();
            }

            /// <summary>
            /// Uses the same filter as GetByMainAndAuxMemberId but answers with Any, so no entity
            /// is materialised.
            /// </summary>
            public static bool ExistsAsAlternateForMemberId(int memberId, int auxMemberId)
            {
                var data = new Factory();
                return data.FactoryContext.AlternateMembers.Where(am => am.MemberId == memberId && am.AuxMemberId == auxMemberId).Any();
            }

            /// <summary>
            /// True when memberId is the main member of at least one row; the aux columns are not
            /// checked.
            /// </summary>
            public static bool ExistsAsMain(int memberId)
            {
                var data = new Factory();
                return data.FactoryContext.AlternateMembers.Where(am => am.MemberId == memberId).Any();
            }

            /// <summary>
            /// A null argument skips the removal but still calls Factory.SubmitChanges, and that
            /// call's result is what the method returns.
            /// </summary>
            public static bool Delete(AlternateMember alternateMember)
            {
                if (alternateMember != null)
                {
                    Factory.Remove(alternateMember);
                }
                
                return Factory.SubmitChanges();
            }

            #endregion

            #region Operations

            /// <summary>
            /// A new object (Id 0) is queued for insert on this call's context. For a nonzero Id
            /// nothing is queued, so Save only submits changes that are already tracked.
            /// </summary>
            public void Save()
            {
                var data = new Factory();
                if (Id == 0)
                {
                    data.FactoryContext.AlternateMembers.InsertOnSubmit(this);
                }
                // Submission goes through the static Factory.SubmitChanges rather than
                // data.FactoryContext.
                Factory.SubmitChanges();
            }

            #endregion

            /// <summary>
            /// Set static emptyChangingEventArgs variable
            /// </summary>
            private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
        }
}
