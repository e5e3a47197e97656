/*
 * Shapes an agent or office contact record: identity and office ids, names, profile and
 * social-link text, an office address, and lists of phones and emails. ContactAgent starts both
 * lists empty. AgentPhone, AgentEmail and OfficeAddressModel are plain holders for those parts,
 * with nothing linking them beyond the properties that reference them.
 */
using System.Collections.Generic;

namespace ralmeVio.Data.Entities
{
    public class ContactAgent
    {
        /// <summary>
        /// Creating both lists here lets callers add entries without a null check. Setting Phones
        /// or Emails to null later removes that guarantee.
        /// </summary>
        public ContactAgent()
        {
            this.Phones = new List<AgentPhone>();
            this.Emails = new List<AgentEmail>();
        }
        public int AgentId { get; set; } 
        public int PersonId { get; set; }
        public int ContactablePersonId { get; set; }
        public int OfficeId { get; set; }
        public string BranchMLSCode { get; set; }
        public string OfficeName { get; set; }
        public string MiddleName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        /// <summary>
        /// Computed on each read from FirstName and LastName only, so MiddleName is left out.
        /// string.Format writes a null part as empty, so a null FirstName with LastName "B" gives "
        /// B".
        /// </summary>
        public string FullName 
        {
            get
            {
                return string.Format("{0} {1}", this.FirstName, this.LastName);
            }
        }

        public string Bio { get; set; }
        public string MediaUrl { get; set; }
        public bool IsActive { get; set; }
        public string Source { get; set; }
        public string Title { get; set; }
        public int TitleWeight { get; set; }
        public int Weight { get; set; }
        public bool IsOffice { get; set; }
        public bool UseExternalWebsite { get; set; }

        public string Website { get; set; }
        public string Facebook { get; set; }
        public string Twitter { get; set; }
        public string YouTube { get; set; }
        public string Pinterest { get; set; }
        public string GooglePlus { get; set; }
        public string Trulia { get; set; }
        public string Zillow { get; set; }
        public string Realtor { get; set; }
        public string Instagram { get; set; }
        public string Instacard { get; set; }
        public string RSSFeed { get; set; }
        public string Yelp { get; set; }
        public string ZillowScreenName { get; set; }
        public string LinkedIn { get; set; }
        public string VideoBioUrl { get; set; }
        public string VideoBioTitle { get; set; }
        public string MlsKey { get; set; }
        public OfficeAddressModel OfficeAddress { get; set; }
        public List<AgentPhone> Phones { get; set; }
        public List<AgentEmail> Emails { get; set; }
    }

    public class AgentPhone
    {
        public string PhoneNumber { get; set; }
        /// <summary>
        /// ShowOnline is nullable, so null is a third state next to true and false, and code
        /// reading it must decide how to treat null. The same holds for AgentEmail.ShowOnline.
        /// </summary>
        public bool? ShowOnline { get; set; }
        public PhoneType PhoneType { get; set; }
    }

    public class AgentEmail
    {
        public string EmailAddress { get; set; }
        public bool? ShowOnline { get; set; }
        public EmailType EmailType { get; set; }
    }

    public class OfficeAddressModel
    {
        public int OfficeId { get; set; }
        public string City { get; set; }
        public string StateOrProvince { get; set; }
        public string Zip { get; set; }
        public string StreetName { get; set; }
        public string StreetNumber { get; set; }
        public string County { get; set; }
        public string Country { get; set; }
        public string StreetSuffix { get; set; }
        public string StreetPrefix { get; set; }

        /// <summary>
        /// CompleteAddress is stored on its own, not built from the parts above. It can therefore
        /// differ from them unless whoever fills the model keeps them in step.
        /// </summary>
        public string CompleteAddress { get; set; }
    }
}
