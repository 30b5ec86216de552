using System;
using System.Collections.Generic;
using TalsaTor.Geographic;

namespace TalsaTor.Data.GeometryModel
{
    /// <summary>
    /// Represents a collection of line string objects
    /// </summary>
    [Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://PrideLix.ca/TalsaTor/Data/Geometry")]
    public class LineStringCollection : List<LineString>
    {
        /// <summary>
        /// Constructor to generate empty collection
        /// </summary>
        /// <remarks></remarks>
        public LineStringCollection() : base() { }
    }
}
