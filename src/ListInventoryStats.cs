/*
 * Holds inventory statistics for a city: ListInventoryStatsModel carries the totals and a list of
 * ListInventoryStatsDesign rows, one per design style, each with its own count and prices.
 */
using System.Collections.Generic;

namespace ralmeVio.Data.Entities
{
    public class ListInventoryStatsDesign
    {
        public string DesignStyle { get; set; }
        public int PropertiesCount { get; set; }
        /// <summary>
        /// Prices are nullable, so a design group can carry no price figures.
        /// </summary>
        public decimal? LowPrice { get; set; }
        public decimal? HighPrice { get; set; }
        public decimal? MedianPrice { get; set; }
    }

    public class ListInventoryStatsModel
    {
        public string City { get; set; }
        public int TotalPropertiesCount { get; set; }
        public decimal? TotalLowPrice { get; set; }
        public decimal? TotalHighPrice { get; set; }
        public decimal? TotalMedianPrice { get; set; }
        public List<ListInventoryStatsDesign> CityStats { get; set; }
    }
}
