/*
 * Serial devices are handed out through the shared DeviceManager. One already registered under the
 * port's name is reused; otherwise a new one is created and registered. Port listing is passed to
 * PortInfo.GetPortInfo.
 */
using PrideLix.Serial.Devices;
using System.Collections.Generic;
using System.Management;
using System.Windows.Forms;

namespace PrideLix.Serial
{
    class PrideLixSerialPortManager : PortManager, ISerialPortManager
    {
        internal PrideLixSerialPortManager()
        {
        }

        public override ISerialDevice Create(PortSettings portSettings)
        {
            SerialDevice serialDevice = DeviceManager.Instance.Retrieve(portSettings.Name) as SerialDevice;

            if (serialDevice == null)
            {
                // If the settings are not SerialPortSettings, the constructor receives null.
                serialDevice = new SerialDevice(portSettings as SerialPortSettings);
                DeviceManager.Instance.Add(serialDevice);
            }
            return serialDevice;
        }

        public override List<PortInfo> GetPortInfo()
        {
            return PortInfo.GetPortInfo(false);
        }
    }
}
