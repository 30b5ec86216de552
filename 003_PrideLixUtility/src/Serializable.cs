using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace PrideLix.Utility
{
    /// <summary>
    /// Prefixes of <see cref="Serializable{T}.SerializationSource"/>.
    /// </summary>
    public static class SerializationSources
    {
        public const string File = "file://";
    }

    /// <summary>
    /// Base of the XML data classes: reads and writes T through XmlSerializer, calling
    /// OnPreSerialize/OnPostSerialize around writing and OnPostDeserialize after reading.
    /// </summary>
    public abstract class Serializable<T> : System.IEquatable<T>, System.ICloneable where T : class
    {
        private static XmlSerializer s_serializer;

        private static XmlSerializer XmlSerializer => s_serializer ?? (s_serializer = new XmlSerializer(typeof(T)));

        /// <summary>
        /// Where the object was read from: SerializationSources.File + path for files, else empty.
        /// </summary>
        [XmlIgnore]
        public string SerializationSource { get; private set; } = string.Empty;

        /// <summary>
        /// Namespace prefixes written on serialization; null gives the XmlSerializer defaults.
        /// </summary>
        protected virtual XmlSerializerNamespaces Namespaces => null;

        /// <summary>Called before writing; returns the object that is written.</summary>
        protected virtual T OnPreSerialize() => this as T;

        /// <summary>Called after writing, to undo what OnPreSerialize changed.</summary>
        protected virtual void OnPostSerialize() { }

        /// <summary>Called after reading; its result is what the From* methods return.</summary>
        protected virtual T OnPostDeserialize() => this as T;

        /// <summary>
        /// Called on a new object that is to become a shared instance (SingletonBase.Instance);
        /// returns the object to use, e.g. one loaded from file.
        /// </summary>
        protected virtual T OnCreated() => this as T;

        #region Reading
        public static T FromXml(string xml)
        {
            using (var reader = new StringReader(xml))
                return Read(XmlReader.Create(reader), string.Empty);
        }

        public static T FromFile(string fileName)
        {
            using (var stream = File.OpenRead(fileName))
                return Read(XmlReader.Create(stream), SerializationSources.File + fileName);
        }

        public static T FromElement(XmlElement element) => FromXml(element.OuterXml);

        public static T FromStream(Stream stream) => Read(XmlReader.Create(stream), string.Empty);

        private static T Read(XmlReader reader, string source)
        {
            using (reader)
            {
                var result = (Serializable<T>)XmlSerializer.Deserialize(reader);
                result.SerializationSource = source;
                return result.OnPostDeserialize();
            }
        }
        #endregion

        #region Writing
        public string ToXml()
        {
            using (var writer = new StringWriter())
            {
                Write(x => XmlSerializer.Serialize(writer, x, Namespaces));
                return writer.ToString();
            }
        }

        public void ToFile(string fileName)
        {
            var directory = Path.GetDirectoryName(Path.GetFullPath(fileName));
            Directory.CreateDirectory(directory);
            using (var stream = File.Create(fileName))
                ToStream(stream);
            SerializationSource = SerializationSources.File + fileName;
        }

        public void ToStream(Stream stream) => Write(x => XmlSerializer.Serialize(stream, x, Namespaces));

        public XmlElement ToElement()
        {
            var document = new XmlDocument();
            using (var writer = document.CreateNavigator().AppendChild())
                Write(x => XmlSerializer.Serialize(writer, x, Namespaces));
            return document.DocumentElement;
        }

        private void Write(System.Action<T> serialize)
        {
            try
            {
                serialize(OnPreSerialize());
            }
            finally
            {
                OnPostSerialize();
            }
        }
        #endregion

        /// <summary>
        /// Equal when both serialize to the same XML.
        /// </summary>
        public virtual bool Equals(T other) => other != null && (ReferenceEquals(this, other) || ToXml() == (other as Serializable<T>).ToXml());

        /// <summary>
        /// Deep copy through an XML round trip.
        /// </summary>
        public virtual T Clone() => FromXml(ToXml());

        object System.ICloneable.Clone() => Clone();
    }
}
