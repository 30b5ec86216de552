using System;
using System.Xml.Serialization;

namespace TalsaTor.Data.FeaturesV1
{
    /// <summary>
    /// Coordinates of an old feature written as one whitespace-separated text.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
    public class CoordinateList
    {
        [XmlText]
        public string Text { get; set; }
    }
}
