/*
 * Hosts GPSLayerRibbonControl as a GUI plugin and also takes part in application startup and
 * shutdown through IStartupAction. The event broker calls MapShown each time a map window is
 * shown, and MapShown runs the plugin against the controller. Exiting can then turn the plugin off
 * when the application shuts down.
 */
using PrideLix.EventBroker;
using System;
using System.Drawing;
using System.Diagnostics;
using PrideLix.Serial;
using TalsaTor.Common;
using TalsaTor.CommonUI;
using TalsaTor.GPS.Controls;
using TalsaTor.GPS.Properties;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.Actions;
using TalsaTor.Core;
using System.Timers;

namespace TalsaTor.GPS.Plugins
{
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    class GPSMobilePlugin : GuiPluginBase<GPSLayerRibbonControl>, IStartupAction 
    {
        public GPSMobilePlugin() : base("{EFADEA35-BC17-41CC-8C65-36129EF5053C}", "GPS Control", "Mobile Control for GPS")
        {
            Priority = 1000000;
            Category = "GPS";
            Icon = Resources.layer_gps;
            DockAreas = Interfaces.DockAreas.Float | Interfaces.DockAreas.Left | Interfaces.DockAreas.Right | Interfaces.DockAreas.Bottom;
        }

        [EventSubscriptionAttribute("event:Window/MapWindow/Shown", PrideLix.EventBroker.HandlerStrategy.IgnoreChildren)]
        public void MapShown(object sender, MapFormEventArgs e)
        {
            // Errors are traced rather than rethrown, so a failure in the plugin does not escape
            // into the broker's dispatch of the map-shown event.
            try
            {
                this.Execute(this.Controller);
            }
            catch (Exception ex)
            {
                Trace.TraceError("Error on map shown:\r\n{0}", ex);
            }
        }

        /// <summary>
        /// Empty: nothing runs at startup, because the plugin's work begins from MapShown instead.
        /// </summary>
        public void Starting()
        {
            
        }


        public void Exiting()
        {
            // if we can kill it off
            if (LayerPlugin.Disable)
                this.Enabled = false;
        }
    }
}
