using System.Diagnostics;
using System.Windows.Forms;
using System.Collections.Generic;
using TalsaTor.Interfaces;
using TalsaTor.GpsBabel.Properties;

namespace TalsaTor.GpsBabel
{
    /// <summary>
    /// Exports features to a Magellan GPS over a serial port.
    /// </summary>
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    class ExportMagellanSerial : ExportGpsBabel, IExportPlugin
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportMagellanSerial"/> class.
        /// </summary>
        public ExportMagellanSerial()
            : base("{8727A2DC-5933-44B8-B7D5-BDC46881038E}", "Export Magellan Serial", "Export to a Magellan GPS over Serial")
        {
            Priority = 710;
            Icon = Resources.Magellan;
            LayerID = PluginIDs.FEATURES_LAYER_ID;
            PromptForLayers = false;
        }

        /// <summary>
        /// Prompts for a connection. Must manually call Export.
        /// </summary>
        /// <returns><b>True</b> if the prompt was answered. <b>False</b> if the prompt was cancelled</returns>
        protected override bool ExportPromptForConnection()
        {
            SelectComPortForm SelectComPort = new SelectComPortForm();
            // If the port dialog is cancelled, nothing is exported and false is returned.
            if (SelectComPort.ShowDialog(Controller.MainForm) != DialogResult.OK)
                return false;

            // The chosen port becomes the connection string handed to ExportInternal.
            return Export(Controller, SelectComPort.Selected);
        }

        protected override bool ExportInternal(IController controller, string connection, IList<ILayer> layers)
        {
            // In the tool's arguments, -w -r -t select waypoints, routes and tracks, the input is
            // read as GPX, and the output goes to the magellan format over the given port.
            return ExecuteBabel.ExecuteExport(controller, this, connection, "MagellanSerial", "Exporting \"{0}\"", @"-w -r -t -i gpx,garminextensions=1 -f ""{0}"" -o magellan -F {1} ");
        }
    }
}
