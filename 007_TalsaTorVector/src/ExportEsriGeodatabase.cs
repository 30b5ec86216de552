/*
 * Registers a plugin that exports feature layers to an ESRI file geodatabase by passing them to
 * VectorIO with the GDAL driver name "OpenFileGDB". The target is chosen as a folder rather than a
 * file, so the connection prompt is replaced with a folder browser. The chosen path is then passed
 * back into the base Export call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using TalsaTor.CommonUI;
using TalsaTor.Interfaces;

namespace TalsaTor.Vector
{
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    class ExportEsriGeodatabase: ExportPluginBase
    {
        public ExportEsriGeodatabase() : base("{3D2EDA53-9E3B-4C67-9E24-D82D1298DC77}", "Export Esri Geodatabase", "Export an ESRI Geodatabase")
        {
            Priority = 715;
            Requires(Edition.All);
            Icon = Properties.Resources.ESRI;
            LayerID = PluginIDs.FEATURES_LAYER_ID;
        }

        public override string Info
        {
            get { return "GDAL Version: " + PrideLix.GDAL.GDALConfiguration.Version; }
            protected set { }
        }

        protected override bool ExportInternal(IController controller, string connection, IList<ILayer> layers)
        {
            try
            {
                var vio = new VectorIO();
                return vio.ExportVector(connection, "OpenFileGDB", controller.Maps.Active, layers, this);
            }
            catch (Exception ex)
            {
                Trace.TraceError("ExportEsriGeodatabase.ExportInternal: Error exporting data:\r\n{0}", ex);
                throw;
            }
        }

        protected override bool ExportPromptForConnection()
        {
            var diag = new FolderBrowserDialog {Description = this.Description};
            // Because && short-circuits, Export runs only when the dialog returns OK. Cancelling
            // returns false and nothing is written.
            return diag.ShowDialog(this.Controller.MainForm as IWin32Window) == DialogResult.OK && this.Export(this.Controller, diag.SelectedPath);            
        }
    }
}
