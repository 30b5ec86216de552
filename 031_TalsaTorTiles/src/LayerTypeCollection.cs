/*
 * An XML-serializable list of LayerType with helpers that find a layer by name and walk nested
 * layers through each item's Layers collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace TalsaTor.Tiles {
    [Serializable]
	[XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Tiles/TileConfig")]
	public class LayerTypeCollection : List<LayerType> {
        public LayerTypeCollection() {
        }
        public bool Contains(string name) {
            return this.FirstOrDefault(x => x.Name == name) != null;
        }
        /// <summary>
        /// Adds the item count to each item's own recursive CountAll.
        /// </summary>
        internal int CountAll() { return this.Sum(x => x.CountAll()) + this.Count(); }
        public IEnumerable<LayerType> AllLayers {
            get {
                // Builds a flat depth-first copy in which each layer is followed by all layers
                // nested under it.
                LayerTypeCollection result = new LayerTypeCollection();
                foreach(LayerType lt in this) {
                    result.Add(lt);
                    result.AddRange(lt.Layers.AllLayers);
                }
                return result;
            }
        }
	}

}
