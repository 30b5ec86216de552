/*
 * Pairs a GarXface GPS device with the name of the port it came from; ToString returns that name,
 * so lists that display items show the port.
 */
namespace TalsaTor.GPS
{
    public class DeviceInfo
    {
        readonly GarXface.Devices.GpsDevice m_gpsDevice;
        readonly string m_Name;

        public DeviceInfo(GarXface.Devices.GpsDevice gpsDevice, string portName)
        {
            m_gpsDevice = gpsDevice;
            m_Name = portName;
        }

        public string Name => m_Name;

        public GarXface.Devices.GpsDevice GpsDevice => m_gpsDevice;

        public override string ToString() => m_Name;
    }
}
