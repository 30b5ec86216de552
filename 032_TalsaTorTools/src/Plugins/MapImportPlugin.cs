/*
 * Imports a saved map file: the map is opened through the passed controller, then the user chooses
 * whether to show it as its own map or merge its layers into the current one. When it is shown,
 * the method returns null; otherwise it returns the map's layers after unregistering each from the
 * controller. Failures are traced with the file path and rethrown.
 */
using PrideLix.Utility;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using TalsaTor.CommonUI;
using TalsaTor.Common;
using TalsaTor.Core;
using TalsaTor.Data;
using TalsaTor.Interfaces;
using TalsaTor.PluginLib;

namespace TalsaTor.Tools.Plugins
{
    class MapImportPlugin : ImportPluginBase
    {
        #region Public

        public MapImportPlugin()
            : base("{51AE7E13-7BDF-45D1-99B1-FC68E3F9725F}", "TalsaTor Map", "Import TalsaTor map")
        {
            this.Priority = 700;
            this.Icon = Properties.Resources.map_document;
            this.Filter = "TalsaTor Map|*" + TalsaTor.Core.Properties.Resources.ExtMapFile + ";*" + TalsaTor.Core.Properties.Resources.ExtCompressedMapFile;
            // Extensions also accept the template extension, which the file-dialog filter above
            // does not list.
            Extensions = new List<string>() { TalsaTor.Core.Properties.Resources.ExtMapFile, TalsaTor.Core.Properties.Resources.ExtCompressedMapFile, TalsaTor.Core.Properties.Resources.ExtMapTemplate };
        }

        #endregion


        #region Properties

        public override string Version { get { return "2.0.0.0"; } set { } }

        #endregion

        #region protected

        protected override List<ILayer> ImportInternal(IController controller, string connection, bool ui = true)
        {
            try
            {
                IMap map = controller.Execute<IMap>(new OpenMap(connection, true, false));

                if (map == null)
                    throw new ImportException("Failed to read map for import");

                // Only Yes shows the map and returns null; any other answer falls through to layer
                // import.
                var res = this.Controller.UIManager.DisplayMessage("Open Map", "Import as new file (y) or add to existing (n)?",
                    MessageFormIcons.Question, MessageFormButtons.YesNo);

                if (res == DialogResult.Yes)
                {
                    Controller.Execute<IMap>(new ShowMap(map));
                    return null;
                }
                // Copies map.Layers into a new list, so unregistering iterates that copy.
                var layers = new List<ILayer>(map.Layers);
                layers.ForEach(new Action<ILayer>(x => Controller.Unregister(x)));
                return layers;
            }
            catch (Exception ex)
            {
                // Rethrow keeps the stack trace, so the null-map ImportException is logged too.
                Trace.TraceError("MapImportPlugin.ImportInternal: Error loading map file \"{0}\":\r\n{1}", connection, ex);
                throw;
            }
        }

        #endregion

    }
}
