/*
 * Turns a Listing and its related office, agent, property, lot and community records into lists of
 * XElement fragments for the LibertyRental, FireIsland and XpressDocs feed formats. Each builder
 * creates a new list, adds elements in a fixed order from the listing's navigation properties and
 * returns it, so a caller can place the fragments inside its own parent element. Small switch
 * helpers map source codes to each feed's vocabulary, and the title helpers fall back to a
 * composed headline when no stored title exists. Agent photo URLs are built from the FilesUrlBase
 * application setting. LibertyRentalOffice swallows any exception and returns what it has built so
 * far, while the other builders let exceptions propagate.
 */
using System;
using System.Globalization;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Xml.Linq;
using ralmeVio.DataCore;
using System.Linq.Expressions;
using ralmeVio.Log.DAO;
using System.Configuration;

namespace ralmeVio.Data.Entities
{
    public partial class Listing : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {
        #region LibertyRental Methods
        /// <summary>
        /// Emits company, office and address elements for LibertyRental. An empty catch means that
        /// any exception, such as one raised when Office is null, stops filling and returns only
        /// the elements added before it.
        /// </summary>
        private static List<XElement> LibertyRentalOffice(Listing l)
        {
            var businessElements = new List<XElement>();
            try
            {
                // ShowOnline is nullable, so only an explicit true selects a phone or email, and
                // the first such match in the collection wins.
                var officePhone = l.Office.OfficePhones.Where(a => (a.Phone.ShowOnline.HasValue && a.Phone.ShowOnline.Value)).FirstOrDefault();
                var officeEmails = l.Office.OfficeEmails.Where(a => (a.Email.ShowOnline.HasValue && a.Email.ShowOnline.Value)).FirstOrDefault();

                // Company elements are written only when a main office id exists. The company
                // phone and email inside that block also need non-empty values, while OfficePhone
                // and OfficeEmail below need only a matching record.
                if (l.Office.NRDSMainOfficeId.HasValue)
                {
                    businessElements.Add(new XElement("CompanyID", l.Office.NRDSMainOfficeId.Value));
                    if (officePhone != null && officePhone.Phone != null && !string.IsNullOrEmpty(officePhone.Phone.LocalNumber))
                        businessElements.Add(new XElement("CompanyPhone", officePhone.Phone?.LocalNumber));
                    if (officeEmails != null && officeEmails.Email != null && !string.IsNullOrEmpty(officeEmails.Email.EmailAddres))
                        businessElements.Add(new XElement("CompanyEmail", officeEmails.Email.EmailAddres));
                }
                businessElements.Add(new XElement("OfficeID", l.Office.Id));
                businessElements.Add(new XElement("OfficeName", l.Office.OfficeCorporateName));
                // The number is not checked for emptiness here, so a matched phone with a null
                // LocalNumber yields an empty OfficePhone element.
                if (officePhone != null)
                    businessElements.Add(new XElement("OfficePhone", officePhone.Phone.LocalNumber));
                if (officeEmails != null)
                    businessElements.Add(new XElement("OfficeEmail", officeEmails.Email.EmailAddres));

                // The four address elements are all-or-nothing: all are added when DisplayAddress
                // is set, and none when it is absent.
                if (l.Office.DisplayAddress != null)
                {
                    businessElements.Add(new XElement("OfficeAddressLine1", l.Office.DisplayAddress.StreetName));
                    businessElements.Add(new XElement("OfficeCity", l.Office.DisplayAddress.City));
                    businessElements.Add(new XElement("OfficeStateCode", l.Office.DisplayAddress.StateOrProvince));
                    businessElements.Add(new XElement("OfficeZipCode", l.Office.DisplayAddress.Zip));
                }
            }
            catch { }

            return businessElements;
        }

        /// <summary>
        /// Emits agent elements for one site. The listing member is used, falling back to the
        /// co-listing member. Name is always written first. Every other element needs a
        /// ContactablePerson for siteId, so without one the list holds only Name.
        /// </summary>
        private static List<XElement> LibertyRentalAgent(Listing l, int siteId)
        {
            var businessElements = new List<XElement>();
            try
            {
                // When both members are null, agent.Person on the next line throws and the
                // exception propagates out of the method.
                var agent = l.ListingMember ?? l.CoListingMember;
                businessElements.Add(new XElement("Name", agent.Person.FullName));
                var agentContactable = agent.Person.ContactablePerson.FirstOrDefault(cp => cp.SiteId == siteId);
                if (agentContactable != null)
                {
                    businessElements.Add(new XElement("AgentID", agent.Id));
                    // An Office-type email is preferred. Otherwise any first email is used, so a
                    // person with only a Home email still gets EmailAddress.
                    var agentEmail = agentContactable.PersonEmails.FirstOrDefault(pe => pe.Email.EmailType == EmailType.Office) ?? agentContactable.PersonEmails.FirstOrDefault();
                    if (agentEmail != null)
                        businessElements.Add(new XElement("EmailAddress", agentEmail.Email.EmailAddres));
                    // Office1 and Office2 rank equally; whichever comes first in PersonPhones is
                    // chosen.
                    var officePhone = agentContactable.PersonPhones.FirstOrDefault(pp => pp.Phone.PhoneType == PhoneType.Office2 || pp.Phone.PhoneType == PhoneType.Office1);
                    if (officePhone != null)
                        businessElements.Add(new XElement("OfficeLineNumber", officePhone.Phone.LocalNumber));
                    var mobilePhone = agentContactable.PersonPhones.FirstOrDefault(pp => pp.Phone.PhoneType == PhoneType.Cell);
                    if (mobilePhone != null)
                        businessElements.Add(new XElement("PrimaryPhone", mobilePhone.Phone.LocalNumber));
                    // The media id is appended directly after FilesUrlBase plus "Media/Image/".
                    // For example, a base of "B/" and id 42 give "B/Media/Image/42", so the
                    // setting must end with its own separator.
                    if (agentContactable.Media != null)
                        businessElements.Add(new XElement("AgentPhoto", string.Format("{0}Media/Image/{1}", ConfigurationManager.AppSettings["FilesUrlBase"], agentContactable.Media.Id)));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return businessElements;
        }

        /// <summary>
        /// Maps any city name beginning with "JC" to "Jersey City" and returns every other name
        /// unchanged. For example, "JC Heights" becomes "Jersey City". A null city throws on
        /// StartsWith.
        /// </summary>
        private static string LibertyRentalCity(string city)
        {
            if (city.StartsWith("JC"))
                return "Jersey City";
            return city;
        }

        /// <summary>
        /// Emits the core LibertyRental listing details. ListingID carries ListingName rather than
        /// the numeric id, and null bath or bed totals are written as 0.
        /// </summary>
        private static List<XElement> LibertyRentalDetails(Listing l, Factory f, TransformMethod transformMethod, int siteId)
        {
            var businessElements = new List<XElement>();
            try
            {
                businessElements.Add(new XElement("ListingID", l.ListingName));
                businessElements.Add(new XElement("Bathrooms", l.Property.TotalBaths ?? 0));
                businessElements.Add(new XElement("Bedrooms", l.Property.TotalBeds ?? 0));

                if (l.Property.AreaTotal != null)
                    businessElements.Add(new XElement("SqFeet", l.Property.AreaTotal.Value));

                if (l.Property.NumberOfUnits != null)
                    businessElements.Add(new XElement("UnitsInProperty", l.Property.NumberOfUnits.Value));

                // The headline needs the subtype name. That name passes through transformMethod,
                // and the result is given to GetTitle together with the stored title for the
                // current culture name and site.
                if (l.Property.PropertySubType != null)
                {
                    businessElements.Add(new XElement("PropertyType", l.Property.PropertySubType.Name));
                    businessElements.Add(new XElement("Headline", GetTitle(f.FactoryContext.ListingTitle(l.Id, CultureInfo.CurrentCulture.Name, siteId), l, transformMethod(l.Property.PropertySubType.Name))));
                }
                var d = f.FactoryContext.DefaultDescription(l.Id, CultureInfo.CurrentCulture.Name, siteId);
                // The description is wrapped in CDATA so any markup in the text is kept verbatim
                // rather than escaped. An empty or null description adds no element.
                if (!string.IsNullOrEmpty(d))
                    businessElements.Add(new XElement("Description", new XCData(d)));
                if (l.ContractInformation != null)
                {
                    // Lease12Month only reports whether YearRentAmount has a value, as "true" or
                    // "false", and never the amount. A null SecurityDeposit produces an empty
                    // element.
                    businessElements.Add(new XElement("Lease12Month", l.ContractInformation.YearRentAmount.HasValue));
                    businessElements.Add(new XElement("SecurityDeposit", l.ContractInformation.SecurityDeposit));
                }
                // Only small dogs also require AreAnimalsPermitted to be true. The large-dog and
                // cat flags rely on the text alone. For example, "All Cats, Dogs OK" gives small
                // No, large Yes and cats Yes. The substring matches are case-sensitive.
                businessElements.Add(new XElement("AllowSmallDogs", l.Property.AreAnimalsPermitted == true && !string.IsNullOrEmpty(l.Property.AnimalPolicyPermittedTypes) && l.Property.AnimalPolicyPermittedTypes.IndexOf("Restricted Weight") != -1 ? "Yes" : "No"));
                businessElements.Add(new XElement("AllowLargeDogs", !string.IsNullOrEmpty(l.Property.AnimalPolicyPermittedTypes) && (l.Property.AnimalPolicyPermittedTypes.IndexOf("All Dogs") != -1 || l.Property.AnimalPolicyPermittedTypes.IndexOf("Dogs OK") != -1) ? "Yes" : "No"));
                businessElements.Add(new XElement("AllowCats", !string.IsNullOrEmpty(l.Property.AnimalPolicyPermittedTypes) && (l.Property.AnimalPolicyPermittedTypes.IndexOf("All Cats") != -1 || l.Property.AnimalPolicyPermittedTypes.IndexOf("Cats OK") != -1) ? "Yes" : "No"));
            }
            catch (Exception e)
            {
                throw e;
            }

            return businessElements;
        }

        /// <summary>
        /// Emits one flag element for each room or amenity present and nothing for absent ones, so
        /// a consumer sees no "false" values. The flag values vary between "true" and "Yes" from
        /// element to element.
        /// </summary>
        private static List<XElement> LibertyRentalRichDetails(Listing l, TransformMethod roomTypeString)
        {
            var roomElements = new List<XElement>();
            try
            {
                if (l.Property.HasRoom("AtticFinished"))
                    roomElements.Add(new XElement("Attic", "true"));
                if (l.Property.HasRoom("Basement"))
                    roomElements.Add(new XElement("Basement", "true"));
                if (l.Property.HasRoom("DiningRoom"))
                    roomElements.Add(new XElement("DiningRoom", "true"));
                if (l.Property.HasRoom("Den"))
                    roomElements.Add(new XElement("Den", "true"));
                if (l.Property.HasRoom("Kitchen"))
                    roomElements.Add(new XElement("Kitchen", "true"));
                if (l.Property.HasRoom("EatInKitchen"))
                    roomElements.Add(new XElement("EatInKitchen", "true"));
                if (l.Property.HasRoom("FamilyRoom"))
                    roomElements.Add(new XElement("FamilyRoom", "true"));
                if (l.Property.HasRoom("Mudroom"))
                    roomElements.Add(new XElement("Mud Room", "true"));
                if (l.Property.HasRoom("RecreationalRoom"))
                    roomElements.Add(new XElement("RecreationRoom", "true"));
                // Each Building, Lot or Utility check guards its own line, so a missing sub-record
                // skips only the flags that depend on it.
                if (l.Property?.Building != null && !string.IsNullOrEmpty(l.Property.Building.BuildingConstructionDeckDescription))
                    roomElements.Add(new XElement("Deck", "true"));
                if (l.Property?.Building != null && l.Property.Building.InteriorFireplaceNumber > 0)
                    roomElements.Add(new XElement("Fireplace", "Yes"));
                if (l.Property?.Lot != null && !string.IsNullOrEmpty(l.Property.Lot.LotImprovementPatioStyle))
                    roomElements.Add(new XElement("Patio", "true"));
                if (l.Property?.Building != null && !string.IsNullOrEmpty(l.Property.Building.BuildingConstructionPorchDescription))
                    roomElements.Add(new XElement("Porch", "true"));
                // The raw cooling type is translated through LibertyRentalCoolingType before being
                // written, while the heating type is passed through as stored.
                if (l.Property?.Building?.Utility != null && !string.IsNullOrEmpty(l.Property.Building.Utility.CoolingType))
                    roomElements.Add(new XElement("ACType", LibertyRentalCoolingType(l.Property.Building.Utility.CoolingType)));
                if (l.Property?.Building?.Utility != null && !string.IsNullOrEmpty(l.Property.Building.Utility.HeatingType))
                    roomElements.Add(new XElement("HeatingType", l.Property.Building.Utility.HeatingType));
                // ParkingInfo is written whenever a Parking record exists, so an empty description
                // still yields an empty element.
                if (l.Property?.Lot?.Parking != null)
                    roomElements.Add(new XElement("ParkingInfo", l.Property.Lot.Parking.ParkingSpaceDescription));
                // Any non-empty text other than exactly "No" counts as present. For example, "2"
                // or "no" both yield Skylight Yes, and the sprinkler check follows the same rule.
                if (l.Property?.Building != null && !string.IsNullOrEmpty(l.Property.Building.InteriorSkylight) && l.Property.Building.InteriorSkylight != "No")
                    roomElements.Add(new XElement("Skylight", "Yes"));
                if (l.Property?.Building != null && !string.IsNullOrEmpty(l.Property.Building.BuildingDescriptionIngroundSprinklers) && l.Property.Building.BuildingDescriptionIngroundSprinklers != "No")
                    roomElements.Add(new XElement("SprinklerSystem", "Yes"));
                if (l.Property?.Building != null && !string.IsNullOrEmpty(l.Property.Building.BuildingDescriptionTennisCourtDescription))
                    roomElements.Add(new XElement("TennisCourt", "Yes"));

                // Comparing with true treats a null nullable flag as false.
                if (l.Property?.Building != null && l.Property.Building.BuildingDescriptionFurnished == true)
                    roomElements.Add(new XElement("IsFurnished", "Yes"));
                if (l.Property?.Lot != null && l.Property.Lot.WaterFeatureIsWaterfront == true)
                    roomElements.Add(new XElement("Waterfront", "Yes"));

                // The remaining amenities are looked up by feature name through HasFeature.
                if (HasFeature(l, "Barbecue"))
                    roomElements.Add(new XElement("BarbecueArea", "Yes"));
                if (HasFeature(l, "Dock"))
                    roomElements.Add(new XElement("Dock", "Yes"));
                if (HasFeature(l, "Greenhouse"))
                    roomElements.Add(new XElement("Greenhouse", "Yes"));
                if (HasFeature(l, "Spa"))
                    roomElements.Add(new XElement("Spa", "Yes"));
                if (HasFeature(l, "Lawn"))
                    roomElements.Add(new XElement("Lawn", "Yes"));
                if (HasFeature(l, "Oven"))
                    roomElements.Add(new XElement("Oven", "true"));
                if (HasFeature(l, "Stove"))
                    roomElements.Add(new XElement("Stove", "true"));
                if (HasFeature(l, "Fence"))
                    roomElements.Add(new XElement("FencedLot", "Yes"));
            }
            catch (Exception e)
            {
                throw e;
            }

            return roomElements;
        }

        /// <summary>
        /// "No" maps to "None" and "CentralAC" maps to "Central". Every other value, including
        /// null, falls to the default "Other".
        /// </summary>
        private static string LibertyRentalCoolingType(string type)
        {
            switch (type)
            {
                case "No":
                    return "None";
                case "CentralAC":
                    return "Central";
                default:
                    return "Other";
            }
        }
        #endregion

        #region XpressDocs Methods
        /// <summary>
        /// A non-empty stored title always wins. Otherwise a title is composed from the property
        /// type and location.
        /// </summary>
        private static string GetTitleXpressDocs(string listingTitle, XpressdocsModel l, string propertyType)
        {
            if (!string.IsNullOrEmpty(listingTitle))
                return listingTitle;
            return ComposeTitleXpressDocs(l, propertyType);
        }

        /// <summary>
        /// Appends city, state and zip with ", " separators, skipping blank parts. For example,
        /// "Condo" with city "Springfield", state "NY" and an empty zip gives "Condo, Springfield,
        /// NY". An empty property type with a city present gives ", Springfield".
        /// </summary>
        private static string ComposeTitleXpressDocs(XpressdocsModel l, string propertyType)
        {
            var title = propertyType;
            if (!string.IsNullOrEmpty(l.ListingPropertyCity))
                title += ", " + l.ListingPropertyCity;
            if (!string.IsNullOrEmpty(l.ListingPropertyState))
                title += ", " + l.ListingPropertyState;
            if (!string.IsNullOrEmpty(l.ListingPropertyZip))
                title += ", " + l.ListingPropertyZip;
            return title;
        }

        /// <summary>
        /// Collapses source property codes into the feed's categories. Three apartment codes map to
        /// Apartment and three land codes map to VacantLand. Any unmatched code, or null, becomes
        /// "Other".
        /// </summary>
        private static string XpressDocsPropertyType(string propertyType)
        {
            switch (propertyType)
            {
                case "Apartment":
                case "AptHouse":
                case "AptInBldg":
                    return "Apartment";
                case "Condo":
                    return "Condo";
                case "Coop":
                    return "Coop";
                case "LotsAndLand":
                case "VacantLot":
                case "Land":
                    return "VacantLand";
                case "MultiFamily":
                    return "MultiFamily";
                case "SingleFamily":
                    return "SingleFamily";
                default:
                    return "Other";
            }
        }
        #endregion

        #region FireIsland
        /// <summary>
        /// Emits agent contact elements for FireIsland. A null agentContactable returns an empty
        /// list.
        /// </summary>
        private static List<XElement> FireIslandAgent(ContactablePerson agentContactable, Listing l, bool useAgentEmailAddress)
        {
            var agentElements = new List<XElement>();
            try
            {
                if (agentContactable != null)
                {
                    agentElements.Add(new XElement("FirstName", agentContactable.Person.FirstName));
                    agentElements.Add(new XElement("LastName", agentContactable.Person.LastName));
                    // With useAgentEmailAddress false, the office's first email is used regardless
                    // of ShowOnline. With it true, only an Office-type agent email marked
                    // ShowOnline qualifies, and there is no fallback, so EmailAddress may be
                    // omitted.
                    if (!useAgentEmailAddress)
                    {
                        var officeEmail = l.Office.OfficeEmails.FirstOrDefault();
                        if (officeEmail != null)
                            agentElements.Add(new XElement("EmailAddress", officeEmail.Email.EmailAddres));
                    }
                    else
                    {
                        var agentEmail = agentContactable.PersonEmails.Where(pe => pe.Email.EmailType == EmailType.Office && pe.Email.ShowOnline == true).Select(pe => pe.Email).FirstOrDefault();
                        if (agentEmail != null)
                            agentElements.Add(new XElement("EmailAddress", agentEmail.EmailAddres));
                    }
                    if (agentContactable.Media != null)
                        agentElements.Add(new XElement("PictureUrl", string.Format("{0}Media/Image/{1}", ConfigurationManager.AppSettings["FilesUrlBase"], agentContactable.Media.Id)));

                    var agentOfficePhone = agentContactable.PersonPhones.FirstOrDefault(pp => pp.Phone.PhoneType == PhoneType.Office2 || pp.Phone.PhoneType == PhoneType.Office1);
                    // The number is normalized by replacing spaces, then removing "(", then
                    // turning ")" into "-", then collapsing "--". For example, "(631) 555-1234"
                    // becomes "(631)-555-1234", then "631)-555-1234", then "631--555-1234", and
                    // finally "631-555-1234". The collapse must run last.
                    if (agentOfficePhone != null)
                        agentElements.Add(new XElement("OfficeLineNumber", agentOfficePhone.Phone.LocalNumber.Replace(" ", "-").Replace("(", "").Replace(")", "-").Replace("--", "-")));
                    var agentMobilePhone = agentContactable.PersonPhones.FirstOrDefault(pp => pp.Phone.PhoneType == PhoneType.Cell);
                    if (agentMobilePhone != null)
                        agentElements.Add(new XElement("MobilePhoneLineNumber", agentMobilePhone.Phone.LocalNumber.Replace(" ", "-").Replace("(", "").Replace(")", "-").Replace("--", "-")));
                    // The fax number uses the same normalization, and only the first Fax-type
                    // phone is used.
                    var agentFax = agentContactable.PersonPhones.FirstOrDefault(pp => pp.Phone.PhoneType == PhoneType.Fax);
                    if (agentFax != null)
                        agentElements.Add(new XElement("FaxLineNumber", agentFax.Phone.LocalNumber.Replace(" ", "-").Replace("(", "").Replace(")", "-").Replace("--", "-")));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return agentElements;
        }

        /// <summary>
        /// Delegates with FeedType.FireIsland and site 0, so callers of this overload always get
        /// broker phone and email.
        /// </summary>
        private static List<XElement> FireIslandOffice(Listing l)
        {
            return FireIslandOffice(l, FeedType.FireIsland, 0);
        }

        /// <summary>
        /// BrokerageName is always written, as an empty element when Office is null, because of the
        /// null-conditional chain. Broker phone and email are added only for the FireIsland feed
        /// type, so other feed types get the name and address only.
        /// </summary>
        private static List<XElement> FireIslandOffice(Listing l, FeedType feedType, int siteId)
        {
            var officeElements = new List<XElement>();
            try
            {
                officeElements.Add(new XElement("BrokerageName", l.Office?.OfficeCorporateName));
                // The first office phone is taken without a ShowOnline filter, unlike the
                // LibertyRental office builder.
                var officePhone = l.Office?.OfficePhones?.FirstOrDefault();
                if (feedType == FeedType.FireIsland)
                {
                    if (officePhone != null)
                        officeElements.Add(new XElement("BrokerPhone", officePhone.Phone?.LocalNumber?.Replace(" ", "-").Replace("(", "").Replace(")", "-").Replace("--", "-")));
                    var officeEmail = l.Office?.OfficeEmails?.FirstOrDefault();
                    if (officeEmail != null)
                        officeElements.Add(new XElement("BrokerEmail", officeEmail.Email?.EmailAddres));
                }

                // Address elements are added only with a DisplayAddress. A null UnitNumber still
                // produces an empty UnitNumber element.
                if (l.Office?.DisplayAddress != null)
                {
                    officeElements.Add(new XElement("StreetAddress", l.Office?.DisplayAddress?.StreetName));
                    officeElements.Add(new XElement("UnitNumber", l.Office?.DisplayAddress?.UnitNumber));
                    officeElements.Add(new XElement("City", l.Office?.DisplayAddress?.City));
                    officeElements.Add(new XElement("State", l.Office?.DisplayAddress?.StateOrProvince));
                    officeElements.Add(new XElement("Zip", l.Office?.DisplayAddress?.Zip));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return officeElements;
        }

        /// <summary>
        /// Emits one school element per category, taken from the first CommunitySchools entry of
        /// that category, so later duplicates are ignored. District uses DistrictNumber while the
        /// other levels use SchoolName. A property without a Community yields an empty list.
        /// </summary>
        private static List<XElement> FireIslandSchools(Listing l)
        {
            var schoolsElements = new List<XElement>();
            try
            {
                if (l.Property.Community != null)
                {
                    var districtCS = l.Property.Community.CommunitySchools.FirstOrDefault(cs => cs.SchoolCategory == SchoolCategory.SchoolDistrict);
                    if (districtCS != null)
                        schoolsElements.Add(new XElement("District", districtCS.DistrictNumber));
                    var elCS = l.Property.Community.CommunitySchools.FirstOrDefault(cs => cs.SchoolCategory == SchoolCategory.ElementarySchool);
                    if (elCS != null)
                        schoolsElements.Add(new XElement("Elementary", elCS.SchoolName));
                    var juniorHighCS = l.Property.Community.CommunitySchools.FirstOrDefault(cs => cs.SchoolCategory == SchoolCategory.JuniorHigh);
                    if (juniorHighCS != null)
                        schoolsElements.Add(new XElement("Middle", juniorHighCS.SchoolName));
                    var highCS = l.Property.Community.CommunitySchools.FirstOrDefault(cs => cs.SchoolCategory == SchoolCategory.HighSchool);
                    if (highCS != null)
                        schoolsElements.Add(new XElement("High", highCS.SchoolName));
                }


            }
            catch (Exception ex)
            {
                throw ex;
            }

            return schoolsElements;
        }
        #endregion

    }
}
