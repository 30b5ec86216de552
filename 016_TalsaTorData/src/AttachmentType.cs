using System;
using System.Xml.Serialization;

namespace TalsaTor.Data
{
    /// <summary>
    /// A file attached to a feature: where it is kept, where it came from and when.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
    public class AttachmentType : PathType
    {
        [XmlAttribute]
        public string OriginalPath { get; set; }

        [XmlAttribute]
        public DateTime DateTime { get; set; }

        [XmlIgnore]
        public bool DateTimeSpecified { get; set; }
    }
}
