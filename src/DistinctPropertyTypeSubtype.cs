using System.Collections.Generic;

namespace ralmeVio.Data.Entities
{
    /// <summary>
    /// Treats property type/subtype rows of the same property type and subtype as one, whatever
    /// site or MLS they belong to.
    /// </summary>
    public class DistinctPropertyTypeSubtype : IEqualityComparer<PropertyTypeSubtype>
    {
        public bool Equals(PropertyTypeSubtype x, PropertyTypeSubtype y)
        {
            return x?.PropertyTypeId == y?.PropertyTypeId && x?.PropertySubtypeId == y?.PropertySubtypeId;
        }

        public int GetHashCode(PropertyTypeSubtype obj)
        {
            return obj.PropertyTypeId ^ (obj.PropertySubtypeId << 16);
        }
    }
}
