using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PrideLix.Utility;
using TalsaTor.Core.Properties;
using TalsaTor.Data;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    /// <summary>
    /// Creates maps, loads and saves them through the serializer registered for a file extension,
    /// and builds layers from their saved data.
    /// </summary>
    public sealed class MapFactory
    {
        private readonly Dictionary<string, IMapSerializer> m_serializers = new Dictionary<string, IMapSerializer>();

        public static MapFactory Instance { get; } = new MapFactory();

        private MapFactory()
        {
            Register(new XmlMapSerializer(), Resources.ExtMapFile);
            Register(new XmlMapTemplateSerializer(), Resources.ExtMapTemplate);
        }

        /// <summary>Errors of the last load: layers whose type could not be created.</summary>
        public List<ILoadError> LoadErrors { get; } = new List<ILoadError>();

        public List<IMapSerializer> Serializers => m_serializers.Values.ToList();

        /// <summary>The registered extensions, lower case with the dot.</summary>
        public List<string> Extensions => m_serializers.Keys.ToList();

        public void Register(IMapSerializer serializer, string extension) => m_serializers[extension.ToLower()] = serializer;

        public IMap Create(string name) => new Map(name);

        public IMap Load(Stream stream, string extension = "")
        {
            LoadErrors.Clear();
            return GetSerializer(extension).Deserialize(stream);
        }

        /// <summary>Loads a map file; the map's Source becomes the file it was read from.</summary>
        public IMap Load(string fileName, string extension)
        {
            LoadErrors.Clear();
            var map = GetSerializer(extension).Deserialize(fileName);
            if (map != null) map.Source = fileName;
            return map;
        }

        public void Save(IMap map, Stream stream, string extension) => GetSerializer(extension).Serialize(map, stream);

        public void Save(IMap map, string fileName, string extension) => GetSerializer(extension).Serialize(map, fileName);

        public void Cancel(string extension) => GetSerializer(extension).Cancel();

        /// <summary>Builds a map and its layers from map data.</summary>
        public IMap CreateFromData(MapData data)
        {
            if (data == null) return null;
            var map = new Map(data);
            foreach (var layerData in data.Layers)
                map.Layers.Add(LoadLayer(layerData));
            map.Layers.Active = map.Layers[data.ActiveLayer];
            map.IsDirty = false;
            return map;
        }

        /// <summary>
        /// Creates the layer named by the data's Type and Assembly; a layer that cannot be created is
        /// recorded in <see cref="LoadErrors"/> and kept as a <see cref="NullLayer"/>.
        /// </summary>
        public ILayer LoadLayer(LayerData data)
        {
            if (data == null) return null;
            try
            {
                return data.CreateLayer();
            }
            catch (Exception ex)
            {
                Trace.TraceError("MapFactory.LoadLayer: Error loading layer \"{0}\":\r\n{1}", data.Name, ex);
                LoadErrors.Add(new LoadError(data.Name, data.Type, data.Assembly, ex.Message, ex));
                return new NullLayer(data);
            }
        }

        private IMapSerializer GetSerializer(string extension)
        {
            if (extension.IsNullOrEmpty()) extension = Resources.ExtMapFile;
            return m_serializers.TryGetValue(extension.ToLower(), out var serializer)
                ? serializer
                : throw new NotSupportedException($"No map serializer is registered for \"{extension}\"");
        }
    }
}
