/*
 * Maps one row of dbo.Incomes to an object through LINQ to SQL attributes and keeps an action log
 * of its column edits. Each column setter does nothing when the value is unchanged. Otherwise it
 * runs a Changing hook that passes the property name, old value and new value to AddActionLog,
 * raises PropertyChanging, stores the field, raises PropertyChanged, and then runs a Changed hook
 * that calls CommitActionLog for that name. The Listing association keeps the parent's Incomes
 * collection and the listingId field in step. Save hands the Id and the gathered log entries to
 * the current transaction through the ActionLogBase members.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using system = global::System;
using ralmeVio.Data.Entities;
using ralmeVio.Log.DAO;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ralmeVio.Log;

namespace ralmeVio.Data.Entities
{
    [Table(Name = "dbo.Incomes")]
    public class Income : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, DataCore.IIdentifier<int>
    {
        private int id;

        private System.Nullable<decimal> incomeAmount;

        private string incomeDescription;

        private int listingId;

        private System.Nullable<int> incomeOrder;

        private EntityRef<Listing> listing;

        /// <summary>
        /// Shared by every instance and passed on each PropertyChanging, so handlers get an empty
        /// property name and cannot tell which column is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        private void OnCreated()
        {
        }
        private void OnIdChanging(int value)
        {
            // Runs before the field is stored, so Id here still reads the old value; setting Id
            // from 5 to 7 logs 5 then 7.
            AddActionLog("Id", Id, value);
        }
        private void OnIdChanged()
        {
            // Called after the new value is stored and PropertyChanged is raised, with the same
            // name that AddActionLog was given.
            CommitActionLog("Id");
        }
        private void OnIncomeAmountChanging(global::System.Nullable<decimal> value)
        {
            AddActionLog("IncomeAmount", IncomeAmount, value);
        }
        private void OnIncomeAmountChanged()
        {
            CommitActionLog("IncomeAmount");
        }
        private void OnIncomeDescriptionChanging(string value)
        {
            AddActionLog("IncomeDescription", IncomeDescription, value);
        }
        private void OnIncomeDescriptionChanged()
        {
            CommitActionLog("IncomeDescription");
        }
        private void OnListingIdChanging(int value)
        {
            AddActionLog("ListingId", ListingId, value);
        }
        private void OnListingIdChanged()
        {
            CommitActionLog("ListingId");
        }
        private void OnIncomeOrderChanging(global::System.Nullable<int> value)
        {
            AddActionLog("IncomeOrder", IncomeOrder, value);
        }
        private void OnIncomeOrderChanged()
        {
            CommitActionLog("IncomeOrder");
        }

        public Income()
        {
            this.listing = default(EntityRef<Listing>);
            OnCreated();
        }

        [Column(Name = "IncomeID", Storage = "id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
        public int Id
        {
            get
            {
                return this.id;
            }
            set
            {
                // Assigning the value already held skips the hooks and both events, so it leaves
                // no action log entry.
                if ((this.id != value))
                {
                    this.OnIdChanging(value);
                    this.SendPropertyChanging();
                    this.id = value;
                    this.SendPropertyChanged("Id");
                    this.OnIdChanged();
                }
            }
        }

        [Column(Storage = "incomeAmount", DbType = "Decimal(18,0)")]
        public global::System.Nullable<decimal> IncomeAmount
        {
            get
            {
                return this.incomeAmount;
            }
            set
            {
                if ((this.incomeAmount != value))
                {
                    this.OnIncomeAmountChanging(value);
                    this.SendPropertyChanging();
                    this.incomeAmount = value;
                    this.SendPropertyChanged("IncomeAmount");
                    this.OnIncomeAmountChanged();
                }
            }
        }

        [Column(Storage = "incomeDescription", DbType = "NVarChar(50)")]
        public string IncomeDescription
        {
            get
            {
                return this.incomeDescription;
            }
            set
            {
                // String inequality compares contents, so assigning an equal string from elsewhere
                // is not a change, while null to empty string is.
                if ((this.incomeDescription != value))
                {
                    this.OnIncomeDescriptionChanging(value);
                    this.SendPropertyChanging();
                    this.incomeDescription = value;
                    this.SendPropertyChanged("IncomeDescription");
                    this.OnIncomeDescriptionChanged();
                }
            }
        }

        [Column(Storage = "listingId", DbType = "Int")]
        public int ListingId
        {
            get
            {
                return this.listingId;
            }
            set
            {
                if ((this.listingId != value))
                {
                    // Once the Listing reference has been loaded or assigned, the key can only
                    // change through the Listing property; a different ListingId here throws
                    // before any log entry or event.
                    if (this.listing.HasLoadedOrAssignedValue)
                    {
                        throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
                    }
                    this.OnListingIdChanging(value);
                    this.SendPropertyChanging();
                    this.listingId = value;
                    this.SendPropertyChanged("ListingId");
                    this.OnListingIdChanged();
                }
            }
        }

        [Column(Storage = "incomeOrder", DbType = "Int")]
        public global::System.Nullable<int> IncomeOrder
        {
            get
            {
                return this.incomeOrder;
            }
            set
            {
                if ((this.incomeOrder != value))
                {
                    this.OnIncomeOrderChanging(value);
                    this.SendPropertyChanging();
                    this.incomeOrder = value;
                    this.SendPropertyChanged("IncomeOrder");
                    this.OnIncomeOrderChanged();
                }
            }
        }

        [Association(Name = "Listing_Income", Storage = "listing", ThisKey = "ListingId", OtherKey = "Id", IsForeignKey = true)]
        public Listing Listing
        {
            get
            {
                return this.listing.Entity;
            }
            set
            {
                Listing previousValue = this.listing.Entity;
                // Also runs when the same value is assigned to a reference not yet loaded, which
                // marks the reference as assigned and syncs listingId.
                if (((previousValue != value)
                            || (this.listing.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    if ((previousValue != null))
                    {
                        // The reference is cleared before the old parent's Incomes.Remove, so if
                        // that removal sets Listing back on this object, the setter finds
                        // previousValue null and stops.
                        this.listing.Entity = null;
                        previousValue.Incomes.Remove(this);
                    }
                    this.listing.Entity = value;
                    if ((value != null))
                    {
                        value.Incomes.Add(this);
                        // Writes the field directly, not through ListingId, so the foreign key
                        // check, the action log hooks and a ListingId change event are all
                        // skipped; only Listing is announced.
                        this.listingId = value.Id;
                    }
                    else
                    {
                        // With no parent the key falls back to 0.
                        this.listingId = default(int);
                    }
                    this.SendPropertyChanged("Listing");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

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
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        internal void Save()
        {
            // Id is database generated and synced on insert, so before the row is inserted this
            // passes 0.
            SetObjectId(Id);
            AddLogsToCurrentTransaction();
        }

        public static Income GetIncomeByIncomeOrder(Listing l, int incomeOrder)
        {
            // Nullable Equals with a boxed int is false for a null IncomeOrder; Take(1) keeps
            // SingleOrDefault from throwing when two incomes share an order.
            Income p = l.Incomes.Where(i => i.IncomeOrder.Equals(incomeOrder)).Take(1).SingleOrDefault();

            // When no income matches, a new one is returned that is not added to l.Incomes and
            // keeps ListingId 0; its object initializer goes through the IncomeOrder setter, so
            // the change from null is logged.
            if (p != null)
                return p;
            else
                return new Income { IncomeOrder = incomeOrder };
        }
    }
}
