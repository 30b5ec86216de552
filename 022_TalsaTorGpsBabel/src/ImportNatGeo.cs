/*
 * Imports a National Geographic Topo! file by handing it to ExecuteBabel.ExecuteImport with
 * arguments that read the file in the format named by its extension and write GPX.
 */
using System.Collections.Generic;
using System.IO;
using TalsaTor.Interfaces;

namespace TalsaTor.GpsBabel
{
    /// <summary>
    /// Import National Geographic Topo!
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Plugin: {Name} ({ID})")]
    class ImportNatGeo : ImportGpsBabel, IImportPlugin
    {
        public ImportNatGeo()
            : base("{0BDA4FC4-8987-45A9-B98A-663C3486D884}", "Import National Geographic Topo!", "Import a National Geographic Topo! File")
        {
            this.Priority = 710;
            Requires(Edition.PAID | Edition.ADVANCED | Edition.PLUS);
            Icon = Properties.Resources.national_geographic;
            Filter = "National Geographic Topo!|*.tpg;*.tpo2;*.tpo3";
            // Entries are lowercase with a leading dot, matching the lowercased Path.GetExtension
            // result that ImportInternal checks against this list.
            Extensions = new List<string>() { ".tpg", ".tpo2", ".tpo3" };
        }

        protected override List<ILayer> ImportInternal(IController controller, string connection, bool ui = true)
        {
            var extension = Path.GetExtension(connection);
            // Matching ignores case; unlisted extensions fall back to "tpo3".
            if (!this.Extensions.Contains(extension.ToLower()))
            {
                // try 3d topos
                extension = "tpo3";
            }

            // Strips the dot so ".tpo2" becomes the input format "tpo2"; the fallback "tpo3" is
            // unchanged.
            extension = extension.TrimStart(new[] { '.' });
            // Built by concatenation, not string.Format, so "{0}" and "{1}" stay literal for
            // ExecuteImport to fill.
            return ExecuteBabel.ExecuteImport(controller, this, connection, "TalsaTor.Tpg",
                "Importing \"{0}\"", "-i " + extension + " -f \"{0}\" -o gpx -F \"{1}\" ", ui);
        }

    }
}
