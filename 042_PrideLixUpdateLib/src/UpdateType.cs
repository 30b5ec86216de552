using System;
using System.Xml.Serialization;

namespace PrideLix.UpdateLib
{
    /// <summary>
    /// One package in a manifest: the application (no Name) or a plugin assembly, the version it
    /// brings and where it is downloaded from.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = ManifestType.XmlNamespace)]
    public class UpdateType
    {
        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>
        /// The version the package updates to.
        /// </summary>
        [XmlAttribute]
        public string To { get; set; }

        [XmlAttribute]
        public string Url { get; set; }

        /// <summary>
        /// Where the package was downloaded to.
        /// </summary>
        [XmlIgnore]
        public string LocalPath { get; set; }

        public override string ToString() => $"{Name} {To}";
    }
}
