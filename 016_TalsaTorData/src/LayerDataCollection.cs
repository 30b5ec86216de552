/*
 * Holds a serializable list of LayerData built from the layers whose Persist flag is set, in their
 * original order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using TalsaTor.Interfaces;

namespace TalsaTor.Data
{
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/MapFile"), Serializable]
    public class LayerDataCollection : List<LayerData>
    {
        public LayerDataCollection()
        {}

        public LayerDataCollection(IList<ILayer> layers)
        {
            // A null list leaves the collection empty instead of throwing.
            if (layers == null) return;
            AddRange(layers.Where(x => x.Persist).Select(x => new LayerData(x)));
        }
    }
}
