using System;
using System.Collections.Generic;
using System.Security.Permissions;
using System.Xml.Serialization;
using PrideLix.Utility;
using TalsaTor.BaseMap.Objects;
using TalsaTor.Data.FeatureModel;

namespace TalsaTor.BaseMap
{
    /// <summary>
    /// Class for supporting BaseMap Index appendix files...
    /// </summary>
    [Serializable, XmlType(Namespace = "http://PrideLix.ca/TalsaTor/BaseMap/IndexMap")]
    public class IndexEntryTypeCollection : List<IndexEntryType>
    {
    }
}
