/*
 * Maps dbo.ListingCraiglist rows, keyed by ListingID, for LINQ to SQL and records changes to
 * ListingID, Active and Url through the action log base class. Each of those setters runs in
 * order: AddActionLog with old and new value, PropertyChanging, field write, PropertyChanged, then
 * CommitActionLog under the same property name. The static Save inserts the row when none with
 * that ListingID exists, submits, and then the instance Save tags the logs with the listing id and
 * adds them to the current transaction. Email picks a contact address for a listing on a site from
 * participant ids and the site's POC records.
 */
using ralmeVio.Data.DataContext;
using ralmeVio.DataCore;
using ralmeVio.Log;
using ralmeVio.Log.DAO;
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;

namespace ralmeVio.Data.Entities
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ListingCraiglist")]
	public class ListingCraiglist : ActionLogBase, global::System.ComponentModel.INotifyPropertyChanging, global::System.ComponentModel.INotifyPropertyChanged
	{
		private static global::System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new global::System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		
		private int _ListingID;
		
		private bool _Active;
		
		private string _Url;
		
		private EntityRef<Listing> _Listing;
		
		    #region "OnListingIDChanging" method
        /// <summary>
        /// Called before the field is written, so ListingID still holds the old value and the log
        /// entry pairs old with new.
        /// </summary>
        private void OnListingIDChanging(int value)
        {
            base.AddActionLog("ListingID", ListingID, value, ActionType.Change);
        }
        #endregion

        #region "OnListingIDChanged" method
        /// <summary>
        /// Called after PropertyChanged; it finalizes the entry added under the same "ListingID"
        /// key, so the names in both calls must match.
        /// </summary>
        private void OnListingIDChanged()
        {
            base.CommitActionLog("ListingID");
        }
        #endregion


        #region "OnActiveChanging" method
        private void OnActiveChanging(bool value)
        {
            base.AddActionLog("Active", Active, value, ActionType.Change);
        }
        #endregion

        #region "OnActiveChanged" method
        private void OnActiveChanged()
        {
            base.CommitActionLog("Active");
        }
        #endregion


        #region "OnUrlChanging" method
        private void OnUrlChanging(string value)
        {
            base.AddActionLog("Url", Url, value, ActionType.Change);
        }
        #endregion

        #region "OnUrlChanged" method
        private void OnUrlChanged()
        {
            base.CommitActionLog("Url");
        }
        #endregion
		
		/// <summary>
		/// Starts with an empty reference, so ListingID may be set directly until a Listing is
		/// loaded or assigned.
		/// </summary>
		public ListingCraiglist()
		{
            this._Listing = default(EntityRef<Listing>);
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ListingID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int ListingID
		{
			get
			{
				return this._ListingID;
			}
			set
			{
				if ((this._ListingID != value))
				{
					// Once the Listing reference has a loaded or assigned value, the key has to
					// change through the Listing property; setting ListingID directly then throws.
					if (this._Listing.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnListingIDChanging(value);
					this.SendPropertyChanging();
					this._ListingID = value;
					this.SendPropertyChanged("ListingID");
					this.OnListingIDChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Active", DbType="Bit NOT NULL")]
		public bool Active
		{
			get
			{
				return this._Active;
			}
			set
			{
				if ((this._Active != value))
				{
					this.OnActiveChanging(value);
					this.SendPropertyChanging();
					this._Active = value;
					this.SendPropertyChanged("Active");
					this.OnActiveChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Url", DbType="NVarChar(256) NOT NULL", CanBeNull=false)]
		public string Url
		{
			get
			{
				return this._Url;
			}
			set
			{
				if ((this._Url != value))
				{
					this.OnUrlChanging(value);
					this.SendPropertyChanging();
					this._Url = value;
					this.SendPropertyChanged("Url");
					this.OnUrlChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Listing_ListingCraiglist", Storage="_Listing", ThisKey="ListingID", OtherKey="Id", IsForeignKey=true)]
		public Listing Listing
		{
			get
			{
				return this._Listing.Entity;
			}
			set
			{
				// The check also passes when nothing has been loaded yet, so even assigning null
				// to an unloaded reference runs and marks it as assigned.
				Listing previousValue = this._Listing.Entity;
				if (((previousValue != value) 
							|| (this._Listing.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					// The old Listing is detached first and its back reference cleared, so it no
					// longer points at this row.
					if ((previousValue != null))
					{
						this._Listing.Entity = null;
						previousValue.ListingCraiglist = null;
					}
					this._Listing.Entity = value;
					if ((value != null))
					{
						// Sets the reverse reference and copies the key straight into the field,
						// bypassing the ListingID setter, so this path writes no action log and
						// cannot throw the foreign key exception.
						value.ListingCraiglist = this;
						this._ListingID = value.Id;
					}
					else
					{
						// Clearing the Listing resets the key to 0.
						this._ListingID = default(int);
					}
					this.SendPropertyChanged("Listing");
				}
			}
		}

        public event global::System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;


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
                this.PropertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        internal void Save()
        {
            // Runs after the row is submitted; logs are tagged with ListingID as object id before
            // being added to the current transaction.
            base.SetObjectId(this.ListingID);
            this.AddLogsToCurrentTransaction();
        }

        public static void Save(ListingCraiglist lg)
        {
            Factory factory = new Factory();
            // Looks up a row with the same ListingID; when one exists, lg is not queued for
            // insert.
            if (factory.FactoryContext.ListingCraiglists.Where(l => l.ListingID.Equals(lg.ListingID)).SingleOrDefault() == null)
                factory.FactoryContext.ListingCraiglists.InsertOnSubmit(lg);
            // Submits before lg.Save so the log entries are attached only after the row write.
            Factory<calviNoDataContext>.SubmitChanges();
            lg.Save();
        }

        /// <summary>
        /// Email shall be the craiglist POC email
        /// </summary>
        public static string Email(int listingId, int siteId)
        {
            Factory factory = new Factory();
            string participantIds = factory.FactoryContext.ParticipantIdsConcat(listingId, siteId);
            string email = "";
            // A null or empty id list means no participants, and the result is an empty string
            // rather than null.
            if (string.IsNullOrEmpty(participantIds)) // no participants
                return email;
            // The first exclusive POC in the returned order ends the search; its single
            // non-personal email is returned, an empty string when it has none, and
            // SingleOrDefault throws if it has more than one.
            foreach (ListingPoc poc in MemberSite.SitePOCs(siteId))
                if (poc.IsExclusive)
                    return poc.Emails.Where(e => e.EmailType != EmailType.Personal).Select(e => e.EmailAddress).SingleOrDefault() ?? email;
            // With no exclusive POC, the site is expected to have at most one POC with at most one
            // non-personal email; when either is missing an empty string is returned.
            ListingPoc sitePoc = MemberSite.SitePOCs(siteId).SingleOrDefault();
            // No POC at all gives an empty string; more than one POC makes SingleOrDefault above
            // throw before this point.
            if (sitePoc == null)
                return email;
            return sitePoc.Emails.Where(e => e.EmailType != EmailType.Personal).Select(e => e.EmailAddress).SingleOrDefault() ?? email;
        }
	}
}
