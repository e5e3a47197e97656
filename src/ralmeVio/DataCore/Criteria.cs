using System;
using System.Collections.Generic;
using System.Globalization;

namespace ralmeVio.DataCore
{
    /// <summary>
    /// Comparison of a criterion or of an infix leaf. Equal, EqualTo and equals are one operand;
    /// Like matches a part of the text.
    /// </summary>
    public enum Operand
    {
        Equal,
        EqualTo = Equal,
        equals = Equal,
        GreaterThanOrEqualTo,
        LessThanOrEqualTo,
        Like
    }

    public enum LogicOperand
    {
        And,
        AND = And,
        Or,
        OR = Or
    }

    public enum OrderDirection
    {
        Ascending,
        ASC = Ascending,
        Asc = Ascending,
        Descending,
        DESC = Descending,
        Desc = Descending
    }

    public struct OrderByStruct
    {
        public OrderByStruct(string fieldName, OrderDirection direction)
        {
            FieldName = fieldName;
            Direction = direction;
        }

        public string FieldName { get; }
        public OrderDirection Direction { get; }
    }

    /// <summary>
    /// What a criteria key stands for: the key as it travels in a query string (QSValue), the
    /// property path it filters (DBObject) and its usual operand. The default struct means "not
    /// found".
    /// </summary>
    public struct CriteriaStruct
    {
        public string QSValue;
        public string DBObject;
        public Operand Operand;
    }

    public class Criteria
    {
        public CriteriaStruct ObjectKey;

        /// <summary>
        /// Setting the key fills ObjectKey from CriteriaDictionary; a key it does not know is
        /// taken as the property path itself.
        /// </summary>
        public string Key
        {
            get { return ObjectKey.QSValue; }
            set
            {
                ObjectKey = CriteriaDictionary.GetCriteriaStruct(value);
                if (ObjectKey.QSValue == null)
                    ObjectKey = new CriteriaStruct { QSValue = value, DBObject = value };
            }
        }

        public object Value { get; set; }
        public Operand Operand { get; set; }

        public string ToQueryString()
        {
            return Key + "=" + Convert.ToString(Value, CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// The criteria keys the library itself uses, with the property paths they filter.
    /// </summary>
    public static class CriteriaDictionary
    {
        static readonly Dictionary<string, CriteriaStruct> entries = new Dictionary<string, CriteriaStruct>();

        static CriteriaDictionary()
        {
            Add("ContactSentEmailcontactId", "ContactId");
            Add("ContactSavedListingscontactId", "ContactId");
            Add("ContactSavedSearchcontactId", "ContactId");
            Add("UserSiteSavedSearchuserSiteId", "UserSiteId");
            Add("PropertyTypeName", "Property.PropertyType.Name");
            Add("PropertySubTypesName", "PropertySubType.Name");
            Add("AuxCity", "Property.Address.City");
            Add("AuxCounty", "Property.Address.County");
            Add("TotalBeds", "Property.TotalBeds");
            Add("MinimumBeds", "Property.TotalBeds", Operand.GreaterThanOrEqualTo);
            Add("TotalBaths", "Property.TotalBaths");
            Add("MinimumBaths", "Property.TotalBaths", Operand.GreaterThanOrEqualTo);
            // Keys that the extension classes match by name before any property path is used.
            foreach (var key in new[] { "ContactFirstLastEmail", "ContactWithEmail", "Contact.Email", "Contact.Phone",
                "ContactGroup", "ContactActivityType", "Member.Email", "Member.Phone", "AllTodayScheduledAppointments",
                "AllNext7DaysScheduledAppointments", "AllScheduledAppointments", "AllPendingAppointments",
                "AllPastAppointments", "StreetName", "StreetAddress", "ContactablePersons", "WithPhotos",
                "WithMorePhotos", "MultiplePhotos", "WithVirtualTours", "UpcomingOpenHouse" })
                Add(key, key);
        }

        static void Add(string key, string dbObject, Operand operand = Operand.Equal)
        {
            entries.Add(key, new CriteriaStruct { QSValue = key, DBObject = dbObject, Operand = operand });
        }

        public static CriteriaStruct GetCriteriaStruct(string key)
        {
            CriteriaStruct found;
            return key != null && entries.TryGetValue(key, out found) ? found : default(CriteriaStruct);
        }
    }
}
