/*
 * Describes an agent profile as plain data. AgentProfile gathers activity flags, social links,
 * descriptions, office details and lists of phones, emails, biographies, participants and
 * AgentProfilePhone entries, with no logic of its own.
 */
using System.Collections.Generic;

namespace ralmeVio.Data.Entities
{
    public class AgentProfilePhone
    {
        /// <summary>
        /// Pairs one phone string with its PhoneType; AgentProfile.PhoneNumbers holds a list of
        /// these.
        /// </summary>
        public string FullPhone { get; set; }
        public PhoneType PhnType { get; set; }
    }

    public class AgentProfile
    {
        /// <summary>
        /// LoginsNumber is an int, so an agent with no recorded logins reads 0.
        /// </summary>
        public  int LoginsNumber {get;set;}
        public  bool HasListings {get;set;}
        public  bool HasSoldListings {get;set;}
        public string Website { get; set; }
        /// <summary>
        /// Nullable bool, so it can stay unset; readers must treat null apart from false.
        /// </summary>
        public bool? UseExternalWebsite { get;set;}
        public string Facebook { get; set; }
        public string Twitter { get; set; }
        public string YouTube { get; set; }
        public string LinkedIn { get; set; }
        public string Pinterest { get; set; }
        public string GooglePlus { get; set; }
        public string Zillow { get; set; }
        public string ZillowScreenName { get; set; }
        public string YouTubePlaylistId { get; set; }
        public string Instagram { get; set; }
        public string Instacard { get; set; }
        public string RSSFeed { get; set; }
        public string Yelp { get; set; }
        public string VideoBioUrl { get; set; }
        public string VideoBioTitle { get; set; }
        public string Trulia { get; set; }
        public string Realtor { get; set; }
        public string Description { get; set; }
        public string EnhancedDescription { get; set; }
        public string Testimonials { get; set; }
        /// <summary>
        /// ContactablePersonId, Id and MemberId are plain ints that read 0 when unset, while
        /// PersonId and OfficeId are nullable and can be absent.
        /// </summary>
        public int ContactablePersonId { get; set; }
        /// <summary>
        /// The lists have no initializer, so each is null until assigned and must be checked before
        /// iterating.
        /// </summary>
        public List<Phone> Phones { get; set; }
        public List<Email> Emails { get; set; }
        public List<ContactablePersonBiography> Biographies { get; set; }
        public string PersonalEmail { get; set; }
        public string OfficeEmail { get; set; }
        /// <summary>
        /// Flat contact strings held beside the Phones and Emails lists; nothing here keeps them
        /// consistent.
        /// </summary>
        public string OfficePhone { get; set; }
        public string Fax { get; set; }
        public string CellPhone { get; set; }
        public bool HasAgentPage { get; set; }
        public AgentSubsiteSlideType AgentSubsiteSlideMyListings { get; set; }
        public int Id { get; set; }
        public int? PersonId { get; set; }
        public int MemberId { get; set; }
        public int? OfficeId { get; set; }
        public Member Member { get; set; }
        public string MediaUrl { get; set; }
        public string Languages { get; set; }
        public string Name { get; set; }
        public string OfficeName { get; set; }
        public string OfficeAddress { get; set; }
        public string Title { get; set; }
        public List<AgentProfilePhone> PhoneNumbers { get; set; }
        public List<Participant> Participants { get; set; }
    }
}
