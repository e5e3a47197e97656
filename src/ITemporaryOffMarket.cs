/*
 * Declares temporary off-market data for a listing: a queryable of result rows, nullable start and
 * end dates, and a display flag.
 */
using System;
using System.Linq;
using ralmeVio.Data.Entities;

namespace ralmeVio.Data.Entities
{
    public interface ITemporaryOffMarket
    {
        IQueryable<TempOffMarketForListingResults> TempOffMarketForListing { get; set; }

        DateTime? TempOffMarketStartDate { get; set; }

        DateTime? TempOffMarketEndDate { get; set; }

        bool ShowTempOffMarket { get; set; }
    }
}
