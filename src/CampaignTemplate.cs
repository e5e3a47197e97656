/*
 * Maps campaign templates, which belong to one site or are shared when SiteId is null. It adds
 * helpers to fetch templates, list a site's templates together with the shared ones, page a
 * filtered list, and save or delete. Queries run through a new Factory's FactoryContext, and
 * writes go through the static Factory members. Two child collections, Campaigns and
 * CampaignTemplateEmails, keep each child's CampaignTemplate reference in step through the attach
 * and detach callbacks.
 */
namespace ralmeVio.Data.Entities
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	using ralmeVio.DataCore;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.CampaignTemplates")]
	public class CampaignTemplate : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared args for every PropertyChanging raise, carrying an empty property name.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _Id;
		
		private string _Name;
		
		private string _Details;
		
		private System.Nullable<int> _SiteId;
		
		private EntitySet<Campaign> _Campaigns;
		
		private EntitySet<CampaignTemplateEmail> _CampaignTemplateEmails;

		/// <summary>
		/// Returns null when no template has this id.
		/// </summary>
		public static CampaignTemplate Get(int id)
		{
			var factory = new Factory();
			return factory.FactoryContext.CampaignTemplates.FirstOrDefault(e => e.Id == id);
		}

		/// <summary>
		/// Returns the site's own templates plus the shared ones. On SQL Server, NULL sorts lowest,
		/// so the descending SiteId order puts site templates first and shared templates last, each
		/// group sorted by Name. A null siteId returns only the shared templates.
		/// </summary>
		public static List<CampaignTemplate> List(int? siteId)
		{
			var factory = new Factory();
			return factory.FactoryContext.CampaignTemplates.Where(e => e.SiteId == siteId || e.SiteId == null).OrderByDescending(e => e.SiteId).ThenBy(e => e.Name).ToList();
		}

		/// <summary>
		/// currentPage is zero-based: page 2 with pageSize 10 skips 20 rows and takes rows 21 to
		/// 30.
		/// </summary>
		public static ralmeVio.DataCore.CustomDataSource List(string searchExpression, int siteId, int currentPage, int pageSize)
		{
			var factory = new Factory();
			var all = factory.FactoryContext.CampaignTemplates.AddCriteriaTree(searchExpression).Where(e => e.SiteId == siteId || e.SiteId == null).OrderByDescending(e => e.SiteId).ThenBy(e => e.Name);
			// The count is taken over the whole filtered query before paging, so it is the total
			// number of matches, not the size of the page.
			var count = all.Count();
			// This only builds the paged query. The query runs wherever CustomDataSource
			// enumerates it.
			var items = all.Skip(pageSize * currentPage).Take(pageSize);
			return new ralmeVio.DataCore.CustomDataSource(items, count);
		}

		/// <summary>
		/// A template with Id 0 is queued for insert. Either way, the pending changes are then
		/// submitted.
		/// </summary>
		public void Save()
		{
			var factory = new Factory();
            if (this.Id == 0)
                factory.FactoryContext.CampaignTemplates.InsertOnSubmit(this);
            Factory.SubmitChanges();
		}

		/// <summary>
		/// Does nothing when the id is not found.
		/// </summary>
		public static void Delete(int id)
		{
			var record = Get(id);
			if (record != null)
			{
				Factory.Remove(record);
				Factory.SubmitChanges();
			}
		}
		
		public CampaignTemplate()
		{
			// The callbacks point each campaign or template email added to these collections back
			// at this template, and clear that link when the item is removed.
			this._Campaigns = new EntitySet<Campaign>(new Action<Campaign>(this.attach_Campaigns), new Action<Campaign>(this.detach_Campaigns));
			this._CampaignTemplateEmails = new EntitySet<CampaignTemplateEmail>(new Action<CampaignTemplateEmail>(this.attach_CampaignTemplateEmails), new Action<CampaignTemplateEmail>(this.detach_CampaignTemplateEmails));
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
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
		/// CanBeNull=false means a template needs a Name before it can be submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Details", DbType="NVarChar(50)")]
		public string Details
		{
			get
			{
				return this._Details;
			}
			set
			{
				if ((this._Details != value))
				{
					this.SendPropertyChanging();
					this._Details = value;
					this.SendPropertyChanged("Details");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SiteId", DbType="Int")]
		public System.Nullable<int> SiteId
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
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CampaignTemplate_Campaign", Storage="_Campaigns", ThisKey="Id", OtherKey="TemplateId")]
		public EntitySet<Campaign> Campaigns
		{
			get
			{
				return this._Campaigns;
			}
			set
			{
				this._Campaigns.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="CampaignTemplate_CampaignTemplateEmail", Storage="_CampaignTemplateEmails", ThisKey="Id", OtherKey="TemplateId")]
		public EntitySet<CampaignTemplateEmail> CampaignTemplateEmails
		{
			get
			{
				return this._CampaignTemplateEmails;
			}
			set
			{
				this._CampaignTemplateEmails.Assign(value);
			}
		}
		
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
		
		/// <summary>
		/// Raises PropertyChanging on the template, then sets the campaign's CampaignTemplate so
		/// that both sides agree.
		/// </summary>
		private void attach_Campaigns(Campaign entity)
		{
			this.SendPropertyChanging();
			entity.CampaignTemplate = this;
		}
		
		/// <summary>
		/// Clears the campaign's back-reference when the campaign leaves this template's
		/// collection.
		/// </summary>
		private void detach_Campaigns(Campaign entity)
		{
			this.SendPropertyChanging();
			entity.CampaignTemplate = null;
		}
		
		/// <summary>
		/// Same pattern as for campaigns, applied to the template's emails.
		/// </summary>
		private void attach_CampaignTemplateEmails(CampaignTemplateEmail entity)
		{
			this.SendPropertyChanging();
			entity.CampaignTemplate = this;
		}
		
		private void detach_CampaignTemplateEmails(CampaignTemplateEmail entity)
		{
			this.SendPropertyChanging();
			entity.CampaignTemplate = null;
		}
	}
}
