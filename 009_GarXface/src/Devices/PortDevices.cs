using GarXface4;

namespace GarXface.Devices
{
    /// <summary>
    /// A GPS on a serial port, e.g. COM1.
    /// </summary>
    public class GpsComPortDevice : GpsDevice
    {
        private readonly unsafe GarXface4.GpsDevice* m_pDevice = Module1.NewDevice();

        public GpsComPortDevice(string portName)
        {
            PortName = portName;
        }

        public string PortName { get; }

        internal override unsafe GarXface4.GpsDevice* GetDevice() => m_pDevice;

        public override string ToString() => PortName;
    }

    /// <summary>
    /// A Garmin GPS on USB, by its device name.
    /// </summary>
    public class GpsUsbDevice : GpsDevice
    {
        private readonly unsafe GarXface4.GpsDevice* m_pDevice = Module1.NewDevice();

        public GpsUsbDevice(string deviceName)
        {
            DeviceName = deviceName;
        }

        public string DeviceName { get; }

        internal override unsafe GarXface4.GpsDevice* GetDevice() => m_pDevice;

        public override string ToString() => DeviceName;
    }
}
