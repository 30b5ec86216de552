/*
 * Declares a dockable GUI plugin that hosts RenderDiagnosticsControl, and gives it a fixed
 * identifier, display name, description, priority, edition requirement, icon, category and docking
 * options.
 */
using System.Diagnostics;
using TalsaTor.CommonUI;
using TalsaTor.Interfaces;
using TalsaTor.Tools.Properties;

namespace TalsaTor.Tools.Diagnostics {
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    public class RenderDiagnosticsPlugin : GuiPluginBase<RenderDiagnosticsControl> {
        public RenderDiagnosticsPlugin()
            : base("{ACD01DD5-EFDC-4087-93DA-A9ACD5F36968}", "Render Timing", "Monitors rendering") {
            Priority = 800;
            Requires( Edition.Foundation);
            Trace.TraceVerbose("RenderTiming");
            Icon = Resources.Time;
            Category = "System";
            // The plugin may only float or dock at the bottom, and it opens docked at the bottom.
            DockAreas = DockAreas.FloatWindow | DockAreas.DockBottom;
            DockState = DockState.DockBottom;
        }
    }
}
