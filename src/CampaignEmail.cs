/*
 * Maps a row of CampaignEmails: a subject and body tied to one site, or with a null SiteId
 * returned for every site. List queries go through a new Factory's FactoryContext and return a
 * site's own emails together with those shared rows. Save and Delete commit through
 * DataCore.Factory. The scheduled-email and template-email collections point each child back at
 * this email through its CampaignEmail property.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using ralmeVio.Data.DataContext;
using ralmeVio.DataCore;

namespace ralmeVio.Data.Entities
{
    [Table(Name = "dbo.CampaignEmails")]
    public class CampaignEmail : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _Id;

        private string _Subject;

        private string _Body;

        private int? _SiteId;

        private EntitySet<CampaignScheduledEmail> _CampaignScheduledEmails;

        private EntitySet<CampaignTemplateEmail> _CampaignTemplateEmails;

        public static CampaignEmail Get(int id)
        {
            var factory = new Factory();

            return factory.FactoryContext.CampaignEmails.FirstOrDefault(e => e.Id == id);
        }

        /// <summary>
        /// Sorting SiteId in descending order puts the site's own emails ahead of the shared ones,
        /// because SQL Server orders NULL below any number. Within each group, emails sort by
        /// subject. With siteId 5, the rows with SiteId 5 come first, then those whose SiteId is
        /// null.
        /// </summary>
        public static List<CampaignEmail> List(int? siteId)
        {
            var factory = new Factory();

            return factory.FactoryContext.CampaignEmails.
                Where(e => e.SiteId == siteId || e.SiteId == null).
                    OrderByDescending(e => e.SiteId).
                    ThenBy(e => e.Subject).ToList();
        }

        /// <summary>
        /// Uses the same filter and order as the list above, narrowed by AddCriteriaTree and split
        /// into zero-based pages. The count is taken before paging, so it covers all matching
        /// emails.
        /// </summary>
        public static CustomDataSource List(string searchExpression, int siteId, int currentPage, int pageSize)
        {
            var factory = new Factory();

            var data = factory.FactoryContext.CampaignEmails.AddCriteriaTree(searchExpression)
                .Where(e => e.SiteId == siteId || e.SiteId == null)
                .OrderByDescending(e => e.SiteId).ThenBy(e => e.Subject);

            var totalRecord = data.Count();
            return new CustomDataSource(data.Skip(pageSize * currentPage).Take(pageSize), totalRecord);
        }

        /// <summary>
        /// An Id of 0 means the email has never been inserted, so it is queued for insert.
        /// Otherwise, only tracked changes are submitted.
        /// </summary>
        public void Save()
        {
            var factory = new Factory();

            if (Id == 0)
            {
                factory.FactoryContext.CampaignEmails.InsertOnSubmit(this);
            }

            DataCore.Factory<calviNoDataContext>.SubmitChanges();
        }

        /// <summary>
        /// Does nothing when no email has the given id. Otherwise, the email is handed to the
        /// factory's Remove and the change is submitted at once.
        /// </summary>
        public static void Delete(int id)
        {
            var campaignEmail = Get(id);

            if (campaignEmail != null)
            {
                DataCore.Factory<calviNoDataContext>.Remove(campaignEmail);
                DataCore.Factory<calviNoDataContext>.SubmitChanges();
            }
        }

        public CampaignEmail()
        {
            this._CampaignScheduledEmails = new EntitySet<CampaignScheduledEmail>(new Action<CampaignScheduledEmail>(this.attach_CampaignScheduledEmails), new Action<CampaignScheduledEmail>(this.detach_CampaignScheduledEmails));
            this._CampaignTemplateEmails = new EntitySet<CampaignTemplateEmail>(new Action<CampaignTemplateEmail>(this.attach_CampaignTemplateEmails), new Action<CampaignTemplateEmail>(this.detach_CampaignTemplateEmails));
        }

        [Column(Storage = "_Id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int Id
        {
            get { return this._Id; }
            set
            {
                if (this._Id != value)
                {
                    this.SendPropertyChanging();
                    this._Id = value;
                    this.SendPropertyChanged("Id");
                }
            }
        }

        /// <summary>
        /// The column is NOT NULL with a limit of 100 characters, so the database rejects a null or
        /// longer subject when changes are submitted.
        /// </summary>
        [Column(Storage = "_Subject", DbType = "NVarChar(100) NOT NULL", CanBeNull = false)]
        public string Subject
        {
            get { return this._Subject; }
            set
            {
                if (this._Subject != value)
                {
                    this.SendPropertyChanging();
                    this._Subject = value;
                    this.SendPropertyChanged("Subject");
                }
            }
        }

        [Column(Storage = "_Body", DbType = "NVarChar(MAX) NOT NULL", CanBeNull = false)]
        public string Body
        {
            get { return this._Body; }
            set
            {
                if (this._Body != value)
                {
                    this.SendPropertyChanging();
                    this._Body = value;
                    this.SendPropertyChanged("Body");
                }
            }
        }

        /// <summary>
        /// A null here makes the email appear in every site's lists, because both queries also
        /// accept a null SiteId.
        /// </summary>
        [Column(Storage = "_SiteId", DbType = "Int")]
        public int? SiteId
        {
            get { return this._SiteId; }
            set
            {
                if (this._SiteId != value)
                {
                    this.SendPropertyChanging();
                    this._SiteId = value;
                    this.SendPropertyChanged("SiteId");
                }
            }
        }

        [Association(Name = "CampaignEmail_CampaignScheduledEmail", Storage = "_CampaignScheduledEmails", ThisKey = "Id", OtherKey = "EmailId")]
        public EntitySet<CampaignScheduledEmail> CampaignScheduledEmails
        {
            get { return this._CampaignScheduledEmails; }
            // Assign replaces the set's contents rather than the EntitySet object, so the attach
            // and detach handlers wired in the constructor keep running.
            set { this._CampaignScheduledEmails.Assign(value); }
        }

        [Association(Name = "CampaignEmail_CampaignTemplateEmail", Storage = "_CampaignTemplateEmails", ThisKey = "Id", OtherKey = "EmailId")]
        public EntitySet<CampaignTemplateEmail> CampaignTemplateEmails
        {
            get { return this._CampaignTemplateEmails; }
            set { this._CampaignTemplateEmails.Assign(value); }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if (this.PropertyChanging != null)
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Adding a scheduled email to this set points its CampaignEmail at this instance.
        /// PropertyChanging is raised first because this email's collection is changing.
        /// </summary>
        private void attach_CampaignScheduledEmails(CampaignScheduledEmail entity)
        {
            this.SendPropertyChanging();
            entity.CampaignEmail = this;
        }

        private void detach_CampaignScheduledEmails(CampaignScheduledEmail entity)
        {
            this.SendPropertyChanging();
            entity.CampaignEmail = null;
        }

        private void attach_CampaignTemplateEmails(CampaignTemplateEmail entity)
        {
            this.SendPropertyChanging();
            entity.CampaignEmail = this;
        }

        private void detach_CampaignTemplateEmails(CampaignTemplateEmail entity)
        {
            this.SendPropertyChanging();
            entity.CampaignEmail = null;
        }
    }
}
