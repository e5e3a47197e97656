/*
 * Builds the values for a New York State feed from Listing data: a query of offices and private
 * helpers that turn listing fields into the feed's numeric codes and formatted time strings.
 * NYState_OfficesFeed narrows listings through IQueryableListing, joins them to their offices and
 * returns one row for each distinct office. NYStateStatus, NYPropType and NYStyle each start from
 * a default code and replace it only when the needed related objects are present and a case
 * matches. AgentId picks a member id by checking office ids against a text list. NYSFeedOHTime
 * relies on DateTimeFormat to build the date part of open-house times.
 */
using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;
using System.Web;
using ralmeVio.DataCore;

namespace ralmeVio.Data.Entities
{
    /// <summary>
    /// 房源信息
    /// </summary>
    public partial class Listing : ralmeVio.Log.DAO.ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged,ralmeVio.DataCore.IIdentifier<int>
    {
        /// <summary>
        /// NYState Office XML
        /// </summary>
        /// <param name="searchCriteria">Search criteria</param>
        /// <param name="siteId">Site id</param>
        /// <param name="siteLogo">Site logo url</param>
        public static object NYState_OfficesFeed(string searchCriteria, int siteId, TransformMethod transformMethod, SiteUrl siteUrl,SiteName siteName, string siteLogo)
        {
            // The factory is created for this call, and its FactoryContext provides the Offices
            // table for the join below.
            Factory factory = new Factory();
            // The listings are narrowed by searchCriteria and siteId; the other arguments are
            // passed as null.
            IQueryable<Listing> listings = IQueryableListing(factory, null, searchCriteria, null, siteId);
            // This is an inner join, so a listing whose ListingOfficeId matches no office adds no
            // row. Every projected field except logo_url comes from the office, and logo_url is
            // the same for every row, so Distinct collapses listings of one office into one row.
            // For example, three listings of office 7 give one row.
            var items = (from l in listings
                         join o in factory.FactoryContext.Offices on l.ListingOfficeId equals o.Id
                         select new
                         {
                             // Each address field is read from the first of the office's
                             // addresses. Phone is taken only from Office1 phones marked
                             // ShowOnline, and email only from Office emails marked ShowOnline.
                             SrcOfficeId = l.ListingOfficeId,
                             office_name = o.OfficeCorporateName,
                             address1 = o.OfficeAddresses.FirstOrDefault().Address.StreetName,
                             city = o.OfficeAddresses.FirstOrDefault().Address.City,
                             state = o.OfficeAddresses.FirstOrDefault().Address.StateOrProvince,
                             zip = o.OfficeAddresses.FirstOrDefault().Address.Zip,
                             county = o.OfficeAddresses.FirstOrDefault().Address.County,
                             phone = o.OfficePhones.Where(pp => pp.Phone.PhoneType == PhoneType.Office1 && pp.Phone.ShowOnline == true).FirstOrDefault().Phone.LocalNumber,
                             contact_email = o.OfficeEmails.Where(pe => pe.Email.EmailType == EmailType.Office && pe.Email.ShowOnline == true).FirstOrDefault().Email.EmailAddres,
                             logo_url = siteLogo
                         }).Distinct().ToList();
            // The element type is anonymous, so the list is returned as object and the caller
            // cannot reach its fields by static type.
            return items;
        }

        /// <summary>
        /// 返回Listing状态
        /// </summary>
        /// <param name="l">Listing实例</param>
        private static string NYStateStatus(Listing l)
        {
            // "100" is also the result when Property or PropertyType is null, whatever the status,
            // and for any status not listed below.
            string result = "100";
            if (l.Property != null && l.Property.PropertyType != null)
            {
                switch (l.status)
                {
                    case ListingStatus.Active:
                        result = "100";
                        break;
                    // UnderContract and Pending both map to "240".
                    case ListingStatus.UnderContract:
                        result = "240";
                        break;
                    case ListingStatus.Expired:
                        result = "300";
                        break;
                    case ListingStatus.Pending:
                        result = "240";
                        break;
                    case ListingStatus.Withdrawn:
                        result = "600";
                        break;
                    // Rented gives "400", and so does Sold on a ForRent property, so both end up
                    // with the same code.
                    case ListingStatus.Rented:
                        result = "400";
                        break;
                    case ListingStatus.Sold:
                        // Sold uses the property type to choose a code: a ForRent property gives
                        // "400" and any other type gives "500".
                        if (l.Property.PropertyType.Name == "ForRent")
                        {
                            result = "400";
                        }
                        else
                        {
                            result = "500";
                        }
                        break;
                }
            }
            return result;
        }

        /// <summary>
        /// 返回NYState AgentID属性
        /// </summary>
        /// <param name="l">Listing实例</param>
        /// <param name="offices">Offices</param>
        private static string AgentId(Listing l, string offices)
        {
            // An empty string is returned when neither member is set or when the office check
            // fails.
            string result = "";
            // The listing member takes precedence. The co-listing member is checked only when
            // ListingMember is null, not when the listing member's office fails to match.
            if (l.ListingMember != null)
            {
                // An empty result means the member's office is not in offices. A whole id must
                // match, so office 1 is not found in "12".
                if (Regex.IsMatch(offices, @"(?<!\d)" + l.ListingMember.OfficeId.Value + @"(?!\d)"))
                {
                    // The result is the member's id, not the office id.
                    result = l.ListingMemberId.Value.ToString();
                }
            }
            else if (l.CoListingMember != null)
            {
                // Same whole-number check as above, so with offices "3,12" office 12 matches but
                // office 2 does not, because the 2 there follows a digit.
                if (Regex.IsMatch(offices, @"(?<!\d)" + l.CoListingMember.OfficeId.Value + @"(?!\d)"))
                {
                    result = l.CoListingMemberId.Value.ToString();
                }
            }
            return result;
        }

        /// <summary>
        /// 返回NYState属性类型
        /// </summary>
        /// <param name="l">Listing实例</param>
        private static string NYPropType(Listing l)
        {
            // "580" is kept when Property, PropertySubType or PropertyType is null, or when the
            // subtype is not listed below.
            string result = "580";
            if (l.Property != null && l.Property.PropertySubType != null && l.Property.PropertyType != null)
            {
                // A Commercial property type gives "100" whatever its subtype is.
                if (l.Property.PropertyType.Name == "Commercial")
                {
                    result = "100";
                }
                else
                {
                    switch (l.Property.PropertySubType.Name)
                    {
                        // The two land names are matched to one code.
                        case "LotsAndLand":
                        case "Land":
                            result = "600";
                            break;
                        case "Condo":
                            // Every residential subtype of a ForRent property gives "400"; only
                            // for sale does the subtype pick its own code.
                            if (l.Property.PropertyType.Name == "ForRent") result = "400";
                            else result = "540";
                            break;
                        case "Coop":
                            if (l.Property.PropertyType.Name == "ForRent") result = "400";
                            else result = "550";
                            break;
                        case "Townhouse":
                            if (l.Property.PropertyType.Name == "ForRent") result = "400";
                            else result = "560";
                            break;
                        case "House":
                            if (l.Property.PropertyType.Name == "ForRent") result = "400";
                            else result = "580";
                            break;
                        case "AptHouse":
                        case "ApartmentHouse":
                            if (l.Property.PropertyType.Name == "ForRent") result = "400";
                            else result = "520";
                            break;
                        case "FarmEstate":
                            if (l.Property.PropertyType.Name == "ForRent") result = "400";
                            else result = "590";
                            break;
                        case "MultiFamily":
                            if (l.Property.PropertyType.Name == "ForRent") result = "400";
                            else
                            {
                                // For a MultiFamily sale, 2 to 4 families give "200" and 5 or more
                                // give "220". Null, 0 or 1 families keep "580"; for example, 3
                                // gives "200" and 1 stays "580".
                                if (l.Property.NumberOfFamilies.HasValue)
                                {
                                    if (l.Property.NumberOfFamilies.Value > 1)
                                    {
                                        if (l.Property.NumberOfFamilies.Value < 5)
                                        {
                                            result = "200";
                                        }
                                    }
                                    if (l.Property.NumberOfFamilies.Value >= 5)
                                    {
                                        result = "220";
                                    }
                                }
                            }
                            break;
                        // A Commercial subtype under a type other than Commercial also gives
                        // "100".
                        case "Commercial":
                            result = "100";
                            break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 返回NYState房屋风格属性
        /// </summary>
        /// <param name="l">Listing实例</param>
        private static string NYStyle(Listing l)
        {
            // "9999" is kept when Property or Building is null, or when the style matches none of
            // the strings below.
            string result = "9999";
            if (l.Property != null && l.Property.Building != null)
            {                
                // Matching is exact and case-sensitive, so "ranch" does not match "Ranch" and
                // falls back to "9999".
                switch (l.Property.Building.BuildingDesignStyle)
                {
                    case "Hi Ranch":
                        result = "200";
                        break;
                    case "Bungalow":
                        result = "400";
                        break;
                    // Spelling variants of one style share a code, as the Ranch variants do
                    // further down.
                    case "Cape":
                    case "Exp Cape":
                        result = "500";
                        break;
                    case "Colonial":
                        result = "600";
                        break;
                    case "Contemporary":
                        result = "700";
                        break;
                    case "Cottage":
                        result = "800";
                        break;
                    case "Estate":
                        result = "900";
                        break;
                    case "Farmhouse":
                        result = "1000";
                        break;
                    case "Mobile Home":
                        result = "1200";
                        break;
                    case "Raised Ranch":
                        result = "1300";
                        break;
                    case "Ranch":
                    case "Exp Ranch":
                    case "Farm Ranch":
                    case "Split Ranch":
                        result = "1400";
                        break;
                    case "Splanch":
                        result = "1600";
                        break;
                    case "Townhouse":
                        result = "1800";
                        break;
                    case "Tudor":
                        result = "2000";
                        break;
                    case "2 Story":
                        result = "2100";
                        break;
                    case "Victorian":
                        result = "2200";
                        break;
                    case "Duplex":
                        result = "2600";
                        break;
                    // These styles are named on purpose but get the same "9999" as the default.
                    case "Other":
                    case "Antique/Hist":
                    case "Apt In Bldg":
                    case "Apt In House":
                    case "Barn":
                    case "Comm/Ind":
                    case "Condo":
                    case "Co-Op":
                    case "Garden Apt":
                    case "Homeowner Assoc":
                    case "Homeowners Asso":
                    case "House Rental":
                    case "Houseboat":
                    case "Land":
                    case "Mediterranean":
                    case "Mixed Use":
                    case "Post Modern":
                    case "Room Rental":
                    case "Saltbox":
                    case "Share Condo":
                    case "Share House":
                    case "Split":
                    case "Store+Dwell":
                    case "Studio":
                    case "Timeshare":
                    case "Traditional":
                        result = "9999";
                        break;
                }
            }
            return result;
        }        

        /// <summary>
        /// Open house start and finish time
        /// </summary>
        /// <param name="start">Start Time</param>
        /// <param name="end">Finish Time</param>
        /// <param name="time">Time string</param>
        /// <param name="isStart">Take the start part of the time string</param>
        /// <param name="isFirstDay">Use the first day of the open house</param>
        /// <param name="format">DateTime Formate</param>
        /// <returns>Time string or empty</returns>
        private static string NYSFeedOHTime(DateTime? start, DateTime? end, string time, bool isStart, bool isFirstDay, string format)
        {
            string result = string.Empty;
            string startTimeOfDay = string.Empty;
            // The time is read as "start-end": isStart takes the text before the first hyphen,
            // otherwise the text after it. For example, "1:00 PM-3:00 PM" gives "1:00 PM" or "3:00
            // PM". An empty time leaves the time part empty.
            if (!string.IsNullOrEmpty(time))
            {
                if (isStart)
                {
                    startTimeOfDay = time.Substring(0, time.IndexOf("-"));
                }
                else
                {
                    startTimeOfDay = time.Substring(time.IndexOf("-") + 1);
                }
            }
            // The first day pairs the start date with the selected time part.
            if (isFirstDay)
            {
                if (start.HasValue)
                {
                    // The date is written as yyyy-MM-dd, joined with the time text, parsed with
                    // DateTime.Parse under the current culture, then written in the requested
                    // format. An empty time part parses as midnight.
                    result = DateTime.Parse(string.Format("{0} {1}", DateTimeFormat(start, "yyyy-MM-dd"), startTimeOfDay)).ToString(format);
                }
            }
            else
            {
                // The other day uses the end date. It gives an empty string when either date is
                // missing or when start equals end, so a single-day open house has no second-day
                // value.
                if (start.HasValue && end.HasValue)
                {
                    if (start.Value != end.Value)
                    {
                        // With start on the 5th, end on the 7th and time "1:00 PM-3:00 PM", the
                        // non-first-day call gives the 7th at 1:00 PM or at 3:00 PM, depending on
                        // isStart.
                        result = DateTime.Parse(string.Format("{0} {1}", DateTimeFormat(end, "yyyy-MM-dd"), startTimeOfDay)).ToString(format);
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// String Date Convert To DateTime Formate String
        /// </summary>
        /// <param name="dateTime">DateTime</param>
        /// <param name="format">DateTime Formate</param>
        private static string NYSParseToDate(string dateTime, string format)
        {
            // An empty string is returned for null or empty input and for any text that fails to
            // parse.
            string result = string.Empty;
            try
            {
                if (!string.IsNullOrEmpty(dateTime))
                {
                    // The text is lower-cased and a space is put before am/pm, so "2:30pm" is
                    // parsed as "2:30 pm".
                    result = DateTime.Parse(dateTime.ToLower().Replace("pm", " pm").Replace("am", " am")).ToString(format);
                }
            }
            catch (Exception ex)
            {
                // The exception is caught and dropped, so a bad date gives an empty field in place
                // of an error.
                _ = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// DateTime Formate
        /// </summary>
        /// <param name="dateTime">DateTime</param>
        /// <param name="format">DateTime Formate</param>
        private static string DateTimeFormat(DateTime? dateTime, string format)
        {
            // A null date gives an empty string, and NYSFeedOHTime avoids it by checking HasValue
            // before calling.
            string result = string.Empty;
            if (dateTime.HasValue)
            {
                result = dateTime.Value.ToString(format);
            }
            return result;
        }
    }
}
