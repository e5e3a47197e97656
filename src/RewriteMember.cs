/*
 * Holds a member's site data and derives FullName from the first and last names and Alias from
 * URL, which falls back to FullName when URL is null or empty.
 */
namespace ralmeVio.Data.Entities
{
    public class RewriteMember
    {
        public int MemberId { get; set; }
        public int SiteId { get; set; }
        public int? MemberSiteId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string URL { get; set; }

        public string FullName
        {
            get
            {
                // With FirstName "Ann" and LastName null, val becomes "Ann " and trims to "Ann";
                // with both null it ends as an empty string.
                var val = FirstName;
                if (!string.IsNullOrEmpty(val)) val += " ";
                val += LastName;
                if (string.IsNullOrEmpty(val)) val = "";
                return val.Trim();
            }
        }

        public string Alias
        {
            get { return string.IsNullOrEmpty(URL) ? FullName : URL; }
        }
    }
}
