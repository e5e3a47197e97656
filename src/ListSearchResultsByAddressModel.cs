/*
 * Holds one listing row from a search by address: agent, co-agent and second co-agent names with
 * their ids, the office, price, beds and baths, type names and the street parts stored separately.
 */
namespace ralmeVio.Data.Entities
{
    public class ListSearchResultsByAddressModel
    {
        public string Agent {get;set;} 
        /// <summary>
        /// Each agent name has a nullable id, so a row can carry a name with no id.
        /// </summary>
        public int? AgentId {get;set;} 
        public bool CallForPrice {get;set;} 
        public string City {get;set;} 
        public string CoAgent {get;set;}
        public int? CoAgentId { get; set; }
        public string SecondCoAgent { get; set; }
        public int? SecondCoAgentId { get; set; }
        public string DefaultListingMedia {get;set;} 
        public int? FullBaths {get;set;} 
        public int? HalfBaths {get;set;} 
        public int ListingId {get;set;} 
        public string ListingListingName {get;set;} 
        public bool? ListingPricingHasPriceRange {get;set;} 
        public decimal? ListingPricingListPrice {get;set;} 
        public decimal? ListingPricingPriceHigh {get;set;} 
        public decimal? ListingPricingPriceLow {get;set;} 
        public string ListingPropertyAddress {get;set;} 
        public int? ListingPropertyTotalBeds {get;set;} 
        public string Office {get;set;} 
        public int? OfficeId {get;set;} 
        public string PropertySubTypeName {get;set;}
        public string PropertyTypeName { get; set; }
        public string State {get;set;} 
        /// <summary>
        /// Street parts are separate strings; nothing here joins them into one address, so callers
        /// assemble them.
        /// </summary>
        public string StreetDirPrefix {get;set;} 
        public string StreetName {get;set;} 
        public string StreetNumber {get;set;} 
        public string StreetSuffix {get;set;} 
        public int? MlsId { get; set; }
    }
}
