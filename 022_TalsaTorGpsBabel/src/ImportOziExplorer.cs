/*
 * Declares an OziExplorer import plugin; the inherited GpsBabel import logic does the work, and
 * the constructor sets priority, edition, dialog filter, icon and accepted extensions, and allows
 * several files per import.
 */
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.IO;
using TalsaTor.Interfaces;
using TalsaTor.PluginLib;
using TalsaTor.GpsBabel.Properties;
using System.Collections.Generic;

namespace TalsaTor.GpsBabel
{
    /// <summary>
    /// Imports an OziExplorer file.
    /// </summary>
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    class ImportOziExplorer : ImportGpsBabel, IImportPlugin
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ImportOziExplorer"/> class.
        /// </summary>
        public ImportOziExplorer()
            : base("{30F9C79F-9089-448F-9A73-96A115B6FF0A}", "Import OziExplorer", "Import an OziExplorer File")
        {
            Priority = 700;
            Requires(Edition.StandardProfessionalOrBasic);
            // The first pair covers all three Ozi types; the rest let the user narrow the list to
            // one.
            Filter = "OziExplorer Files|*.wpt;*.plt;*.rte|Ozi Waypoints|*.wpt|Ozi Tracks|*.plt|Ozi Routes|*.rte";
            Icon = Resources.ozi_explorer;
            // Replaces, rather than extends, any extensions already in the base list.
            Extensions = new List<string> { ".wpt", ".plt", ".rte" };
            SelectMultiple = true;
        }
    }
}
