using System.Collections.Generic;
using TalsaTor.Interfaces;

namespace TalsaTor.GpsBabel
{
    using System.IO;

    using TalsaTor.GpsBabel.Properties;

    /// <summary>
    /// Export National Geographic Topo!
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Plugin: {Name} ({ID})")]
    class ExportNatGeo : ExportGpsBabel, IExportPlugin
    {
        public ExportNatGeo()
            : base("{4FD6A4B1-145A-4839-8D3B-DA19B0A6E769}", "Export National Geographic Topo!", "Export a National Geographic Topo! File")
        {
            this.Priority = 710;
            // Export is offered only in the editions combined here.
            Requires(Edition.PAID | Edition.ADVANCED | Edition.PLUS);
            Icon = Resources.national_geographic;
            Filter = "National Geographic Topo! Files|*.tpg;*.tpo2;*.tpo3";
            this.Extensions.Add(".tpg");
            this.LayerID = PluginIDs.FEATURES_LAYER_ID;
        }

        protected override bool ExportInternal(IController controller, string connection,
                                               IList<ILayer> layers)
        {
            var extension = Path.GetExtension(connection);
            // Lowercased before matching, so ".TPG" also counts as ".tpg"; any other extension
            // falls back to "tpo3".
            if (!this.Extensions.Contains(extension.ToLower()))
            {
                // try 3d topos
                extension = "tpo3";
            }

            // Drops the leading dot: ".tpg" becomes "tpg"; "tpo3" has none and stays as is.
            extension = extension.TrimStart(new[] { '.' });
            return ExecuteBabel.ExecuteExport(controller, this, connection, "Tpg", "Exporting \"{0}\"",
                string.Format("-w -i gpx -f \"{{0}}\" -o {0} -F \"{{1}}\" ", extension), layers);
        }
    }
}
