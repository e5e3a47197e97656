/*
 * Records that a listing was posted to a social network for a site. Rows are keyed by ListingId,
 * SocialNetwork and SiteId together, and DatePosted holds the time of the latest post. The Listing
 * association keeps both ends in step: assigning it updates ListingId and moves this row between
 * the old and new listing's PostedToSocialNetworks collections. Save works as an upsert on the
 * composite key, inserting a new row or refreshing the date on the existing one.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;

namespace ralmeVio.Data.Entities
{
        [Table(Name="dbo.PostedToSocialNetworks")]
        public class PostedToSocialNetwork : INotifyPropertyChanging, INotifyPropertyChanged
        {
            private int _ListingId;
            
            private SocialNetworks _SocialNetwork;
            
            private int _SiteId;
            
            private System.DateTime _DatePosted;
            
            /// <summary>
            /// Holder for the related Listing. It starts unloaded, so ListingId can be assigned
            /// until the reference is used.
            /// </summary>
            private EntityRef<Listing> _Listing;

            public PostedToSocialNetwork()
            {
                this._Listing = default(EntityRef<Listing>);
            }
			
			/// <summary>
			/// Part of the composite primary key together with SocialNetwork and SiteId. There is
			/// no identity column, so callers supply all three values before saving.
			/// </summary>
			[Column(Storage="_ListingId", DbType="Int NOT NULL", IsPrimaryKey=true)]
			public int ListingId
			{
				get
				{
                    return this._ListingId;
				}
				set
				{
                    if ((this._ListingId != value))
					{
						// After the Listing reference is loaded or assigned, ListingId may only
						// change by assigning Listing, which keeps the id and the object
						// consistent.
						if (this._Listing.HasLoadedOrAssignedValue)
						{
							throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
						}
                        this.SendPropertyChanging();
                        this._ListingId = value;
                        this.SendPropertyChanged("ListingId");
					}
				}
			}
			
			/// <summary>
			/// The SocialNetworks value is stored in an Int column and forms part of the key.
			/// </summary>
			[Column(Storage="_SocialNetwork", DbType="Int NOT NULL", CanBeNull=false, IsPrimaryKey=true)]
			public SocialNetworks SocialNetwork
			{
				get
				{
                    return this._SocialNetwork;
				}
				set
				{
                    if ((this._SocialNetwork != value))
					{
                        this.SendPropertyChanging();
                        this._SocialNetwork = value;
                        this.SendPropertyChanged("SocialNetwork");
					}
				}
			}
			
			[Column(Storage="_SiteId", DbType="Int NOT NULL", IsPrimaryKey=true)]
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
			
			[Column(Storage="_DatePosted", DbType="DateTime NOT NULL")]
			public System.DateTime DatePosted
			{
				get
				{
                    return this._DatePosted;
				}
				set
				{
                    if ((this._DatePosted != value))
					{
                        this.SendPropertyChanging();
                        this._DatePosted = value;
                        this.SendPropertyChanged("DatePosted");
					}
				}
			}
			
			[Association(Name="Listing_PostedToSocialNetwork", Storage="_Listing", ThisKey="ListingId", OtherKey="Id", IsForeignKey=true)]
			public Listing Listing
			{
				get
				{
					return this._Listing.Entity;
				}
				set
				{
					Listing previousValue = this._Listing.Entity;
					// The setter also runs when the same listing is reassigned, as long as the
					// reference has never been loaded or assigned, so the first assignment wires
					// up the collection and the id.
					if (((previousValue != value) 
								|| (this._Listing.HasLoadedOrAssignedValue == false)))
					{
                        this.SendPropertyChanging();
						if ((previousValue != null))
						{
							// The old link is cleared before the old listing's collection drops
							// this row, so both ends of the relation change together.
							this._Listing.Entity = null;
							previousValue.PostedToSocialNetworks.Remove(this);
						}
						this._Listing.Entity = value;
						if ((value != null))
						{
							value.PostedToSocialNetworks.Add(this);
							// Writes the key field directly, bypassing the ListingId setter, whose
							// guard would throw now that the reference is assigned. For example,
							// assigning a listing with Id 42 sets ListingId to 42, and assigning
							// null resets it to 0.
							this._ListingId = value.Id;
						}
						else
						{
							this._ListingId = default(int);
						}
                        this.SendPropertyChanged("Listing");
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

            #region Operations

            public void Save()
            {
                var data = new Factory();
                var item = data.FactoryContext.PostedToSocialNetworks.Where(existingPtsn =>
                                existingPtsn.SocialNetwork == this.SocialNetwork
                                && existingPtsn.SiteId == this.SiteId
                                && existingPtsn.ListingId == this.ListingId
                         ).FirstOrDefault();

                // For a reference type default(...) is null, so both tests match only when no row
                // exists for this key.
                if (item == null || item == default(PostedToSocialNetwork))
                {
                    // A new row gets the current local time and is queued for insert as this very
                    // object.
                    this.DatePosted = DateTime.Now;
                    data.FactoryContext.PostedToSocialNetworks.InsertOnSubmit(this);
                }
                else
                {
                    // An existing row is updated in place on the fetched copy rather than on this
                    // object, so this instance's DatePosted keeps its old value.
                    item.DatePosted = DateTime.Now;
                }
                // Submission goes through the static Factory.SubmitChanges rather than
                // data.FactoryContext.
                Factory.SubmitChanges();
            }

            #endregion

            /// <summary>
            /// Set static emptyChangingEventArgs variable
            /// </summary>
            private static System.ComponentModel.PropertyChangingEventArgs emptyChangingEventArgs = new System.ComponentModel.PropertyChangingEventArgs(String.Empty);
		}
}
