/*
 * Declares serializable data holders for repeating contact details: websites, social profiles,
 * anniversaries, children, past transactions and attached files. They only carry values and
 * contain no validation or persistence logic.
 */
using System;
using System.Data.Linq.Mapping;
using System.Data.Linq;

namespace ralmeVio.Data.Entities
{
    #region CompositeClassForContact
    [Serializable]
    public class Contact_Website
    {
        public string URL { get; set; }
    }

    [Serializable]
    public class Contact_SocialProfile
    {
        public string URL { get; set; }
    }

    [Serializable]
    public class Contact_Anniversary
    {
        /// <summary>
        /// Dates are kept as plain strings, so no format is enforced or parsed here. The same
        /// applies to the transaction and upload dates.
        /// </summary>
        public string Date { get; set; }
        public AnniversaryType Type { get; set; }
    }

    [Serializable]
    public class Contact_Child
    {
        public string Name { get; set; }
        /// <summary>
        /// Nullable, so a child can be recorded without an age.
        /// </summary>
        public int? Age { get; set; }
    }

    [Serializable]
    public class Contact_TransactionHistory
    {
        public string Date { get; set; }
        public TransactionHistoryType Type { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string Zip { get; set; }
        public string MLNum { get; set; }
    }

    [Serializable]
    public class Contact_File
    {
        public int ResourceId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Sizes are stored as separate MB and KB strings, and nothing here keeps the two
        /// consistent.
        /// </summary>
        public string MBSize { get; set; }
        public string KBSize { get; set; }
        public string MimeType { get; set; }
        public string UploadedOn { get; set; }
        public string UploadedBy { get; set; }
    }
    #endregion
}
