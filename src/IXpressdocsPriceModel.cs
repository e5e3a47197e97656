/*
 * Pairs a listing entity with only its nullable list price.
 */
using ralmeVio.Data.Entities;

namespace ralmeVio.Data.Entities
{
    public interface IXpressdocsPriceModel
    {
        Listing Listing { get; set; }

        decimal? ListingPricingListPrice { get; set; }
    }
}
