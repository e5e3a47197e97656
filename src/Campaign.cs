/*
 * Maps one row of the Campaigns table to a LINQ to SQL entity and adds static helpers to load,
 * page and save campaigns. Get and List build a new Factory and query its FactoryContext, while
 * Save commits through the static DataCore.Factory. Scalar setters raise PropertyChanging before a
 * real change and PropertyChanged after it, which is how the LINQ to SQL change tracker learns
 * what to update. The template and signature references are kept in step with their raw key
 * columns. The contact and scheduled-email collections set or clear this campaign on each child
 * they gain or lose.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using ralmeVio.Data.DataContext;
using ralmeVio.DataCore;

namespace ralmeVio.Data.Entities
{
    [Table(Name = "dbo.Campaigns")]
    public class Campaign : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared instance serves every PropertyChanging event, because the property name it
        /// carries never varies, so setters do not allocate new event arguments.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _Id;

        private string _Name;

        private int? _TemplateId;

        private DateTime _StartDate;

        private bool _Active;

        private int _SiteId;

        private int? _EmailSignatureId;

        /// <summary>
        /// Child collections that LINQ to SQL loads on demand. The constructor gives each one
        /// attach and detach callbacks, so adding or removing a child also sets or clears that
        /// child's Campaign reference.
        /// </summary>
        private EntitySet<CampaignContact> _CampaignContacts;

        private EntitySet<CampaignScheduledEmail> _CampaignScheduledEmails;

        private EntityRef<CampaignTemplate> _CampaignTemplate;

        private EntityRef<EmailSignature> _EmailSignature;

        /// <summary>
        /// Returns the campaign with a matching Id, or null when none matches. Unlike List, it
        /// applies no site or Active filter.
        /// </summary>
        public static Campaign Get(int id)
        {
            var factory = new Factory();

            return factory.FactoryContext.Campaigns.FirstOrDefault(e => e.Id == id);
        }

        /// <summary>
        /// Returns one page of the site's active campaigns after AddCriteriaTree has applied the
        /// search expression, sorted by name in descending order. currentPage counts from zero:
        /// with pageSize 20 and currentPage 2 the query skips 40 rows and takes rows 41 to 60. A
        /// page past the end yields no rows but still carries the full count.
        /// </summary>
        public static CustomDataSource List(string searchExpression, int siteId, int currentPage, int pageSize)
        {
            var factory = new Factory();

            var data = factory.FactoryContext.Campaigns.AddCriteriaTree(searchExpression)
                .Where(e => e.SiteId == siteId && e.Active)
                .OrderByDescending(e => e.Name);

            // The count runs on the filtered query before Skip and Take, so it is the total across
            // all pages, not the size of this page.
            var totalRecord = data.Count();
            return new CustomDataSource(data.Skip(pageSize * currentPage).Take(pageSize), totalRecord);
        }

        /// <summary>
        /// An Id of 0 marks an unsaved campaign, since the identity column is filled in only by the
        /// database. Such an object is queued with InsertOnSubmit before SubmitChanges.
        /// AutoSync.OnInsert writes the generated Id back after the insert, so a later Save on the
        /// same object skips the insert and only submits changes.
        /// </summary>
        public void Save()
        {
            var factory = new Factory();

            if (Id == 0)
            {
                factory.FactoryContext.Campaigns.InsertOnSubmit(this);
            }

            DataCore.Factory<calviNoDataContext>.SubmitChanges();
        }

        public Campaign()
        {
            this._CampaignContacts = new EntitySet<CampaignContact>(new Action<CampaignContact>(this.attach_CampaignContacts), new Action<CampaignContact>(this.detach_CampaignContacts));
            this._CampaignScheduledEmails = new EntitySet<CampaignScheduledEmail>(new Action<CampaignScheduledEmail>(this.attach_CampaignScheduledEmails), new Action<CampaignScheduledEmail>(this.detach_CampaignScheduledEmails));
            this._CampaignTemplate = default(EntityRef<CampaignTemplate>);
            this._EmailSignature = default(EntityRef<EmailSignature>);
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

        [Column(Storage = "_Name", DbType = "NVarChar(50) NOT NULL", CanBeNull = false)]
        public string Name
        {
            get { return this._Name; }
            set
            {
                if (this._Name != value)
                {
                    this.SendPropertyChanging();
                    this._Name = value;
                    this.SendPropertyChanged("Name");
                }
            }
        }

        [Column(Storage = "_TemplateId", DbType = "Int")]
        public int? TemplateId
        {
            get { return this._TemplateId; }
            set
            {
                if (this._TemplateId != value)
                {
                    // Once the CampaignTemplate reference has been loaded or assigned, changing
                    // the key alone would leave the two disagreeing, so it throws. Change the
                    // template through the CampaignTemplate property instead, which updates
                    // TemplateId itself.
                    if (this._CampaignTemplate.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._TemplateId = value;
                    this.SendPropertyChanged("TemplateId");
                }
            }
        }

        [Column(Storage = "_StartDate", DbType = "DateTime NOT NULL")]
        public DateTime StartDate
        {
            get { return this._StartDate; }
            set
            {
                if (this._StartDate != value)
                {
                    this.SendPropertyChanging();
                    this._StartDate = value;
                    this.SendPropertyChanged("StartDate");
                }
            }
        }

        [Column(Storage = "_Active", DbType = "Bit NOT NULL")]
        public bool Active
        {
            get { return this._Active; }
            set
            {
                if (this._Active != value)
                {
                    this.SendPropertyChanging();
                    this._Active = value;
                    this.SendPropertyChanged("Active");
                }
            }
        }

        [Column(Storage = "_SiteId", DbType = "Int NOT NULL")]
        public int SiteId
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

        [Column(Storage = "_EmailSignatureId", DbType = "Int")]
        public int? EmailSignatureId
        {
            get { return this._EmailSignatureId; }
            set
            {
                if (this._EmailSignatureId != value)
                {
                    if (this._EmailSignature.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._EmailSignatureId = value;
                    this.SendPropertyChanged("EmailSignatureId");
                }
            }
        }

        [Association(Name = "Campaign_CampaignContact", Storage = "_CampaignContacts", ThisKey = "Id", OtherKey = "CampaignId")]
        public EntitySet<CampaignContact> CampaignContacts
        {
            get { return this._CampaignContacts; }
            set { this._CampaignContacts.Assign(value); }
        }

        [Association(Name = "Campaign_CampaignScheduledEmail", Storage = "_CampaignScheduledEmails", ThisKey = "Id", OtherKey = "CampaignId")]
        public EntitySet<CampaignScheduledEmail> CampaignScheduledEmails
        {
            get { return this._CampaignScheduledEmails; }
            set { this._CampaignScheduledEmails.Assign(value); }
        }

        [Association(Name = "CampaignTemplate_Campaign", Storage = "_CampaignTemplate", ThisKey = "TemplateId", OtherKey = "Id", IsForeignKey = true, DeleteRule = "SET NULL")]
        public CampaignTemplate CampaignTemplate
        {
            get { return this._CampaignTemplate.Entity; }
            set
            {
                CampaignTemplate previousValue = this._CampaignTemplate.Entity;
                // The second test lets the first assignment through even when it equals the
                // current value, for example null on a never-loaded reference, so the reference
                // becomes marked as assigned.
                if (previousValue != value || this._CampaignTemplate.HasLoadedOrAssignedValue == false)
                {
                    this.SendPropertyChanging();
                    if (previousValue != null)
                    {
                        // The reference is cleared before this campaign is removed from the old
                        // template's Campaigns. If that removal sets this property back to null,
                        // previousValue and value are then both null and the nested call does
                        // nothing.
                        this._CampaignTemplate.Entity = null;
                        previousValue.Campaigns.Remove(this);
                    }
                    this._CampaignTemplate.Entity = value;
                    if (value != null)
                    {
                        value.Campaigns.Add(this);
                        // Writing the private field bypasses the TemplateId setter, which would
                        // throw now that the reference holds an assigned value.
                        this._TemplateId = value.Id;
                    }
                    else
                    {
                        this._TemplateId = default(int?);
                    }
                    this.SendPropertyChanged("CampaignTemplate");
                }
            }
        }

        [Association(Name = "EmailSignature_Campaign", Storage = "_EmailSignature", ThisKey = "EmailSignatureId", OtherKey = "Id", IsForeignKey = true, DeleteRule = "SET NULL")]
        public EmailSignature EmailSignature
        {
            get { return this._EmailSignature.Entity; }
            set
            {
                EmailSignature previousValue = this._EmailSignature.Entity;
                if (previousValue != value || this._EmailSignature.HasLoadedOrAssignedValue == false)
                {
                    this.SendPropertyChanging();
                    if (previousValue != null)
                    {
                        this._EmailSignature.Entity = null;
                        previousValue.Campaigns.Remove(this);
                    }
                    this._EmailSignature.Entity = value;
                    if (value != null)
                    {
                        value.Campaigns.Add(this);
                        this._EmailSignatureId = value.Id;
                    }
                    else
                    {
                        this._EmailSignatureId = default(int?);
                    }
                    this.SendPropertyChanged("EmailSignature");
                }
            }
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
        /// The CampaignContacts set calls this when a child is added. Setting the child's Campaign
        /// property copies this campaign's Id into the child's CampaignId.
        /// </summary>
        private void attach_CampaignContacts(CampaignContact entity)
        {
            this.SendPropertyChanging();
            entity.Campaign = this;
        }

        /// <summary>
        /// Runs when a child leaves CampaignContacts. Clearing its Campaign sets its CampaignId to
        /// 0, and because that association has DeleteOnNull, LINQ to SQL deletes the orphaned row
        /// on the next submit.
        /// </summary>
        private void detach_CampaignContacts(CampaignContact entity)
        {
            this.SendPropertyChanging();
            entity.Campaign = null;
        }

        private void attach_CampaignScheduledEmails(CampaignScheduledEmail entity)
        {
            this.SendPropertyChanging();
            entity.Campaign = this;
        }

        private void detach_CampaignScheduledEmails(CampaignScheduledEmail entity)
        {
            this.SendPropertyChanging();
            entity.Campaign = null;
        }
    }
}
