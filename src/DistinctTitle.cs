using System.Collections.Generic;

namespace ralmeVio.Data.Entities
{
    /// <summary>
    /// Treats titles with the same TitleName as one, whatever site they belong to.
    /// </summary>
    public class DistinctTitle : IEqualityComparer<Title>
    {
        public bool Equals(Title x, Title y)
        {
            return x?.TitleName == y?.TitleName;
        }

        public int GetHashCode(Title obj)
        {
            return obj.TitleName == null ? 0 : obj.TitleName.GetHashCode();
        }
    }
}
