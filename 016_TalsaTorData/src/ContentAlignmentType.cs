    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;

    namespace TalsaTor.Data;

    /// <remarks/>
    [GeneratedCode("System.Xml", "4.8.4084.0")]
    [Serializable]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data")]
    public enum ContentAlignmentType
    {
        /// <remarks/>
        TopLeft,
        /// <remarks/>
        TopCenter,
        /// <remarks/>
        TopRight,
        /// <remarks/>
        MiddleLeft,
        /// <remarks/>
        MiddleCenter,
        /// <remarks/>
        MiddleRight,
        /// <remarks/>
        BottomLeft,
        /// <remarks/>
        BottomCenter,
        /// <remarks/>
        BottomRight,
        /// <remarks/>
        Specified,
        /// <remarks/>
        UserDefined,
        /// <remarks/>
        TopLeftBound,
    }
