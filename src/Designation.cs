/*
 * Maps dbo.Designations rows as a LINQ to SQL entity, each with an Id, a Name of up to 50
 * characters and a Logo of up to 200, and sends change notification from every setter. The static
 * extractors each open a new Factory. They read Designations directly, or go through the
 * DesignationsSite link table and follow each link's Designation association to find the
 * designations for a site. A site id of 0 ends the per-site lookups without a database call. Save
 * inserts a new row or submits tracked changes on its own context, while Delete looks the row up
 * by id and then uses Factory's static Remove and SubmitChanges.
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
        [Table(Name="dbo.Designations")]
        public class Designation : INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
        {
            private int _Id;
            
            private string _Name;
            
            private string _Logo;
            #region Extensibility Method Definitions
            private void OnCreated()
            {
            }
            #endregion
            
		    public Designation()
            {
                OnCreated();
            }
			
			/// <summary>
			/// Identity key filled in by the database. AutoSync.OnInsert copies the generated value
			/// back into _Id after submit, so the key stays 0 until then, and Save uses that 0 to
			/// detect a new row.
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
                    // No notification is sent when the value is unchanged, so assigning the same
                    // value again does not mark the entity as modified.
                    if ((this._Id != value))
					{
                        // The changing event fires before the field is overwritten so a tracking
                        // context can keep the original value.
                        this.SendPropertyChanging();
                        this._Id = value;
                        this.SendPropertyChanged("Id");
					}
				}
			}
			
			/// <summary>
			/// Both string columns are NOT NULL with CanBeNull=false, so Name and Logo need values
			/// before an insert is submitted.
			/// </summary>
			[Column(Storage="_Name", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
			public string Name
			{
				get
				{
                    return this._Name;
				}
				set
				{
                    if ((this._Name != value))
					{
                        this.SendPropertyChanging();
                        this._Name = value;
                        this.SendPropertyChanged("Name");
					}
				}
			}
			
			[Column(Storage="_Logo", DbType="NVarChar(200) NOT NULL", CanBeNull=false)]
			public string Logo
			{
				get
				{
                    return this._Logo;
				}
				set
				{
                    if ((this._Logo != value))
					{
                        this.SendPropertyChanging();
                        this._Logo = value;
                        this.SendPropertyChanged("Logo");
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
                    // Sends the shared empty-name arguments, so listeners are told a change is
                    // coming but not which property.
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
            /// Gets the designation by it's ID
            /// </summary>
            /// <param name="designationId">
            /// A <see cref="System.Int32"/>
            /// </param>
            /// <returns>
            /// A <see cref="Designation"/>
            /// </returns>
            public static Designation GetDesignationById(int designationId)
            {
                var data = new Factory();
                // Returns null rather than throwing when no designation has that id.
                return data.FactoryContext.Designations.Where(d => d.Id == designationId).FirstOrDefault();
            }
           
            /// <summary>
             /// Gets all available designations
             /// </summary>
             /// <returns>
             /// A <see cref="List{Designation}"/>
             /// </returns>
            public static List<Designation> GetAvailableDesignations()
            {
                var data = new Factory();
                // The identity projection returns every row in the table, with no filter and no
                // specified order.
                return data.FactoryContext.Designations.Select(d => d).ToList();
            }
           
            /// <summary>
            /// Gets the designations for a specific site
            /// </summary>
            /// <param name="siteId">
            /// A <see cref="System.Int32"/>
            /// </param>
            /// <returns>
            /// A <see cref="List{Designation}"/>
            /// </returns>
            public static List<Designation> GetDesignationsForSite(int siteId)
            {
                var data = new Factory();
                // Filters link rows by site, then projects each one through its Designation
                // association. Each matching link row yields one entry, so a designation linked
                // twice to the same site appears twice.
                return data.FactoryContext.DesignationsSite.Where(ds => ds.SiteId == siteId).Select<DesignationsSite, Designation>( ds => ds.Designation).ToList();
            }
           
            /// <summary>
            /// Determines whether the designation is defined on a specific site
            /// </summary>
            /// <param name="designationId">
            /// A <see cref="System.Int32"/>
            /// </param>
            /// <param name="siteId">
            /// A <see cref="System.Int32"/>
            /// </param>
            /// <returns>
            /// A <see cref="System.Boolean"/>
            /// </returns>
            public static bool IsDefinedOnSiteId(int designationId, int siteId)
            {
                // Site id 0 is treated as no site and answered with false without querying.
                if (siteId == 0)
                {
                    return false;
                }
                var data = new Factory();
                // Any turns the match into an existence test, so no link row is loaded.
                return data.FactoryContext.DesignationsSite.Where(ds => ds.DesignationId == designationId && ds.SiteId == siteId).Any();
            }

            /// <summary>
            /// Gets the designation data for a specific site
            /// </summary>
            /// <param name="designationId">
            /// A <see cref="System.Int32"/>
            /// </param>
            /// <param name="siteId">
            /// A <see cref="System.Int32"/>
            /// </param>
            /// <returns>
            /// A <see cref="DesignationsSite"/>
            /// </returns>
            public static DesignationsSite GetDesignationBySiteId(int designationId, int siteId)
            {
                // Uses the same 0 guard as IsDefinedOnSiteId, but returns null instead of false.
                if (siteId == 0)
                {
                    return null;
                }
                var data = new Factory();
                // Returns the link row itself rather than the Designation, so callers also get its
                // Id and SiteId; the result is null when the pair is not linked.
                return data.FactoryContext.DesignationsSite.Where(ds => ds.DesignationId == designationId && ds.SiteId == siteId).FirstOrDefault();
            }
            
            #endregion

            #region Operations
            
            /// <summary>
            /// 	Saves this entity to the database.
            /// </summary>
            public void Save()
            {
                var data = new Factory();
                // Id 0 means the row has not been inserted yet. Any other Id skips the insert and
                // relies on changes this context already tracks.
                if(Id == 0)
                {
                    data.FactoryContext.Designations.InsertOnSubmit(this);
                }
                // Commits through the same context the insert was queued on, so a new row is
                // written and its generated Id is synced back.
                data.FactoryContext.SubmitChanges();
            }

            /// <summary>
            /// 	Removes the specified designation id.
            /// </summary>
            /// <param name="designationId">
            /// A <see cref="System.Int32"/>
            /// </param>
            public static void Delete(int designationId)
            {
                // The lookup runs on a separate Factory instance inside GetDesignationById. Its
                // result, which is null when the id is unknown, is passed to Factory.Remove.
                Factory.Remove(GetDesignationById(designationId));
                Factory.SubmitChanges();
            }
            #endregion

            /// <summary>
            /// Set static emptyChangingEventArgs variable
            /// </summary>
            private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		}
    }
