using System.Diagnostics;
using System.Xml;
using TalsaTor.DefaultGrid.Data;
using TalsaTor.DefaultGrid.Properties;
using TalsaTor.Interfaces;
using TalsaTor.PluginLib;

namespace TalsaTor.DefaultGrid
{
    /// <summary>
    /// Creates the overlay layer: UTM and geographic grids, scale bar and compass rose.
    /// </summary>
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    public class GridLayerPlugin : PluginBase, ILayerPlugin
    {
        public GridLayerPlugin() : base("{5D0C8E2A-7B41-4E6F-A3C9-1F2B6D4E8A70}", "Grid Layer", "Overlays such as UTM and geographic grids, scale bar and compass rose")
        {
            Priority = 400;
            Icon = Resources.layer_grid;
        }

        /// <summary>
        /// A new grid layer with every overlay.
        /// </summary>
        public ILayer CreateLayer() => new GridLayer(new GridSettingsType().CreateSettings());

        /// <summary>
        /// A grid layer with the saved settings.
        /// </summary>
        public ILayer CreateLayer(XmlElement any) => new GridLayer { Any = any };

        public string CreatesType => typeof(GridLayer).ToString();
    }
}
