using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TalsaTor.GpsBabel
{
    /// <summary>
    /// A collection of formats.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor.GpsBabel/BabelSettings")]
    public class FormatCollection : List<Format>
    {
    }
}
