/*
 * Carries the inputs of one search: criteria and a default expression, ordering, paging and site,
 * listing and open-house display options, a custom order string, free text, and an optional
 * location.
 */
using ralmeVio.DataCore;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace ralmeVio.Data.Entities
{
    public struct SearchParams
    {
        public List<Criteria> searchCriteria { get; set; }
        public string defaultExpression { get; set; }
        public List<OrderByStruct> orderBy { get; set; }
        public int currentPage { get; set; }
        public int pageSize { get; set; }
        public int siteId { get; set; }

        public string firstWebsiteListingsExpression { get; set; }
        public string websiteListings { get; set; }
        public bool showAddressForListings { get; set; }
        public bool showAddressForBRSListings { get; set; }
        public string openHousesToShow { get; set; }

        public string customOrderString { get; set; }
        public string searchText { get; set; }
        /// <summary>
        /// Nullable so a search can omit a location.
        /// </summary>
        public double? Latitude { get; set; }
        public double? Longitude { get; set; }
    }

}
