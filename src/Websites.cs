/*
 * Maps dbo.Websites for LINQ to SQL as one table with a discriminator column, so rows load as
 * AgentWebsite for "Agent", OfficeWebsite for "Office" and Website for other codes. Static helpers
 * query through a fresh Factory context: ExistsWebsiteEntry checks whether an agent or office
 * entry already exists on a site, GetBySiteId lists a site's rows and GetSiteId picks a site for
 * an agent or office. AddAgentWebsite and AddOfficeWebsite build a subclass instance and save it
 * through SaveOrUpdate, which queues an insert only while Id is 0 and then submits. Setters raise
 * PropertyChanging and PropertyChanged only on a real change.
 */
using ralmeVio.Data.DataContext;
using ralmeVio.DataCore;
using ralmeVio.Log.DAO;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.SqlClient;
using System.Linq;
using System.Web.Configuration;

namespace ralmeVio.Data.Entities
{
    [Table(Name = "dbo.Websites")]
    [InheritanceMapping(Code = "Website", Type = typeof(Website), IsDefault = true)]
    [InheritanceMapping(Code = "Agent", Type = typeof(AgentWebsite))]
    [InheritanceMapping(Code = "Office", Type = typeof(OfficeWebsite))]
    public class Website : global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged, ralmeVio.DataCore.IIdentifier<int>
    {
        private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);

        private int _Id;

        private int _SiteId;

        private System.Nullable<int> _DiscriminatorId;

        private string _Discriminator;

        private System.Nullable<int> _OfficeId;

        #region "OnCreated" method
        private void OnCreated()
        {
        }
        #endregion
        public Website()
        {
            OnCreated();
        }

        /// <summary>
        /// Generated by the database identity and read back on insert, so a new object keeps 0
        /// until submitted; SaveOrUpdate relies on that 0 to spot new rows.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int Id
        {
            get
            {
                return this._Id;
            }
            set
            {
                if ((_Id != value))
                {
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_SiteId", DbType = "Int NOT NULL")]
        public int SiteId
        {
            get
            {
                return this._SiteId;
            }
            set
            {
                if ((_SiteId != value))
                {
                    this.SendPropertyChanging();
                    this._SiteId = value;
                    this.SendPropertyChanged("SiteId");
                }
            }
        }

        /// <summary>
        /// Holds the agent id on agent rows and the office id on office rows; GetSiteId matches
        /// both kinds against this column.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DiscriminatorId", DbType = "Int NULL")]
        public System.Nullable<int> DiscriminatorId
        {
            get
            {
                return this._DiscriminatorId;
            }
            set
            {
                if ((_DiscriminatorId != value))
                {
                    this.SendPropertyChanging();
                    this._DiscriminatorId = value;
                    this.SendPropertyChanged("DiscriminatorId");
                }
            }
        }

        /// <summary>
        /// Read by LINQ to SQL to choose the class of each loaded row.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Discriminator", DbType = "NVarChar(50) NULL", IsDiscriminator = true)]
        public string Discriminator
        {
            get
            {
                return this._Discriminator;
            }
            set
            {
                if ((_Discriminator != value))
                {
                    this.SendPropertyChanging();
                    this._Discriminator = value;
                    this.SendPropertyChanged("Discriminator");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_OfficeId", DbType = "Int")]
        public System.Nullable<int> OfficeId {
            get
            {
                return this._OfficeId;
            }
            set
            {
                if ((_OfficeId != value))
                {
                    this.SendPropertyChanging();
                    this._OfficeId = value;
                    this.SendPropertyChanged("OfficeId");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if ((PropertyChanging != null))
            {
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((PropertyChanged != null))
            {
                PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        public static bool ExistsWebsiteEntry(int siteId, Nullable<int> officeId, Nullable<int> discriminatorId, string discriminator)
        {
            var _exists = false;
            Factory factory = new Factory();
            // The query is deferred and covers only rows of the same site and discriminator text;
            // nothing reaches the database until Any runs in a case branch.
            var _ws = from w in factory.FactoryContext.Websites
                      where w.SiteId == siteId && w.Discriminator == discriminator
                      select w;
            // Only "Agent" and "Office" are checked; any other discriminator, or a null id for the
            // chosen kind, returns false without querying. Agent compares DiscriminatorId, Office
            // compares OfficeId: ("Agent", discriminatorId 7) is true when the site already has an
            // Agent row with DiscriminatorId 7.
            switch (discriminator)
            {
                case "Agent":
                    if (discriminatorId.HasValue)
                        _exists = _ws.Where(@_ => @_.DiscriminatorId == discriminatorId).Any();
                    break;
                case "Office":
                    if (officeId.HasValue)
                        _exists = _ws.Where(@_ => @_.OfficeId == officeId).Any();
                    break;
            }
            return _exists;
        }

        public static List<Website> GetBySiteId(int siteId)
        {
            Factory factory = new Factory();
            return (from w in factory.FactoryContext.Websites
                    where w.SiteId == siteId
                    select w).ToList();
        }

        public static Nullable<int> GetSiteId(Nullable<int> agentId, Nullable<int> officeId)
        {
            // A row qualifies when its subclass and DiscriminatorId match a given id; a null id
            // disables its half of the filter, so with both null the list is empty and null is
            // returned.
            var siteIds = (from w in new Factory().FactoryContext.Websites
                           where
                             (agentId.HasValue && w is AgentWebsite && w.DiscriminatorId == agentId)
                             ||
                             (officeId.HasValue && w is OfficeWebsite && w.DiscriminatorId == officeId)
                           select new
                           {
                               SiteId = w.SiteId,
                               IsAgent = (w is AgentWebsite)
                           }).ToList();
            // Agent matches win: if agentId 5 hits a row on site 2 and officeId 9 hits a row on
            // site 3, the result is 2; with no agent match the first office match is used, in the
            // order rows come back.
            var o = siteIds.FirstOrDefault(c => c.IsAgent) ?? siteIds.FirstOrDefault();
            return (o == null ? (int?)null : o.SiteId);
        }

        /// <summary>
        /// A null id adds nothing; the same id goes into DiscriminatorId and OfficeId, so GetSiteId
        /// finds the row by the first and ExistsWebsiteEntry by the second.
        /// </summary>
        public static void AddOfficeWebsite(int siteId, Nullable<int> discId)
        {
            if (!discId.HasValue) return;
            var website = new OfficeWebsite { SiteId = siteId, DiscriminatorId = discId, OfficeId = discId };
            website.SaveOrUpdate();
        }

        /// <summary>
        /// OfficeId stays null for agents; nothing here calls ExistsWebsiteEntry first, so two
        /// calls with the same ids insert two rows.
        /// </summary>
        public static void AddAgentWebsite(int siteId, Nullable<int> discId)
        {
            if (!discId.HasValue) return;
            var website = new AgentWebsite { SiteId = siteId, DiscriminatorId = discId };
            website.SaveOrUpdate();
        }

        /// <summary>
        /// New objects (Id 0) are queued for insert before the submit; an object that already has
        /// an id is only submitted.
        /// </summary>
        private void SaveOrUpdate()
        {
            Factory factory = new Factory();
            if (Id == 0)
                factory.FactoryContext.Websites.InsertOnSubmit(this);
            Factory<calviNoDataContext>.SubmitChanges();
        }
    }
    /// <summary>
    /// These carry no members; the inheritance mapping uses the types to pick the class for "Agent"
    /// and "Office" rows, and GetSiteId filters on them with is.
    /// </summary>
    public class AgentWebsite : Website { }
    public class OfficeWebsite : Website { }
}
