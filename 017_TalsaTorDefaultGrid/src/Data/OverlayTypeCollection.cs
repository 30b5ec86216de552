#pragma warning disable 1591

namespace TalsaTor.DefaultGrid.Data {
    using PrideLix.Utility;
    using System.Runtime.CompilerServices;
    using System;
    using System.Xml.Serialization;
    using System.Collections.Generic;

    /// <remarks/>
    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://PrideLix.ca/TalsaTor/Grid/GridSettings")]
    public class OverlayTypeCollection : System.Collections.Generic.List<OverlayType> {
    }


}
