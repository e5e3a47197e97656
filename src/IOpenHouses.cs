/*
 * Declares open-house data for a listing: a queryable of result rows, nullable start and end
 * dates, a time string, a description and a display flag.
 */
using System;
using System.Linq;
using ralmeVio.Data.Entities;

namespace ralmeVio.Data.Entities
{
    public interface IOpenHouses
    {
        IQueryable<OpenHousesForListingResults> OpenHousesForListing { get; set; }

        DateTime? OpenHouseStartDate { get; set; }

        DateTime? OpenHouseEndDate { get; set; }

        string OpenHouseTime { get; set; }

        string OpenHouseDescription { get; set; }

        bool ShowOpenHouses { get; set; }
    }
}
