/*
 * Registers a GUI plugin that hosts GPSSatelliteControl under the "GPS" category.
 */
using System.Diagnostics;
using TalsaTor.CommonUI;
using TalsaTor.GPS.Controls;
using TalsaTor.GPS.Properties;

namespace TalsaTor.GPS.Plugins
{
    /// <summary>
    /// Gui Plugin for showing satellite reception
    /// </summary>
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    public class GPSSatellites : GuiPluginBase<GPSSatelliteControl>
    {
        public GPSSatellites() : base("{3F22FEA2-2276-4F37-ABF7-FE9EA8CE00BA}", "Satellites", "Show GPS Satellite reception")
        {
            Priority = 500;
            Category = "GPS";
            Icon = Resources.satellite;
            // Like the compass plugin, it may only float or dock at the bottom, not to either
            // side.
            DockAreas = Interfaces.DockAreas.Float | Interfaces.DockAreas.DockBottom;
        }
    }
}
