using System.Collections.Generic;
using System.Linq;

using TalsaTor.Interfaces;

namespace TalsaTor.CommonUI
{
    /// <summary>
    /// Layer look-ups used by the export plug-ins.
    /// </summary>
    public static class LayerExtensions
    {
        /// <summary>
        /// Layers at any depth whose full type name equals typeName, as an ILayerPlugin's
        /// CreatesType gives it.
        /// </summary>
        public static List<ILayer> GetLayersByTypeCreated(this ILayerContainer container, string typeName)
            => container.Layers.AllLayers.Where(x => x.GetType().ToString() == typeName).ToList();
    }
}
