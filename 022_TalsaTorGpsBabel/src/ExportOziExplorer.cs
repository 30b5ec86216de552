/*
 * Declares an OziExplorer export plugin; its constructor sets the values the inherited GpsBabel
 * export logic uses: priority, required edition, dialog filter, icon, extensions and the features
 * layer to export.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel.Design;
using System.IO;
using PrideLix.Utility.WinForms;
using TalsaTor.PluginLib;
using TalsaTor.Interfaces;
using TalsaTor.GpsBabel.Properties;

namespace TalsaTor.GpsBabel
{
    /// <summary>
    /// Exports features to an OziExplorer file.
    /// </summary>
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    class ExportOziExplorer : ExportGpsBabel, IExportPlugin
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportOziExplorer"/> class.
        /// </summary>
        public ExportOziExplorer()
            : base("{42869546-2B43-441A-89FC-C567B5085ABE}", "Export OziExplorer", "Export an OziExplorer File")
        {
            Priority = 700;
            Requires(Edition.StandardProfessionalOrBasic);
            // Description|pattern pairs; the first pair lists all three Ozi types, so they show
            // under one entry.
            Filter = "OziExplorer Files|*.wpt;*.plt;*.rte|Ozi Waypoints|*.wpt|Ozi Tracks|*.plt|Ozi Routes|*.rte";
            Icon = Resources.ozi_explorer;
            // A new list replaces, rather than extends, any extensions from the base.
            Extensions = new List<string> { ".wpt", ".plt", ".rte" };
            LayerID = PluginIDs.FEATURES_LAYER_ID;
        }
    }
}
