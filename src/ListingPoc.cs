/*
 * Describes a serializable agent record, ListingPoc, with its phone and email lists, plus
 * extension methods that read an agent's weight from ContactablePersonsWithRole text and join
 * agent ids. Both PocWeight overloads parse the same "id@@@weight|..." form and fall back to 100
 * when the text is empty, the agent is absent, or its weight does not parse. StorageFile and
 * RefreshStorageFile manage a per-site cache file: the first resolves the path and creates the
 * file, and the second appends a timestamped line to it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.IO;
using System.Configuration;
using ralmeVio.DataCore;
using System.Linq.Expressions;
using System.Security.Cryptography;
using System.Data;

namespace ralmeVio.Data.Entities
{
    public static class ListingPocExtenssions
    {
        /// <summary>
        /// Weight for listing agent. <br />
        /// Expected format: ###@@@##|...
        /// </summary>
        /// <param name="dataItem">Listing</param>
        public static int PocWeight(this ListingPoc item, object dataItem)
        {
            string stringNumbers = Utils.GetValue(dataItem, "ContactablePersonsWithRole").ToString();
            if (string.IsNullOrEmpty(stringNumbers))
            {
                return 100;
            }
            // RemoveEmptyEntries drops the empty pieces left by doubled or trailing bars, so
            // "12@@@5||" yields one entry.
            var weightEntries = stringNumbers.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var weightEntry in weightEntries)
            {
                var values = weightEntry.Split(new string[] { "@@@" }, StringSplitOptions.RemoveEmptyEntries);
                int agentCode = 0;
                // An entry whose id matches but whose weight is missing or not a number, such as
                // "34" or "34@@@x", does not end the loop. A later entry with the same id can
                // still supply the weight.
                if (int.TryParse(values[0], out agentCode) && agentCode == item.AgentId)
                {
                    int weightResult = 100;
                    if (values.Length > 1 && int.TryParse(values[1], out weightResult))
                    {
                        return weightResult;
                    }
                }
            }
            return 100;
        }

        /// <summary>
        /// Weight for listing agent. <br />
        /// Expected format: ###@@@##|...
        /// </summary>
        /// <param name="dataItem">Listing</param>
        public static int PocWeight(this ListingPoc item, SearchResultsModel dataItem)
        {
            string stringNumbers = dataItem.ContactablePersonsWithRole;
            if (string.IsNullOrEmpty(stringNumbers))
            {
                return 100;
            }
            var weightEntries = stringNumbers.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (var weightEntry in weightEntries)
            {
                var values = weightEntry.Split(new string[] { "@@@" }, StringSplitOptions.RemoveEmptyEntries);
                int agentCode = 0;
                if (int.TryParse(values[0], out agentCode) && agentCode == item.AgentId)
                {
                    int weightResult = 100;
                    if (values.Length > 1 && int.TryParse(values[1], out weightResult))
                    {
                        return weightResult;
                    }
                }
            }
            return 100;
        }

        /// <summary>
        /// Joins agent ids in list order with commas and no spaces, keeping duplicates: ids 3, 8
        /// and 3 give "3,8,3". An empty list gives an empty string.
        /// </summary>
        public static string AgentIds(this List<ListingPoc> items)
        {
            return string.Join(",", items.Select(poc => string.Format("{0}", poc.AgentId)).ToArray());
        }
    }
    /// <summary>
    /// Phones and Emails hold PocPhone and PocEmail, which carry the same attribute, so a whole
    /// record with its lists can be serialized.
    /// </summary>
    [Serializable]
    public class ListingPoc
    {
        /// <summary>
        /// Starts both lists empty so callers can add phones and emails without a null check.
        /// </summary>
        public ListingPoc()
        {
            this.Phones = new List<PocPhone>();
            this.Emails = new List<PocEmail>();
        }

        public int AgentId { get; set; }
        public string MlsKey { get; set; }
        public int OfficeId { get; set; }
        public int ContactablePersonId { get; set; } 
        public string FirstName { get; set; }
        public string LastName { get; set; }
        /// <summary>
        /// Built on every read; string.Format writes null as empty, so first name "A" with a null
        /// last name gives "A " with a trailing space.
        /// </summary>
        public string FullName
        {
            get
            {
                return string.Format("{0} {1}", this.FirstName, this.LastName);
            }
            // ExecuteQuery (SitePOCs) builds rows through a setter for every property; the name stays computed.
            private set { }
        }
        public string MediaUrl { get; set; }
        public bool IsMember { get; set; }
        public bool IsExclusive { get; set; }
        public string Expression { get; set; }
        public string Website { get; set; }
        public string Facebook { get; set; }
        public string Twitter { get; set; }
        public string YouTube { get; set; }
        public string LinkedIn { get; set; }
        public string Title { get; set; }
        public string OverwriteExpression { get; set; }
        public bool UseExternalWebsite { get; set; }
        /// <summary>
        /// Weight is nullable, unlike the int that PocWeight returns, so null here is distinct from
        /// the 100 those methods fall back to.
        /// </summary>
        public int? Weight { get; set; }
        public List<PocPhone> Phones { get; set; }
        public List<PocEmail> Emails { get; set; }

        #region Storage file for signalR cache
        /// <summary>
        /// During a web request the configured folder is treated as a virtual path and mapped to
        /// disk with MapPath; otherwise it is joined with a backslash as a file-system path. For
        /// siteId 7 the file is named PropertyWebsite_7.cache. If creating a missing file throws,
        /// the error is logged and the path is still returned, so the file at that path may not
        /// exist.
        /// </summary>
        public static string StorageFile(int siteId)
        {
            string file = string.Empty;
            if (HttpContext.Current != null)
            {
                file = HttpContext.Current.Server.MapPath(string.Format("{0}/PropertyWebsite_{1}.cache", ConfigurationManager.AppSettings["CMS_CacheDependencyFolder"], siteId));
            }
            else
            {
                file = string.Format("{0}\\PropertyWebsite_{1}.cache", ConfigurationManager.AppSettings["CMS_CacheDependencyFolder"], siteId);
            }
            try
            {
                if (!File.Exists(file))
                {
                    // File.Create returns an open stream, and disposing it at once releases the
                    // handle so later writers can open the file.
                    File.Create(file).Dispose();
                }
            }
            catch (Exception ex)
            {
                ObjectDumper.Error($"ListingPoc.StorageFile create failed path={file}", ex);
            }
            return file;
        }

        /// <summary>
        /// Appends one "Cache Cleared:" line with the local time, so each call grows the file and
        /// moves its last-write time forward. Any failure, including one while building the path,
        /// is logged and swallowed, so callers cannot tell whether the write happened.
        /// </summary>
        public static void RefreshStorageFile(int siteId)
        {
            try
            {
                var path = StorageFile(siteId);
                // The true argument opens the file in append mode, keeping earlier lines.
                using (StreamWriter sw = new StreamWriter(path, true))
                {
                    sw.WriteLine($"Cache Cleared: {DateTime.Now}");
                    sw.Flush();
                    sw.Close();
                }

            }
            catch (Exception ex)
            {
                ObjectDumper.Error($"ListingPoc.RefreshStorageFile failed siteId={siteId}", ex);
            }
        }
        #endregion
    }

    [Serializable]
    public class PocPhone
    {
        public string PhoneNumber { get; set; }
        /// <summary>
        /// ShowOnline is nullable, giving three states, true, false or null; PocEmail.ShowOnline
        /// works the same way.
        /// </summary>
        public bool? ShowOnline { get; set; }
        public PhoneType PhoneType { get; set; }
    }

    [Serializable]
    public class PocEmail
    {
        public string EmailAddress { get; set; }
        public bool? ShowOnline { get; set; }
        public EmailType EmailType { get; set; }
    }
}
