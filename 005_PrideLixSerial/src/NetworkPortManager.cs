/*
 * Builds a TCP or UDP device from network port settings. It lists no ports and releases a device
 * by disposing it.
 */
using PrideLix.Serial.Devices;
using System.Collections.Generic;

namespace PrideLix.Serial
{
    class NetworkPortManager : ISerialPortManager
    {
        #region ISerialPortManager Members

        public ISerialDevice Create(PortSettings portSettings)
        {
            NetworkPortSettings settings = portSettings as NetworkPortSettings;
            // Null settings, or settings of another type, give null rather than an exception.
            if(settings == null)
            {
                return null;
            }
            switch (settings.Protocol)
            {
                case ProtocolType.Tcp:
                    return new TcpDevice(portSettings as NetworkPortSettings);
                case ProtocolType.Udp:
                    return new UdpDevice(portSettings as NetworkPortSettings);
                // Any protocol other than Tcp or Udp also yields null, so callers must check the
                // result.
                default:
                    return null;
            }
        }

        public List<PortInfo> GetPortInfo()
        {
            return new List<PortInfo>();
        }

        public void Release(ISerialDevice serialPort)
        {
            // A null device here throws NullReferenceException.
            serialPort.Dispose();
        }

        #endregion
    }
}
