using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace PrideLix.UpdateLib
{
    /// <summary>
    /// The update manifest a channel serves: the packages available on it.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = XmlNamespace)]
    [XmlRoot("Manifest", Namespace = XmlNamespace)]
    public class ManifestType
    {
        public const string XmlNamespace = "http://PrideLix.ca/UpdateLib";

        [XmlElement("Update")]
        public List<UpdateType> Updates { get; set; } = new List<UpdateType>();
    }
}
