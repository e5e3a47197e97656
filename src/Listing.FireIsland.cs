/*
 * Builds XML fragments that describe one listing in a fixed target vocabulary, as static helpers
 * on the partial Listing class. FireIslandBasicDetails and FireIslandRichDetails each return a
 * list of elements in a fixed order, adding optional ones only when their source data is present.
 * FireIslandOpenHouse returns a single element or null. The three mapping switches turn stored
 * type names into the target values, collapsing aliases and sending anything unrecognised to
 * "Other". The builders read the listing's Property graph and share no state, so they can be
 * called in any order.
 */
namespace ralmeVio.Data.Entities
{
    using ralmeVio.DataCore;
    using ralmeVio.Log.DAO;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Globalization;
    using System.Linq;
    using System.Web;
    using System.Xml.Linq;

    public partial class Listing : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {
        /// <summary>
        /// Collects the core elements: type, title, description, rooms, baths, area, lot and year.
        /// l.Property is dereferenced without a check, so callers must pass a listing that has one.
        /// The raw subtype name feeds the title transform, while the mapped name is written as
        /// PropertyType.
        /// </summary>
        private static List<XElement> FireIslandBasicDetails(Entities.Listing l, Factory f, int siteId, TransformMethod transformMethod)
        {
            try
            {
                List<XElement> elements = new List<XElement>();
                // A listing with no subtype is treated as "Other", which also maps to "Other".
                string propertyType = "Other";
                if (l.Property.PropertySubType != null)
                {
                    propertyType = l.Property.PropertySubType.Name;
                }
                elements.Add(new XElement("PropertyType", FireIslandPropertyType(propertyType)));
                // The title comes from the stored listing title for the current culture and site.
                // It is combined with the listing and with transformMethod's result for the raw
                // subtype name, not the mapped one.
                elements.Add(new XElement("Title", GetTitle(f.FactoryContext.ListingTitle(l.Id, CultureInfo.CurrentCulture.Name, siteId), l, transformMethod(propertyType))));

                var description = f.FactoryContext.DefaultDescription(l.Id, CultureInfo.CurrentCulture.Name, siteId);
                // A null or empty description leaves out the element entirely rather than writing
                // an empty one.
                if (!string.IsNullOrEmpty(description))
                {
                    // CDATA lets markup characters in the description pass through without entity
                    // escaping.
                    elements.Add(new XElement("Description", new XCData(description)));
                }

                // Bedrooms is the only field suppressed for land. A subtype of "Land", for
                // example, maps to "VacantLand" and skips it. For all other types a missing bed
                // count is written as 0.
                if (FireIslandPropertyType(propertyType) != "VacantLand") //VacantLand
                {
                    elements.Add(new XElement("Bedrooms", l.Property.TotalBeds ?? 0));
                }
                // Split bath counts win when either is non-zero. For 2 full and 1 half,
                // FullBathrooms 2 and HalfBathrooms 1 are written and no Bathrooms element
                // appears. Only when both are 0 is the single TotalBaths figure written, for
                // example Bathrooms 3.
                if (l.Property.TotalFullBaths == 0 && l.Property.TotalHalfBaths == 0)
                {
                    elements.Add(new XElement("Bathrooms", l.Property.TotalBaths));
                }
                else
                {
                    elements.Add(new XElement("FullBathrooms", l.Property.TotalFullBaths));
                    elements.Add(new XElement("HalfBathrooms", l.Property.TotalHalfBaths));
                }
                if (l.Property.AreaTotal != null)
                {
                    elements.Add(new XElement("LivingArea", l.Property.AreaTotal.Value));
                }
                if (l.Property.Lot != null)
                {
                    // Lot size is always given in acres, taken from the Lot record.
                    elements.Add(new XElement("LotSize", l.Property.Lot.LotSizeAcres));
                }
                if (l.Property.Building != null)
                {
                    // Written whenever a Building exists. If its year value is null, XElement
                    // produces an empty YearBuilt element.
                    elements.Add(new XElement("YearBuilt", l.Property.Building.YearBuild));
                }
                return elements;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Exact, case-sensitive match. Several source names share one target, so "AptHouse",
        /// "AptInBldg" and "Apartment" all give "Apartment". Null or any unlisted name falls to
        /// "Other".
        /// </summary>
        private static string FireIslandPropertyType(string propertyType)
        {
            switch (propertyType)
            {
                case "AptHouse":
                case "AptInBldg":
                case "Apartment":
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

        /// <summary>
        /// Only "CentralAC" and "No" get specific values. Every other input, null included, becomes
        /// "Other".
        /// </summary>
        private static string FireIslandCoolingType(string type)
        {
            switch (type)
            {
                case "CentralAC":
                    return "Central";

                case "No":
                    return "None";

                case "Yes":
                case "Unknown":
                case "Allow":
                case "Included":
                case "Other":
                default:
                    return "Other";
            }
        }

        /// <summary>
        /// Aliases collapse to one target: "Cape" becomes "CapeCod", "Victorian" becomes "Queen
        /// AnneVictorian", and "Split" or "Level" become "Split-level". Unlisted or differently
        /// cased names return "Other".
        /// </summary>
        private static string FireIslandArchitecturalType(string type)
        {
            switch (type)
            {
                case "Bungalow":
                    return "Bungalow";

                case "CapeCod":
                case "Cape":
                    return "CapeCod";

                case "Colonial":
                    return "Colonial";

                case "Contemporary":
                    return "Contemporary";

                case "Craftsman":
                    return "Craftsman";

                case "French":
                    return "French";

                case "Georgian":
                    return "Georgian";

                case "Loft":
                    return "Loft";

                case "Modern":
                    return "Modern";

                case "Victorian":
                    return "Queen AnneVictorian";

                case "Queen AnneVictorian":
                    return "Queen AnneVictorian";
                case "RanchRambler":
                    return "RanchRambler";

                case "SantaFePuebloStyle":
                    return "SantaFePuebloStyle";

                case "Spanish":
                    return "Spanish";

                case "Split":
                case "Level":
                case "Split-level":
                    return "Split-level";

                case "Tudor":
                    return "Tudor";

                case "Other":
                default:
                    return "Other";
            }
        }



        /// <summary>
        /// Returns null when there is nothing to write, so callers must handle a missing element.
        /// </summary>
        private static XElement FireIslandOpenHouse(Entities.Listing l)
        {
            // Takes the first open-house event in the order the listing's events are enumerated.
            // Only that match is examined, so other open-house events are never considered.
            ralmeVio.Data.Entities.Event eventObj = l.ListingEvents.Select(le => le.Event).Where(e => e.Type.Equals(EventType.OpenHouse)).FirstOrDefault();

            if (eventObj != null)
            {
                if (eventObj.StartDate != null)
                {
                    // Compared against the local clock. An event starting earlier today than now
                    // is dropped.
                    if (eventObj.StartDate.Value >= DateTime.Now)
                    {
                        // Only the calendar date is emitted, in yyyy-MM-dd form, and the time of
                        // day is discarded.
                        return new XElement("OpenHouse", new XElement("Date", eventObj.StartDate.Value.ToString("yyyy-MM-dd")));
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Adds yes-style feature flags and counts, each only when its source value is set.
        /// Elements appear in the order of the checks below, and an empty list is a valid result.
        /// HasRoom is called on l.Property directly, so a listing without a Property does not get
        /// past the room checks.
        /// </summary>
        private static List<XElement> FireIslandRichDetails(Entities.Listing l, TransformMethod roomTypeString)
        {
            List<XElement> elements = new List<XElement>();
            try
            {
                if (l.Property != null && l.Property.Building != null && !string.IsNullOrEmpty(l.Property.Building.BuildingDesignStyle))
                {
                    // The free-text design style is normalised through the architecture mapping.
                    elements.Add(new XElement("ArchitectureStyle", FireIslandArchitecturalType(l.Property.Building.BuildingDesignStyle)));
                }
                // Only a room named "AtticFinished" counts as an attic.
                if (l.Property.HasRoom("AtticFinished"))
                {
                    elements.Add(new XElement("Attic", "Yes"));
                }
                if (l.Property.HasRoom("Basement"))
                {
                    elements.Add(new XElement("Basement", "Yes"));
                }
                if (l.Property != null && l.Property.Building != null && l.Property.Building.Utility != null && !string.IsNullOrEmpty(l.Property.Building.Utility.CoolingType))
                {
                    // Each multi-valued field is written as a wrapper element holding a single
                    // child.
                    elements.Add(new XElement("CoolingSystems", new XElement("CoolingSystem", FireIslandCoolingType(l.Property.Building.Utility.CoolingType))));
                }
                if (l.Property != null && l.Property.Building != null && !string.IsNullOrEmpty(l.Property.Building.BuildingConstructionDeckDescription))
                {
                    elements.Add(new XElement("Deck", "Yes"));
                }
                if (l.Property != null && l.Property.Building != null && l.Property.Building.InteriorFireplaceNumber > 0)
                {
                    elements.Add(new XElement("Fireplace", "Yes"));
                }
                if (l.Property != null && l.Property.Building != null && l.Property.Building.Utility != null && !string.IsNullOrEmpty(l.Property.Building.Utility.HeatingTypeFuel))
                {
                    // Heating fuel and heating system are copied through unmapped, unlike cooling.
                    elements.Add(new XElement("HeatingFuels", new XElement("HeatingFuel", l.Property.Building.Utility.HeatingTypeFuel)));
                }
                if (l.Property != null && l.Property.Building != null && l.Property.Building.Utility != null && !string.IsNullOrEmpty(l.Property.Building.Utility.HeatingType))
                {
                    elements.Add(new XElement("HeatingSystems", new XElement("HeatingSystem", l.Property.Building.Utility.HeatingType)));
                }

                if (l.Property != null && l.Property.Building != null && l.Property.Building.Floors.Count > 0)
                {
                    // The floor count is the number of Floors records, not a stored figure.
                    elements.Add(new XElement("NumFloors", l.Property.Building.Floors.Count));
                }
                if (l.Property != null && l.Property.Lot != null && l.Property.Lot.Parking != null && l.Property.Lot.Parking.ParkingSpaceParkingSpaces > 0)
                {
                    elements.Add(new XElement("NumParkingSpaces", l.Property.Lot.Parking.ParkingSpaceParkingSpaces));
                }
                if (l.Property != null && l.Property.Lot != null && l.Property.Lot.Parking != null && l.Property.Lot.Parking.HasGarage == true)
                {
                    // Only GarageType "Att" gives GarageAttached. Any other value, null included,
                    // is reported as GarageDetached.
                    elements.Add(new XElement("ParkingTypes", new XElement("ParkingType", l.Property.Lot.Parking.GarageType == "Att" ? "GarageAttached" : "GarageDetached")));
                }
                if (l.Property != null && l.Property.Lot != null && !string.IsNullOrEmpty(l.Property.Lot.LotImprovementPatioStyle))
                {
                    elements.Add(new XElement("Patio", "Yes"));
                }
                if (l.Property != null && l.Property.Building != null && !string.IsNullOrEmpty(l.Property.Building.BuildingConstructionPorchDescription))
                {
                    elements.Add(new XElement("Porch", "Yes"));
                }
                // RoomCount is emitted only when rooms exceed beds plus baths. With 8 rooms, 3
                // beds and 2 baths, 8 > 5 writes RoomCount 8, while 5 rooms would be omitted. A
                // null bed count makes the sum null, so the comparison is false and nothing is
                // written.
                if (l.Property != null && l.Property.Building != null && l.Property.Building.Rooms.Count > 0 && l.Property.Building.Rooms.Count > (l.Property.TotalBeds + l.Property.TotalBaths))
                {
                    elements.Add(new XElement("RoomCount", l.Property.Building.Rooms.Count));
                }
                // Any non-empty value other than exactly "No" counts as present. The sprinkler
                // check below follows the same rule.
                if (l.Property != null && l.Property.Building != null && !string.IsNullOrEmpty(l.Property.Building.InteriorSkylight) && l.Property.Building.InteriorSkylight != "No")
                {
                    elements.Add(new XElement("Skylight", "Yes"));
                }
                if (l.Property != null && l.Property.Building != null && !string.IsNullOrEmpty(l.Property.Building.BuildingDescriptionIngroundSprinklers) && l.Property.Building.BuildingDescriptionIngroundSprinklers != "No")
                {
                    elements.Add(new XElement("SprinklerSystem", "Yes"));
                }
                if (l.Property != null && l.Property.Building != null && !string.IsNullOrEmpty(l.Property.Building.BuildingDescriptionTennisCourtDescription))
                {
                    elements.Add(new XElement("TennisCourt", "Yes"));
                }
                // Comparing the nullable flag with true treats null as not furnished. The water
                // checks below work the same way.
                if (l.Property != null && l.Property.Building != null && l.Property.Building.BuildingDescriptionFurnished == true)
                {
                    elements.Add(new XElement("Furnished", "Yes"));
                }
                if (l.Property != null && l.Property.Lot != null && l.Property.Lot.WaterFeatureHasWaterView == true)
                {
                    elements.Add(new XElement("ViewTypes", new XElement("ViewType", "Water")));
                }
                if (l.Property != null && l.Property.Lot != null && l.Property.Lot.WaterFeatureIsWaterfront == true)
                {
                    elements.Add(new XElement("Waterfront", "Yes"));
                }
                // These flags rely on HasFeature looking up a feature by the given name.
                if (HasFeature(l, "Barbecue"))
                {
                    elements.Add(new XElement("BarbecueArea", "Yes"));
                }
                if (HasFeature(l, "TV"))
                {
                    elements.Add(new XElement("CableSatTV", "Yes"));
                }
                if (HasFeature(l, "Handicap"))
                {
                    elements.Add(new XElement("DisabledAccess", "Yes"));
                }
                if (HasFeature(l, "Dock"))
                {
                    elements.Add(new XElement("Dock", "Yes"));
                }
                if (HasFeature(l, "Greenhouse"))
                {
                    elements.Add(new XElement("Greenhouse", "Yes"));
                }
                if (HasFeature(l, "Hottub"))
                {
                    elements.Add(new XElement("HottubSpa", "Yes"));
                }
                if (HasFeature(l, "Lawn"))
                {
                    elements.Add(new XElement("Lawn", "Yes"));
                }
                if (HasFeature(l, "Pool"))
                {
                    elements.Add(new XElement("Pool", "Yes"));
                }
                if (HasFeature(l, "Fence"))
                {
                    elements.Add(new XElement("FencedYard", "Yes"));
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            // May be empty when the listing has none of the checked details.
            return elements;
        }
    }
}
