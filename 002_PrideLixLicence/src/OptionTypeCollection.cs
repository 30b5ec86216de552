/*
 * A list of options looked up by Name with a linear Find; with duplicate names the first match
 * wins.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PrideLix.Licence
{
    [XmlType(Namespace = "http://PrideLix/PrideLix.Licence/Licence")]
    [Serializable]
    public class OptionTypeCollection : List<OptionType>
    {
        public bool ContainsKey(string name)
        {
            return this.Find((option)=>{return option.Name == name;}) != null;
        }
        /// <summary>
        /// Returns null for an unknown name rather than throwing.
        /// </summary>
        public OptionType this[string name]
        {
            get
            {
                return this.Find((option) => { return option.Name == name; });
            }
        }
    }
}
