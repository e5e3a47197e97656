/*
 * Declares a reduced address shape. It has street, city, state, zip and unit strings, a latitude
 * and longitude as nullable doubles, and a non-nullable flag for whether the address is displayed.
 */
using ralmeVio.Data.Entities;

namespace ralmeVio.Data.Entities
{
    public interface IXpressdocsListingAddress
    {
        string ListingPropertyStreetAddress { get; set; }

        string ListingPropertyCity { get; set; }

        string ListingPropertyState { get; set; }

        string ListingPropertyZip { get; set; }

        string ListingPropertyUnitNumber { get; set; }

        double? ListingPropertyLat { get; set; }

        double? ListingPropertyLong { get; set; }

        bool DisplayAddress { get; set; }
    }
}
