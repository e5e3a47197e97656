/*
 * Builds optional Zillow feed detail elements for a listing and composes the query behind mobile
 * listing search. ZillowRichDetails reads the listing's property, building, utility and lot data
 * and emits one XElement for each feature it finds; each element has its own null guards, so a
 * missing sub-object only drops the elements that depend on it. ZillowRentalDetails gives a list
 * only for ForRent properties and null otherwise. MobileSearchCriteria starts from the shared
 * IQueryableListing query and adds ordering, address full-text matching and distance sorting to
 * it; the query runs only when the caller enumerates the result.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using ralmeVio.DataCore;
using Irony.Parsing;
using ralmeVio.Log.DAO;
using System.ComponentModel;

namespace ralmeVio.Data.Entities
{
    public partial class Listing : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {
        /// <summary>
        /// Returns the detail elements in the fixed order of the checks below. Boolean features are
        /// written as the literal "Yes", and absent features are left out rather than written as
        /// "No". Nested wrappers such as CoolingSystems/CoolingSystem always hold exactly one child
        /// here.
        /// </summary>
        private static List<XElement> ZillowRichDetails(Listing l, TransformMethod roomTypeString)
        {
            try
            {
                List<XElement> result = new List<XElement>();

                // The appliance content is built by ZillowAppliances from the whole listing, but
                // the element is added only when a Utility record exists.
                if (l.Property != null && l.Property.Building != null && l.Property.Building.Utility != null)
                    result.Add(new XElement("Appliances", ZillowAppliances(l)));

                if (l.Property != null && l.Property.Building != null && !string.IsNullOrEmpty(l.Property.Building.BuildingDesignStyle))
                    result.Add(new XElement("ArchitectureStyle", ZillowArchitecturalType(l.Property.Building.BuildingDesignStyle)));

                if (l.Property != null && l.Property.HasRoom("AtticFinished"))
                    result.Add(new XElement("Attic", "Yes"));

                if (l.Property != null && l.Property.HasRoom("Basement"))
                    result.Add(new XElement("Basement", "Yes"));

                if (l.Property != null && l.Property.Building != null && l.Property.Building.Utility != null && !string.IsNullOrEmpty(l.Property.Building.Utility.CoolingType))
                    result.Add(new XElement("CoolingSystems", new XElement("CoolingSystem", ZillowCoolingType(l.Property.Building.Utility.CoolingType))));

                if (l.Property != null && l.Property.Building != null && !string.IsNullOrEmpty(l.Property.Building.BuildingConstructionDeckDescription))
                    result.Add(new XElement("Deck", "Yes"));

                if (l.Property != null && l.Property.Building != null && l.Property.Building.InteriorFireplaceNumber > 0)
                    result.Add(new XElement("Fireplace", "Yes"));

                if (l.Property != null && l.Property.Building != null && l.Property.Building.Utility != null && !string.IsNullOrEmpty(l.Property.Building.Utility.HeatingTypeFuel))
                    result.Add(new XElement("HeatingFuels", new XElement("HeatingFuel", l.Property.Building.Utility.HeatingTypeFuel)));

                if (l.Property != null && l.Property.Building != null && l.Property.Building.Utility != null && !string.IsNullOrEmpty(l.Property.Building.Utility.HeatingType))
                    result.Add(new XElement("HeatingSystems", new XElement("HeatingSystem", l.Property.Building.Utility.HeatingType)));

                // The floor count is the number of Floor records attached to the building, not a
                // stored figure.
                if (l.Property != null && l.Property.Building != null && l.Property.Building.Floors.Count > 0)
                    result.Add(new XElement("NumFloors", l.Property.Building.Floors.Count));

                if (l.Property != null && l.Property.Lot != null && l.Property.Lot.Parking != null && l.Property.Lot.Parking.ParkingSpaceParkingSpaces > 0)
                    result.Add(new XElement("NumParkingSpaces", l.Property.Lot.Parking.ParkingSpaceParkingSpaces));

                // Only the exact code "Att" maps to GarageAttached; any other GarageType,
                // including null or empty, becomes GarageDetached.
                if (l.Property != null && l.Property.Lot != null && l.Property.Lot.Parking != null && l.Property.Lot.Parking.HasGarage == true)
                    result.Add(new XElement("ParkingTypes", new XElement("ParkingType", l.Property.Lot.Parking.GarageType == "Att" ? "GarageAttached" : "GarageDetached")));

                if (l.Property != null && l.Property.Lot != null && !string.IsNullOrEmpty(l.Property.Lot.LotImprovementPatioStyle))
                    result.Add(new XElement("Patio", "Yes"));

                if (l.Property != null && l.Property.Building != null && !string.IsNullOrEmpty(l.Property.Building.BuildingConstructionPorchDescription))
                    result.Add(new XElement("Porch", "Yes"));


                // RoomCount is emitted only when there are more room records than beds plus baths.
                // For example, 3 beds + 2 baths with 7 rooms gives RoomCount 7, while the same
                // with 5 rooms omits the element.
                if (l.Property != null && l.Property.Building != null && l.Property.Building.Rooms.Count > 0 && (l.Property.TotalBeds + l.Property.TotalBaths) < l.Property.Building.Rooms.Count)
                    result.Add(new XElement("RoomCount", l.Property.Building.Rooms.Count));

                // Any non-empty value other than the exact, case-sensitive string "No" counts as
                // having a skylight, so "no" or "Partial" both produce "Yes".
                if (l.Property != null && l.Property.Building != null && !string.IsNullOrEmpty(l.Property.Building.InteriorSkylight) && l.Property.Building.InteriorSkylight != "No")
                    result.Add(new XElement("Skylight", "Yes"));

                if (l.Property != null && l.Property.Building != null && !string.IsNullOrEmpty(l.Property.Building.BuildingDescriptionIngroundSprinklers) && l.Property.Building.BuildingDescriptionIngroundSprinklers != "No")
                    result.Add(new XElement("SprinklerSystem", "Yes"));

                if (l.Property != null && l.Property.Building != null && !string.IsNullOrEmpty(l.Property.Building.BuildingDescriptionTennisCourtDescription))
                    result.Add(new XElement("TennisCourt", "Yes"));

                if (l.Property != null && l.Property.Building != null && l.Property.Building.BuildingDescriptionFurnished == true)
                    result.Add(new XElement("Furnished", "Yes"));

                if (l.Property != null && l.Property.Lot != null && l.Property.Lot.WaterFeatureHasWaterView == true)
                    result.Add(new XElement("ViewTypes", new XElement("ViewType", "Water")));

                if (l.Property != null && l.Property.Lot != null && l.Property.Lot.WaterFeatureIsWaterfront == true)
                    result.Add(new XElement("Waterfront", "Yes"));


                // These flags pass the listing itself to HasFeature, without the Property null
                // guards used in the checks above.
                if (HasFeature(l, "Barbecue"))
                    result.Add(new XElement("BarbecueArea", "Yes"));

                if (HasFeature(l, "TV"))
                    result.Add(new XElement("CableSatTV", "Yes"));

                if (HasFeature(l, "Handicap"))
                    result.Add(new XElement("DisabledAccess", "Yes"));

                if (HasFeature(l, "Dock"))
                    result.Add(new XElement("Dock", "Yes"));

                if (HasFeature(l, "Greenhouse"))
                    result.Add(new XElement("Greenhouse", "Yes"));

                if (HasFeature(l, "Hottub"))
                    result.Add(new XElement("HottubSpa", "Yes"));

                if (HasFeature(l, "Lawn"))
                    result.Add(new XElement("Lawn", "Yes"));

                if (HasFeature(l, "Pool"))
                    result.Add(new XElement("Pool", "Yes"));

                if (HasFeature(l, "Fence"))
                    result.Add(new XElement("FencedYard", "Yes"));


                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        private static List<XElement> ZillowRentalDetails(Listing l)
        {
            // Requires a non-null Property and PropertyType. Callers get null for every non-rental
            // type and must treat null as "no rental section".
            if (l.Property.PropertyType.Name == "ForRent")
            {
                List<XElement> result = new List<XElement>();

                return result;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Returns a deferred query; each step below wraps the previous one, so the order of the
        /// steps decides which ordering ends up primary.
        /// </summary>
        public static IQueryable<Listing> MobileSearchCriteria(SearchParams searchParams, Factory f)
        {

            IQueryable<Listing> lList = IQueryableListing(f, searchParams.searchCriteria, searchParams.defaultExpression, searchParams.orderBy, searchParams.siteId);

            // Listings picked out by the site's first-listings expression are ordered before the
            // custom ordering is applied.
            if (!string.IsNullOrEmpty(searchParams.firstWebsiteListingsExpression))
            {
                
                lList = lList.AddListingOrder(searchParams.firstWebsiteListingsExpression, false, searchParams.siteId);
            }

            // The custom order string is applied on every call, even when no first-listings
            // expression was given.
            lList = lList.AddCustomOrder(searchParams.customOrderString);

            if (!string.IsNullOrEmpty(searchParams.searchText))
            {
                // Normalizes the free text for the full-text search. For example, "12 Main St.,
                // #4" becomes "12 Main St    4" here, and after the trim and whitespace collapse
                // below it becomes "12 Main St 4".
                string test = Regex.Replace(searchParams.searchText, "[^A-Za-z0-9]", " ");
                test = test.Trim();
                test = Regex.Replace(test, @"\s+", " ");
                // An inner join against at most 1000 address hits; listings whose address id is
                // not among those hits are dropped from the results.
                lList = lList.Join(f.FactoryContext.AddressFullTextSearchLimit(test, 1000), l => l.Property.AddressId, a => a.AddressID, (l, a) => l);
            }
            // Both coordinates must be supplied, or no distance filtering or sorting happens.
            if (searchParams.Latitude.HasValue && searchParams.Longitude.HasValue)
            {
                // Listings whose address has no latitude or longitude are excluded. OrderBy starts
                // a new primary sort, so distance from the given point becomes the main ordering
                // and the earlier orderings no longer lead.
                lList = lList
                       .Where(l => l.Property.Address.Latitude.HasValue && l.Property.Address.Longitude.HasValue)
                       .OrderBy(l => f.FactoryContext.Haversine_Distance(searchParams.Latitude, searchParams.Longitude, l.Property.Address.Latitude, l.Property.Address.Longitude));
            }

            return lList;

        }
    }
}
