using System.Collections.Generic;

namespace ralmeVio.Data.Entities
{
    /// <summary>
    /// Treats property subtypes with the same Id as one.
    /// </summary>
    public class DistinctPropertySubtype : IEqualityComparer<PropertySubType>
    {
        public bool Equals(PropertySubType x, PropertySubType y)
        {
            return x?.Id == y?.Id;
        }

        public int GetHashCode(PropertySubType obj)
        {
            return obj.Id;
        }
    }
}
