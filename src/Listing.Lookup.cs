/*
 * Holds the static lookup, delete and notification queries of the partial Listing entity. Delete
 * loads one listing and queues removal of its dependent rows, children before the rows they hang
 * from, then logs the action, submits all changes at once and refreshes the storage file. The
 * lookups either open their own Factory context or go through static Factory helpers that take
 * Criteria lists or ids. The notification methods build a base query with IQueryableListing, may
 * reorder it with AddListingOrder, filter it against the contact notification's LastSent time and
 * return at most pageSize listings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Linq.Expressions;
using ralmeVio.Data.DataContext;
using ralmeVio.DataCore;
using ralmeVio.Log;
using ralmeVio.Log.DAO;

namespace ralmeVio.Data.Entities
{
	public partial class Listing : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		[Obsolete]
		public static void Delete(int listingId)
		{
			// The listing comes from GetByListingId, so it is loaded through
			// Factory.GetEntityOrNew.
			var listing = GetByListingId(listingId);

			// The one-to-one parts of the listing are queued for removal before any collection or
			// the listing row itself.
			Remove<Approval>(listing.Approval);
			Remove<Business>(listing.Business);
			Remove<ContractInformation>(listing.ContractInformation);
			Remove<MortgageInformation>(listing.MortgageInformation);
			Remove<Remark>(listing.Remark);
                        Remove<ListingCraiglist>(listing.ListingCraiglist);

            if (listing.Taxes != null)
			{
                var taxes = listing.Taxes;
                // The Taxes reference is cleared on the listing before the row is removed, so the
                // listing no longer points at it when changes are submitted.
                listing.Taxes = null;
				Remove<Taxes>(taxes);
			}

			if (listing.Incomes.Count > 0)
			{
				foreach (var income in listing.Incomes)
				{
					Remove<Income>(income);
				}
			}

			if (listing.EnhancedListings.Count > 0)
			{
				foreach (var enhancedListing in listing.EnhancedListings)
				{
					Remove<EnhancedListing>(enhancedListing);
				}
			}

			if (listing.ListingEvents.Count > 0)
			{
				foreach (var listingEvent in listing.ListingEvents)
				{
					// The Event is read before its ListingEvent link row is removed, because that
					// link row is how it is reached. The media and remark loops below use the same
					// link-then-target order.
					Event e = listingEvent.Event;
					Remove<ListingEvent>(listingEvent);
					Remove<Event>(e);
				}
			}

			if (listing.ListingMedias.Count > 0)
			{
				foreach (var listingMedia in listing.ListingMedias)
				{
					Media media = listingMedia.Media;
					Remove<ListingMedia>(listingMedia);
					Remove<Media>(media);
				}
			}

			if (listing.ListingParticipants.Count > 0)
			{
				foreach (var listingParticipant in listing.ListingParticipants)
				{
					// Participants are removed as Participant entities straight from the
					// collection, with no separate link row.
					Remove<Participant>(listingParticipant);
				}
			}

			if (listing.ListingRemarks.Count > 0)
			{
				foreach (var listingRemark in listing.ListingRemarks)
				{
					Remark remark = listingRemark.Remark;
					Remove<ListingRemark>(listingRemark);
					Remove<Remark>(remark);
				}
			}

			// Saved-listing rows are found by listing id through ContactSavedListings rather than
			// through a navigation property.
			foreach (var contactivityListingFavorite in ContactSavedListings.GetContactSavedListingsForListing(listing.Id))
			{
				Remove<ContactSavedListings>(contactivityListingFavorite);
			}

			if (listing.Property != null)
			{
				var property = listing.Property;

				Remove<Address>(property.Address);
				Remove<AreaTotal>(property.AreaTotal);
				Remove<Lot>(property.Lot);

				if (property.Owner != null)
				{
					//set the temp owner None
					var owner = property.Owner;
					// The owner is detached from the property first. Each email, address and phone
					// is then removed as its link row followed by the target row.
					property.Owner = null;

					foreach (var personEmail in owner.PersonEmails)
					{
						Email email = personEmail.Email;
						Remove<PersonEmail>(personEmail);
						Remove<Email>(email);
					}

					foreach (var personAddress in owner.PersonAddresses)
					{
						Address address = (Address)personAddress.Address;
						Remove<PersonAddress>(personAddress);
						Remove<Address>(address);
					}

					foreach (var personPhone in owner.PersonPhones)
					{
						Phone phone = personPhone.Phone;
						Remove<PersonPhone>(personPhone);
						Remove<Phone>(phone);
					}

					Remove<Media>(owner.Media);

					// The Person is captured before the ContactablePerson that refers to it is
					// removed.
					var person = owner.Person;
					Remove<ContactablePerson>(owner);
					Remove<Person>(person);
				}

				if (property.Occupant != null)
				{
					//set the temp occupant None
					var occupant = property.Occupant;
					// The occupant is handled the same way as the owner: detach, remove contact
					// rows link-first, then its media, the contactable person and the person.
					property.Occupant = null;

					foreach (var personEmail in occupant.PersonEmails)
					{
						Email email = personEmail.Email;
						Remove<PersonEmail>(personEmail);
						Remove<Email>(email);
					}

					foreach (var personAddress in occupant.PersonAddresses)
					{
						Address address = (Address)personAddress.Address;
						Remove<PersonAddress>(personAddress);
						Remove<Address>(address);
					}

					foreach (var personPhone in occupant.PersonPhones)
					{
						Phone phone = personPhone.Phone;
						Remove<PersonPhone>(personPhone);
						Remove<Phone>(phone);
					}

					Remove<Media>(occupant.Media);

					var person = occupant.Person;
					Remove<ContactablePerson>(occupant);
					Remove<Person>(person);
				}

				if (property.Building != null)
				{
					var building = property.Building;

					//set the temp building None
					property.Building = null;

					// The building is detached from the property, and its one-to-one parts are
					// removed before its floors and rooms.
					Remove<SpaceDetail>(building.SpaceDetail);
					Remove<WallMaterial>(building.WallMaterial);
					Remove<Utility>(building.Utility);

					if (building.Floors.Count > 0)
					{
						foreach (var floor in building.Floors)
						{
							Remove<Floor>(floor);
						}
					}

					if (building.Rooms.Count > 0)
					{
						foreach (var room in building.Rooms)
						{
							// Each room's PlanarDimension is removed before the room row.
							Remove<PlanarDimension>(room.PlanarDimension);
							Remove<Room>(room);
						}
					}

					Remove<Building>(building);
				}
			}

            Remove<Listing>(listing);
            Remove<Property>(listing.Property);
			// The action log entry is added, committed and saved before Factory.SubmitChanges,
			// which sends every queued removal in one submission. RefreshStorageFile runs only
			// after that.
			listing.AddActionLog("Listing Deleted", listing.Id, null, ActionType.SYSTEM);
			listing.CommitActionLog("Listing Deleted");
			listing.SaveLog();
			Factory.SubmitChanges();
			RefreshStorageFile();
		}

    /// <summary>
    /// Returns every listing with this exact name whose DuplicateOfficeId equals the given office.
    /// </summary>
    public static List<Listing> GetDuplicateByListingName(string listingName,int OfficeId)
    {
			var factory = new Factory();
			var results = factory.FactoryContext.Listings.Where(l => l.ListingName == listingName && l.DuplicateOfficeId == OfficeId).ToList();
			return results;
		}
	/// <summary>
	/// Matches only listings with no DuplicateOfficeId, so a listing that has an office id is left
	/// out.
	/// </summary>
	public static List<Listing> GetDuplicateByListingName(string listingName)
    {
			var factory = new Factory();
			var results = factory.FactoryContext.Listings.Where(l => l.ListingName == listingName && l.DuplicateOfficeId == null).ToList();
			return results;
		}
    public static Listing GetByListingName(string listingName, int mlsId)
        {
			// Both criteria use Operand.Equal, so a row must match the name and the MLS id.
			// Returns the first match or null.
			return Factory.GetEntities<Listing>(new List<Criteria>
			                            	{
			                            		new Criteria
			                            			{
			                            				ObjectKey = new CriteriaStruct {QSValue = "ListingName", DBObject = "ListingName"},
			                            				Operand = Operand.Equal,
			                            				Value = listingName
			                            			},
												new Criteria
			                            			{
			                            				ObjectKey = new CriteriaStruct {QSValue = "MlsId", DBObject = "MlsId"},
			                            				Operand = Operand.Equal,
			                            				Value = mlsId
			                            			}

			                            	}).FirstOrDefault();
		}

		public static Listing GetByListingId(int listingId)
		{
			return Factory.GetEntityOrNew<Listing, int>(listingId);
		}

		public static string FindListingName(int listingId)
		{
            var factory = new Factory();

            // Only the name column is projected. FirstOrDefault gives null when no listing has
            // this id.
            var queryable = factory.FactoryContext.Listings.Where(l => l.Id == listingId).Select(l =>  l.ListingName);

            return queryable.FirstOrDefault();
		}

		/// <summary>
		/// Calls the same Factory method as GetByListingIdNotForPersistence below.
		/// </summary>
		public static Listing GetByListingIdNoPersistence(int listingId)
		{
			return Factory.GetEntityOrNewNotForPersistence<Listing, int>(listingId);
		}

		public static Listing GetByListingIdNotForPersistence(int listingId)
		{
			return Factory.GetEntityOrNewNotForPersistence<Listing, int>(listingId);
		}

		/// <summary>
		/// Returns anonymous rows with ListingName and ListingID. The name is the WebId of the
		/// first enhanced listing for siteId and falls back to the listing's own name when that
		/// WebId is null.
		/// </summary>
		public static IList GetListingIds(string defaultExpression, int siteId, bool agentListingsFirst = false, string canEditCondition = null, int? parentSiteId = null)
		{
			var factory = new Factory();
			var results = IQueryableListing((List<Criteria>)null, defaultExpression, null, siteId, parentSiteId);

            // The agent-first ordering applies only when the flag is set and canEditCondition is
            // non-empty. That branch keeps the order from AddListingOrder, while the other branch
            // sorts by name.
            if (agentListingsFirst && (!string.IsNullOrEmpty(canEditCondition)))
            {
                results = results.AddListingOrder(canEditCondition, false, siteId);
                return results.Select(l => new
                {
                    ListingName = l.EnhancedListings.Where(eh => eh.SiteId == siteId).FirstOrDefault().WebId ?? l.ListingName,
                    ListingID = l.Id
                }).ToList();
            }

            return results.Select(l => new
            {
				ListingName = l.EnhancedListings.Where(eh => eh.SiteId == siteId).FirstOrDefault().WebId ?? l.ListingName,
                ListingID = l.Id
            }).OrderBy(l=>l.ListingName).ToList();
		}
		
		/// <summary>
		/// Overloads chain downward: this one passes a null order list, and the next one passes a
		/// null expression string.
		/// </summary>
		public static CustomDataSource List(List<Criteria> searchCriteria,
		                            int currentPage, int pageSize, int siteId)
		{
			return List(searchCriteria, (List<OrderByStruct>)null, currentPage, pageSize, siteId);
		}

		public static void GetListings()
        {
            Factory factory = new Factory();
            var joinedListing = factory.FactoryContext.Listings.Join(factory.FactoryContext.ListingMedias, l => l, lm => lm.Listing,
                                                                     (l, lm) => new {l, lm});

            var joinedMedia = joinedListing.Join(factory.FactoryContext.Medias, hl => hl.lm.Media, m => m, (hl, m) => new
                                                                                                                          {
                                                                                                                              hl.l.ListingName,
                                                                                                                              hl.l.Property.Address.City,
                                                                                                                              m.MediaDescription,
                                                                                                                              m.MediaUrl
                                                                                                                          }).ToList();

        }

        public static CustomDataSource List(List<Criteria> searchCriteria, List<OrderByStruct> orderBy,
                                            int currentPage, int pageSize, int siteId)
        {
            return List(searchCriteria, (string)null, orderBy, currentPage, pageSize, siteId);
        }

		/// <summary>
        /// This method will return a list of listings which need to be notified
        /// </summary>
        public static List<Listing> ListForNotification(ContactNotification cn, string defaultExpression,
                                                        List<OrderByStruct> orderBy, int pageSize, int siteId, string firstWebsiteListingsExpression, bool getUpdatedListingsForNotifications)
        {
			var factory = new Factory();
			// The base query comes from the IQueryableListing overload that takes this factory,
			// the default expression and the orderBy list.
			var results = IQueryableListing(factory, null, defaultExpression, orderBy, siteId);

				if (!string.IsNullOrEmpty(firstWebsiteListingsExpression))
                    results = results.AddListingOrder(firstWebsiteListingsExpression,false, siteId);

            // By default a listing qualifies only if its list date is later than cn.LastSent.
            var resultsnotification = results.Where(l => l.ListingDatesListDateTime.Value > cn.LastSent);

            if (getUpdatedListingsForNotifications)
                resultsnotification = results.Where(l => l.ListingDatesListDateTime.Value > cn.LastSent || (l.LastModified.HasValue && l.LastModified.Value > cn.LastSent));
            
            //check last updated
            if (!cn.LastSent.HasValue)
            {
                // When LastSent has no value, both filters are discarded and the whole ordered
                // query is used. For example, a first notification returns the first pageSize
                // listings.
                resultsnotification = results.Select(l => l);
            }
            
            // Take is applied after filtering and ordering, so pageSize caps the number of
            // listings returned.
            return resultsnotification.Take(pageSize).ToList();
        }

        /// <summary>
        /// This method will return a list of listings which need to be notified
        /// </summary>
        public static List<Listing> ListPriceReductionForNotification(ContactNotification cn, string defaultExpression,
                                                        List<OrderByStruct> orderBy, int pageSize, int siteId, string firstWebsiteListingsExpression)
        {
			var factory = new Factory();
			var results = IQueryableListing(factory, null, defaultExpression, orderBy, siteId);

                if (!string.IsNullOrEmpty(firstWebsiteListingsExpression))
                    results = results.AddListingOrder(firstWebsiteListingsExpression, false, siteId);

            //check last update
            if (!cn.LastSent.HasValue)
            {
                // On a first notification, any listing whose current list price is below its
                // recorded old list price qualifies.
                results = from l in results
                          where l.ListingPricingOldListPrice.HasValue &&
                          l.ListingPricingListPrice < l.ListingPricingOldListPrice
                          select l;
            }
            else
                results = from l in results
                          where l.ListingPricingOldListPrice.HasValue &&
                             ((l.PriceChangedDate.Value > cn.LastSent) ||
                             (l.LastModified.HasValue && (l.LastModified.Value > cn.LastSent))) &&
                          l.ListingPricingListPrice < l.ListingPricingOldListPrice
                          select l;
            
            // At most pageSize price-reduced listings are returned, in the query's order.
            return results.Take(pageSize).ToList();
        }
	}
}
