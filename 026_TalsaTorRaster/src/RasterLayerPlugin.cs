/*
 * Lets the host create raster layers, either empty or from saved XML, and supplies their
 * properties panel. CreatesType gives the same full type name that each RasterLayer stores in its
 * Type property.
 */
using System.Diagnostics;
using System.Xml;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.UI;
using TalsaTor.PluginLib;
using TalsaTor.Raster.Properties;

namespace TalsaTor.Raster
{
    /// <summary>
    /// Creates raster layers (also when a saved map is loaded) and gives them their properties panel.
    /// </summary>
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    public class RasterLayerPlugin : PluginBase, ILayerPlugin, ILayerUI
    {
        public RasterLayerPlugin() : base("{68EA319D-3458-44A9-A689-92CC574437DC}", "Raster Layer", "Layer that draws a georeferenced raster image")
        {
            Priority = 399;
            Icon = Resources.layer_raster;
        }

        public ILayer CreateLayer() => new RasterLayer();

        /// <summary>
        /// Assigning Any replaces the new layer's Config from the XML; null gives default settings.
        /// </summary>
        public ILayer CreateLayer(XmlElement any) => new RasterLayer { Any = any };

        public string CreatesType => typeof(RasterLayer).ToString();

        public ILayerControl Properties(ILayer layer) => new RasterLayerControl(Controller);
    }
}
