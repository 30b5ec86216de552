    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    namespace TalsaTor.Data;

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [Serializable]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
    public enum FixType
    {
        /// <remarks/>
        unknown,
        /// <remarks/>
        none,
        /// <remarks/>
        [XmlEnumAttribute("2D")]
        Item2D,
        /// <remarks/>
        [XmlEnumAttribute("3D")]
        Item3D,
        /// <remarks/>
        dgps,
        /// <remarks/>
        pps,
    }
