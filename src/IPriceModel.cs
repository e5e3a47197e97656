/*
 * Declares a listing's price fields: a nullable list price, a nullable price-range flag with high
 * and low bounds, and a non-nullable call-for-price flag.
 */
using ralmeVio.Data.Entities;

namespace ralmeVio.Data.Entities
{
    public interface IPriceModel
    {
        Listing Listing { get; set; }

        decimal? ListingPricingListPrice { get; set; }

        bool? ListingPricingHasPriceRange { get; set; }

        decimal? ListingPricingPriceHigh { get; set; }

        decimal? ListingPricingPriceLow { get; set; }

        bool CallForPrice { get; set; }
    }
}
