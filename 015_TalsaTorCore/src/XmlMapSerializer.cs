using System.IO;
using PrideLix.Utility;
using TalsaTor.Core.Properties;
using TalsaTor.Data;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    /// <summary>Serializes the map to Xml.</summary>
    public class XmlMapSerializer : IMapSerializer
    {
        /// <summary>Name of the serializer.</summary>
        public virtual string Name => Resources.ExtMapFile_Description;

        /// <summary>Extension for the output.</summary>
        public virtual string Extension => Resources.ExtMapFile;

        /// <summary>Cancel current operation.</summary>
        public void Cancel() { ;  }
        
        /// <summary>StyleManager to be used for deserialize.</summary>
        public IStyleManager StyleManager { get; set; }

        /// <summary>Serializes Xml.</summary>
        /// <param name="map">The map to be serializized.</param>
        /// <param name="fileName">The name of the file to be serialized.</param>
        public void Serialize(IMap map, string fileName) => new MapData(map).ToFile(fileName);

        /// <summary>Serializes Xml.</summary>
        /// <param name="map">The map to be serializized.</param>
        /// <param name="stream">The stream of the map to be serialized.</param>
        public void Serialize(IMap map, Stream stream) => new MapData(map).ToStream(stream);

        /// <summary>Deserializes Xml</summary>
        /// <param name="fileName">The desired output filename of the Xml to be deserialized.</param>
        /// <returns>The newly created map.</returns>
        public IMap Deserialize(string fileName) => MapFactory.Instance.CreateFromData(Serializable<MapData>.FromFile(fileName));

        /// <summary>Deserializes Xml</summary>
        /// <param name="stream">The stream containing the Xml to be deserialized.</param>
        /// <returns>The newly created map.</returns>
        public IMap Deserialize(Stream stream) => MapFactory.Instance.CreateFromData(Serializable<MapData>.FromStream(stream));
    }
}
