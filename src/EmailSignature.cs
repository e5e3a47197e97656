/*
 * Maps the email signature table to a change-tracked entity and adds static queries for one
 * signature, a member's default, the site's default, and filtered or paged lists for a site. A
 * signature belongs to a site and optionally to a member. The site-default query looks only at
 * signatures whose MemberId is null. The Campaigns set keeps each campaign's back-reference in
 * step through attach and detach callbacks. When a member's signature is saved as the default,
 * Save first sets IsDefault to false on that member's other signatures and then submits.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using ralmeVio.DataCore;
using System.Data.Common;
using System.Collections;
using System.Xml.Linq;


namespace ralmeVio.Data.Entities
{
	[Table(Name="dbo.EmailSignatures")]
	public class EmailSignature : INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging raise, so
		/// handlers are not told which property changes.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int id;
		
		private System.Nullable<int> memberId;
		
		private System.Nullable<int> siteId;
		
		private string signatureName;
		
		private string body;
		
		private System.Nullable<bool> isDefault;
		
		private System.Nullable<System.DateTime> insertDate;
		
		private EntitySet<Campaign> _Campaigns;
		
		private EntityRef<Member> _Member;
		
    #region Extensibility Method Definitions
    private void OnCreated()
    {
    }
    #endregion
		
		public EmailSignature()
		{
			// The callbacks keep each campaign's EmailSignature reference matched to its
			// membership in this set.
			this._Campaigns = new EntitySet<Campaign>(new Action<Campaign>(this.attach_Campaigns), new Action<Campaign>(this.detach_Campaigns));
			this._Member = default(EntityRef<Member>);
			OnCreated();
		}
		
		/// <summary>
		/// The key is generated by the database and read back on insert, and UpdateCheck.Never
		/// excludes it from concurrency checks.
		/// </summary>
		[Column(Name="SignatureId", Storage="id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true, UpdateCheck=UpdateCheck.Never)]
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
		
		[Column(Storage="memberId", DbType="Int NULL")]
		public System.Nullable<int> MemberId
		{
			get
			{
				return this.memberId;
			}
			set
			{
				if ((this.memberId != value))
				{
					// Once Member is loaded or assigned, editing the key directly throws, so the
					// key and the reference cannot drift apart.
					if (this._Member.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this.memberId = value;
					this.SendPropertyChanged("MemberId");
				}
			}
		}
		
		[Column(Storage="siteId", DbType="Int NULL")]
		public System.Nullable<int> SiteId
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
		
		[Column(Storage="signatureName", DbType="NVarChar(50)", CanBeNull=false)]
		public string SignatureName
		{
			get
			{
				return this.signatureName;
			}
			set
			{
				if ((this.signatureName != value))
				{
					this.SendPropertyChanging();
					this.signatureName = value;
					this.SendPropertyChanged("SignatureName");
				}
			}
		}
		
		[Column(Storage="body", DbType="NVarChar(MAX)", CanBeNull=true)]
		public string Body
		{
			get
			{
				return this.body;
			}
			set
			{
				if ((this.body != value))
				{
					this.SendPropertyChanging();
					this.body = value;
					this.SendPropertyChanged("Body");
				}
			}
		}
		
		[Column(Storage="isDefault", DbType="Bit", CanBeNull=true)]
		public System.Nullable<bool> IsDefault
		{
			get
			{
				return this.isDefault;
			}
			set
			{
				if ((this.isDefault != value))
				{
					this.SendPropertyChanging();
					this.isDefault = value;
					this.SendPropertyChanged("IsDefault");
				}
			}
		}
		
		[Column(Storage="insertDate", DbType="DateTime", CanBeNull=true)]
		public System.Nullable<System.DateTime> InsertDate
		{
			get
			{
				return this.insertDate;
			}
			set
			{
				if ((this.insertDate != value))
				{
					this.SendPropertyChanging();
					this.insertDate = value;
					this.SendPropertyChanged("InsertDate");
				}
			}
		}
		
		[Association(Name="EmailSignature_Campaign", Storage="_Campaigns", ThisKey="Id", OtherKey="EmailSignatureId")]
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
		
		[Association(Name="Member_EmailSignature", Storage="_Member", ThisKey="MemberId", OtherKey="Id", IsForeignKey=true)]
		public Member Member
		{
			get
			{
				return this._Member.Entity;
			}
			set
			{
				// Swapping the reference raises the change events but leaves the memberId field as
				// it is.
				if ((this._Member.Entity != value))
				{
					this.SendPropertyChanging();
					this._Member.Entity = value;
					this.SendPropertyChanged("Member");
				}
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
		
		private void attach_Campaigns(Campaign entity)
		{
			this.SendPropertyChanging();
			// Runs when a campaign enters Campaigns and points its EmailSignature back at this
			// signature.
			entity.EmailSignature = this;
		}
		
		private void detach_Campaigns(Campaign entity)
		{
			this.SendPropertyChanging();
			// Runs when a campaign leaves Campaigns and clears its EmailSignature reference.
			entity.EmailSignature = null;
		}

        public static EmailSignature GetSignatureByID(int signatureId)
        {
            return Factory.GetByProperty<EmailSignature>("Id", signatureId);
        }

        public static EmailSignature GetDefaultSignatureByMemberID(int memberId, int siteId)
        {
            Factory dataFactory = new Factory();
            // Take(1) before SingleOrDefault means that several matching defaults yield one of
            // them instead of an exception. The result is null when none match.
            return dataFactory.FactoryContext.EmailSignatures.Where(c => c.MemberId.Equals(memberId) && c.SiteId == siteId && c.IsDefault == true).Take(1).SingleOrDefault();
        }

        public static EmailSignature GetSiteDefaultSignature(int siteId)
        {
            Factory dataFactory = new Factory();
            // The MemberId == null test limits the result to site-wide signatures, so no member's
            // default is returned here.
            return dataFactory.FactoryContext.EmailSignatures.Where(c => c.SiteId.Equals(siteId) && c.IsDefault == true && c.MemberId == null).FirstOrDefault();
        }

        public static IList<EmailSignature> GetEmailSignatures(int siteId)
        {
            // Passing null skips the member filter, so every signature of the site is returned,
            // including member-owned ones.
            return GetEmailSignatures(null, siteId);
        }

        public static IList<EmailSignature> GetEmailSignatures(int? memberId, int siteId)
        {
            Factory dataFactory = new Factory();

            var emailSignagures = dataFactory.FactoryContext.EmailSignatures.Where(c => c.SiteId.Equals(siteId));

            if (memberId.HasValue)
            {
                // The member filter is added only when memberId has a value, and the query stays
                // deferred until ToList runs it.
                emailSignagures = emailSignagures.Where(c => c.MemberId.Equals(memberId));

            }

            return emailSignagures.ToList();
        }

        public static CustomDataSource List(string defaultExpression, int currentPage, int pageSize, int siteId)
        {
            return List(defaultExpression, currentPage, pageSize, null, siteId);
        }

        public static CustomDataSource List(string defaultExpression, int currentPage, int pageSize, int? memberId, int siteId)
        {
            Factory dataFactory = new Factory();
            // currentPage is zero-based: with pageSize 10 and currentPage 3 this skips 30 rows. A
            // negative product is clamped to 0.
            int skip = Math.Max(pageSize * currentPage, 0);

            var emailSignagures = dataFactory.FactoryContext.EmailSignatures.AddCriteriaTree(defaultExpression).Where(c => c.SiteId.Equals(siteId));

            if (memberId.HasValue)
            {
                emailSignagures = emailSignagures.Where(c => c.MemberId.Equals(memberId));
            }

            // The count is taken after both filters but before paging, so it is the full total
            // that matches, not the size of one page.
            int cnt = emailSignagures.Count();

            return new CustomDataSource(emailSignagures.Skip(skip).Take(pageSize), cnt);
        }


        public void Save()
        {
            // A null MemberId also passes the != 0 test, because a lifted comparison with null
            // yields true. In that case the list holds every site signature, and the inner check
            // clears only others whose MemberId is also null. SiteId.Value throws
            // InvalidOperationException when SiteId is null.
            if (this.MemberId != 0 && IsDefault == true)
            {
                foreach (var emailSignature in GetEmailSignatures(this.MemberId, this.SiteId.Value))
                {
                    if (emailSignature!=this && emailSignature.MemberId == this.MemberId)
                    {
                        emailSignature.IsDefault = false; 
                    }
                }

            }
            Factory.SubmitChanges();
        }


        public static void Delete(int signatureId)
        {
            var emailSignature = GetSignatureByID(signatureId);

            // Only the signature row itself is removed before submitting.
            Factory.Remove(emailSignature);
            Factory.SubmitChanges();
        }            


    }
}
