/*
 * Holds extra details about a contact as plain properties: several lists of related items plus
 * free-text and numeric fields, with no logic of its own. Marking it Serializable lets the whole
 * object graph be serialized as one value, provided each item type allows it.
 */
using System;
using System.Collections.Generic;

namespace ralmeVio.Data.Entities
{
    [Serializable]
    public class Contact_AdditionalData
    {
        /// <summary>
        /// Every list starts empty rather than null, so callers can add items straight away,
        /// although the public setters can still replace a list with null.
        /// </summary>
        public Contact_AdditionalData()
        {
            this.Websites = new List<Contact_Website>();
            this.SocialProfiles = new List<Contact_SocialProfile>();
            this.Anniversaries = new List<Contact_Anniversary>();
            this.Children = new List<Contact_Child>();
            this.Transactions = new List<Contact_TransactionHistory>();
            this.Files = new List<Contact_File>();
        }

        public List<Contact_Website> Websites { get; set; }

        public List<Contact_SocialProfile> SocialProfiles { get; set; }

        public List<Contact_Anniversary> Anniversaries { get; set; }

        public List<Contact_Child> Children { get; set; }

        public List<Contact_TransactionHistory> Transactions { get; set; }

        public List<Contact_File> Files { get; set; }

        public String ReferralHistory { get; set; }

        public String Birthday { get; set; }

        public int? NumberOfChildren { get; set; }

        public String NotesAboutFamily { get; set; }

        public String InterestsAndFavorites { get; set; }

        public string Business { get; set; }

        public string SpousePartner { get; set; }
    }
}
