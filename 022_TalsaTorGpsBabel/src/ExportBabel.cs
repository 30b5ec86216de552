using System.Diagnostics;
using TalsaTor.Interfaces;

namespace TalsaTor.GpsBabel
{
    /// <summary>
    /// The gpsbabel export that other exports hand on to (PluginIDs.BABEL_EXPORT_ID); the KML
    /// export uses it to write .kml files. It has no menu entry of its own.
    /// </summary>
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    class ExportBabel : ExportGpsBabel, IExportPlugin
    {
        public ExportBabel()
            : base("{67B169D7-A555-4160-9E2F-6C7FA0F8E809}", "Export GpsBabel", "Export a file through GpsBabel")
        {
            Priority = 710;
            Visible = false;
            Filter = "KML Files|*.kml";
            Extensions.Add(".kml");
            LayerID = PluginIDs.FEATURES_LAYER_ID;
        }
    }
}
