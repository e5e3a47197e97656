/*
 * Maps one listing row to a LINQ to SQL entity: scalar properties are bound to table columns, and
 * association properties link the listing to its child rows, members, offices, MLS system,
 * property, remark and contract data. Every scalar setter follows one pattern. It leaves an equal
 * value alone; otherwise it raises SendPropertyChanging, writes the backing field, then raises
 * SendPropertyChanged with the property name, so change tracking sees the old value before it is
 * replaced. Some setters also call partial On…Changing/On…Changed hooks around that sequence.
 * Several key setters refuse a new id once the matching reference has been loaded or assigned. The
 * MlsSystem and office association setters keep both ends of the link and the key field in step.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using ralmeVio.Log.DAO;
using ralmeVio.DataCore;

namespace ralmeVio.Data.Entities
{
	public partial class Listing : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		/// <summary>
		/// All mapped columns here use UpdateCheck.Never, so LINQ to SQL leaves them out of the
		/// optimistic-concurrency WHERE clause on update. Changing one of them never causes a
		/// ChangeConflictException by itself.
		/// </summary>
		[Column(Storage = "rentPerSqFt", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? RentPerSqFt
		{
			get
			{
				return rentPerSqFt;
			}
			set
			{
				// Lifted nullable comparison treats two nulls as equal, so null to null raises
				// nothing. Null to 12, or 12 to null, counts as a change.
				if (rentPerSqFt != value)
				{
					// The Changing hook receives the incoming value before any notification is
					// sent. The Changed hook runs last, after the field already holds the new
					// value.
					OnRentPerSqFtChanging(value);
					SendPropertyChanging();
					rentPerSqFt = value;
					SendPropertyChanged("RentPerSqFt");
					OnRentPerSqFtChanged();
				}
			}
		}

		[Column(Storage = "saleOrRent", DbType = "NVarChar(20)", UpdateCheck = UpdateCheck.Never)]
		public string SaleOrRent
		{
			get
			{
				return saleOrRent;
			}
			set
			{
				// String inequality compares contents, so assigning an equal string held in
				// another instance raises no events. The setter does not check the NVarChar(20)
				// length; only the database does.
				if (saleOrRent != value)
				{
					OnSaleOrRentChanging(value);
					SendPropertyChanging();
					saleOrRent = value;
					SendPropertyChanged("SaleOrRent");
					OnSaleOrRentChanged();
				}
			}
		}

		/// <summary>
		/// Name maps the property to the BusinessID column, whose spelling differs from the
		/// property name.
		/// </summary>
		[Column(Name = "BusinessID", Storage = "businessId", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? BusinessId
		{
			get
			{
				return businessId;
			}
			set
			{
				if (businessId != value)
				{
					OnBusinessIdChanging(value);
					SendPropertyChanging();
					businessId = value;
					SendPropertyChanged("BusinessId");
					OnBusinessIdChanged();
				}
			}
		}

		/// <summary>
		/// The enum is stored as its integer value. CanBeNull = false makes the column
		/// non-nullable, unlike the int? columns around it.
		/// </summary>
		[Column(Storage = "listingSource", DbType = "Int", CanBeNull = false, UpdateCheck = UpdateCheck.Never)]
		public ListingSource ListingSource
		{
			get
			{
				return listingSource;
			}
			set
			{
				if (listingSource != value)
				{
					OnListingSourceChanging(value);
					SendPropertyChanging();
					listingSource = value;
					SendPropertyChanged("ListingSource");
					OnListingSourceChanged();
				}
			}
		}

		/// <summary>
		/// Foreign key for the MlsSystem association declared further down. Its setter has no
		/// partial hooks.
		/// </summary>
		[Column(Storage = "mlsId", DbType = "Int NULL", UpdateCheck = UpdateCheck.Never)]
		public int? MlsId
		{
			get
			{
				return mlsId;
			}
			set
			{
				if (mlsId != value)
				{
					// Once the MlsSystem reference has been loaded or set, the raw id can no
					// longer be changed here; assign MlsSystem instead. That setter writes mlsId
					// directly and bypasses this check.
					if (_MlsSystem.HasLoadedOrAssignedValue)
					{
						throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					SendPropertyChanging();
					mlsId = value;
					SendPropertyChanged("MlsId");
				}
			}
		}

		/// <summary>
		/// From here to DuplicateOfficeId, setters raise only the two notifications and call no
		/// partial hooks.
		/// </summary>
		[Column(Storage = "isForeclose", DbType = "Bit NULL", UpdateCheck = UpdateCheck.Never)]
		public bool? IsForeclose
		{
			get
			{
				return isForeclose;
			}
			set
			{
				if (isForeclose != value)
				{
					SendPropertyChanging();
					isForeclose = value;
					SendPropertyChanged("IsForeclose");
				}
			}
		}

		[Column(Storage = "isShortsale", DbType = "Bit NULL", UpdateCheck = UpdateCheck.Never)]
		public bool? IsShortsale
		{
			get
			{
				return isShortsale;
			}
			set
			{
				if (isShortsale != value)
				{
					SendPropertyChanging();
					isShortsale = value;
					SendPropertyChanged("IsShortsale");
				}
			}
		}

		[Column(Storage = "priceChangedDate", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? PriceChangedDate
		{
			get
			{
				return priceChangedDate;
			}
			set
			{
				if (priceChangedDate != value)
				{
					SendPropertyChanging();
					priceChangedDate = value;
					SendPropertyChanged("PriceChangedDate");
				}
			}
		}

		[Column(Storage = "foreclosureChangedDateTime", DbType = "DateTime", UpdateCheck = UpdateCheck.Never)]
		public DateTime? ForeclosureChangedDateTime
		{
			get
			{
				return foreclosureChangedDateTime;
			}
			set
			{
				if (foreclosureChangedDateTime != value)
				{
					SendPropertyChanging();
					foreclosureChangedDateTime = value;
					SendPropertyChanged("ForeclosureChangedDateTime");
				}
			}
		}

		/// <summary>
		/// Non-nullable count column, so a new entity starts at 0 rather than null. Like the three
		/// counts after it, it accepts any int, negatives included.
		/// </summary>
		[Column(Storage = "howManyPictures", DbType = "Int NOT NULL", UpdateCheck = UpdateCheck.Never)]
		public int HowManyPictures
		{
			get
			{
				return howManyPictures;
			}
			set
			{
				if (howManyPictures != value)
				{
					SendPropertyChanging();
					howManyPictures = value;
					SendPropertyChanged("HowManyPictures");
				}
			}
		}

		[Column(Storage = "howManyVirtualTours", DbType = "Int NOT NULL", UpdateCheck = UpdateCheck.Never)]
		public int HowManyVirtualTours
		{
			get
			{
				return howManyVirtualTours;
			}
			set
			{
				if (howManyVirtualTours != value)
				{
					SendPropertyChanging();
					howManyVirtualTours = value;
					SendPropertyChanged("HowManyVirtualTours");
				}
			}
		}

		[Column(Storage = "howManyVideos", DbType = "Int NOT NULL", UpdateCheck = UpdateCheck.Never)]
		public int HowManyVideos
		{
			get
			{
				return howManyVideos;
			}
			set
			{
				if (howManyVideos != value)
				{
					SendPropertyChanging();
					howManyVideos = value;
					SendPropertyChanged("HowManyVideos");
				}
			}
		}

		[Column(Storage = "howManyFloorPlans", DbType = "Int NOT NULL", UpdateCheck = UpdateCheck.Never)]
		public int HowManyFloorPlans
		{
			get
			{
				return howManyFloorPlans;
			}
			set
			{
				if (howManyFloorPlans != value)
				{
					SendPropertyChanging();
					howManyFloorPlans = value;
					SendPropertyChanged("HowManyFloorPlans");
				}
			}
		}

		[Column(Storage = "showOnline", DbType = "bit", UpdateCheck = UpdateCheck.Never)]
		public bool? ShowOnline
		{
			get
			{
				return showOnline;
			}
			set
			{
				if (showOnline != value)
				{
					// ShowOnline is one of the few later columns that calls its partial hooks
					// around the notifications.
					OnShowOnlineChanging(value);
					SendPropertyChanging();
					showOnline = value;
					SendPropertyChanged("ShowOnline");
					OnShowOnlineChanged();
				}
			}
		}

		/// <summary>
		/// Key column behind the ListingMember association.
		/// </summary>
		[Column(Storage = "listingMemberId", DbType = "int", UpdateCheck = UpdateCheck.Never)]
		public int? ListingMemberId
		{
			get
			{
				return listingMemberId;
			}
			set
			{
				if (listingMemberId != value)
				{
					// Same guard as MlsId: once ListingMember has been loaded or assigned,
					// changing the id throws ForeignKeyReferenceAlreadyHasValueException. The
					// ListingMember setter does not write this field.
					if (listingMember.HasLoadedOrAssignedValue)
					{
						throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					SendPropertyChanging();
					listingMemberId = value;
					SendPropertyChanged("ListingMemberId");
				}
			}
		}

		/// <summary>
		/// Key behind CoListingMember, guarded the same way by that reference's loaded state.
		/// </summary>
		[Column(Storage = "coListingMemberId", DbType = "int", UpdateCheck = UpdateCheck.Never)]
		public int? CoListingMemberId
		{
			get
			{
				return coListingMemberId;
			}
			set
			{
				if (coListingMemberId != value)
				{
					if (coListingMember.HasLoadedOrAssignedValue)
					{
						throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					SendPropertyChanging();
					coListingMemberId = value;
					SendPropertyChanged("CoListingMemberId");
				}
			}
		}

		/// <summary>
		/// Key behind SecondCoListingMember, with the same loaded-reference guard.
		/// </summary>
		[Column(Storage = "secondCoListingMemberId", DbType = "int", UpdateCheck = UpdateCheck.Never)]
		public int? SecondCoListingMemberId
		{
			get
			{
				return secondCoListingMemberId;
			}
			set
			{
				if (secondCoListingMemberId != value)
				{
					if (secondCoListingMember.HasLoadedOrAssignedValue)
					{
						throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					SendPropertyChanging();
					secondCoListingMemberId = value;
					SendPropertyChanged("SecondCoListingMemberId");
				}
			}
		}

		/// <summary>
		/// Key behind SellingMember. It throws once sellingMember has a loaded or assigned value.
		/// </summary>
		[Column(Storage = "sellingMemberId", DbType = "int", UpdateCheck = UpdateCheck.Never)]
		public int? SellingMemberId
		{
			get
			{
				return sellingMemberId;
			}
			set
			{
				if (sellingMemberId != value)
				{
					if (sellingMember.HasLoadedOrAssignedValue)
					{
						throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					SendPropertyChanging();
					sellingMemberId = value;
					SendPropertyChanged("SellingMemberId");
				}
			}
		}

		/// <summary>
		/// Key behind CoSellingMember, guarded by coSellingMember.
		/// </summary>
		[Column(Storage = "coSellingMemberId", DbType = "int", UpdateCheck = UpdateCheck.Never)]
		public int? CoSellingMemberId
		{
			get
			{
				return coSellingMemberId;
			}
			set
			{
				if (coSellingMemberId != value)
				{
					if (coSellingMember.HasLoadedOrAssignedValue)
					{
						throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					SendPropertyChanging();
					coSellingMemberId = value;
					SendPropertyChanged("CoSellingMemberId");
				}
			}
		}

		/// <summary>
		/// Key behind RentingMember, guarded by rentingMember.
		/// </summary>
		[Column(Storage = "rentingMemberId", DbType = "int", UpdateCheck = UpdateCheck.Never)]
		public int? RentingMemberId
		{
			get
			{
				return rentingMemberId;
			}
			set
			{
				if (rentingMemberId != value)
				{
					if (rentingMember.HasLoadedOrAssignedValue)
					{
						throw new ForeignKeyReferenceAlreadyHasValueException();
					}
					SendPropertyChanging();
					rentingMemberId = value;
					SendPropertyChanged("RentingMemberId");
				}
			}
		}

		[Column(Storage = "coRentingMemberId", DbType = "int", UpdateCheck = UpdateCheck.Never)]
		public int? CoRentingMemberId
		{
			get
			{
				return coRentingMemberId;
			}
			set
			{
				// No association reference is checked here, so this id can be changed at any time.
				if (coRentingMemberId != value)
				{
					SendPropertyChanging();
					coRentingMemberId = value;
					SendPropertyChanged("CoRentingMemberId");
				}
			}
		}

		[Column(Storage = "duplicateOfficeId", DbType = "int", UpdateCheck = UpdateCheck.Never)]
		public int? DuplicateOfficeId
		{
			get
			{
				return duplicateOfficeId;
			}
			set
			{
				if (duplicateOfficeId != value)
				{
					SendPropertyChanging();
					duplicateOfficeId = value;
					SendPropertyChanged("DuplicateOfficeId");
				}
			}
		}

		[Column(Storage = "webId", DbType = "NVarChar(50)", UpdateCheck = UpdateCheck.Never)]
		public string WebId
		{
			get
			{
				return webId;
			}
			set
			{
				if (webId != value)
				{
					SendPropertyChanging();
					webId = value;
					SendPropertyChanged("WebId");
				}
			}
		}

		[Column(Storage = "forSaleCount", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? ForSaleCount
		{
			get
			{
				return forSaleCount;
			}
			set
			{
				if (forSaleCount != value)
				{
					SendPropertyChanging();
					forSaleCount = value;
					SendPropertyChanged("ForSaleCount");
				}
			}
		}

		[Column(Storage = "forRentCount", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? ForRentCount
		{
			get
			{
				return forRentCount;
			}
			set
			{
				if (forRentCount != value)
				{
					SendPropertyChanging();
					forRentCount = value;
					SendPropertyChanged("ForRentCount");
				}
			}
		}

		[Column(Storage = "soldCount", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? SoldCount
		{
			get
			{
				return soldCount;
			}
			set
			{
				if (soldCount != value)
				{
					SendPropertyChanging();
					soldCount = value;
					SendPropertyChanged("SoldCount");
				}
			}
		}

		[Column(Storage = "hideFromZillow", DbType = "Bit NULL", UpdateCheck = UpdateCheck.Never)]
		public bool? HideFromZillow
		{
			get
			{
				return hideFromZillow;
			}
			set
			{
				if (hideFromZillow != value)
				{
					SendPropertyChanging();
					hideFromZillow = value;
					SendPropertyChanged("HideFromZillow");
				}
			}
		}

		/// <summary>
		/// Plain NVarChar(125) column; no length check in the setter.
		/// </summary>
		[Column(Storage = "brsRltrContact", DbType = "NVarChar(125)", UpdateCheck = UpdateCheck.Never)]
		public string BrsRltrContact
		{
			get
			{
				return brsRltrContact;
			}
			set
			{
				if (brsRltrContact != value)
				{
					SendPropertyChanging();
					brsRltrContact = value;
					SendPropertyChanged("BrsRltrContact");
				}
			}
		}

		/// <summary>
		/// Name maps the property to the ListingComputedID column.
		/// </summary>
		[Column(Name = "ListingComputedID", Storage = "listingComputedId", DbType = "Int", UpdateCheck = UpdateCheck.Never)]
		public int? ListingComputedId
		{
			get
			{
				return listingComputedId;
			}
			set
			{
				if (listingComputedId != value)
				{
					SendPropertyChanging();
					listingComputedId = value;
					SendPropertyChanged("ListingComputedId");
				}
			}
		}

		/// <summary>
		/// One-to-many association: child rows whose ListingId equals this listing's Id. The set
		/// stays lazily loaded until it is enumerated.
		/// </summary>
		[Association(Name = "Listing_EnhancedListing", Storage = "_EnhancedListings", ThisKey = "Id", OtherKey = "ListingId")]
		public EntitySet<EnhancedListing> EnhancedListings
		{
			get
			{
				return _EnhancedListings;
			}
			set
			{
				// Assign replaces the contents of the existing EntitySet instead of swapping in
				// the passed object, so the field keeps the same set instance.
				_EnhancedListings.Assign(value);
			}
		}

		/// <summary>
		/// Participants whose ListingId matches this Id; the setter likewise copies contents
		/// through Assign.
		/// </summary>
		[Association(Name = "Listing_Participant", Storage = "listingParticipants", ThisKey = "Id", OtherKey = "ListingId")]
		public EntitySet<Participant> ListingParticipants
		{
			get
			{
				return listingParticipants;
			}
			set
			{
				listingParticipants.Assign(value);
			}
		}

		[Association(Name = "Listing_ListingMedia", Storage = "_ListingMedias", ThisKey = "Id", OtherKey = "ListingId")]
		public EntitySet<ListingMedia> ListingMedias
		{
			get
			{
				return _ListingMedias;
			}
			set
			{
				_ListingMedias.Assign(value);
			}
		}

		[Association(Name = "Listing_ListingEvent", Storage = "_ListingEvents", ThisKey = "Id", OtherKey = "ListingId")]
		public EntitySet<ListingEvent> ListingEvents
		{
			get
			{
				return _ListingEvents;
			}
			set
			{
				_ListingEvents.Assign(value);
			}
		}

		[Association(Name = "Listing_ListingRemark", Storage = "_ListingRemarks", ThisKey = "Id", OtherKey = "ListingId")]
		public EntitySet<ListingRemark> ListingRemarks
		{
			get
			{
				return _ListingRemarks;
			}
			set
			{
				_ListingRemarks.Assign(value);
			}
		}

		/// <summary>
		/// Income rows linked through ListingId; the setter replaces the set's contents.
		/// </summary>
		[Association(Name = "Listing_Income", Storage = "incomes", ThisKey = "Id", OtherKey = "ListingId")]
		public EntitySet<Income> Incomes
		{
			get
			{
				return incomes;
			}
			set
			{
				incomes.Assign(value);
			}
		}

		[Association(Name = "Listing_ListingException", Storage = "_ListingExceptions", ThisKey = "Id", OtherKey = "ListingId")]
		public EntitySet<ListingException> ListingExceptions
		{
			get
			{
				return _ListingExceptions;
			}
			set
			{
				_ListingExceptions.Assign(value);
			}
		}

		/// <summary>
		/// One-to-one link (IsUnique) where the key sits on the other row:
		/// ListingCraiglist.ListingID points at this Id. That is why IsForeignKey is false and no
		/// key field here is updated.
		/// </summary>
		[Association(Name = "Listing_ListingCraiglist", Storage = "_ListingCraiglist", ThisKey = "Id", OtherKey = "ListingID", IsUnique = true, IsForeignKey = false)]
		public ListingCraiglist ListingCraiglist
		{
			get
			{
				return _ListingCraiglist.Entity;
			}
			set
			{
				ListingCraiglist previousValue = _ListingCraiglist.Entity;
				// The second test lets the first assignment through even when the value matches,
				// for example null on an unloaded reference. That marks the reference as assigned.
				if (((previousValue != value) || (_ListingCraiglist.HasLoadedOrAssignedValue == false)))
				{
					SendPropertyChanging();
					if ((previousValue != null))
					{
						// This side is cleared before the old record's Listing is set to null. As
						// a result, this listing no longer points at that record while its
						// back-reference is being removed.
						_ListingCraiglist.Entity = null;
						previousValue.Listing = null;
					}
					_ListingCraiglist.Entity = value;
					if ((value != null))
					{
						// Links the new record back to this listing so both ends agree.
						value.Listing = this;
					}
					SendPropertyChanged("ListingCraiglist");
				}
			}
		}

		/// <summary>
		/// Sent-listing activity rows keyed by ListingId; Assign replaces their contents.
		/// </summary>
		[Association(Name = "Listing_ContactActivitiesSentListing", Storage = "_ContactActivitiesSentListings", ThisKey = "Id", OtherKey = "ListingId")]
		public EntitySet<ContactActivitiesSentListing> ContactActivitiesSentListings
		{
			get
			{
				return _ContactActivitiesSentListings;
			}
			set
			{
				_ContactActivitiesSentListings.Assign(value);
			}
		}

		[Association(Name = "Listing_PostedToSocialNetwork", Storage = "_PostedToSocialNetworks", ThisKey = "Id", OtherKey = "ListingId")]
		public EntitySet<PostedToSocialNetwork> PostedToSocialNetworks
		{
			get
			{
				return _PostedToSocialNetworks;
			}
			set
			{
				_PostedToSocialNetworks.Assign(value);
			}
		}

		/// <summary>
		/// Many-to-one link to Member through ListingMemberId. The setter compares references only.
		/// It then swaps the held entity and raises notifications, but writes neither
		/// listingMemberId nor anything on the Member side.
		/// </summary>
		[Association(Name = "Member_Listing", Storage = "listingMember", ThisKey = "ListingMemberId", OtherKey = "Id", IsForeignKey = true)]
		public Member ListingMember
		{
			get
			{
				return listingMember.Entity;
			}
			set
			{
				Member previousValue = listingMember.Entity;
				if ((previousValue != value))
				{
					SendPropertyChanging();
					listingMember.Entity = value;
					SendPropertyChanged("ListingMember");
				}
			}
		}

		/// <summary>
		/// Same reference-only swap for the member in CoListingMemberId. The key field is not
		/// touched here.
		/// </summary>
		[Association(Name = "Member_Listing1", Storage = "coListingMember", ThisKey = "CoListingMemberId", OtherKey = "Id", IsForeignKey = true)]
		public Member CoListingMember
		{
			get
			{
				return coListingMember.Entity;
			}
			set
			{
				Member previousValue = coListingMember.Entity;
				if ((previousValue != value))
				{
					SendPropertyChanging();
					coListingMember.Entity = value;
					SendPropertyChanged("CoListingMember");
				}
			}
		}

		/// <summary>
		/// Reference-only swap for the member in SecondCoListingMemberId.
		/// </summary>
		[Association(Name = "Member_Listing2", Storage = "secondCoListingMember", ThisKey = "SecondCoListingMemberId", OtherKey = "Id", IsForeignKey = true)]
		public Member SecondCoListingMember
		{
			get
			{
				return secondCoListingMember.Entity;
			}
			set
			{
				Member previousValue = secondCoListingMember.Entity;
				if ((previousValue != value))
				{
					SendPropertyChanging();
					secondCoListingMember.Entity = value;
					SendPropertyChanged("SecondCoListingMember");
				}
			}
		}

		/// <summary>
		/// Reference-only swap for the member in SellingMemberId.
		/// </summary>
		[Association(Name = "Member_Listing3", Storage = "sellingMember", ThisKey = "SellingMemberId", OtherKey = "Id", IsForeignKey = true)]
		public Member SellingMember
		{
			get
			{
				return sellingMember.Entity;
			}
			set
			{
				Member previousValue = sellingMember.Entity;
				if ((previousValue != value))
				{
					SendPropertyChanging();
					sellingMember.Entity = value;
					SendPropertyChanged("SellingMember");
				}
			}
		}

		/// <summary>
		/// Reference-only swap for the member in CoSellingMemberId.
		/// </summary>
		[Association(Name = "Member_Listing4", Storage = "coSellingMember", ThisKey = "CoSellingMemberId", OtherKey = "Id", IsForeignKey = true)]
		public Member CoSellingMember
		{
			get
			{
				return coSellingMember.Entity;
			}
			set
			{
				Member previousValue = coSellingMember.Entity;
				if ((previousValue != value))
				{
					SendPropertyChanging();
					coSellingMember.Entity = value;
					SendPropertyChanged("CoSellingMember");
				}
			}
		}

		/// <summary>
		/// Reference-only swap for the member in RentingMemberId.
		/// </summary>
		[Association(Name = "Member_Listing5", Storage = "rentingMember", ThisKey = "RentingMemberId", OtherKey = "Id", IsForeignKey = true)]
		public Member RentingMember
		{
			get
			{
				return rentingMember.Entity;
			}
			set
			{
				Member previousValue = rentingMember.Entity;
				if ((previousValue != value))
				{
					SendPropertyChanging();
					rentingMember.Entity = value;
					SendPropertyChanged("RentingMember");
				}
			}
		}

		/// <summary>
		/// Many-to-one link to MlsSystem through MlsId. This setter keeps the reference, the MLS
		/// system's Listings collection and the mlsId key all in step.
		/// </summary>
		[Association(Name = "MlsSystem_Listing", Storage = "_MlsSystem", ThisKey = "MlsId", OtherKey = "Id", IsForeignKey = true)]
		public MlsSystem MlsSystem
		{
			get
			{
				return _MlsSystem.Entity;
			}
			set
			{
				MlsSystem previousValue = _MlsSystem.Entity;
				// The unloaded test lets the first assignment through even when previousValue
				// equals value, so the reference is recorded as assigned.
				if (((previousValue != value) 
							|| (_MlsSystem.HasLoadedOrAssignedValue == false)))
				{
					SendPropertyChanging();
					if ((previousValue != null))
					{
						// Example: moving from system Id 3 to Id 7. The reference is cleared and
						// this listing is removed from system 3's Listings. It is then set to
						// system 7, added to its Listings, and mlsId becomes 7.
						_MlsSystem.Entity = null;
						previousValue.Listings.Remove(this);
					}
					_MlsSystem.Entity = value;
					if ((value != null))
					{
						value.Listings.Add(this);
						// The backing field is written directly because the MlsId setter would now
						// throw, as the reference is already assigned. No MlsId notification is
						// raised for this key change.
						mlsId = value.Id;
					}
					else
					{
						// Clearing the association also clears the key to null.
						mlsId = default(Nullable<int>);
					}
					SendPropertyChanged("MlsSystem");
				}
			}
		}

		/// <summary>
		/// Same synchronized pattern for the entry office. The listing moves between
		/// Office.EntryOfficeListings collections, and entryOfficeId is copied from the office or
		/// reset to null.
		/// </summary>
		[Association(Name = "Office_Listing", Storage = "entryOffice", ThisKey = "EntryOfficeId", OtherKey = "Id", IsForeignKey = true)]
		public Office EntryOffice
		{
			get
			{
				return entryOffice.Entity;
			}
			set
			{
				Office previousValue = entryOffice.Entity;
				if (((previousValue != value) 
							|| (entryOffice.HasLoadedOrAssignedValue == false)))
				{
					SendPropertyChanging();
					if ((previousValue != null))
					{
						entryOffice.Entity = null;
						previousValue.EntryOfficeListings.Remove(this);
					}
					entryOffice.Entity = value;
					if ((value != null))
					{
						value.EntryOfficeListings.Add(this);
						entryOfficeId = value.Id;
					}
					else
					{
						entryOfficeId = default(Nullable<int>);
					}
					SendPropertyChanged("EntryOffice");
				}
			}
		}

		/// <summary>
		/// Listing office link. It maintains Office.OfficeListings and copies the office Id into
		/// listingOfficeId, or null when cleared.
		/// </summary>
		[Association(Name = "Office_Listing1", Storage = "office", ThisKey = "ListingOfficeId", OtherKey = "Id", IsForeignKey = true)]
		public Office Office
		{
			get
			{
				return office.Entity;
			}
			set
			{
				Office previousValue = office.Entity;
				if (((previousValue != value) 
							|| (office.HasLoadedOrAssignedValue == false)))
				{
					SendPropertyChanging();
					if ((previousValue != null))
					{
						office.Entity = null;
						previousValue.OfficeListings.Remove(this);
					}
					office.Entity = value;
					if ((value != null))
					{
						value.OfficeListings.Add(this);
						listingOfficeId = value.Id;
					}
					else
					{
						listingOfficeId = default(Nullable<int>);
					}
					SendPropertyChanged("Office");
				}
			}
		}

		/// <summary>
		/// Other office link. It maintains Office.OtherOfficeListings and keeps otherOfficeId in
		/// step with the assigned office.
		/// </summary>
		[Association(Name = "Office_Listing2", Storage = "otherOffice", ThisKey = "OtherOfficeId", OtherKey = "Id", IsForeignKey = true)]
		public Office OtherOffice
		{
			get
			{
				return otherOffice.Entity;
			}
			set
			{
				Office previousValue = otherOffice.Entity;
				if (((previousValue != value) 
							|| (otherOffice.HasLoadedOrAssignedValue == false)))
				{
					SendPropertyChanging();
					if ((previousValue != null))
					{
						otherOffice.Entity = null;
						previousValue.OtherOfficeListings.Remove(this);
					}
					otherOffice.Entity = value;
					if ((value != null))
					{
						value.OtherOfficeListings.Add(this);
						otherOfficeId = value.Id;
					}
					else
					{
						otherOfficeId = default(Nullable<int>);
					}
					SendPropertyChanged("OtherOffice");
				}
			}
		}

		/// <summary>
		/// Selling office link. It maintains Office.SellingOfficeListings and keeps sellingOfficeId
		/// in step.
		/// </summary>
		[Association(Name = "Office_Listing3", Storage = "sellingOffice", ThisKey = "SellingOfficeId", OtherKey = "Id", IsForeignKey = true)]
		public Office SellingOffice
		{
			get
			{
				return sellingOffice.Entity;
			}
			set
			{
				Office previousValue = sellingOffice.Entity;
				if (((previousValue != value) 
							|| (sellingOffice.HasLoadedOrAssignedValue == false)))
				{
					SendPropertyChanging();
					if ((previousValue != null))
					{
						sellingOffice.Entity = null;
						previousValue.SellingOfficeListings.Remove(this);
					}
					sellingOffice.Entity = value;
					if ((value != null))
					{
						value.SellingOfficeListings.Add(this);
						sellingOfficeId = value.Id;
					}
					else
					{
						sellingOfficeId = default(Nullable<int>);
					}
					SendPropertyChanged("SellingOffice");
				}
			}
		}

		/// <summary>
		/// Many-to-one link through PropertyId. Like the member links, the setter only swaps the
		/// held reference and raises notifications; the key field and the Property side are left as
		/// they are.
		/// </summary>
		[Association(Name = "Property_Listing", Storage = "property", ThisKey = "PropertyId", OtherKey = "Id", IsForeignKey = true)]
		public Property Property
		{
			get
			{
				return property.Entity;
			}
			set
			{
				Property previousValue = property.Entity;
				if ((previousValue != value))
				{
					SendPropertyChanging();
					property.Entity = value;
					SendPropertyChanged("Property");
				}
			}
		}

		/// <summary>
		/// Remark is joined through ShowingAccessShowingInstructionsId, not through a key named
		/// after Remark. The setter swaps only the reference.
		/// </summary>
		[Association(Name = "Remark_Listing", Storage = "_Remark", ThisKey = "ShowingAccessShowingInstructionsId", OtherKey = "Id", IsForeignKey = true)]
		public Remark Remark
		{
			get
			{
				return _Remark.Entity;
			}
			set
			{
				Remark previousValue = _Remark.Entity;
				if ((previousValue != value))
				{
					SendPropertyChanging();
					_Remark.Entity = value;
					SendPropertyChanged("Remark");
				}
			}
		}

		/// <summary>
		/// Link through ContractInformationId. The setter swaps only the reference, with the same
		/// changing/changed notifications as the other reference-only links.
		/// </summary>
		[Association(Name = "ContractInformation_Listing", Storage = "contractInformation", ThisKey = "ContractInformationId", OtherKey = "Id", IsForeignKey = true)]
		public ContractInformation ContractInformation
		{
			get
			{
				return contractInformation.Entity;
			}
			set
			{
				ContractInformation previousValue = contractInformation.Entity;
				if ((previousValue != value))
				{
					SendPropertyChanging();
					contractInformation.Entity = value;
					SendPropertyChanged("ContractInformation");
				}
			}
		}
	}
}
