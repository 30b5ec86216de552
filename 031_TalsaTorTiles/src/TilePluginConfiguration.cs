using System;
using System.Xml.Serialization;
using PrideLix.Utility;

namespace TalsaTor.Tiles
{
    /// <summary>
    /// Settings shared by the tile plugins: where downloaded and generated tiles are cached.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Tiles/TileConfig")]
    [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Tiles/TileConfig", IsNullable = false)]
    public class TilePluginConfiguration : Serializable<TilePluginConfiguration>
    {
        /// <summary>The tile cache folder; may hold path tokens such as {TalsaTorTemp}.</summary>
        public string CachePath { get; set; } = TileSettingsPlugin.DEFAULT_CACHE;
    }
}
