/*
 * Builds one "property" XML element for each listing that a search returns, for a luxury-homes
 * feed. A single factory supplies the listing query and, through its context, the title, street,
 * and description lookups for the current culture and site.
 */
namespace ralmeVio.Data.Entities
{
    using ralmeVio.Data;
    using ralmeVio.DataCore;
    using ralmeVio.Log.DAO;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Globalization;
    using System.Linq;
    using System.Linq.Expressions;
    using System.Xml.Linq;

    public partial class Listing : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {
        /// <summary>
        /// The caller's transformMethod turns the property subtype name into the feed's type text;
        /// it is used both for the "type" element and when building the title.
        /// </summary>
        public static List<XElement> LuxuryHomesFeed(string searchCriteria, int siteId, TransformMethod transformMethod)
        {
            var factory = new Factory();
            // The search criteria and site id pass straight to IQueryableListing with the other
            // arguments null; the result is projected rather than loaded first.
            var results = Listing.IQueryableListing(factory, null,
                searchCriteria, null, siteId, null);
           // Price falls back to the per-unit price when the list price is null, so 1250000 prints
           // as "1250000" and 99.5 as "99.5". Currency and country are fixed. A missing
           // description becomes an empty CDATA section. Images include every picture marked
           // ShowOnline. ToList builds all elements before the method returns.
           return results.
           Select(l => new XElement("property", new object[]
                {
                    new XElement("uploadId", l.Id),
                    new XElement("title", GetTitle(factory.FactoryContext.ListingTitle(l.Id, CultureInfo.CurrentCulture.Name, siteId), l, transformMethod(l.Property.PropertySubType.Name))),
                    new XElement("price", string.Format("{0:0.##}", l.ListingPricingListPrice ?? l.ListingPricingListPricePerUnit)),
                    new XElement("currency", "USD"),
                    new XElement("type", transformMethod(l.Property.PropertySubType.Name)),
                    
                    new XElement("address", new object[]
                    {
                        new XElement("street", factory.FactoryContext.FullStreetAddress(l.Property.AddressId)),
                        new XElement("neighborhood", l.Property.Address.Zoning),
                        new XElement("city", l.Property.Address.City),
                        new XElement("province_state", l.Property.Address.StateOrProvince),
                        new XElement("county", l.Property.Address.County),
                        new XElement("country", "US"),
                        new XElement("postalCode_zipCode", l.Property.Address.Zip)
                    }),
                    new XElement("virtualTour", l.ListingMedias.Where(lm => lm.Media.MediaType == MediaType.VirtualTour && lm.ShowOnline == true).FirstOrDefault().Media.MediaUrl),
                    new XElement("description", new XCData(factory.FactoryContext.DefaultDescription(l.Id, CultureInfo.CurrentCulture.Name, siteId) ?? "")),
                    new XElement("images",  l.ListingMedias.Where(lm =>lm.Media.MediaType == MediaType.Picture && lm.ShowOnline == true).Select<ListingMedia, XElement>(m => new XElement("image", m.Media.MediaUrl)))
                })).ToList();
        }
    }
}
