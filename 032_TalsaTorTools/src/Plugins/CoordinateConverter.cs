/*
 * A GUI plugin hosting a ConverterControl at priority 800; its only added state is a
 * coordinate-systems file path kept in the base class's Fields store.
 */
using System;
using System.Diagnostics;

using TalsaTor.CommonUI;
using TalsaTor.Data;
using TalsaTor.Interfaces;
using TalsaTor.Tools.Controls;

namespace TalsaTor.Tools.Plugins
{
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    public class CoordinateConverter : GuiPluginBase<ConverterControl>
    {
        public CoordinateConverter() :
            base("{BA6B0EBA-4CCA-4786-B688-EDF18C75EA06}",
                "Coordinate Converter",
                "Convert coordinates between different spatial reference systems")
        {
            Priority = 800;
        }

        public string CoordinateSystemsFile
        {
            // Getter and setter share the key "CoordinateSystemsFile", so renaming it means
            // changing both.
            get { return Fields.Get<string>("CoordinateSystemsFile"); }
            set { Fields.Set("CoordinateSystemsFile", value); }
        }
    }
}
