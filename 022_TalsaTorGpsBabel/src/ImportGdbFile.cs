using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.Drawing.Design;
using System.Xml.Serialization;
using System.Security.Policy;
using TalsaTor.Interfaces;
using TalsaTor.GpsBabel.Properties;

namespace TalsaTor.GpsBabel
{
    /// <summary>
    /// <see cref="IImportPlugin">Imports a Garmin MapSource .gdb file.</see>
    /// </summary>
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    class ImportGdbFile : ImportGpsBabel, IImportPlugin
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ImportGdbFile"/> class.
        /// </summary>
        public ImportGdbFile()
            : base("{CEF42A41-1C2B-4F6D-AD9E-E032E9EBF90F}", "Import Garmin Mapsource", "Import a Garmin MapSource GDB File")
        {
            Priority = 710;
            // Only the Standard and Professional editions get this import, matching the GDB
            // export.
            Requires(Edition.StandardOrProfessional);
            Filter = "GDB Files|*.gdb";
            Icon = Resources.MapSource;
            Extensions.Add(".gdb");
            // Lets the user pick several GDB files in one dialog.
            SelectMultiple = true;
        }
    }
}
