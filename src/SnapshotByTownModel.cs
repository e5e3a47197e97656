/*
 * Holds per-city counts of price changes, new listings, foreclosures, recent sales and listings
 * under contract; each count is an int that reads 0 when unset.
 */
namespace ralmeVio.Data.Entities
{
    public class SnapshotByTownModel
    {
        public string City { get; set; }
        public int PriceChangedCount { get; set; }
        public int NewListings { get; set; }
        public int ForeclosuresCount { get; set; }
        public int RecentlySoldCount { get; set; }
        public int UnderContractCount { get; set; }
    }
}
