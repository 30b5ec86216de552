/*
 * Registers a GUI plugin that hosts GPSNMEAControl under the "GPS" category, able to float or dock
 * left, right or bottom.
 */
using System.Diagnostics;
using TalsaTor.CommonUI;
using TalsaTor.GPS.Controls;
using TalsaTor.Interfaces;
using TalsaTor.GPS.Properties;

namespace TalsaTor.GPS.Plugins
{
    /// <summary>
    /// Gui Plugin for raw GPS data reading
    /// </summary>
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    public class GPSRaw : GuiPluginBase<GPSNMEAControl>
    {
        public GPSRaw() : base("{9034F38C-5738-4A58-8923-8C82C6853274}","GPS Raw", "Display raw NMEA Data")
        {
            Priority = 500;
            Category = "GPS";
            Icon = Resources.gps_handheld;
            // DockAreas resolves here through the TalsaTor.Interfaces using, so these are the same
            // flags the other GPS plugins write as Interfaces.DockAreas.
            DockAreas = DockAreas.Float | DockAreas.Left | DockAreas.Right | DockAreas.Bottom;
        }
    }
}
