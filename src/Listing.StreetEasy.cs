#pragma warning disable 1591

namespace ralmeVio.Data.Entities
{
	using System.Data.Linq.Mapping;
	using System.Data.Linq;
	using System.Data.Linq.Provider;
	using System.Linq;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	using System.Xml.Linq;

	public partial class Listing: ralmeVio.Log.DAO.ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, ralmeVio.DataCore.IIdentifier<int>
	{
		#region Encode Methods
		/// <summary>
		/// Returns an empty amenities element, never null, when nothing applies. l.Property is read
		/// without a check, while Building and Utility are checked before use.
		/// </summary>
		private static XElement StreetEasyAmenities(Listing l)
		{
			XElement amenities = new XElement("amenities");
			if (l.Property.Building != null && !String.IsNullOrEmpty(l.Property.Building.BuildingDescriptionElevator))
			{
				amenities.Add(new XElement("elevator"));
			}
			if (l.Property.AreAnimalsPermitted == true)
			{
				amenities.Add(new XElement("pets"));
			}
			if (l.Property.Building != null && l.Property.Building.BuildingDescriptionFurnished == true)
			{
				amenities.Add(new XElement("furnished"));
			}
			if (l.Property.Building != null && !String.IsNullOrEmpty(l.Property.Building.BuildingDescriptionPoolDescription))
			{
				amenities.Add(new XElement("pool"));
			}
			if (l.Property.Building != null && l.Property.Building.Utility != null)
			{
				// A washer or a dryer alone is enough, and together they still add one washerDryer
				// element.
				if (!String.IsNullOrEmpty(l.Property.Building.Utility.Washer) || !String.IsNullOrEmpty(l.Property.Building.Utility.Dryer))
				{
					amenities.Add(new XElement("washerDryer"));
				}
			}
			if (l.Property.Building != null && l.Property.Building.Utility != null && !String.IsNullOrEmpty(l.Property.Building.Utility.DishWasher))
			{
				amenities.Add(new XElement("dishwasher"));
			}
			if (l.Property.Building != null && !String.IsNullOrEmpty(l.Property.Building.Amenities))
			{
				amenities.Add(new XElement("other", l.Property.Building.Amenities));
			}
			return amenities;
		}

		private static XElement StreetEasyOpenHouse(Listing l)
		{
			var firstOpenHouse = l.ListingEvents.Select(le => le.Event).Where(e => e.Type.Equals(EventType.OpenHouse) && e.StartDate.HasValue && e.StartDate.Value >= DateTime.Now).OrderBy(e => e.StartDate).FirstOrDefault();
			if (firstOpenHouse != null && firstOpenHouse.StartDate.HasValue && firstOpenHouse.StartDate.Value >= DateTime.Now)
			{
				// Dates are written as yyyy-MM-dd, so the time of day is dropped. XElement ignores
				// null content, so endsAt is omitted when EndDate is null.
				return new XElement("openHouse", new XAttribute("startsAt", firstOpenHouse.StartDate.Value.ToString("yyyy-MM-dd")), firstOpenHouse.EndDate.HasValue ? new XAttribute("endsAt", firstOpenHouse.EndDate.Value.ToString("yyyy-MM-dd")) : null);
			}
			return null;
		}
		private static string StreetEasyType(Listing l)
		{
			// Anything but ForRent, including a missing Property or PropertyType, yields sale.
			var result = "sale";
			if (l.Property != null && l.Property.PropertyType != null)
			{
				if (l.Property.PropertyType.Name == "ForSale")
				{
					result = "sale";
				}
				else if (l.Property.PropertyType.Name == "ForRent")
				{
					result = "rental";
				}
				else
				{
					result = "sale";
				}
			}
			return result;
		}

		private static string TransformStatusStreetEasy(string status)
		{
			// A null or unknown code falls to default and returns an empty string.
			switch (status)
			{
				case "0": return "Active";
				case "1": return "Closed";
				case "2": return "Sold";
				case "3": return "Expired";
				case "4": return "Withdrawn";
				case "5": return "Cancelled";
				case "6": return "Pending";
				case "7": return "Draft";
				case "8": return "UnderContract";
				case "9": return "Rented";
				default: return "";
			}
		}

		private static string RemoveIllegalCharacters(string initialValue)
		{
			if (string.IsNullOrEmpty(initialValue))
			{
				return string.Empty;
			}

			// & is replaced first so the entities added by later replacements are not escaped a
			// second time.
			return initialValue.Replace("&", "&amp;")
				.Replace("<", "&lt;")
				.Replace(">", "&gt;")
				.Replace("'", "&apos;")
				.Replace("\"", "&quot;");
		}
		#endregion
	}
}

#pragma warning restore 1591
