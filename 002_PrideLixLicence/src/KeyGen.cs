using System;
using System.Xml;
using System.Xml.Serialization;

namespace PrideLix.Licence.KeyGen
{
    /// <summary>
    /// A private key blob (CNG EccPrivateBlob).
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://PrideLix/PrideLix.Licence/KeyGen")]
    public class PrivateKeyType
    {
        [XmlElement(DataType = "base64Binary")]
        public byte[] Data { get; set; }
    }

    /// <summary>
    /// A public key held as its XML element.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://PrideLix/PrideLix.Licence/KeyGen")]
    public class PublicKeyType
    {
        [XmlAnyElement]
        public XmlElement Any { get; set; }
    }
}
