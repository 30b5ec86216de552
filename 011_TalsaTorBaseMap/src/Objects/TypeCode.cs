namespace TalsaTor.BaseMap.Objects
{
    using System;
    using System.Globalization;
    using System.Xml.Serialization;
    using TalsaTor.Interfaces;

    /// <summary>
    /// One map object type of the type data: its Polish MP code ("0x2f06"), kind and style.
    /// </summary>
    [Serializable, XmlType(Namespace = "http://PrideLix.ca/TalsaTor/BaseMap/TypeData")]
    public class TypeCode
    {
        /// <summary>The code as written in MP files, hex with or without "0x".</summary>
        [XmlAttribute]
        public string Code { get; set; }

        /// <summary>Point, Line or Area.</summary>
        [XmlAttribute("Kind")]
        public string KindName { get; set; }

        [XmlIgnore]
        public FeatureType Kind => (FeatureType)Enum.Parse(typeof(FeatureType), KindName);

        [XmlAttribute]
        public string Name { get; set; }

        /// <summary>Name of the style in the style manager; when not found one is made from Colour and Width.</summary>
        [XmlAttribute]
        public string Style { get; set; }

        [XmlAttribute]
        public string Colour { get; set; }

        [XmlAttribute]
        public float Width { get; set; } = 1;

        [XmlIgnore]
        public short TypeInt => short.Parse(Code.Replace("0x", ""), NumberStyles.HexNumber, CultureInfo.InvariantCulture);
    }
}
