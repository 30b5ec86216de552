/*
 * Registers a GUI plugin hosting TestSerialControl under the "GPS" category.
 */
using System.Diagnostics;
using TalsaTor.CommonUI;
using TalsaTor.GPS.Controls;
using TalsaTor.GPS.Properties;

namespace TalsaTor.GPS.Plugins
{
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    public class TestSerial : GuiPluginBase<TestSerialControl>
    {
        /// <summary>
        /// No DockAreas is set here, so this plugin docks wherever the base class allows by
        /// default.
        /// </summary>
        public TestSerial()
            : base("{4843DC9E-5EB2-48B6-9D60-01D9934851BE}", "Test Serial Port", "Test access to the serial ports")
        {
            Priority = 800;
            Icon = Resources.port;
            Category = "GPS";
        }
    }
}
