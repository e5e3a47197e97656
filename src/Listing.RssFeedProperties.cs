/*
 * Turns the listings that match a search on one site into XML "property" elements for a feed. Each
 * listing is projected into title, price, type, address, virtual tour, description and image
 * elements, with localized text looked up by the current culture name.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Globalization;
using System.Linq;
using ralmeVio.Data.DataContext;
using ralmeVio.DataCore;
using ralmeVio.Log.DAO;
using System.Xml.Linq;

namespace ralmeVio.Data.Entities
{
    public partial class Listing : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {
        /// <summary>
        /// transformMethod maps the property subtype name to the feed's type value, and the same
        /// mapped value is also passed to GetTitle.
        /// </summary>
        public static List<XElement> RssFeed(string searchCriteria, int siteId, TransformMethod transformMethod)
        {
            // One Factory serves both the listing query and the FactoryContext helper calls inside
            // the projection.
            Factory f = new Factory();

            IQueryable<Listing> lister = IQueryableListing(f, null, searchCriteria, null, siteId);

            // ToList enumerates the query here, so every element is built before returning. Price
            // uses the list price, else the per-unit price, and "0.##" drops trailing zeros:
            // 1500.50 gives "1500.5" and 1500 gives "1500".
            return lister.Select(l => new XElement("property",
                new XElement("uploadId", l.Id),
                new XElement("title", GetTitle(f.FactoryContext.ListingTitle(l.Id, CultureInfo.CurrentCulture.Name,
                 siteId), l, transformMethod(l.Property.PropertySubType.Name))),
                new XElement("price", string.Format("{0:0.##}", l.ListingPricingListPrice ?? l.ListingPricingListPricePerUnit)),
                new XElement("currency", "USD"),
                new XElement("type", transformMethod(l.Property.PropertySubType.Name)),
                new XElement("address", new object[]{
                    new XElement("street", f.FactoryContext.FullStreetAddress(l.Property.AddressId)),
                    new XElement("neighborhood", l.Property.Address.Zoning),
                    new XElement("city", l.Property.Address.City),
                    new XElement("province_state", l.Property.Address.StateOrProvince),
                    new XElement("county", l.Property.Address.County),
                    new XElement("country", "US"),
                    new XElement("postalCode_zipCode", l.Property.Address.Zip),
                }),
                new XElement("virtualTour", l.ListingMedias.Where(lm => lm.Media.MediaType == MediaType.VirtualTour
                    && lm.ShowOnline == true).FirstOrDefault().Media.MediaUrl),
                new XElement("description", new XCData(f.FactoryContext.DefaultDescription(l.Id, CultureInfo.CurrentCulture.Name,
                 siteId) ?? "")),
                new XElement("images", l.ListingMedias.Where(lm => lm.Media.MediaType == MediaType.Picture
                    && lm.ShowOnline == true)
                .Select(m => new XElement("image", m.Media.MediaUrl)))
            )).ToList();
        }

    }
}
