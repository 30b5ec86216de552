using System.Collections.Generic;
using TalsaTor.CommonUI;
using TalsaTor.Interfaces;

namespace TalsaTor.GpsBabel
{
    /// <summary>
    /// Base of the imports that read a file through gpsbabel, in the format that the settings
    /// give for its extension.
    /// </summary>
    public abstract class ImportGpsBabel : ImportPluginBase
    {
        protected ImportGpsBabel(string id, string name, string description)
            : base(id, name, description)
        {
        }

        protected override List<ILayer> ImportInternal(IController controller, string connection, bool ui = true)
        {
            var type = BabelSettingsPlugin.Settings.GetFormat(connection).Type;
            return ExecuteBabel.ExecuteImport(controller, this, connection, "TalsaTor." + type,
                "Importing \"{0}\"", "-i " + type + " -f \"{0}\" -o gpx -F \"{1}\" ", ui);
        }
    }
}
