using System.Collections.Generic;
using TalsaTor.CommonUI;
using TalsaTor.Interfaces;

namespace TalsaTor.GpsBabel
{
    /// <summary>
    /// Base of the exports that write a file through gpsbabel, in the format that the settings
    /// give for its extension.
    /// </summary>
    public abstract class ExportGpsBabel : ExportPluginBase
    {
        protected ExportGpsBabel(string id, string name, string description)
            : base(id, name, description)
        {
        }

        protected override bool ExportInternal(IController controller, string connection, IList<ILayer> layers)
        {
            var type = BabelSettingsPlugin.Settings.GetFormat(connection).Type;
            return ExecuteBabel.ExecuteExport(controller, this, connection, "TalsaTor." + type,
                "Exporting \"{0}\"", "-w -r -t -i gpx -f \"{0}\" -o " + type + " -F \"{1}\" ", layers);
        }
    }
}
