/*
 * Registers a dockable GUI plugin that hosts GPSLocationControl under the "GPS" category. The base
 * constructor receives its fixed ID, name and description, and the plugin sets its icon and
 * allowed dock areas.
 */
using System.Diagnostics;
using TalsaTor.CommonUI;
using TalsaTor.GPS.Controls;
using TalsaTor.GPS.Properties;

namespace TalsaTor.GPS.Plugins
{
    /// <summary>
    /// Gui plugin for displaying GPS location information 
    /// </summary>
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    public class GPSLocationPlugin : GuiPluginBase<GPSLocationControl> 
    {
        public GPSLocationPlugin() : base("{23CED07A-6209-4393-A960-3F83F8D05884}", "GPS Location", "Plugin to display GPS location")
        {
            Priority = 500;
            Category = "GPS";
            Icon = Resources.location_pin;
            // Unlike the compass and satellite plugins, this one may dock left, right or bottom as
            // well as float.
            DockAreas = Interfaces.DockAreas.Float | Interfaces.DockAreas.Left | Interfaces.DockAreas.Right | Interfaces.DockAreas.Bottom;
        }
    }

}
