namespace ralmeVio.Data.Entities
{
    using ralmeVio.DataCore;
    using ralmeVio.Log.DAO;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Configuration;
    using System.Globalization;
    using System.Linq;
    using System.Xml.Linq;

    /// <summary>
    /// Entries of the listing feeds that had builders but no caller. Each takes the listings that
    /// IQueryableListing returns for the criteria and site and makes one element (or record) per
    /// listing from that feed's own builders, in the form of LuxuryHomesFeed and RssFeed.
    /// </summary>
    public partial class Listing : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {
        /// <summary>
        /// One &lt;Listing&gt; per listing. The basic and rich details read Property.Building, so a
        /// listing without a building makes the builders throw.
        /// </summary>
        public static List<XElement> ZillowFeed(string searchCriteria, int siteId, TransformMethod transformMethod, TransformMethod roomTypeString, bool useAgentEmailAddress)
        {
            var f = new Factory();
            return IQueryableListing(f, null, searchCriteria, null, siteId).Select(l => new XElement("Listing",
                ZillowBasicDetails(l, f, siteId, transformMethod), ZillowRentalDetails(l), ZillowRichDetails(l, roomTypeString), ZillowOpenHouse(l),
                ZillowSchools(l), ZillowAgent(FeedAgent(l, siteId), l, useAgentEmailAddress), ZillowOffice(l))).ToList();
        }

        /// <summary>
        /// One &lt;property&gt; per listing; the text builders each fill one element named after
        /// them. transformMethod gives the title its property type text.
        /// </summary>
        public static List<XElement> TruliaFeed(string searchCriteria, int siteId, TransformMethod transformMethod, TransformMethod roomTypeString)
        {
            return IQueryableListing(new Factory(), null, searchCriteria, null, siteId).Select(l => new XElement("property",
                new XElement("status", TruliaStatus(l)), new XElement("type", TruliaType(l)),
                new XElement("property-type", TruliaPropertyType(l.Property.PropertySubType.Name)),
                new XElement("title", TruliaComposeTitle(l, transformMethod(l.Property.PropertySubType.Name))),
                TruliaRentalTerms(l), TruliaDetailedCharacteristics(l, roomTypeString), TruliaOpenHouse(l), TruliaSchools(l),
                TruliaAgent(FeedAgent(l, siteId), l), TruliaOffice(l))).ToList();
        }

        /// <summary>
        /// One &lt;property&gt; per listing; the status element carries the listing status's
        /// number through TransformStatusStreetEasy, which LINQ to SQL cannot put into SQL, so the
        /// elements are made after the listings are read.
        /// </summary>
        public static List<XElement> StreetEasyFeed(string searchCriteria, int siteId)
        {
            return IQueryableListing(new Factory(), null, searchCriteria, null, siteId).AsEnumerable().Select(l => new XElement("property",
                new XElement("type", StreetEasyType(l)), new XElement("status", TransformStatusStreetEasy(((int)l.Status).ToString())),
                StreetEasyAmenities(l), StreetEasyOpenHouse(l))).ToList();
        }

        /// <summary>
        /// One &lt;Listing&gt; per listing. Like Zillow's, the details need Property.Building.
        /// </summary>
        public static List<XElement> FireIslandFeed(string searchCriteria, int siteId, TransformMethod transformMethod, TransformMethod roomTypeString, bool useAgentEmailAddress)
        {
            var f = new Factory();
            return IQueryableListing(f, null, searchCriteria, null, siteId).Select(l => new XElement("Listing",
                FireIslandBasicDetails(l, f, siteId, transformMethod), FireIslandRichDetails(l, roomTypeString), FireIslandOpenHouse(l),
                FireIslandSchools(l), FireIslandAgent(FeedAgent(l, siteId), l, useAgentEmailAddress), FireIslandOffice(l))).ToList();
        }

        /// <summary>
        /// One &lt;Listing&gt; per listing. LibertyRentalAgent throws for a listing with neither a
        /// listing nor a co-listing member, and LibertyRentalCity for one without a city.
        /// </summary>
        public static List<XElement> LibertyRentalFeed(string searchCriteria, int siteId, TransformMethod transformMethod, TransformMethod roomTypeString)
        {
            var f = new Factory();
            return IQueryableListing(f, null, searchCriteria, null, siteId).Select(l => new XElement("Listing",
                new XElement("City", LibertyRentalCity(l.Property.Address.City)), LibertyRentalDetails(l, f, transformMethod, siteId),
                LibertyRentalRichDetails(l, roomTypeString), LibertyRentalAgent(l, siteId), LibertyRentalOffice(l))).ToList();
        }

        /// <summary>
        /// One row per listing with the columns the GoogleRealEstate builders make; the others stay
        /// null.
        /// </summary>
        public static List<GoogleRealEstateModel> GoogleRealEstateFeed(string searchCriteria, int siteId)
        {
            return IQueryableListing(new Factory(), null, searchCriteria, null, siteId).Select(l => new GoogleRealEstateModel
            {
                CityName = GoogleRealEstateCityName(l.Property.Address),
                Description = GoogleRealEstateDescription(l.Property),
                PropertyType = GoogleRealEstatePropertyType(l.Property.PropertySubType.Name),
                ListingType = FormatPropertyType(l.Property.PropertyType.Name),
                ContextualKeywords = GoogleRealEstateContextual(l)
            }).ToList();
        }

        /// <summary>
        /// One &lt;Listing&gt; per listing from XpressdocsFeedScope.BuildListingElement. Each listing
        /// read is put into the XpressdocsModel fields the builder uses: the agent is the listing or
        /// co-listing member with the contacts of FeedAgent, and the office gives its first phone
        /// and email, as in ZillowOffice.
        /// </summary>
        public static List<XElement> XpressdocsFeed(string searchCriteria, int siteId, TransformMethod transformMethod, SiteUrl siteUrl, string soldDetailsAlias)
        {
            var f = new Factory();
            var scope = new XpressdocsFeedScope { siteUrl = siteUrl, siteId = siteId, soldDetailsAlias = soldDetailsAlias, transformMethod = transformMethod, filesUrlBase = ConfigurationManager.AppSettings["FilesUrlBase"] };
            return IQueryableListing(f, null, searchCriteria, null, siteId).AsEnumerable().Select(l =>
            {
                var member = l.ListingMember ?? l.CoListingMember;
                var agent = FeedAgent(l, siteId);
                var phone = l.Office?.OfficePhones.FirstOrDefault()?.Phone;
                var email = l.Office?.OfficeEmails.FirstOrDefault()?.Email;
                var office = l.Office?.DisplayAddress;
                return scope.BuildListingElement(new XpressdocsModel
                {
                    Medias = l.ListingMedias.Select(lm => new XpressdocsMedia { MediaType = lm.Media.MediaType, MediaId = lm.MediaId, MediaUrl = lm.Media.MediaUrl, ShowOnline = lm.ShowOnline }).ToList(),
                    ListingPropertyStreetAddress = f.FactoryContext.FullStreetAddress(l.Property.AddressId),
                    ListingPropertyUnitNumber = l.Property.Address?.UnitNumber,
                    ListingPropertyCity = l.Property.Address?.City,
                    ListingPropertyState = l.Property.Address?.StateOrProvince,
                    ListingPropertyZip = l.Property.Address?.Zip,
                    ListingPropertyLat = l.Property.Address?.Latitude,
                    ListingPropertyLong = l.Property.Address?.Longitude,
                    DisplayAddress = l.Property.Address?.DisplayAddress == true,
                    ListingStatus = l.Status,
                    Status = l.Status.ToString(),
                    ListingPricingListPrice = l.ListingPricingListPrice,
                    MlsId = l.MlsId?.ToString(),
                    ShortSale = l.IsShortsale == true,
                    DateListed = l.ListingDatesListDateTime,
                    DateSold = l.ListingDatesCloseDateTime,
                    ListingName = l.ListingName,
                    PropertySubTypeName = l.Property.PropertySubType?.Name,
                    Title = f.FactoryContext.ListingTitle(l.Id, CultureInfo.CurrentCulture.Name, siteId),
                    Description = f.FactoryContext.DefaultDescription(l.Id, CultureInfo.CurrentCulture.Name, siteId),
                    Bedrooms = l.Property.TotalBeds ?? 0,
                    Bathrooms = l.Property.TotalBaths ?? 0,
                    FullBathrooms = l.Property.FullBaths ?? 0,
                    HalfBathrooms = l.Property.HalfBaths ?? 0,
                    LivingArea = l.Property.AreaTotal?.Value,
                    LotSize = l.Property.Lot?.LotSizeAcres,
                    YearBuilt = l.Property.Building?.YearBuild,
                    OfficeCorporateName = l.Office?.OfficeCorporateName,
                    OfficePhone = phone == null ? null : new XpressdocsPhones { LocalNumber = phone.LocalNumber, PhoneType = phone.PhoneType, ShowOnline = phone.ShowOnline == true },
                    OfficeEmail = email == null ? null : new XpressdocsEmails { EmailAddress = email.EmailAddres, EmailType = email.EmailType, ShowOnline = email.ShowOnline == true },
                    OfficeAddress = office == null ? null : new XpressdocsOfficeAddress { OfficeStreetAddress = office.StreetName, OfficeStreetUnitNumber = office.UnitNumber, OfficeStreetCity = office.City, OfficeStreetState = office.StateOrProvince, OfficeStreetZip = office.Zip },
                    Fireplace = l.Property.Building?.InteriorFireplaceNumber,
                    CommunitySchools = l.Property.Community?.CommunitySchools.Select(cs => new XpressdocsCommunitySchools { SchoolName = cs.SchoolName, SchoolCategory = cs.SchoolCategory }).ToList() ?? new List<XpressdocsCommunitySchools>(),
                    Stories = (int)(l.Property.Building?.BuildingDescriptionStories ?? 0),
                    Participant = member == null ? null : new XpressdocsAgentInfo
                    {
                        FirstName = member.Person?.FirstName,
                        LastName = member.Person?.LastName,
                        MlsKey = member.MLSKey,
                        MediaId = agent?.MediaId,
                        EmailAddress = (agent?.PersonEmails.FirstOrDefault(pe => pe.Email.EmailType == EmailType.Office) ?? agent?.PersonEmails.FirstOrDefault())?.Email.EmailAddres,
                        OfficeLineNumber = agent?.PersonPhones.FirstOrDefault(pp => pp.Phone.PhoneType == PhoneType.Office2 || pp.Phone.PhoneType == PhoneType.Office1)?.Phone.LocalNumber,
                        MobilePhoneLineNumber = agent?.PersonPhones.FirstOrDefault(pp => pp.Phone.PhoneType == PhoneType.Cell)?.Phone.LocalNumber,
                        FaxLineNumber = agent?.PersonPhones.FirstOrDefault(pp => pp.Phone.PhoneType == PhoneType.Fax)?.Phone.LocalNumber
                    }
                });
            }).ToList();
        }

        /// <summary>
        /// One record per listing in the form of NYState_OfficesFeed, a field per NY State helper.
        /// offices lists the office ids whose agents AgentId reports; format is the date format of
        /// the open-house and list-date fields. The open-house values come from the data context's
        /// OpenHouse functions.
        /// </summary>
        public static object NYState_ListingsFeed(string searchCriteria, int siteId, string offices, string format)
        {
            Factory factory = new Factory();
            IQueryable<Listing> listings = IQueryableListing(factory, null, searchCriteria, null, siteId);
            var items = (from l in listings
                         select new
                         {
                             status = NYStateStatus(l),
                             agent_id = AgentId(l, offices),
                             prop_type = NYPropType(l),
                             style = NYStyle(l),
                             open_house_start = NYSFeedOHTime(factory.FactoryContext.OpenHouseStartDate(l.Id), factory.FactoryContext.OpenHouseEndDate(l.Id), factory.FactoryContext.OpenHouseTime(l.Id), true, true, format),
                             open_house_time = NYSParseToDate(factory.FactoryContext.OpenHouseTime(l.Id), format),
                             list_date = DateTimeFormat(l.ListingDatesListDateTime, format)
                         }).ToList();
            return items;
        }

        /// <summary>
        /// The agent the Zillow, Trulia, FireIsland and Xpressdocs builders describe: as in
        /// LibertyRentalAgent, the listing member or else the co-listing member, through the
        /// ContactablePerson of this site; null when there is none.
        /// </summary>
        private static ContactablePerson FeedAgent(Listing l, int siteId)
        {
            return (l.ListingMember ?? l.CoListingMember)?.Person?.ContactablePerson.FirstOrDefault(cp => cp.SiteId == siteId);
        }
    }
}
