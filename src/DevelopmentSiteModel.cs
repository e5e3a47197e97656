/*
 * Builds a site-level view of a development by merging a DevelopmentSite record with its matching
 * Development from a supplied list. Site values for meta text, description id, picture and alias
 * take priority, falling back to the development's. Name, area, address and criteria come only
 * from the development. FullName and Alias are computed on read from those merged values.
 */
using System.Linq;
using System.Data.Linq.Mapping;
using System;

namespace ralmeVio.Data.Entities
{
    public class DevelopmentSiteModel
    {
        #region Constructors
        public DevelopmentSiteModel()
        {

        }

        /// <summary>
        /// The development is found by DevelopmentId, and the first match wins. If none matches,
        /// dev is null and every development-only property stays null. A null ds leaves all
        /// properties at their defaults.
        /// </summary>
        public DevelopmentSiteModel(DevelopmentSite ds, System.Collections.Generic.List<Development> developments)
        {
            if (ds != null)
            {
                Id = ds.Id;
                SiteId = ds.SiteId;
                DevelopmentId = ds.DevelopmentId;
                var dev = developments.FirstOrDefault(d => d.Id == DevelopmentId);
                Address = dev?.Address;
                Area = dev?.Area;
                Name = dev?.Name;
                // The site value comes first, then the development value; when both are null the
                // result is null.
                MetaDescription = ds.MetaDescription ?? dev?.MetaDescription ?? null;
                MetaKeywords = ds.MetaKeywords ?? dev?.MetaKeywords ?? null;
                MetaTitle = ds.MetaTitle ?? dev?.MetaTitle ?? null;
                DescriptionHTMLId = ds.DescriptionHTMLId ?? dev?.DescriptionHTMLId ?? null;
                Picture = ds.Picture ?? dev?.Picture ?? null;
                Criteria = dev?.Criteria;
                URL = ds.Alias ?? dev?.Alias ?? null;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Produces one model per entry, in input order, all looking up developments in the same
        /// list. A null entry yields a model with default values.
        /// </summary>
        public static System.Collections.Generic.List<DevelopmentSiteModel> DevSiteListToRewriteDevList(System.Collections.Generic.List<DevelopmentSite> dsList, System.Collections.Generic.List<Development> developments)
        {
            var cdds = new System.Collections.Generic.List<DevelopmentSiteModel>();
            foreach (var ds in dsList)
            {
                cdds.Add(new DevelopmentSiteModel(ds, developments));
            }
            return cdds;
        }
        #endregion

        #region Properties
        public int Id { get; set; }    
        public int DevelopmentId { get; set; } 
        public int SiteId { get; set; }
        public string Name { get; set; }
        public string Area { get; set; }
        public string URL { get; set; }   
        public string Criteria { get; set; }
        public string Address { get; set; }
        public string MetaDescription { get; set; }
        public string MetaKeywords { get; set; }
        public string MetaTitle { get; set; }       
        public int? DescriptionHTMLId { get; set; }    
        public int? Picture { get; set; }

        /// <summary>
        /// Example: Area "North" and Name "Park" give "North Park". A null Area gives "Park", and
        /// an empty Name gives "North" once Trim drops the trailing space. When both are null the
        /// result is "".
        /// </summary>
        public string FullName
        {
            get
            {
                string ret = this.Area;
                if (!string.IsNullOrEmpty(ret))
                {
                    ret += " ";
                }
                ret += this.Name;
                if (string.IsNullOrEmpty(ret))
                {
                    ret = "";
                }
                return ret.Trim();
            }
        }

        /// <summary>
        /// Returns URL when it has text, otherwise FullName, so a model without an alias still
        /// yields its area and name.
        /// </summary>
        public string Alias
        {
            get
            {
                if (!string.IsNullOrEmpty(this.URL))
                {
                    return this.URL;
                }
                return this.FullName;
            }
        }

        #endregion
    }
}
