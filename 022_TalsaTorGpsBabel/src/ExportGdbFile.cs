using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using TalsaTor.Interfaces;
using TalsaTor.GpsBabel.Properties;

namespace TalsaTor.GpsBabel
{
    /// <summary>
    /// Exports features to a Garmin MapSource GDB file.
    /// </summary>
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    class ExportGdbFile : ExportGpsBabel, IExportPlugin
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportGdbFile"/> class.
        /// </summary>
        public ExportGdbFile()
            : base("{CC19AA0C-604A-487F-9C97-B9787CB5914F}", "Export Garmin Mapsource", "Export a Garmin MapSource GDB File")
        {
            Priority = 710;
            Requires(Edition.StandardOrProfessional);
            // The filter uses the "description|pattern" pairs of a file dialog. Keep it in step
            // with Extensions.
            Filter = "GDB Files|*.gdb";
            Icon = Resources.MapSource;
            Extensions.Add(".gdb");
            LayerID = PluginIDs.FEATURES_LAYER_ID;
            // The features layer is always exported, without asking which layers to use.
            PromptForLayers = false;
        }
    }
}
