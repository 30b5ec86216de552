/*
 * SystemSerialDevice objects are handed out through the shared DeviceManager, reusing one
 * registered under the port's name. Ports are listed from the names that System.IO.Ports reports.
 */
using PrideLix.Serial.Devices;
using System.Collections.Generic;
using System.IO.Ports;

namespace PrideLix.Serial
{
    public class SystemSerialPortManager : PortManager, ISerialPortManager
    {
        internal SystemSerialPortManager()
        {
        }

        public override ISerialDevice Create(PortSettings portSettings)
        {
            // A device registered under this name but of another type gives null here, so a new
            // device is created and added as well.
            SystemSerialDevice serialDevice = DeviceManager.Instance.Retrieve(portSettings.Name) as SystemSerialDevice;

            if (serialDevice == null)
            {
                serialDevice = new SystemSerialDevice(portSettings as SystemPortSettings);
                DeviceManager.Instance.Add(serialDevice);
            }
            return serialDevice;
        }

        public override List<PortInfo> GetPortInfo()
        {
            string[] names = SerialPort.GetPortNames();

            List<PortInfo> portInfo = new List<PortInfo>();

            foreach (string name in names)
            {
                // Only Name is set; Description is left unassigned.
                portInfo.Add(new PortInfo() { Name = name });
            }

            return portInfo; 
        }
    }
}
