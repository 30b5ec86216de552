using System.Xml.Serialization;
using PrideLix.Utility;

namespace TalsaTor.Tools
{
    /// <summary>
    /// The rough location of an IP address, as the location service answers it:
    /// &lt;LocationInfo Latitude="45.4" Longitude="-75.7" /&gt;
    /// </summary>
    public class LocationInfo : Serializable<LocationInfo>
    {
        [XmlAttribute]
        public double Latitude { get; set; }

        [XmlAttribute]
        public double Longitude { get; set; }
    }
}
