using System.Collections.Generic;
using GarXface4;

namespace GarXface.Collections
{
    /// <summary>
    /// Names of the serial ports a GPS may be on.
    /// </summary>
    public class ComPortNames : List<string>
    {
        public ComPortNames() : base(Module1.ComPortNames())
        {
        }
    }

    /// <summary>
    /// Names of the Garmin USB devices attached.
    /// </summary>
    public class UsbDeviceNames : List<string>
    {
        public UsbDeviceNames() : base(Module1.UsbDeviceNames())
        {
        }
    }
}
