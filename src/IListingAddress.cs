/*
 * Declares the address fields a listing model exposes. It has whole-address strings (street
 * address, full address, map address) alongside separate parts such as street number, direction
 * prefix, street name, suffix and unit number. Every member is a settable string, so each
 * implementer keeps these values consistent itself.
 */
using ralmeVio.Data.Entities;

namespace ralmeVio.Data.Entities
{
    public interface IListingAddress
    {
        string ListingPropertyStreetAddress { get; set; }

        string ListingPropertyAddress { get; set; }

        string ListingPropertyAddressCity { get; set; }

        string ListingPropertyAddressCounty { get; set; }

        string ListingPropertyAddressStateOrProvince { get; set; }

        string ListingPropertyAddressZip { get; set; }

        string ListingPropertyAddressStreetNumber { get; set; }

        string ListingPropertyAddressStreetDirPrefix { get; set; }

        string ListingPropertyAddressStreetName { get; set; }

        string ListingPropertyAddressStreetSuffix { get; set; }

        string ListingPropertyAddressUnitNumber { get; set; }

        string ListingPropertyAddressFullAddress { get; set; }

        string MapAddress { get; set; }
    }
}
