/*
 * This partial Listing class connects a listing to its related records and turns its data into XML
 * for an outbound listing feed. The association properties read and write related entities through
 * the backing references named by each Association attribute's Storage. Every setter raises
 * PropertyChanging before it changes the value and PropertyChanged after. Paired attach and detach
 * helpers point child entities at this listing or clear that link. The private static Trulia
 * helpers each walk part of the listing's object graph and return XElements or mapped strings.
 * Several of them catch every exception and return whatever they had built when it was thrown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using ralmeVio.Log.DAO;
using ralmeVio.DataCore;
using System.Xml.Linq;
using System.Configuration;

namespace ralmeVio.Data.Entities
{
    public partial class Listing
        : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {
        #region Association Entities

        /// <summary>
        /// Read-through association to the Taxes row, whose Id matches this listing's TaxId. The
        /// setter raises its events only when the reference actually changes, so assigning the same
        /// instance again sends no notifications.
        /// </summary>
        [Association(Name = "Taxes_Listing", Storage = "taxes", ThisKey = "TaxId", OtherKey = "Id", IsForeignKey = true)]
        public Taxes Taxes
        {
            get => taxes.Entity;
            set
            {
                // Unlike the MortgageInformation setter, this one replaces only the reference. It
                // does not update the key field or the other entity's collection.
                if (taxes.Entity != value)
                {
                    this.SendPropertyChanging();
                    taxes.Entity = value;
                    this.SendPropertyChanged("Taxes");
                }
            }
        }

        /// <summary>
        /// Association to the Approval row through ApprovalId. The setter follows the same pattern
        /// as Taxes: it compares references, replaces only the reference, and raises no events when
        /// nothing changes.
        /// </summary>
        [Association(Name = "Approval_Listing", Storage = "approval", ThisKey = "ApprovalId", OtherKey = "Id", IsForeignKey = true)]
        public Approval Approval
        {
            get => approval.Entity;
            set
            {
                if (approval.Entity != value)
                {
                    this.SendPropertyChanging();
                    approval.Entity = value;
                    this.SendPropertyChanged("Approval");
                }
            }
        }
        /// <summary>
        /// Association to MortgageInformation through MortgageInformationId. This is the only
        /// setter here that also keeps the inverse Listings collection and the nullable key field
        /// in line with the reference.
        /// </summary>
        [Association(Name = "MortgageInformation_Listing", Storage = "mortgageInformation", ThisKey = "MortgageInformationId", OtherKey = "Id", IsForeignKey = true)]
        public MortgageInformation MortgageInformation
        {
            get => mortgageInformation.Entity;
            set
            {
                MortgageInformation previousValue = this.mortgageInformation.Entity;
                // The update also runs when the reference has never been loaded or assigned, even
                // if the old and new values compare equal. This way the first assignment,
                // including an assignment of null, always passes through the event and key
                // bookkeeping below.
                if (((previousValue != value)
                                || (this.mortgageInformation.HasLoadedOrAssignedValue == false)))
                {
                    this.SendPropertyChanging();
                    // The old parent loses this listing from its Listings collection only when
                    // there was an old parent. The reference is cleared before that removal runs.
                    if ((previousValue != null))
                    {
                        this.mortgageInformation.Entity = null;
                        previousValue.Listings.Remove(this);
                    }
                    // The new reference is stored first. Then the new parent's Listings collection
                    // gains this listing and the key field is copied from the parent's Id, so the
                    // reference, the collection and the key agree afterwards.
                    this.mortgageInformation.Entity = value;
                    if ((value != null))
                    {
                        value.Listings.Add(this);
                        this.mortgageInformationId = value.Id;
                    }
                    else
                    {
                        // Assigning null clears the foreign key to null and does not leave the old
                        // Id in place. For example, moving from a parent with Id 7 to null leaves
                        // mortgageInformationId empty and removes this listing from that parent's
                        // Listings.
                        this.mortgageInformationId = default(Nullable<int>);
                    }
                    this.SendPropertyChanged("MortgageInformation");
                }
            }
        }
        /// <summary>
        /// Association to Business through BusinessId. The setter only swaps the reference and
        /// raises the change events when the new value differs from the current one.
        /// </summary>
        [Association(Name = "Business_Listing", Storage = "business", ThisKey = "BusinessId", OtherKey = "Id", IsForeignKey = true)]
        public Business Business
        {
            get => business.Entity;
            set
            {
                if (business.Entity != value)
                {
                    this.SendPropertyChanging();
                    business.Entity = value;
                    this.SendPropertyChanged("Business");
                }
            }
        }
        /// <summary>
        /// Association to ListingComputed through ListingComputedId. It uses the same compare,
        /// notify and replace pattern as the Taxes setter and does not touch any key field.
        /// </summary>
        [Association(Name = "ListingComputed_Listing", Storage = "listingComputed", ThisKey = "ListingComputedId", OtherKey = "Id", IsForeignKey = true)]
        public ListingComputed ListingComputed
        {
            get => listingComputed.Entity;
            set
            {
                if (listingComputed.Entity != value)
                {
                    this.SendPropertyChanging();
                    listingComputed.Entity = value;
                    this.SendPropertyChanged("ListingComputed");
                }
            }
        }
        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Observers subscribe to these two events. Every setter above raises PropertyChanging just
        /// before it mutates a value and PropertyChanged just after, so the pair always brackets
        /// one change.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises PropertyChanging with the shared emptyChangingEventArgs instance and no property
        /// name. Subscribers learn that something is about to change but not what. Nothing happens
        /// when no handler is attached.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Raises PropertyChanged with the given property name; callers in this file pass the
        /// association property's own name. A new args object is created for each call, and nothing
        /// happens when there are no subscribers.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region 1:M Attachable classes

        /// <summary>
        /// Each attach and detach pair below works in the same way for one child type. It announces
        /// a pending change on this listing, then sets the child's Listing back-reference to this
        /// instance or clears it to null.
        /// </summary>
        private void attach_EnhancedListings(EnhancedListing entity)
        {
            this.SendPropertyChanging();
            entity.Listing = this;
        }
        private void detach_EnhancedListings(EnhancedListing entity)
        {
            this.SendPropertyChanging();
            entity.Listing = null;
        }
        private void attachlistingParticipants(Participant entity)
        {
            this.SendPropertyChanging();
            entity.Listing = this;
        }
        private void detachlistingParticipants(Participant entity)
        {
            this.SendPropertyChanging();
            entity.Listing = null;
        }
        private void attach_ListingMedias(ListingMedia entity)
        {
            this.SendPropertyChanging();
            entity.Listing = this;
        }
        private void detach_ListingMedias(ListingMedia entity)
        {
            this.SendPropertyChanging();
            entity.Listing = null;
        }
        private void attach_ListingEvents(ListingEvent entity)
        {
            this.SendPropertyChanging();
            entity.Listing = this;
        }
        private void detach_ListingEvents(ListingEvent entity)
        {
            this.SendPropertyChanging();
            entity.Listing = null;
        }
        private void attach_ListingRemarks(ListingRemark entity)
        {
            this.SendPropertyChanging();
            entity.Listing = this;
        }
        private void detach_ListingRemarks(ListingRemark entity)
        {
            this.SendPropertyChanging();
            entity.Listing = null;
        }
        private void attachincomes(Income entity)
        {
            this.SendPropertyChanging();
            entity.Listing = this;
        }
        private void detachincomes(Income entity)
        {
            this.SendPropertyChanging();
            entity.Listing = null;
        }
        private void attach_ListingExceptions(ListingException entity)
        {
            this.SendPropertyChanging();
            entity.Listing = this;
        }
        private void detach_ListingExceptions(ListingException entity)
        {
            this.SendPropertyChanging();
            entity.Listing = null;
        }

        /// <summary>
        /// These helpers do the same work for sent-listing contact activities and social network
        /// posts: they raise PropertyChanging here first, then set or clear the child's Listing.
        /// </summary>
        private void attach_ContactActivitiesSentListings(ContactActivitiesSentListing entity)
        {
            this.SendPropertyChanging();
            entity.Listing = this;
        }
        private void detach_ContactActivitiesSentListings(ContactActivitiesSentListing entity)
        {
            this.SendPropertyChanging();
            entity.Listing = null;
        }
        private void attach_PostedToSocialNetworks(PostedToSocialNetwork entity)
        {
            this.SendPropertyChanging();
            entity.Listing = this;
        }
        private void detach_PostedToSocialNetworks(PostedToSocialNetwork entity)
        {
            this.SendPropertyChanging();
            entity.Listing = null;
        }

        #endregion

        #region Trulia

        /// <summary>
        /// Override the default XML serialization for the Listing to be compatible
        /// with the Trulia Feed.
        /// </summary>
        /// <param name="l">this (the current listing instance)</param>
        /// <returns>XML - properly formatted for the Trulia</returns>
        private static List<XElement> TruliaOffice(Listing l)
        {
            // The office elements are collected in feed order: id, name and MLS code first, then
            // the optional phone, email and address.
            List<XElement> xmlOffice = new List<XElement>();
            // Any exception ends the building early and returns the elements added so far. For
            // instance, when l.Office is null the first Add throws, and the caller receives an
            // empty list.
            try
            {
                xmlOffice.Add(
                    new XElement("office-id", l.Office.Id)
                );
                xmlOffice.Add(
                    new XElement("office-name", l.Office.OfficeCorporateName)
                );
                xmlOffice.Add(
                    new XElement("office-mls-code", l.Office.BranchMLSCode)
                );

                // Only the first phone and the first email in collection order are used. When a
                // collection is empty, its element is left out entirely and is not written empty.
                OfficePhones phone = l.Office.OfficePhones.FirstOrDefault();
                if (phone != null)
                {
                    xmlOffice.Add(
                        new XElement("office-phone", phone.Phone.LocalNumber)
                    );
                }
                OfficeEmails email = l.Office.OfficeEmails.FirstOrDefault();
                if (email != null)
                {
                    xmlOffice.Add(
                        new XElement("office-email", email.Email.EmailAddres)
                    );
                }
                // The nested address block is written only when a display address exists. Its four
                // children are always present inside that block, even when their values are null.
                if (l.Office.DisplayAddress != null)
                {
                    xmlOffice.Add(
                        new XElement(
                            "office-address",
                            new XElement("office-street-address", l.Office.DisplayAddress.StreetName),
                            new XElement("office-city-name", l.Office.DisplayAddress.City),
                            new XElement("office-state-code", l.Office.DisplayAddress.StateOrProvince),
                            new XElement("office-zip-code", l.Office.DisplayAddress.Zip)
                        )
                    );
                }
            }
            catch (Exception)
            {
                // Consume
            }

            return xmlOffice;
        }

        /// <summary>
        /// Override the default XML serialization for the Listing's open house to be compatible
        /// with the Trulia Feed
        /// </summary>
        /// <param name="l">this (the current listing instance)</param>
        /// <returns></returns>
        private static XElement TruliaOpenHouse(Listing l)
        {
            // Only the first listing event whose Event type is OpenHouse is examined. If that one
            // has no start date or has already started, the result is null even when a later open
            // house exists.
            Data.Entities.Event openHouse = l.ListingEvents.Select(le => le.Event).Where(e => e.Type.Equals(EventType.OpenHouse)).FirstOrDefault();
            if (openHouse != null)
            {
                if (openHouse.StartDate.HasValue)
                {
                    // The comparison is against the local current time, including the time of day.
                    // An open house that started earlier today therefore no longer qualifies and
                    // yields null.
                    if (openHouse.StartDate.Value >= DateTime.Now)
                    {
                        // The date is written as four-digit year, month and day separated by
                        // hyphens, with no time part, and the event description fills the details
                        // element.
                        return new XElement("open-home",
                                new XElement("date", openHouse.StartDate.Value.ToString("yyyy-MM-dd")),
                                new XElement("details", openHouse.Description)
                            );
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Override the default XML serialization for the Listing's schools to be compatible
        /// with the Trulia Feed.
        /// </summary>
        /// <param name="l">this (the current listing instance)</param>
        /// <returns></returns>
        private static XElement TruliaSchools(Listing l)
        {
            // A school-district element is always returned. It has no children when the property
            // has no community or the community lists no schools. This method expects l.Property
            // to be set.
            XElement xmlSchools = new XElement("school-district");

            if (l.Property.Community != null)
            {
                var schools = l.Property.Community.CommunitySchools;
                // For each of the four categories, only the first matching community school is
                // taken. The children are added in the fixed order elementary, high, juniorhigh
                // and district-name, and any category without a match is left out.
                CommunitySchool primarySchool = schools.FirstOrDefault(s => s.SchoolCategory == SchoolCategory.ElementarySchool);
                CommunitySchool highSchool = schools.FirstOrDefault(s => s.SchoolCategory == SchoolCategory.HighSchool);
                CommunitySchool juniorHighSchool = schools.FirstOrDefault(s => s.SchoolCategory == SchoolCategory.JuniorHigh);
                CommunitySchool schoolDistrict = schools.FirstOrDefault(s => s.SchoolCategory == SchoolCategory.SchoolDistrict);

                if (primarySchool != null) { xmlSchools.Add(new XElement("elementary", primarySchool.SchoolName)); }
                if (highSchool != null) { xmlSchools.Add(new XElement("high", highSchool.SchoolName)); }
                if (juniorHighSchool != null) { xmlSchools.Add(new XElement("juniorhigh", juniorHighSchool.SchoolName)); }
                if (schoolDistrict != null) { xmlSchools.Add(new XElement("district-name", schoolDistrict.SchoolName)); }
            }

            return xmlSchools;
        }

        /// <summary>
        /// Override the default XML serialization for the Listing's heating type to be compatible
        /// with the Trulia Feed
        /// </summary>
        /// <param name="heatingType"></param>
        /// <returns></returns>
        private static string TruliaHeatingType(string heatingType)
        {
            // The match is exact and case-sensitive. Only the two Electric Air Filter spellings
            // produce "electric".
            switch (heatingType)
            {

                case "Electric Air Filter":
                case "ElectricAirFilter":
                    return "electric";
                case "HotWater":
                case "Hot Water":
                case "ForcedAir":
                case "Forced Air":
                case "HeatPump":
                case "Heat Pump":
                case "Radiator":
                case "Unknown":
                case "NotIncluded":
                case "No":
                case "Other":
                case "None":
                case "Steam":
                case "Partial":
                case "Included":
                // Every listed value and any unlisted or null input falls through to "other". For
                // example, "Heat Pump" and "heat pump" both give "other".
                default:
                    return "other";
            }
        }

        /// <summary>
        /// Override the default XML serialization for the Listing's status to be compatible
        /// with the Trulia Feed
        /// </summary>
        /// <param name="l"></param>
        /// <returns></returns>
        private static string TruliaStatus(Listing l)
        {
            // "for sale" is the fallback. It is returned when Property or its PropertyType is
            // null, and for any status not handled below. For example, a Withdrawn listing without
            // a Property still yields "for sale".
            string status = "for sale";
            if (l.Property != null)
            {
                if (l.Property.PropertyType != null)
                {
                    // The result depends on both status and property type. Active gives "for
                    // rent" only for ForRent, otherwise "for sale". Sold and Closed give "rented"
                    // only for ForRent, otherwise "sold". Withdrawn, Expired and Pending ignore
                    // the type.
                    if (l.Status == ListingStatus.Active)
                    {
                        if (l.Property.PropertyType.Name == "ForSale")
                        {
                            status = "for sale";
                        }
                        else if (l.Property.PropertyType.Name == "ForRent")
                        {
                            status = "for rent";
                        }
                        else
                        {
                            status = "for sale";
                        }
                    }
                    else if (l.Status == ListingStatus.Sold || l.Status == ListingStatus.Closed)
                    {
                        if (l.Property.PropertyType.Name == "ForSale")
                        {
                            status = "sold";
                        }
                        else if (l.Property.PropertyType.Name == "ForRent")
                        {
                            status = "rented";
                        }
                        else
                        {
                            status = "sold";
                        }
                    }
                    else if (l.Status == ListingStatus.Withdrawn)
                    {
                        status = "withdrawn";
                    }
                    else if (l.Status == ListingStatus.Expired)
                    {
                        status = "off market";
                    }
                    else if (l.Status == ListingStatus.Pending)
                    {
                        status = "pending";
                    }
                }
            }
            return status;
        }

        /// <summary>
        /// Override the default XML serialization for the Listing's type to be compatible
        /// with the Trulia Feed.
        /// </summary>
        /// <param name="l"></param>
        /// <returns></returns>
        private static string TruliaType(Listing l)
        {
            // The fallback "new home" applies when Property or PropertyType is missing, and for
            // every type name except the exact, case-sensitive "ForRent", which gives "rental".
            string type = "new home";
            if (l.Property != null)
            {
                if (l.Property.PropertyType != null)
                {
                    if (l.Property.PropertyType.Name == "ForSale")
                    {
                        type = "new home";
                    }
                    else if (l.Property.PropertyType.Name == "ForRent")
                    {
                        type = "rental";
                    }
                    else
                    {
                        type = "new home";
                    }
                }
            }
            return type;
        }

        /// <summary>
        /// Override the default XML serialization for the Listing's property type to be compatible
        /// with the Trulia Feed.
        /// </summary>
        /// <param name="propertyType"></param>
        /// <returns></returns>
        private static string TruliaPropertyType(string propertyType)
        {
            // This maps the stored property type name to the feed's category text by exact,
            // case-sensitive match. Several internal names can share one category; for example
            // "Land" and "VacantLot" map to the same text.
            switch (propertyType)
            {
                case "Apartment":
                case "AptHouse":
                    return "apartment";
                case "Condo":
                    return "condo";
                case "Coop":
                    return "coop";
                case "FarmAndAgriculture":
                    return "farm/ranch";
                case "LotsAndLand":
                case "Land":
                case "VacantLot":
                    return "lot/land ";
                case "MultiFamily":
                    return "multi-family";
                case "SingleFamily":
                    return " single-family home";
                // Any unrecognised name, including null, is reported as "income/investment". For
                // example, "Townhouse" would produce that value.
                default:
                    return "income/investment";
            }
        }

        /// <summary>
        /// Override the default XML serialization for the Listing's heating fuel to be compatible
        /// with the Trulia Feed.
        /// </summary>
        /// <param name="heatingType"></param>
        /// <returns></returns>
        private static string TruliaHeatingTypeFuel(string heatingType)
        {
            // This maps the heating fuel text by exact, case-sensitive match. Both spellings of
            // natural gas produce "gas".
            switch (heatingType)
            {
                case "Natural Gas":
                case "NaturalGas":
                    return "gas";
                case "Electric":
                    return "electric";
                case "Oil":
                    return "oil";
                case "Other":
                case "None":
                case "Unknown":
                case "No":
                // Null, unlisted values and the listed negatives all produce "other". For example,
                // "Propane" gives "other".
                default:
                    return "other";
            }
        }

        /// <summary>
        /// Override the default XML serialization for the Listing's rental terms to be compatible
        /// with the Trulia Feed.
        /// </summary>
        /// <param name="l"></param>
        /// <returns></returns>
        private static XElement TruliaRentalTerms(Listing l)
        {
            // An empty rental-terms element is returned for every listing whose property type name
            // is not "ForRent", and also when Property or PropertyType is null.
            XElement xmlRentalTerms = new XElement("rental-terms");
            if (l.Property != null)
            {
                if (l.Property.PropertyType != null && l.Property.PropertyType.Name == "ForRent")
                {
                    // rental-type is written for every rental, even when RentalType is null. The
                    // three lease elements appear only when contract information exists.
                    xmlRentalTerms.Add(new XElement("rental-type", l.RentalType));
                    if (l.ContractInformation != null)
                    {
                        xmlRentalTerms.Add(new XElement("lease-type", l.ContractInformation.Lease));
                        xmlRentalTerms.Add(new XElement("lease-details", l.ContractInformation.Terms));
                        xmlRentalTerms.Add(new XElement("security-deposit", l.ContractInformation.SecurityDeposit));
                    }

                    // Each pet flag is derived from the permitted-types text with case-sensitive
                    // substring tests. For example, if animals are permitted and the text is "Cats
                    // OK", the flags are small-dogs Yes, large-dogs No, cats Yes and other Yes.
                    XElement xmlPets = new XElement("pets");
                    // small-dogs is Yes only when animals are permitted, the types text is
                    // non-empty, and it does not contain "Restricted Weight". So "Dogs OK,
                    // Restricted Weight" gives No here while large-dogs gives Yes.
                    xmlPets.Add(new XElement("small-dogs-allowed",
                                    (l.Property.AreAnimalsPermitted == true
                                        && !string.IsNullOrEmpty(l.Property.AnimalPolicyPermittedTypes)
                                        && l.Property.AnimalPolicyPermittedTypes.IndexOf("Restricted Weight") == -1
                                    ) ? "Yes" : "No"
                                ));
                    // large-dogs depends only on the types text containing "All Dogs" or "Dogs
                    // OK". It ignores AreAnimalsPermitted, so it can be Yes even when that flag is
                    // false or null.
                    xmlPets.Add(new XElement("large-dogs-allowed",
                                    (!string.IsNullOrEmpty(l.Property.AnimalPolicyPermittedTypes)
                                        && (l.Property.AnimalPolicyPermittedTypes.IndexOf("All Dogs") != -1 || l.Property.AnimalPolicyPermittedTypes.IndexOf("Dogs OK") != -1)
                                    ) ? "Yes" : "No"
                                ));
                    // The cats flag follows the same rule as large-dogs, using "All Cats" or "Cats
                    // OK", and it likewise ignores AreAnimalsPermitted.
                    xmlPets.Add(new XElement("cats-allowed",
                                    (!string.IsNullOrEmpty(l.Property.AnimalPolicyPermittedTypes)
                                        && (l.Property.AnimalPolicyPermittedTypes.IndexOf("All Cats") != -1 || l.Property.AnimalPolicyPermittedTypes.IndexOf("Cats OK") != -1)
                                    ) ? "Yes" : "No"
                                ));
                    // pet-other-allowed simply mirrors AreAnimalsPermitted. Both null and false
                    // give "No".
                    xmlPets.Add(new XElement("pet-other-allowed", (l.Property.AreAnimalsPermitted == true) ? "Yes" : "No"));
                    xmlRentalTerms.Add(xmlPets);

                    // The broker fee is always written as "No" for rentals. No listing data is
                    // consulted for it.
                    xmlRentalTerms.Add(new XElement("rental-broker-fee", "No"));
                }
            }
            return xmlRentalTerms;
        }

        /// <summary>
        /// Override the default XML serialization for the Listing's detailed characteristics 
        /// to be compatible with the Trulia Feed
        /// </summary>
        /// <param name="l"></param>
        /// <returns></returns>
        private static List<XElement> TruliaDetailedCharacteristics(Listing l, TransformMethod roomTypeString)
        {
            // roomTypeString converts a room category name into the feed's room-type text. The
            // elements are appended in a fixed order, and that order becomes the order of the
            // output.
            List<XElement> xmlDetailedCharacteristics = new List<XElement>();
            try
            {
                #region Appliances
                // The appliances block is added only when the utility record is reachable. Each
                // flag goes through TruliaHasFeature, so empty, "no" or "n" in any letter case
                // gives "No".
                XElement xmlAppliances = new XElement("appliances");
                if (l.Property != null && l.Property.Building != null && l.Property.Building.Utility != null)
                {
                    xmlAppliances.Add(new XElement("has-washer", TruliaHasFeature(l.Property.Building.Utility.Washer) ? "Yes" : "No"));
                    xmlAppliances.Add(new XElement("has-dryer", TruliaHasFeature(l.Property.Building.Utility.Dryer) ? "Yes" : "No"));
                    xmlAppliances.Add(new XElement("has-dishwasher", TruliaHasFeature(l.Property.Building.Utility.DishWasher) ? "Yes" : "No"));
                    xmlAppliances.Add(new XElement("has-refrigerator", TruliaHasFeature(l.Property.Building.Utility.Refrigerator) ? "Yes" : "No"));
                    xmlAppliances.Add(new XElement("has-disposal", TruliaHasFeature(l.Property.Building.Utility.Disposal) ? "Yes" : "No"));
                    xmlAppliances.Add(new XElement("has-microwave", TruliaHasFeature(l.Property.Building.Utility.Microwave) ? "Yes" : "No"));

                    xmlDetailedCharacteristics.Add(xmlAppliances);
                }
                #endregion Appliances

                #region CoolingSystems
                // Unlike appliances, the cooling-systems element is always added to the list. It
                // is empty when there is no building utility record.
                XElement xmlCoolingSystems = new XElement("cooling-systems");
                if (l.Property != null && l.Property.Building != null && l.Property.Building.Utility != null)
                {
                    xmlCoolingSystems.Add(new XElement("has-air-conditioning", TruliaHasFeature(l.Property.Building.Utility.ACUnits) ? "Yes" : "No"));
                }
                if (l.Property != null && l.Property.Building != null && l.Property.Building.Utility != null)
                {
                    xmlCoolingSystems.Add(new XElement("has-ceiling-fan", TruliaHasFeature(l.Property.Building.Utility.CeilingFan) ? "Yes" : "No"));
                }
                // heating-systems is also always added. Its fireplace flag needs only a building,
                // while the system and fuel entries also need the utility record.
                xmlDetailedCharacteristics.Add(xmlCoolingSystems);
                #endregion CooingSystems

                #region HeatingSystems
                XElement xmlHeatingSystems = new XElement("heating-systems");
                if (l.Property != null && l.Property.Building != null)
                {
                    // A fireplace counts as present only when the interior fireplace count is
                    // above zero. Zero gives "No".
                    xmlHeatingSystems.Add(new XElement("has-fireplace", (l.Property.Building.InteriorFireplaceNumber > 0) ? "Yes" : "No"));
                }
                if (l.Property != null && l.Property.Building != null && l.Property.Building.Utility != null)
                {
                    xmlHeatingSystems.Add(new XElement("heating-system", TruliaHeatingType(l.Property.Building.Utility.HeatingType)));
                }
                if (l.Property != null && l.Property.Building != null && l.Property.Building.Utility != null)
                {
                    xmlHeatingSystems.Add(new XElement("heating-fuel", TruliaHeatingTypeFuel(l.Property.Building.Utility.HeatingTypeFuel)));
                }

                xmlDetailedCharacteristics.Add(xmlHeatingSystems);
                #endregion HeatingSystems

                // The parking-space count is written only when it is positive. A zero count leaves
                // the element out, not "0".
                if (l.Property != null && l.Property.Lot != null && l.Property.Lot.Parking != null)
                {
                    if (l.Property.Lot.Parking.ParkingSpaceParkingSpaces > 0)
                    {
                        xmlDetailedCharacteristics.Add(
                            new XElement("total-unit-parking-spaces", l.Property.Lot.Parking.ParkingSpaceParkingSpaces)
                        );
                    }
                }
                // has-garage is written whenever parking data exists. It is "Yes" only when
                // HasGarage is true; both null and false give "No".
                if (l.Property != null && l.Property.Lot != null && l.Property.Lot.Parking != null)
                {
                    xmlDetailedCharacteristics.Add(
                        new XElement("has-garage", (l.Property.Lot.Parking.HasGarage == true) ? "Yes" : "No")
                    );
                }

                #region Rooms
                // room-count is the number of rooms in the collection. Each room then becomes a
                // room element; when a room has no category or no planar dimension, the matching
                // child text is empty rather than omitted.
                if (l.Property != null && l.Property.Building != null && l.Property.Building.Rooms != null)
                {
                    xmlDetailedCharacteristics.Add(new XElement("room-count", l.Property.Building.Rooms.Count));
                    // room-type is the category name passed through roomTypeString, while
                    // room-description holds the untranslated category name.
                    xmlDetailedCharacteristics.Add(
                                new XElement("rooms",
                                    l.Property.Building.Rooms.Select(r =>
                                            new XElement("room",
                                                new XElement("room-type", (r.RoomCategory != null) ? roomTypeString(r.RoomCategory.Name) : ""),
                                                new XElement("room-size", (r.PlanarDimension != null) ? r.PlanarDimension.IrregularDimensions : ""),
                                                new XElement("room-description", (r.RoomCategory != null) ? r.RoomCategory.Name : "")

                                            )
                                        )
                                )
                            );
                }
                #endregion Rooms

                // The flat Yes/No flags that follow are appended in order. The calls to
                // l.Property.HasRoom dereference Property without a null check, so a null Property
                // throws here. The catch then keeps only the elements added before this point.
                xmlDetailedCharacteristics.Add(new XElement("has-washer", (l.Property.HasRoom("AtticFinished")) ? "Yes" : "No"));
                xmlDetailedCharacteristics.Add(new XElement("has-barbeque-area", (HasFeature(l, "Barbecue")) ? "Yes" : "No"));
                xmlDetailedCharacteristics.Add(new XElement("has-basement", (l.Property.HasRoom("Basement")) ? "Yes" : "No"));
                xmlDetailedCharacteristics.Add(new XElement("has-cable-satellite", (HasFeature(l, "TV")) ? "Yes" : "No"));
                xmlDetailedCharacteristics.Add(new XElement("has-deck", (l.Property != null && l.Property.Building != null && !string.IsNullOrEmpty(l.Property.Building.BuildingConstructionDeckDescription)) ? "Yes" : "No"));
                xmlDetailedCharacteristics.Add(new XElement("has-disabled-access", (HasFeature(l, "Handicap")) ? "Yes" : "No"));
                xmlDetailedCharacteristics.Add(new XElement("has-dock", (HasFeature(l, "Dock")) ? "Yes" : "No"));
                xmlDetailedCharacteristics.Add(new XElement("has-patio", (l.Property != null && l.Property.Lot != null && !string.IsNullOrEmpty(l.Property.Lot.LotImprovementPatioStyle)) ? "Yes" : "No"));
                xmlDetailedCharacteristics.Add(new XElement("has-pool", (HasFeature(l, "Pool")) ? "Yes" : "No"));
                xmlDetailedCharacteristics.Add(new XElement("has-porch", (l.Property != null && l.Property.Building != null && !string.IsNullOrEmpty(l.Property.Building.BuildingConstructionPorchDescription)) ? "Yes" : "No"));
                // Skylight and sprinkler are "Yes" for any non-empty text except exactly "No". The
                // comparison is case-sensitive, so "no" gives "Yes" here, while TruliaHasFeature
                // would treat it as absent.
                xmlDetailedCharacteristics.Add(new XElement("has-skylight", (l.Property != null && l.Property.Building != null && !string.IsNullOrEmpty(l.Property.Building.InteriorSkylight) && l.Property.Building.InteriorSkylight != "No") ? "Yes" : "No"));
                xmlDetailedCharacteristics.Add(new XElement("has-sportscourt", (l.Property != null && l.Property.Building != null && !string.IsNullOrEmpty(l.Property.Building.BuildingDescriptionTennisCourtDescription)) ? "Yes" : "No"));
                xmlDetailedCharacteristics.Add(new XElement("has-sprinkler-system", (l.Property != null && l.Property.Building != null && !string.IsNullOrEmpty(l.Property.Building.BuildingDescriptionIngroundSprinklers) && l.Property.Building.BuildingDescriptionIngroundSprinklers != "No") ? "Yes" : "No"));
                xmlDetailedCharacteristics.Add(new XElement("has-hot-tub-spa", (HasFeature(l, "Hottub")) ? "Yes" : "No"));
                // The waterfront, new-construction and furnished flags accept only a value of
                // true. Null and false both produce "No".
                xmlDetailedCharacteristics.Add(new XElement("is-waterfront", (l.Property != null && l.Property.Lot != null && l.Property.Lot.WaterFeatureIsWaterfront == true) ? "Yes" : "No"));
                xmlDetailedCharacteristics.Add(new XElement("is-new-construction", (l.Property != null && l.Property.Building != null && l.Property.Building.BuildingDescriptionNewConstruction == true) ? "Yes" : "No"));

                xmlDetailedCharacteristics.Add(new XElement("furnished", (l.Property != null && l.Property.Building != null && l.Property.Building.BuildingDescriptionFurnished == true) ? "Yes" : "No"));

            }
            catch (Exception e)
            {
                // Consume
            }

            return xmlDetailedCharacteristics;
        }

        /// <summary>
        /// Override the default XML serialization for the Listing's agent's information
        /// to be compatible with the Trulia Feed.
        /// </summary>
        /// <param name="agentContactable"></param>
        /// <param name="l"></param>
        /// <returns></returns>
        private static List<XElement> TruliaAgent(ContactablePerson agentContactable, Listing l)
        {
            // When agentContactable is null, the result is an empty list. Otherwise the elements
            // appear in the order name, id, email, picture URL, phone, and any absent optional
            // value is left out.
            List<XElement> xmlAgent = new List<XElement>();
            try
            {

                if (agentContactable != null)
                {
                    xmlAgent.Add(new XElement("agent-name", agentContactable.Person.FullName));
                    xmlAgent.Add(new XElement("agent-id", agentContactable.Id));
                    // An office email is preferred. If there is none, the first email of any type
                    // is used, and when the person has no emails no agent-email element is
                    // written.
                    PersonEmail emailPerson = agentContactable.PersonEmails.Where(m => m.Email.EmailType == EmailType.Office).FirstOrDefault();
                    if (emailPerson == null)
                    {
                        emailPerson = agentContactable.PersonEmails.FirstOrDefault();
                    }
                    if (emailPerson != null)
                    {
                        xmlAgent.Add(new XElement("agent-email", emailPerson.Email.EmailAddres));
                    }

                    if (agentContactable.Media != null)
                    {
                        // The URL is the FilesUrlBase app setting followed directly by
                        // "Media/Image/" and the media Id, so the setting must end with a slash.
                        // For example, a base ending in "/" and Id 42 gives that base followed by
                        // "Media/Image/42".
                        xmlAgent.Add(new XElement("agent-picture-url", String.Format("{0}Media/Image/{1}", ConfigurationManager.AppSettings["FilesUrlBase"], agentContactable.Media.Id)));
                    }
                    // The first phone typed Office1 or Office2 is used, in collection order.
                    // Phones of other types are never written as agent-phone.
                    PersonPhone agentPhone = agentContactable.PersonPhones.Where(pp => pp.Phone.PhoneType == PhoneType.Office2 || pp.Phone.PhoneType == PhoneType.Office1).FirstOrDefault();
                    if (agentPhone != null)
                    {
                        xmlAgent.Add(new XElement("agent-phone", agentPhone.Phone.LocalNumber));
                    }
                }
            }
            catch (Exception e)
            {
                // Consume
            }
            return xmlAgent;
        }

        /// <summary>
        /// Check if the given feature is considered to be "has the feature".
        /// </summary>
        /// <param name="feature"></param>
        /// <returns></returns>
        private static bool TruliaHasFeature(string feature)
        {
            // Null or empty text means the feature is absent.
            if (string.IsNullOrEmpty(feature)) { return false; }

            // Only "no" and "n" in any letter case count as absent, and every other non-empty
            // value counts as present. For example, "None" and "0" both return true, while "N"
            // returns false.
            return !("no".Equals(feature, StringComparison.CurrentCultureIgnoreCase) || "n".Equals(feature, StringComparison.CurrentCultureIgnoreCase));
        }

        /// <summary>
        /// Compose the title of the listing
        /// </summary>
        /// <param name="l"></param>
        /// <returns></returns>
        private static string TruliaComposeTitle(Listing l, string propertyType)
        {
            // The title starts with the given property type, and each non-empty part is appended
            // after ", ". For example, "condo", city "Springfield", an empty state and zip "12345"
            // give "condo, Springfield, 12345". This method expects Property and Address to be
            // set.
            string title = propertyType;
            if (!string.IsNullOrEmpty(l.Property.Address.City)) { title = title + ", " + l.Property.Address.City; }
            if (!string.IsNullOrEmpty(l.Property.Address.StateOrProvince)) { title = title + ", " + l.Property.Address.StateOrProvince; }
            if (!string.IsNullOrEmpty(l.Property.Address.Zip)) { title = title + ", " + l.Property.Address.Zip; }
            return title;
        }

        #endregion
    }
}
