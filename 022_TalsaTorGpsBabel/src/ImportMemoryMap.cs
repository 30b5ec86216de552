using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using TalsaTor.Interfaces;
using TalsaTor.GpsBabel.Properties;

namespace TalsaTor.GpsBabel
{
    /// <summary>
    /// Reads a Memory-Map Overlay file.
    /// </summary>
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    class ImportMemoryMap : ImportGpsBabel, IImportPlugin
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ImportMemoryMap"/> class.
        /// </summary>
        public ImportMemoryMap()
            : base("{D5A70932-5C74-4576-9DB7-DF2101D854DC}", "Import Memory-Map", "Import a Memory-Map Overlay File")
        {
            Priority = 710;
            // Only the Premium edition has this import, matching the export.
            Requires(Edition.Premium);
            Icon = Resources.memory_map;
            Filter = "Memory-Map Overlay Files|*.mmo";
            // Keep this extension in step with the ".mmo" pattern in Filter.
            Extensions.Add(".mmo");
        }
    }
}
