/*
 * Records which IP addresses have registered on which site, keeping one row per IP and site pair
 * with the time of the latest registration. Besides deriving from ActionLogBase, it implements
 * change notification in the same way as the other entities. Registered checks whether an IP and
 * site pair exists, and Register either inserts that pair or refreshes its Date. Both methods open
 * their own Factory.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using ralmeVio.Log.DAO;

namespace ralmeVio.Data.Entities
{
    [Table(Name = "dbo.RegisteredByIp")]
    public class RegisteredByIp : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged
	{			
            private int _Id;
            
            private string _IP;
            
            private System.DateTime _Date;

            private int _SiteId;

		public RegisteredByIp()
		{
		}
			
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
			
		/// <summary>
		/// NChar(15) is fixed-length, so the column holds at most 15 characters, which is enough
		/// for a dotted IPv4 address such as 255.255.255.255. Shorter values come back padded with
		/// spaces.
		/// </summary>
		[Column(Storage="_IP", DbType="NChar(15) NOT NULL", CanBeNull=false)]
		public string IP
		{
			get
			{
				return this._IP;
			}
			set
			{
                if ((this._IP != value))
				{
                    this.SendPropertyChanging();
                    this._IP = value;
                    this.SendPropertyChanged("IP");
				}
			}
		}
			
		[Column(Storage="_Date", DbType="DateTime NOT NULL")]
		public System.DateTime Date
		{
			get
			{
				return this._Date;
			}
			set
			{
                if ((this._Date != value))
				{
                    this.SendPropertyChanging();
                    this._Date = value;
                    this.SendPropertyChanged("Date");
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

        /// <summary>
        /// Set static emptyChangingEventArgs variable
        /// </summary>
        private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);

        #region Canned extractor operations

        /// <summary>
        /// 	Determines whether the specified IP was already registered for the given site.
        /// </summary>
        /// <param name="ip">
        /// An <see cref="System.String"/>
        /// </param>
        /// <returns>
        /// A <see cref="System.Boolean"/>
        /// </returns>
        public static bool Registered(string ip, int siteId)
        {
            var data = new Factory();
            // Matching uses both IP and SiteId, so the same IP registered on another site does not
            // count. Any issues an existence query without loading rows.
            if (data.FactoryContext.RegisteredByIps.Any(item => item.IP == ip && item.SiteId == siteId))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 	Registers the specified IP for the given site.
        /// </summary>
        /// <param name="ip">
        /// An <see cref="System.String"/>
        /// </param>
        public static void Register(string ip, int siteId)
        {
            var data = new Factory();
            // Looks up the existing row for this pair, if there is one, to decide between insert
            // and update.
            RegisteredByIp registeredIp = data.FactoryContext.RegisteredByIps.Where(item => item.IP == ip && item.SiteId == siteId).FirstOrDefault();
            // The default of a class type is null, so both tests match only when no row was found.
            if (registeredIp == null || registeredIp == default(RegisteredByIp))
            {
                registeredIp = new RegisteredByIp();
                // The row is queued before its fields are set. The values assigned below are still
                // the ones written, because insertion happens at SubmitChanges.
                data.FactoryContext.RegisteredByIps.InsertOnSubmit(registeredIp);
            }
            registeredIp.IP = ip;
            registeredIp.SiteId = siteId;
            // Local time of this call; for an existing row this refreshes the stored date.
            registeredIp.Date = DateTime.Now;
            // Commits through the same context that ran the lookup and queued any insert.
            data.FactoryContext.SubmitChanges();
        }
        #endregion
    }
}
