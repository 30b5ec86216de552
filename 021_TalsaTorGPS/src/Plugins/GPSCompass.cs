using System.Diagnostics;
using TalsaTor.CommonUI;
using TalsaTor.GPS.Controls;
using TalsaTor.GPS.Properties;

namespace TalsaTor.GPS.Plugins
{
    /// <summary>
    /// Gui Plugin for displaying a compass and GPS data on it
    /// </summary>
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    public class GPSCompass : GuiPluginBase<GPSCompassControl>
    {
        /// <summary>
        /// Panel drawing a compass for the current direction of travel, floating or docked at the
        /// bottom.
        /// </summary>
        public GPSCompass() : base("{2034CDA8-DC3E-4DDE-AE8E-B8322280CA20}", "Compass", "Show current direction of travel")
        {
            Priority = 500;
            Category = "GPS";
            Icon = Resources.compass;
            DockAreas = Interfaces.DockAreas.Float | Interfaces.DockAreas.DockBottom;
        }
    }
}
