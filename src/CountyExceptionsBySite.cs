/*
 * Maps rows of dbo.CountyExceptionsBySite for LINQ to SQL, each identified by the pair of site id
 * and county and carrying a text of towns. Each setter compares with the stored value and, only on
 * a real change, raises PropertyChanging before and PropertyChanged after writing the field, so a
 * listening DataContext can track the entity as modified.
 */
using ralmeVio.Log.DAO;
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace ralmeVio.Data.Entities
{
    [Table(Name = "dbo.CountyExceptionsBySite")]
    public class CountyExceptionsBySite : global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
    {
        /// <summary>
        /// One args instance shared by all objects of this class and passed for every
        /// PropertyChanging event, so no allocation happens per change and no property name is
        /// reported before a change.
        /// </summary>
        private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);

        private int _SiteId;

        private string _County;

        private string _Towns;

        public CountyExceptionsBySite()
        {
        }

        /// <summary>
        /// Half of a composite primary key with County; together the two identify a row, so a site
        /// holds at most one Towns entry per county.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SiteId", DbType = "Int NOT NULL", IsPrimaryKey = true)]
        public int SiteId
        {
            get
            {
                return this._SiteId;
            }
            set
            {
                // An equal value leaves the object untouched and raises no events, so reassigning
                // the same id does not mark the entity as changed.
                if ((this._SiteId != value))
                {
                    this.SendPropertyChanging();
                    this._SiteId = value;
                    this.SendPropertyChanged("SiteId");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_County", DbType = "NVarChar(50) NOT NULL", CanBeNull = false, IsPrimaryKey = true)]
        public string County
        {
            get
            {
                return this._County;
            }
            set
            {
                if ((this._County != value))
                {
                    this.SendPropertyChanging();
                    this._County = value;
                    this.SendPropertyChanged("County");
                }
            }
        }

        /// <summary>
        /// Not part of the key; the column takes text of any length, but with CanBeNull false and
        /// NOT NULL a null Towns cannot be stored.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Towns", DbType = "NVarChar(MAX) NOT NULL", CanBeNull = false)]
        public string Towns
        {
            get
            {
                return this._Towns;
            }
            set
            {
                if ((this._Towns != value))
                {
                    this.SendPropertyChanging();
                    this._Towns = value;
                    this.SendPropertyChanged("Towns");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Runs before the field is written; with no subscriber nothing happens.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Runs after the field is written and names the changed property; a new args object is
        /// built on each call.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
