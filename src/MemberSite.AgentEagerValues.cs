/*
 * Builds a case-insensitive lookup of member names for one site: it queries every member linked to
 * the site, replaces spaces in each full name with hyphens, and maps the lower-cased form to the
 * hyphenated name.
 */
using ralmeVio.DataCore;
using ralmeVio.Log.DAO;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;

namespace ralmeVio.Data.Entities
{
    public partial class MemberSite : ActionLogBase, INotifyPropertyChanging, INotifyPropertyChanged, IIdentifier<int>
    {
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);


        public Dictionary<string, string> GetAgentEagerValues(int siteId)
        {
            Dictionary<string, string> retVal = new Dictionary<string, string>();

            Factory f = new Factory();
            // Distinct runs on the hyphenated names before lower-casing, so names differing only
            // in case both arrive here.
            var names = f.FactoryContext.MemberSites.Where(ms => ms.SiteId == siteId)
                            .Select(ms => ms.Member.Person.FullName.Replace(' ', '-'))
                            .Distinct();

            foreach (var name in names)
            {
                // For example, "Ann-Lee" and "ann-lee" both map to key "ann-lee", and whichever is
                // enumerated first keeps its value.
                if (!retVal.ContainsKey(name.ToLower()))
                {
                    retVal.Add(name.ToLower(), name);
                }

                if (name.Contains(" ") && !retVal.ContainsKey(name.Replace(" ", "-").ToLower()))
                {
                    retVal.Add(name.Replace(" ", "-").ToLower(), name);
                }
            }

            return retVal;
        }
    }
}
