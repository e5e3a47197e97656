/*
 * Maps the dbo.ListingDuplicates table, where each row records a listing name, office, MLS id and
 * original listing id, and provides static helpers to query, look up, save and delete those rows.
 * Setters raise PropertyChanging and PropertyChanged only on real changes so the data context can
 * track edits. Lookups return a new unsaved instance when nothing matches. SaveOrUpdate treats
 * that instance's Id of 0 as the signal to insert, which lets SaveChanges create or update a row
 * in one call.
 */
using System.ComponentModel;
using System.Data.Linq.Mapping;
using System.Linq;
using ralmeVio.Data.DataContext;
using ralmeVio.DataCore;

namespace ralmeVio.Data.Entities
{
    [Table(Name = "dbo.ListingDuplicates")]
    public class ListingDuplicate : INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {
        /// <summary>
        /// A single shared args object with an empty name serves every PropertyChanging event.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(string.Empty);

        private int id;
        private string listingName;
        private int officeId;
        private int mlsId;
        private int originalListingId;

        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The Id property maps to the ListingDuplicateId column. The database generates the value
        /// and copies it back on insert, so new objects stay at 0 until saved.
        /// </summary>
        [Column(Name = "ListingDuplicateId", Storage = "id", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL", IsPrimaryKey = true, IsDbGenerated = true, UpdateCheck = UpdateCheck.Never)]
        public int Id
        {
            get { return id; }
            set
            {
                if (id != value)
                {
                    SendPropertyChanging();
                    id = value;
                    SendPropertyChanged("Id");
                }
            }
        }

        [Column(Storage = "listingName", DbType = "NVarChar(50)", CanBeNull = false)]
        public string ListingName
        {
            get { return listingName; }
            set
            {
                if (listingName != value)
                {
                    SendPropertyChanging();
                    listingName = value;
                    SendPropertyChanged("ListingName");
                }
            }
        }

        [Column(Storage = "officeId", DbType = "Int NOT NULL")]
        public int OfficeId
        {
            get { return officeId; }
            set
            {
                if (officeId != value)
                {
                    SendPropertyChanging();
                    officeId = value;
                    SendPropertyChanged("OfficeId");
                }
            }
        }

        [Column(Storage = "mlsId", DbType = "Int NOT NULL")]
        public int MlsId
        {
            get { return mlsId; }
            set
            {
                if (mlsId != value)
                {
                    SendPropertyChanging();
                    mlsId = value;
                    SendPropertyChanged("MlsId");
                }
            }
        }

        [Column(Storage = "originalListingId", DbType = "Int NOT NULL")]
        public int OriginalListingId
        {
            get { return originalListingId; }
            set
            {
                if (originalListingId != value)
                {
                    SendPropertyChanging();
                    originalListingId = value;
                    SendPropertyChanged("OriginalListingId");
                }
            }
        }

        protected virtual void SendPropertyChanging()
        {
            if (PropertyChanging != null)
            {
                PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #region Duplicate Listings

        /// <summary>
        /// Returns the whole table as an unexecuted query.
        /// </summary>
        public static IQueryable<ListingDuplicate> AllDuplicates()
        {
            Factory<calviNoDataContext> factory = new Factory<calviNoDataContext>();

            return factory.FactoryContext.ListingDuplicates;
        }

        /// <summary>
        /// Unexecuted query limited to one office.
        /// </summary>
        public static IQueryable<ListingDuplicate> AllDuplicatesByOfficeId(int officeId)
        {
            var factory = new Factory<calviNoDataContext>();

            return factory.FactoryContext.ListingDuplicates.Where(ld => ld.OfficeId == officeId);
        }

        /// <summary>
        /// Looks the row up by id and removes it before submitting; when the id is missing,
        /// GetDuplicateById hands Remove a new, unsaved instance.
        /// </summary>
        public static void DeleteListingDuplicate(int duplicateListingId)
        {
            Factory<calviNoDataContext>.Remove(GetDuplicateById(duplicateListingId));
            Factory<calviNoDataContext>.SubmitChanges();
        }

        /// <summary>
        /// Returns the matching row, or a new instance with Id 0 when none matches, never null.
        /// </summary>
        public static ListingDuplicate GetDuplicateById(int duplicateListingId)
        {

            Factory<calviNoDataContext> factory = new Factory<calviNoDataContext>();

            var ld = factory.FactoryContext.ListingDuplicates.Where(l => l.Id == duplicateListingId).FirstOrDefault();
            if (ld == null)
            {
                ld = new ListingDuplicate();
            }

            return ld;

        }

        /// <summary>
        /// Matches on both listing name and office. A miss returns a new instance with default
        /// fields, not one pre-filled with these arguments.
        /// </summary>
        public static ListingDuplicate GetDuplicateOrNew(int officeId, string listingName)
        {
            var factory = new Factory<calviNoDataContext>();

            ListingDuplicate ld = factory.FactoryContext.ListingDuplicates.Where(l => l.ListingName == listingName && l.OfficeId == officeId).FirstOrDefault();
            if (ld == null)
            {
                ld = new ListingDuplicate();
            }

            return ld;
        }

        /// <summary>
        /// Same as above but keyed by original listing id and office; SaveChanges uses this pair to
        /// find an existing row.
        /// </summary>
        public static ListingDuplicate GetDuplicateOrNew(int officeId, int originalListingId)
        {
            var factory = new Factory<calviNoDataContext>();

            ListingDuplicate ld = factory.FactoryContext.ListingDuplicates.Where(l => l.OriginalListingId == originalListingId && l.OfficeId == officeId).FirstOrDefault();
            if (ld == null)
            {
                ld = new ListingDuplicate();
            }

            return ld;
        }

        /// <summary>
        /// A null argument skips the removal but still submits pending changes; the result is
        /// whatever Factory's SubmitChanges returns.
        /// </summary>
        public static bool Delete(ListingDuplicate listingDuplicate)
        {
            if (listingDuplicate != null)
            {
                Factory<calviNoDataContext>.Remove(listingDuplicate);
            }

            return Factory<calviNoDataContext>.SubmitChanges();
        }

        /// <summary>
        /// Id 0 means not yet stored, so the object is queued for insert before the submit.
        /// </summary>
        public static void SaveOrUpdate(ListingDuplicate duplicate)
        {
            var factory = new Factory<calviNoDataContext>();

            if (duplicate.Id == 0)
            {
                factory.FactoryContext.ListingDuplicates.InsertOnSubmit(duplicate);
            }
            Factory<calviNoDataContext>.SubmitChanges();
        }

        /// <summary>
        /// Finds or creates the row for this office and original listing id, overwrites all four
        /// fields and saves. Example: office 5 and listing 900 with no row yet give a new object
        /// with Id 0, which SaveOrUpdate inserts; a later call with the same pair finds that row
        /// and changes its fields instead of adding another.
        /// </summary>
        public static void SaveChanges(string listingName, int officeId, int mlsId, int originalListingId)
        {
            ListingDuplicate ld = GetDuplicateOrNew(officeId, originalListingId);
            ld.ListingName = listingName;
            ld.OfficeId = officeId;
            ld.MlsId = mlsId;
            ld.OriginalListingId = originalListingId;
            SaveOrUpdate(ld);
        }

        #endregion
    }
}
