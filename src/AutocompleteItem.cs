/*
 * Carries autocomplete suggestions: Autocomplete holds a list of AutocompleteItem entries, each
 * with a label, value and type, and both classes are marked Serializable.
 */
using System;
using System.Collections.Generic;

namespace ralmeVio.Data.Entities
{
    [Serializable]
    public class Autocomplete
    {
        /// <summary>
        /// Zero if unknown
        /// </summary>
        public int HowManyAddresses { get; set; }
        public List<AutocompleteItem> Items { get; set; }
    } 

    [Serializable]
    public class AutocompleteItem
    {
        public string Label { get; set; }
        public string Value { get; set; }
        public AutocompleteType Type { get; set; }
    }
}
