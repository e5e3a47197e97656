/*
 * Maps a row of the CampaignContacts table, which links one campaign to a contact, a contact
 * group, or both, through two nullable keys. Static helpers find a link by contact and campaign,
 * list the contact ids in a campaign, and save or delete a link. Reads go through a new Factory's
 * FactoryContext, and writes go through DataCore.Factory. Each foreign key has a matching
 * reference whose setter also updates the parent's CampaignContacts collection and the raw key.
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
    [Table(Name = "dbo.CampaignContacts")]
    public class CampaignContact : INotifyPropertyChanging, INotifyPropertyChanged
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private int _Id;

        private int _CampaignId;

        private int? _ContactGroupId;

        private int? _ContactId;

        private EntityRef<ContactGroup> _ContactGroup;

        private EntityRef<Contact> _Contact;

        private EntityRef<Campaign> _Campaign;

        /// <summary>
        /// Matches on both keys and returns the first hit, or null. Rows that reach the campaign
        /// only through ContactGroupId have a null ContactId and never match. No ordering is
        /// applied, so if the pair occurs more than once, any one of those rows may come back.
        /// </summary>
        public static CampaignContact Get(int contactId, int campaignId)
        {
            var factory = new Factory();

            return factory.FactoryContext.CampaignContacts.Where(c => c.ContactId == contactId && c.CampaignId == campaignId).FirstOrDefault();
        }

        /// <summary>
        /// Rows with a null ContactId are filtered out first, so the cast to int cannot fail. No
        /// Distinct is applied, so a contact linked twice appears twice.
        /// </summary>
        public static List<int> ListContactIDs(int campaignId)
        {
            var factory = new Factory();

            return factory.FactoryContext.CampaignContacts.Where(cc => cc.CampaignId == campaignId && cc.ContactId != null).Select(cc => (int)cc.ContactId).ToList();
        }

        /// <summary>
        /// As in Campaign.Save, an Id of 0 means unsaved and leads to InsertOnSubmit. CampaignId
        /// stays 0 if neither it nor Campaign was ever set.
        /// </summary>
        public void Save()
        {
            var factory = new Factory();

            if (Id == 0)
            {
                factory.FactoryContext.CampaignContacts.InsertOnSubmit(this);
            }

            DataCore.Factory<calviNoDataContext>.SubmitChanges();
        }

        /// <summary>
        /// Looks the link up with Get and does nothing when none exists. Only the row Get returns
        /// is removed and submitted, so any other row for the same pair remains.
        /// </summary>
        public static void Delete(int contactId, int campaignId)
        {
            var contactCampaign = Get(contactId, campaignId);

            if (contactCampaign != null)
            {
                DataCore.Factory<calviNoDataContext>.Remove(contactCampaign);
                DataCore.Factory<calviNoDataContext>.SubmitChanges();
            }
        }

        public CampaignContact()
        {
            this._ContactGroup = default(EntityRef<ContactGroup>);
            this._Contact = default(EntityRef<Contact>);
            this._Campaign = default(EntityRef<Campaign>);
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

        [Column(Storage = "_CampaignId", DbType = "Int NOT NULL")]
        public int CampaignId
        {
            get { return this._CampaignId; }
            set
            {
                if (this._CampaignId != value)
                {
                    // With the Campaign reference loaded or assigned, the key cannot change on its
                    // own. Change it through the Campaign property, which writes the field
                    // directly.
                    if (this._Campaign.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._CampaignId = value;
                    this.SendPropertyChanged("CampaignId");
                }
            }
        }

        [Column(Storage = "_ContactGroupId", DbType = "Int")]
        public int? ContactGroupId
        {
            get { return this._ContactGroupId; }
            set
            {
                if (this._ContactGroupId != value)
                {
                    if (this._ContactGroup.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._ContactGroupId = value;
                    this.SendPropertyChanged("ContactGroupId");
                }
            }
        }

        [Column(Storage = "_ContactId", DbType = "Int")]
        public int? ContactId
        {
            get { return this._ContactId; }
            set
            {
                if (this._ContactId != value)
                {
                    if (this._Contact.HasLoadedOrAssignedValue)
                    {
                        throw new ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.SendPropertyChanging();
                    this._ContactId = value;
                    this.SendPropertyChanged("ContactId");
                }
            }
        }

        /// <summary>
        /// DeleteRule is schema metadata for database creation. The setter below keeps
        /// ContactGroupId and the group's CampaignContacts in step with the reference.
        /// </summary>
        [Association(Name = "ContactGroup_CampaignContact", Storage = "_ContactGroup", ThisKey = "ContactGroupId", OtherKey = "Id", IsForeignKey = true, DeleteRule = "CASCADE")]
        public ContactGroup ContactGroup
        {
            get { return this._ContactGroup.Entity; }
            set
            {
                ContactGroup previousValue = this._ContactGroup.Entity;
                if (previousValue != value || this._ContactGroup.HasLoadedOrAssignedValue == false)
                {
                    this.SendPropertyChanging();
                    if (previousValue != null)
                    {
                        this._ContactGroup.Entity = null;
                        previousValue.CampaignContacts.Remove(this);
                    }
                    this._ContactGroup.Entity = value;
                    if (value != null)
                    {
                        value.CampaignContacts.Add(this);
                        this._ContactGroupId = value.Id;
                    }
                    else
                    {
                        this._ContactGroupId = default(int?);
                    }
                    this.SendPropertyChanged("ContactGroup");
                }
            }
        }

        [Association(Name = "Contact_CampaignContact", Storage = "_Contact", ThisKey = "ContactId", OtherKey = "Id", IsForeignKey = true, DeleteRule = "CASCADE")]
        public Contact Contact
        {
            get { return this._Contact.Entity; }
            set
            {
                Contact previousValue = this._Contact.Entity;
                // Casting both sides to object forces a reference comparison, so any == operator
                // that Contact defines is not used here.
                if ((object)previousValue != (object)value || this._Contact.HasLoadedOrAssignedValue == false)
                {
                    this.SendPropertyChanging();
                    if ((object)previousValue != null)
                    {
                        // The reference is cleared before the row leaves the old contact's
                        // collection, so a nested call back into this setter sees null on both
                        // sides and stops.
                        this._Contact.Entity = null;
                        previousValue.CampaignContacts.Remove(this);
                    }
                    this._Contact.Entity = value;
                    if ((object)value != null)
                    {
                        value.CampaignContacts.Add(this);
                        // Writing the field skips the ContactId setter, which would throw now that
                        // the reference has an assigned value.
                        this._ContactId = value.Id;
                    }
                    else
                    {
                        this._ContactId = default(int?);
                    }
                    this.SendPropertyChanged("Contact");
                }
            }
        }

        /// <summary>
        /// Because of DeleteOnNull, setting Campaign to null, directly or through a campaign's
        /// detach handler, makes LINQ to SQL delete this row on the next SubmitChanges instead of
        /// updating it.
        /// </summary>
        [Association(Name = "Campaign_CampaignContact", Storage = "_Campaign", ThisKey = "CampaignId", OtherKey = "Id", IsForeignKey = true, DeleteOnNull = true, DeleteRule = "CASCADE")]
        public Campaign Campaign
        {
            get { return this._Campaign.Entity; }
            set
            {
                Campaign previousValue = this._Campaign.Entity;
                if (previousValue != value || this._Campaign.HasLoadedOrAssignedValue == false)
                {
                    this.SendPropertyChanging();
                    if (previousValue != null)
                    {
                        this._Campaign.Entity = null;
                        previousValue.CampaignContacts.Remove(this);
                    }
                    this._Campaign.Entity = value;
                    if (value != null)
                    {
                        value.CampaignContacts.Add(this);
                        this._CampaignId = value.Id;
                    }
                    else
                    {
                        // CampaignId is not nullable, so a cleared campaign leaves it at 0. Under
                        // DeleteOnNull the row is deleted rather than written with that value.
                        this._CampaignId = default(int);
                    }
                    this.SendPropertyChanged("Campaign");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raised before the field changes, so LINQ to SQL can take its snapshot of the original
        /// values first.
        /// </summary>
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
    }
}
