using PrideLix.Serial.Devices;
using System.Collections.Generic;

namespace PrideLix.Serial
{
    /// <summary>
    /// Base of the serial port managers, which share one device per port name.
    /// </summary>
    public abstract class PortManager
    {
        public abstract ISerialDevice Create(PortSettings portSettings);

        public abstract List<PortInfo> GetPortInfo();

        /// <summary>
        /// Drops the shared device from DeviceManager and closes it.
        /// </summary>
        public virtual void Release(ISerialDevice serialDevice)
        {
            DeviceManager.Instance.Remove(serialDevice);
            serialDevice.Dispose();
        }

        /// <summary>
        /// The manager for the kind of settings: network, PrideLix serial or system serial.
        /// </summary>
        public static ISerialPortManager GetManager(PortSettings portSettings)
        {
            if (portSettings is NetworkPortSettings)
            {
                return new NetworkPortManager();
            }
            if (portSettings is SerialPortSettings)
            {
                return new PrideLixSerialPortManager();
            }
            return new SystemSerialPortManager();
        }
    }
}
