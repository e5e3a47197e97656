/*
 * Builds XML fragments that describe property listings for syndication feeds. RssFeed runs the
 * listing query through one Factory and turns each listing into an RSS "item" whose children come
 * from RssDetails, which reads the description through that same Factory context. The other
 * private helpers build Zillow- and Google-style pieces from a single Listing (agent, office,
 * schools, basic facts, open house, appliances). The string mappers translate internal type names
 * into each feed's vocabulary. The helpers walk navigation properties such as Property, Office and
 * ListingMedias, so a missing required one throws rather than being skipped.
 */
using ralmeVio.DataCore;
using ralmeVio.Log.DAO;
using Irony.Parsing;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Linq;

namespace ralmeVio.Data.Entities
{
	public partial class Listing : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
	{
		/// <summary>
		/// Each listing returned by IQueryableListing becomes one "item" element, and ToList builds
		/// the whole list before returning, so an empty query gives an empty list. The Factory f is
		/// passed on so description lookups use the same context.
		/// </summary>
		public static List<XElement> RssFeed(String searchCriteria, Int32 siteId, TransformMethod transformMethod,SiteUrl siteUrl,TransformMethod roomTypeString)
		{
			var f = new Factory();
			var qListings = IQueryableListing(f, null, searchCriteria, null, siteId);

			List<XElement> result =
				qListings.Select
				(
					l => new XElement
							(
								"item", 
								Listing.RssDetails(l, f, siteId, siteUrl)
							)
				)
				.ToList();


			return result;
		}

		private static List<XElement> RssDetails(Listing l, Factory f, int siteId,SiteUrl siteUrl)
		{
			try
			{
				List<XElement> items = new List<XElement>();
				// Address comes first, then the listing name, e.g. "10 Main St, Town | MLS#
				// 12345"; if any part of the address chain is null the address slot is empty,
				// giving " | MLS# 12345".
				String titleString = String.Format("{1} | MLS# {0}", l.ListingName, l.Property?.Address?.CompleteAddress);
				items.Add(
					new XElement(
						"title",
						titleString
					)
				);

				String urlString = String.Format("{0}/property/{1}", siteUrl.Invoke(siteId), l.ListingName);
				if (l.Property!=null&&l.Property.Address!=null&&l.Property.Address.CompleteAddress!=null)
				{
					// Builds a slug from the address: "Apt #4, 10 Main St" loses "#", has commas
					// and spaces turned into "-" ("Apt-4--10-Main-St"), then has "--" collapsed to
					// "Apt-4-10-Main-St". Two collapse passes reduce runs of up to four dashes to
					// one.
					urlString=urlString+"/"+l.Property.Address.CompleteAddress.Replace("#", "").Replace(",", "-").Replace(",", "-").Replace("+", "-").Replace(" ", "-").Replace("--", "-").Replace("--", "-");
				}

				items.Add(
					new XElement(
						"link",
						urlString
					)
				);
				// Description is looked up for the current culture and site; when it is null or
				// empty the title is reused, so the element is always present and always wrapped
				// in CDATA.
				String def= f.FactoryContext.DefaultDescription(l.Id, CultureInfo.CurrentCulture.Name, siteId);
				if (!string.IsNullOrEmpty(def)) { 
					items.Add(
						new XElement("Description",new XCData(def))
					);
				}
				else
				{
					items.Add(
						new XElement("Description", new XCData(titleString))
					);
				}


				// The guid repeats the link, so each item is identified by its listing URL.
				items.Add(
					new XElement(
						"guid",
						urlString
					)
				);

				// Date falls back from LastModified to the list date to the current time; LINQ to
				// XML writes a DateTime in XML Schema (ISO 8601) form.
				items.Add(
					new XElement(
						"pubDate",
						l.LastModified ?? l.ListingDatesListDateTime ?? DateTime.Now
					)
				);

				// Image lookup has its own try so a failure here is only logged, and the item is
				// still returned without an enclosure.
				try
				{
					// Prefers the online picture flagged as main; otherwise takes the online
					// picture with the lowest ListingMediaOrder.
					var mainImage = l.ListingMedias.FirstOrDefault(lm => lm.Media.MediaType == MediaType.Picture && lm.Media.IsMainPicture == true && lm.ShowOnline);
					if (mainImage == null)
						mainImage = l.ListingMedias.Where(lm => lm.Media.MediaType == MediaType.Picture && lm.ShowOnline).OrderBy(lm => lm.ListingMediaOrder).FirstOrDefault();

					// The URL is the FilesUrlBase app setting followed by "Media/Image/{MediaId}",
					// and length and type are fixed values rather than read from the media.
					if (mainImage != null)
						items.Add(
							new XElement("enclosure",
								new XAttribute("url", string.Format("{0}Media/Image/{1}", ConfigurationManager.AppSettings["FilesUrlBase"], mainImage.MediaId)),
								new XAttribute("length", 0),
								new XAttribute("type", "image/jpeg"))
						);
				}
				catch (Exception ex)
				{
					ObjectDumper.Error("Listing.RssFeed mainImage resolution failed listingId=" + l.Id, ex);
				}
				return items;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}


		/// <summary>
		/// Scans specific cultures, maps each to its RegionInfo, takes the first whose three-letter
		/// region is "USA" and returns that region's currency symbol (e.g. "USD"). If no culture
		/// matches, FirstOrDefault yields null and the member access throws.
		/// </summary>
		private static string ThreeLetterISO()
		{
			return 
				CultureInfo.GetCultures(CultureTypes.SpecificCultures)
				.Select(t => new RegionInfo(t.LCID))
				.Where(t => t.ThreeLetterISORegionName == "USA")
				.FirstOrDefault().ISOCurrencySymbol.ToString();
		}


		/// <summary>
		/// Joins feed phrases with ";". For PropertyType "ForSale", sub-type "Condo", 2 beds, 1
		/// bath and city "Miami, FL" it yields "For Sale;Condo For Sale;2 beds For Sale in Miami,
		/// FL;1 baths For Sale in Miami, FL;Condo For Sale in Miami, FL". Property, PropertyType
		/// and PropertySubType must be non-null.
		/// </summary>
		private static String GoogleRealEstateContextual(Listing l)
		{
			List<string> tmp = new List<string>();
			String city = GoogleRealEstateCityName(l.Property.Address);
			tmp.Add(FormatPropertyType(l.Property.PropertyType.Name));
			tmp.Add(GoogleRealEstatePropertyType(l.Property.PropertySubType.Name) + " " + FormatPropertyType(l.Property.PropertyType.Name));
			if (l.Property.TotalBeds.HasValue)
				tmp.Add(string.Format("{0} beds {1}{2}", l.Property.TotalBeds, FormatPropertyType(l.Property.PropertyType.Name), (!String.IsNullOrEmpty(city) ? " in " + city : "")));
			if (l.Property.TotalBaths.HasValue)
				tmp.Add(string.Format("{0} baths {1}{2}", l.Property.TotalBaths, FormatPropertyType(l.Property.PropertyType.Name), (!String.IsNullOrEmpty(city) ? " in " + city : "")));
			if (!String.IsNullOrEmpty(city))
				tmp.Add(GoogleRealEstatePropertyType(l.Property.PropertySubType.Name) + " " + FormatPropertyType(l.Property.PropertyType.Name) + " in " + city);
			return string.Join(";", tmp);
		}

		/// <summary>
		/// Returns "City, State" or an empty string when the address or city is missing; with an
		/// empty state the result keeps the comma, e.g. "Miami,".
		/// </summary>
		private static String GoogleRealEstateCityName(Address a)
		{
			string cityName = string.Empty;
			if (a != null && !String.IsNullOrEmpty(a.City))
			{
				cityName = a.City + ", " + a.StateOrProvince;
			}
			return cityName.Trim();
		}

		/// <summary>
		/// Concatenates parts with no space after each comma, e.g. "3 beds,2 baths,1500 sqft."; the
		/// area part needs both AreaTotal and its Value present.
		/// </summary>
		private static String GoogleRealEstateDescription(Property p)
		{
			string bedsStr = string.Empty;

			if (p.TotalBeds.HasValue)
			{
				bedsStr += string.Format("{0} beds,", p.TotalBeds);
			}
			if (p.TotalBaths.HasValue)
			{
				bedsStr += string.Format("{0} baths,", p.TotalBaths);
			}

			if (p.AreaTotal != null && p.AreaTotal.Value.HasValue)
			{
				bedsStr += string.Format("{0} sqft.", p.AreaTotal.Value);
			}

			return bedsStr.Trim();
		}

		/// <summary>
		/// Maps sub-type names to Google labels. Commercial names and any unlisted name, null
		/// included, fall to "Income/Investment". "AptInBldg" is not listed here, so it also lands
		/// there, whereas ZillowPropertyType treats it as "Apartment".
		/// </summary>
		private static string GoogleRealEstatePropertyType(string propertyType)
		{
			switch (propertyType)
			{
				case "Apartment":
				case "AptHouse":
					return "Apartment";


				case "Retail":
				case "Misc":
				case "ComercialCoop":
				case "CommercialCondo":
				case "BusinessOnly":
				case "BusinessProperty":
				case "Commercial":
				case "HeavyIndustrial":
				case "GeneralCommercial":
				case "Warehouse":
				case "LightIndustrial":
				case "IndusBldg":
				case "ShopCenter":
				case "SmallStores":
				case "Store":
				case "Office":
				case "FreeStBldg":
				case "Foreclosure":
				case "OfficeBldg":
					return "Income/Investment";

				case "FarmAndAgriculture":
					return "Farm/Ranch";

				case "Condo":
					return "Condo";


				case "Coop":
					return "Co-Op";

				case "LotsAndLand":
				case "VacantLot":
				case "Land":
					return "Lot/Land";

				case "MultiFamily":
					return "Multi Family House";


				case "SingleFamily":
					return "House";

				default:
					return "Income/Investment";
			}
		}

		/// <summary>
		/// Only "ForRent" maps to "For Rent"; every other value, including null, becomes "For
		/// Sale".
		/// </summary>
		private static string FormatPropertyType(string listingType)
		{
			switch (listingType)
			{
				case "ForRent":
					return "For Rent";
				default:
				case "Other":
				case "ForSale":
					return "For Sale";
			}		
		}




		/// <summary>
		/// Returns an empty list when there is no agent. With useAgentEmailAddress false the
		/// office's first email is used, which needs l.Office to be non-null; otherwise the agent's
		/// first personal email marked ShowOnline is used.
		/// </summary>
		private static List<XElement> ZillowAgent(ContactablePerson agentContactable, Listing l, Boolean useAgentEmailAddress)
		{
			List<XElement> result = new List<XElement>();
			try
			{
				if (agentContactable != null)
				{
					result.Add
					(
						new XElement("FirstName", agentContactable.Person.FirstName)
					);
					result.Add
					(
						new XElement("LastName", agentContactable.Person.LastName)
					);

					if (!useAgentEmailAddress)
					{
						OfficeEmails oe = l.Office.OfficeEmails.FirstOrDefault();
						if (oe != null)
							result.Add
							(
								new XElement("EmailAddress", oe.Email.EmailAddres)
							);
					}
					else
					{
						var email = agentContactable.PersonEmails.Where(pe => pe.Email.EmailType == EmailType.Personal && pe.Email.ShowOnline == true)
																 .Select(pe => pe.Email)
																 .FirstOrDefault();

						if (email != null)
							result.Add
							(
								new XElement("EmailAddress", email.EmailAddres)
							);
					}

					if (agentContactable.Media != null)
						result.Add
						(
							new XElement("PictureUrl", string.Format("{0}Media/Image/{1}", ConfigurationManager.AppSettings["FilesUrlBase"], agentContactable.Media.Id))
						);

					// Takes whichever Office1 or Office2 phone comes first in the collection.
					PersonPhone pp1 = agentContactable.PersonPhones.FirstOrDefault(
							pp => pp.Phone.PhoneType == PhoneType.Office2 || pp.Phone.PhoneType == PhoneType.Office1
						);
					// Normalises the number in order: "(555) 123 4567" becomes "(555)-123-4567",
					// then "555)-123-4567", then "555--123-4567", and finally "555-123-4567".
					if (pp1 != null && pp1.Phone != null && !String.IsNullOrEmpty(pp1.Phone.LocalNumber))
						result.Add
						(
							new XElement
							(
								"OfficeLineNumber",
								pp1.Phone.LocalNumber.Replace(" ", "-").Replace("(", "").Replace(")", "-").Replace("--", "-")
							)
						);

					PersonPhone pp2 = agentContactable.PersonPhones.FirstOrDefault(
							pp => pp.Phone.PhoneType == PhoneType.Cell
						);
					if (pp2 != null && pp2.Phone != null && !String.IsNullOrEmpty(pp2.Phone.LocalNumber))
						result.Add
						(
							new XElement
							(
								"MobilePhoneLineNumber",
								pp2.Phone.LocalNumber.Replace(" ", "-").Replace("(", "").Replace(")", "-").Replace("--", "-")
							)
						);

					PersonPhone pp3 = agentContactable.PersonPhones.FirstOrDefault(
							pp => pp.Phone.PhoneType == PhoneType.Fax
						);
					if (pp3 != null && pp3.Phone != null && !String.IsNullOrEmpty(pp3.Phone.LocalNumber))
						result.Add
						(
							new XElement
							(
								"FaxLineNumber",
								pp3.Phone.LocalNumber.Replace(" ", "-").Replace("(", "").Replace(")", "-").Replace("--", "-")
							)
						);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return result;
		}

		private static List<XElement> ZillowOffice(Listing l)
		{
			return ZillowOffice(l, FeedType.Zillow, 0);
		}
		/// <summary>
		/// BrokerageName is always added, and it is empty when there is no office. Phone and email
		/// are added only for the Zillow feed type. The address elements appear only when a display
		/// address exists.
		/// </summary>
		private static List<XElement> ZillowOffice(Listing l, FeedType feedType, int siteId)
		{
			List<XElement> result = new List<XElement>();
			try
			{
				result.Add
				(
					new XElement("BrokerageName", l.Office?.OfficeCorporateName)
				);
				var phone = l.Office?.OfficePhones?.FirstOrDefault();
				if (feedType== FeedType.Zillow)
				{
					if (phone != null)
						result.Add
						(
							new XElement("BrokerPhone", phone.Phone?.LocalNumber?.Replace(" ", "-").Replace("(", "").Replace(")", "-").Replace("--", "-"))
						);


					var email = l.Office?.OfficeEmails?.FirstOrDefault();
					if (email != null)
						result.Add
						(
							new XElement("BrokerEmail", email.Email?.EmailAddres)
						);
				}
				if (l.Office?.DisplayAddress != null)
				{
					result.Add
					(
						new XElement("StreetAddress", l.Office?.DisplayAddress?.StreetName)
					);
					result.Add
					(
						new XElement("UnitNumber", l.Office?.DisplayAddress?.UnitNumber)
					);
					result.Add
					(
						new XElement("City", l.Office?.DisplayAddress?.City)
					);
					result.Add
					(
						new XElement("State", l.Office?.DisplayAddress?.StateOrProvince)
					);
					result.Add
					(
						new XElement("Zip", l.Office?.DisplayAddress?.Zip)
					);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return result;
		}

		/// <summary>
		/// Requires l.Property; with no Community the list is empty. For each category the first
		/// matching school is used. The district is written as its number, and JuniorHigh is
		/// written as "Middle".
		/// </summary>
		private static List<XElement> ZillowSchools(Listing l)
		{
			List<XElement> result = new List<XElement>();
			try
			{
				if (l.Property.Community != null)
				{
					CommunitySchool cs1 = l.Property.Community.CommunitySchools.FirstOrDefault(cs => cs.SchoolCategory == SchoolCategory.SchoolDistrict);
					if (cs1 != null)
						result.Add
						(
							new XElement("District", cs1.DistrictNumber)
						);

					CommunitySchool cs2 = l.Property.Community.CommunitySchools.FirstOrDefault(cs => cs.SchoolCategory == SchoolCategory.ElementarySchool);
					if (cs2 != null)
						result.Add
						(
							new XElement("Elementary", cs2.SchoolName)
						);

					CommunitySchool cs3 = l.Property.Community.CommunitySchools.FirstOrDefault(cs => cs.SchoolCategory == SchoolCategory.JuniorHigh);
					if (cs3 != null)
						result.Add
						(
							new XElement("Middle", cs3.SchoolName)
						);

					CommunitySchool cs4 = l.Property.Community.CommunitySchools.FirstOrDefault(cs => cs.SchoolCategory == SchoolCategory.HighSchool);
					if (cs4 != null)
						result.Add
						(
							new XElement("High", cs4.SchoolName)
						);
				}

			}
			catch (Exception ex)
			{
				throw ex;
			}
			return result;
		}

		/// <summary>
		/// Builds the core Zillow facts. A listing without a sub-type is treated as "Other", which
		/// ZillowPropertyType passes through unchanged. The title comes from GetTitle, which
		/// receives the stored title and transformMethod applied to the raw sub-type name.
		/// </summary>
		private static List<XElement> ZillowBasicDetails(Listing l, Factory f, Int32 siteId, TransformMethod transformMethod)
		{
			try
			{
				List<XElement> result = new List<XElement>();

				string structuredPropertyType = "Other";
				if (l.Property.PropertySubType != null)
					structuredPropertyType = l.Property.PropertySubType.Name;

				result.Add
					(
						new XElement("PropertyType", ZillowPropertyType(structuredPropertyType))
					);

				result.Add
				(
					new XElement
					(
						"Title",
						GetTitle(f.FactoryContext.ListingTitle(l.Id, CultureInfo.CurrentCulture.Name, siteId), l, transformMethod.Invoke(structuredPropertyType))
					)
				);

				// Unlike RssDetails, the description is left out when empty instead of falling
				// back to the title.
				var def = f.FactoryContext.DefaultDescription(l.Id, CultureInfo.CurrentCulture.Name, siteId);
				if (!string.IsNullOrEmpty(def)){ 
				result.Add(
					new XElement("Description", new XCData(def))
				);
				}

				// Land listings get no Bedrooms element; other listings get 0 when the count is
				// unknown.
				if (ZillowPropertyType(structuredPropertyType) != "VacantLand")
					result.Add
					(
						new XElement("Bedrooms", l.Property.TotalBeds ?? 0)
					);

				// When both full and half counts are 0 only a combined Bathrooms total is written;
				// otherwise the full and half counts are written separately.
				if (l.Property.TotalFullBaths == 0 && l.Property.TotalHalfBaths == 0)
					result.Add
					(
						new XElement
						(
							"Bathrooms",
							l.Property.TotalBaths
						)
					);
				else
				{
					result.Add
					(
						new XElement
						(
							"FullBathrooms",
							l.Property.TotalFullBaths
						)
					);

					result.Add
					(
						new XElement
						(
							"HalfBathrooms",
							l.Property.TotalHalfBaths
						)
					);
				}

				// If AreaTotal exists but its Value is null, LINQ to XML writes an empty
				// LivingArea element.
				if (l.Property.AreaTotal != null)
					result.Add
					(
						new XElement
						(
							"LivingArea",
							l.Property.AreaTotal.Value
						)
					);

				if (l.Property.Lot != null)
					result.Add
					(
						new XElement
						(
							"LotSize",
							l.Property.Lot.LotSizeAcres
						)
					);

				if (l.Property.Building != null)
					result.Add
					(
						new XElement
						(
							"YearBuilt",
							l.Property.Building.YearBuild
						)
					);

				return result;
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// Maps sub-type names to Zillow types. Commercial and farm names become "Other", and any
		/// unlisted name, null included, is returned unchanged.
		/// </summary>
		private static string ZillowPropertyType(string propertyType)
		{
			switch (propertyType)
			{
				case "Apartment":
				case "AptHouse":
				case "AptInBldg":
					return "Apartment";

				case "Retail":
				case "Misc":
				case "ComercialCoop":
				case "CommercialCondo":
				case "BusinessOnly":
				case "BusinessProperty":
				case "Commercial":
				case "HeavyIndustrial":
				case "GeneralCommercial":
				case "Warehouse":
				case "LightIndustrial":
				case "IndusBldg":
				case "ShopCenter":
				case "SmallStores":
				case "Store":
				case "FarmAndAgriculture":
				case "Office":
				case "FreeStBldg":
				case "Foreclosure":
				case "OfficeBldg":
					return "Other";

				case "Condo":
					return "Condo";


				case "Coop":
					return "Coop";

				case "LotsAndLand":
				case "VacantLot":
				case "Land":
					return "VacantLand";

				case "MultiFamily":
					return "MultiFamily";


				case "SingleFamily":
					return "SingleFamily";

				default:
					return propertyType;
			}
		}

		/// <summary>
		/// Only "No" and "CentralAC" are translated; every other value is returned as given.
		/// </summary>
		private static String ZillowCoolingType(String type)
		{
			switch (type)
			{
				case "No":
					return "None";


				case "CentralAC":
					return "Central";

				default:
				case "Other":
				case "Unknown":
				case "Allow":
				case "Included":
				case "Yes":
					return type;
			}
		}

		/// <summary>
		/// Mostly an identity mapping, except that "Cape" becomes "CapeCod", "Victorian" becomes
		/// "Queen AnneVictorian", and "Split" or "Level" becomes "Split-level"; unlisted values
		/// pass through.
		/// </summary>
		private static String ZillowArchitecturalType(String type)
		{
			switch (type)
			{
				case "Bungalow":
					return "Bungalow";


				case "Cape":
				case "CapeCod":
					return "CapeCod";


				case "Colonial":
					return "Colonial";


				case "Contemporary":
					return "Contemporary";


				case "Craftsman":
					return "Craftsman";


				case "French":
					return "French";


				case "Georgian":
					return "Georgian";


				case "Loft":
					return "Loft";


				case "Modern":
					return "Modern";

				case "Victorian":
				case "Queen AnneVictorian":
					return "Queen AnneVictorian";


				case "RanchRambler":
					return "RanchRambler";


				case "SantaFePuebloStyle":
					return "SantaFePuebloStyle";


				case "Spanish":
					return "Spanish";


				case "Split":
				case "Level":
				case "Split-level":
					return "Split-level";


				case "Tudor":
					return "Tudor";

				default:
					return type;
			}
		}

		/// <summary>
		/// Looks only at the first open-house event in collection order. If that event has no start
		/// date or starts in the past the result is null, even when a later open house exists. A
		/// null result adds nothing when used as XElement content.
		/// </summary>
		private static XElement ZillowOpenHouse(Listing l)
		{
			var oh = l.ListingEvents.Select(le => le.Event).Where(e => e.Type.Equals(EventType.OpenHouse)).FirstOrDefault();
			if (oh != null && oh.StartDate.HasValue && oh.StartDate.Value >= DateTime.Now)
				return new XElement("OpenHouse", new XElement("Date", oh.StartDate.Value.ToString("yyyy-MM-dd")));

			return null;
		}

		/// <summary>
		/// Any non-empty utility value counts as present, whatever its text; Building and Utility
		/// must be non-null.
		/// </summary>
		private static List<XElement> ZillowAppliances(Listing l)
		{
			List<XElement> result = new List<XElement>();
			if (!String.IsNullOrEmpty(l.Property.Building.Utility.Washer))
				result.Add(new XElement("Appliance", "Washer"));
			if (!String.IsNullOrEmpty(l.Property.Building.Utility.DishWasher))
				result.Add(new XElement("Appliance", "Dishwasher"));
			if (!String.IsNullOrEmpty(l.Property.Building.Utility.Refrigerator))
				result.Add(new XElement("Appliance", "Refrigerator"));
			if (!String.IsNullOrEmpty(l.Property.Building.Utility.Dryer))
				result.Add(new XElement("Appliance", "Dryer"));
			return result;
		}
	}
}
