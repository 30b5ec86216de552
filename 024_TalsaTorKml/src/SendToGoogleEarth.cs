/*
 * Exports the controller's current map to a temporary KML file through ExportKmlFile, then passes
 * that file to the program the system associates with it. A failed export is only traced, while
 * any exception is shown to the user through the controller's UI manager; both cases return false.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using TalsaTor.Common;
using TalsaTor.Data;
using TalsaTor.Interfaces;
using TalsaTor.PluginLib;

namespace TalsaTor.Kml
{
    internal class SendToGoogleEarth : PluginBase, IToolPlugin
    {
        public SendToGoogleEarth()
            : base("08D31625-2A5A-487f-89A1-99170817701F", "Show in Google Earth", "Display the current map in Google Earth")
        {
            Priority = 800;

            Icon = Properties.Resources.google_earth;
        }

        #region IToolPlugin implementation

        public string Category { get { return "Sharing"; } }

        public bool Execute(IController controller)
        {
            try
            {
                var expKmlFile = new ExportKmlFile();
                expKmlFile.SetController(controller);
                // The "kml" extension matters, because Process.Start opens the file through its
                // extension's association.
                string tempName = FileHelper.GetTempFileName("SendTo", "kml");
                // A false result here is only written to the trace, with no message box.
                if (!expKmlFile.Export(controller, tempName, null))
                {
                    Trace.TraceError("SendToGoogleEarth.Execute: Error exporting to file \"{0}\"",
                                     tempName);
                    return false;
                }
                // The temporary file is not deleted here.
                Process.Start(tempName);
                return true;
            }
            catch (Exception ex)
            {
                controller.UIManager.DisplayError(ex,
                                                  "Error showing data in Google Earth");
                return false;
            }
        }

        /// <summary>
        /// Returns null because this tool has no form of its own.
        /// </summary>
        public IForm Load(IController controller)
        {
            return null;
        }
        #endregion
    }
}
