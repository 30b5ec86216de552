using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;

namespace PrideLix.Licence
{
    using PrideLix.Utility;

    [GeneratedCode("System.Xml", "4.0.30319.450")]
    [Serializable()]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://PrideLix/PrideLix.Licence/Licence")]
    [XmlRoot(Namespace = "http://PrideLix/PrideLix.Licence/Licence", IsNullable = false)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class Licence : SingletonBase<Licence>, INotifyPropertyChanged
    {
        private LicenceDataType licenceDataField;

        private XmlElement anyField;

        /// <summary>
        /// Initializes a new instance of the <see cref="Licence"/> class.
        /// </summary>
        public Licence() : base() => LicenceData = new LicenceDataType();

        /// <summary>
        /// Loads the licence from the file given
        /// </summary>
        /// <param name="fileName"></param>
        public static void LoadLicence(string fileName) => Instance = Serializable<Licence>.FromFile(fileName);

        public bool IsDemo
        {
            get
            {
                if (LicenceData == null) return false;
                if (LicenceData.Options == null || LicenceData.Options.Count == 0) return false;
                if (LicenceData.Options.ContainsKey("Demo") == false) return false;
                var o = LicenceData.Options["Demo"] as BooleanOptionType;
                if (o == null) return false;
                return o.Value;
            }
        }

        public DateTime? Expires
        {
            get
            {
                if (LicenceData == null) return null;
                if (LicenceData.Options == null || LicenceData.Options.Count == 0) return null;
                if (LicenceData.Options.ContainsKey("Expires") == false) return null;
                var o = LicenceData.Options["Expires"] as DateTimeOptionType;
                if (o == null) return null;
                return o.Value;
            }
        }

        /// <summary>
        /// Converts this Licence object to an XmlDocument
        /// </summary>
        /// <returns></returns>
        public XmlDocument ToXmlDoc()
        {
            var xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(Serializer.Serialize(this));
            return xmlDoc;
        }

        /// <summary>
        /// Converts the given XmlDocument to a Licence object
        /// </summary>
        /// <param name="xmlDoc"></param>
        /// <returns></returns>
        public static Licence FromXmlDoc( XmlDocument xmlDoc)
        {
            return Serializer.Deserialize<Licence>(xmlDoc.OuterXml);
        }

        /// <summary>
        /// Decrypts a licence using the given key type
        /// </summary>
        /// <param name="licence"></param>
        /// <param name="keyType"></param>
        /// <returns></returns>
        public static Licence Decrypt(Licence licence, KeyType keyType)
        {
            XmlDocument doc = licence.ToXmlDoc();
            doc = doc.Decrypt(keyType.GetKey());
            return FromXmlDoc(doc);
        }

        /// <summary>
        /// Encrypts a licence using the given key type
        /// </summary>
        /// <param name="licence"></param>
        /// <param name="keyType"></param>
        /// <returns></returns>
        public static Licence Encrypt(Licence licence, KeyType keyType)
        {
            XmlDocument doc = licence.ToXmlDoc();
            doc = doc.Encrypt(keyType.GetKey());
            return FromXmlDoc(doc);
        }

        /// <summary>
        /// Verifies the signature of this licence using the given key type
        /// </summary>
        /// <param name="keyType"></param>
        /// <returns></returns>
        public bool Verify(KeyType keyType)
        {
            return ToXmlDoc().Verify(keyType.GetKey());
        }

        /// <summary>
        /// Signs this licence with the given key type
        /// </summary>
        /// <param name="keyType"></param>
        public void Sign(KeyType keyType)
        {
            Any = null;
            XmlDocument doc = ToXmlDoc();
            doc.Sign(keyType.GetKey());
            XmlNodeList li = doc.GetElementsByTagName("Signature");
            Any = (XmlElement)li[0];
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            var temp = PropertyChanged;
            if (temp != null)
            {
                temp(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public LicenceDataType LicenceData
        {
            get
            {
                return this.licenceDataField;
            }
            set
            {
                this.licenceDataField = value;
                this.RaisePropertyChanged("LicenceData");
            }
        }

        [XmlAnyElement()]
        public XmlElement Any
        {
            get
            {
                return this.anyField;
            }
            set
            {
                this.anyField = value;
                this.RaisePropertyChanged("Any");
            }
        }
    }
}
