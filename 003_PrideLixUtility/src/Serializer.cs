using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace PrideLix.Utility
{
    /// <summary>
    /// XmlSerializer shortcuts for objects that do not derive from Serializable.
    /// </summary>
    public static class Serializer
    {
        public static string Serialize(object value, XmlSerializerNamespaces namespaces = null)
        {
            using (var writer = new StringWriter())
            {
                new XmlSerializer(value.GetType()).Serialize(writer, value, namespaces);
                return writer.ToString();
            }
        }

        public static object Deserialize(Type type, string xml)
        {
            using (var reader = new StringReader(xml))
                return new XmlSerializer(type).Deserialize(reader);
        }

        public static T Deserialize<T>(string xml) => (T)Deserialize(typeof(T), xml);

        public static void SerializeToFile(object value, string fileName)
        {
            using (var stream = File.Create(fileName))
                new XmlSerializer(value.GetType()).Serialize(stream, value);
        }

        public static T DeserializeFromFile<T>(string fileName)
        {
            using (var stream = File.OpenRead(fileName))
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }

        /// <summary>
        /// Serializes straight into an XmlDocument and returns its root element.
        /// </summary>
        public static XmlElement SerializeToElementDirect(object value) => SerializeToElement(value.GetType(), value);

        /// <summary>
        /// The object as an element, serialized as type T (through its own ToElement if it is a Serializable&lt;T&gt;).
        /// </summary>
        public static XmlElement ToElement<T>(this T value) where T : class
            => (value as Serializable<T>)?.ToElement() ?? SerializeToElement(typeof(T), value);

        private static XmlElement SerializeToElement(Type type, object value)
        {
            var document = new XmlDocument();
            using (var writer = document.CreateNavigator().AppendChild())
                new XmlSerializer(type).Serialize(writer, value);
            return document.DocumentElement;
        }
    }
}
