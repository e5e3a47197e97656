/*
 * Maps rows of dbo.Poc, a record tied to a site that holds agent and office flags and an office
 * criteria string, so that LINQ to SQL can track them. Each setter raises PropertyChanging before
 * its write and PropertyChanged after it, and only when the value differs. The static methods read
 * one row by Id or by SiteId, or the whole table, and Save either queues a new row for insert or
 * submits the pending changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data.Linq.Mapping;
using ralmeVio.Data.DataContext;
using ralmeVio.DataCore;

namespace ralmeVio.Data.Entities
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Poc")]
    public class Poc : INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {
        #region Properties

        /// <summary>
        /// One args object with an empty name is reused for every PropertyChanging event.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int id;
        private int siteId;
        private bool useAgents;
        private bool? useOffices;
        private string officesCriteria;

        #endregion

        #region Constructors

        public Poc()
        {
        }
        
        #endregion

        #region Fields

        /// <summary>
        /// The database generates this key and it is read back on insert; Save depends on a new
        /// instance still having Id 0.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="PocId", Storage="id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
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

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="siteId", DbType="Int NOT NULL")]
        public int SiteId
        {
            get
            {
                return this.siteId;
            }
            set
            {
                if ((this.siteId != value))
                {
                    this.SendPropertyChanging();
                    this.siteId = value;
                    this.SendPropertyChanged("SiteId");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="useAgents", DbType="Bit")]
        public bool UseAgents
        {
            get
            {
                return this.useAgents;
            }
            set
            {
                if ((this.useAgents != value))
                {
                    this.SendPropertyChanging();
                    this.useAgents = value;
                    this.SendPropertyChanged("UseAgents");
                }
            }
        }

        /// <summary>
        /// Unlike UseAgents, this flag is nullable and can hold no value.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="useOffices", DbType="Bit")]
        public bool? UseOffices
        {
            get
            {
                return this.useOffices;
            }
            set
            {
                if ((this.useOffices != value))
                {
                    this.SendPropertyChanging();
                    this.useOffices = value;
                    this.SendPropertyChanged("UseOffices");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="officesCriteria", DbType="NVarChar(250)")]
        public string OfficesCriteria
        {
            get
            {
                return this.officesCriteria;
            }
            set
            {
                if ((this.officesCriteria != value))
                {
                    this.SendPropertyChanging();
                    this.officesCriteria = value;
                    this.SendPropertyChanged("OfficesCriteria");
                }
            }
        }

        #endregion

        #region Events

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called before each write, so a tracking context can capture the old state.
        /// </summary>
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

        #region Methods

        public static Poc GetPocById(int pocId)
        {
            // Looks up a single row by key through the shared Factory helper.
            return Factory<calviNoDataContext>.GetByProperty<Poc>("Id", pocId);
        }       

        public static Poc GetPocBySiteId(int siteId)
        {
            // Looks up by the SiteId property through the same helper as GetPocById and returns a
            // single Poc.
            return Factory<calviNoDataContext>.GetByProperty<Poc>("SiteId", siteId);
        }

        public static List<Poc> List()
        {
            var factory = new Factory();
            // Loads the whole table into memory with no filter.
            return factory.FactoryContext.Poc.ToList();
        }

        public void Save()
        {
            var factory = new Factory();
            // Id 0 means the database hasn't assigned a key yet, so the row is queued for insert;
            // for any other Id nothing is queued and only the pending changes are submitted.
            if (this.Id.Equals(0))
            {
                factory.FactoryContext.Poc.InsertOnSubmit(this);
            }
            Factory<calviNoDataContext>.SubmitChanges();
        }

        #endregion
    }
}
