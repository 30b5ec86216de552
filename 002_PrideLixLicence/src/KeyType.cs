using System;
using System.Security.Cryptography;
using System.Xml;
using System.Xml.Serialization;

namespace PrideLix.Licence
{
    /// <summary>
    /// An RSA key held as its RSAKeyValue XML element.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://PrideLix/PrideLix.Licence/Licence")]
    public class KeyType
    {
        [XmlAnyElement]
        public XmlElement Any { get; set; }

        /// <summary>
        /// Creates the RSA key described by <see cref="Any"/>.
        /// </summary>
        public RSA GetKey()
        {
            var key = RSA.Create();
            key.FromXmlString(Any.OuterXml);
            return key;
        }
    }
}
