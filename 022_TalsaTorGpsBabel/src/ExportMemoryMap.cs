using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using TalsaTor.Interfaces;
using TalsaTor.GpsBabel.Properties;

namespace TalsaTor.GpsBabel
{
    /// <summary>
    /// Provides a mechanism to write memory map xml files.
    /// </summary>
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    class ExportMemoryMap : ExportGpsBabel, IExportPlugin
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportMemoryMap"/> class.
        /// </summary>
        public ExportMemoryMap()
            :base("{194C23F2-376D-4BF1-9F8E-20F5F80E9274}","Export Memory-Map","Export a Memory-Map Overlay File")
        {
            Priority = 710;
            // Only the Premium edition has this export. The matching import has the same
            // requirement.
            Requires(Edition.Premium);
            Icon = Resources.memory_map;
            Filter = "Memory-Map Overlay Files|*.mmo";
            Extensions.Add(".mmo");
            // Exports always come from the features layer.
            LayerID = PluginIDs.FEATURES_LAYER_ID;
        }
    }
}
