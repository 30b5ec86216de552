using System;
using System.Xml.Serialization;

namespace TalsaTor.Tiles
{
    /// <summary>
    /// A named layer of a tile service, with its sub-layers.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Tiles/TileConfig")]
    public class LayerType
    {
        [XmlAttribute]
        public string Name { get; set; }

        public LayerTypeCollection Layers { get; set; } = new LayerTypeCollection();

        /// <summary>All layers below this one, at every depth.</summary>
        internal int CountAll() => Layers.CountAll();
    }
}
