/*
 * Extends SearchResults with detail fields for one property, mostly kept as strings, plus
 * contacts: SerchResultsListing holds only a listing source number, and CustomContactablePerson
 * groups a name, an image and lists of phones and emails.
 */
using System.Collections.Generic;

namespace ralmeVio.Data.Entities
{
    public class SearchDetails : SearchResults
    {
        public string Description { get; set; }
        public string GarageType { get; set; }
        /// <summary>
        /// Yes/no and numeric facts such as HasGarage, LotSqFt, YearBuild and Taxes are strings, so
        /// they are shown as stored and must be parsed before any arithmetic.
        /// </summary>
        public string HasGarage { get; set; }
        public string LotSize { get; set; }
        public string LotSqFt { get; set; }
        public string ApproxIntSqFt { get; set; }
        public string SchoolDistrictNumber { get; set; }
        public string SchoolDistrict { get; set; }
        public string NumberOfFamilies { get; set; }
        public string YearBuild { get; set; }
        public string Taxes { get; set; }
        public string Driveway { get; set; }
        public string Patio { get; set; }
        public string ExistingStructures { get; set; }
        public string FireplacesNumber { get; set; }
        public string Washer { get; set; }
        public string Dryer { get; set; }
        public string Refrigerator { get; set; }
        public string DishWasher { get; set; }
        public string Stove { get; set; }
        public string ContactablePersons { get; set; }
        public string BrsRltr { get; set; }
        public string BrsRltrContact { get; set; }
        public string Disclaimer { get; set; }
        /// <summary>
        /// Typed as SerchResultsListing, which carries only ListingSource as an int, not the full
        /// Listing entity the other models use.
        /// </summary>
        public SerchResultsListing Listing { get; set; }
        /// <summary>
        /// Not initialized, so it is null until assigned.
        /// </summary>
        public List<CustomContactablePerson> CustomContactablePersons { get; set; }
    }

    public class SerchResultsListing
    {
        /// <summary>
        /// A plain int here, whereas AdminListSearchResultsModel uses the ListingSource type;
        /// converting between the two is up to the caller.
        /// </summary>
        public int ListingSource { get; set; }
    }

    public class CustomContactablePerson
    {
        public string FullName { get; set; }
        public string MediaImage { get; set; }
        public List<CustomPersonPhone> PersonPhones { get; set; }
        public List<CustomPersonEmail> PersonEmails { get; set; }
    }
}
