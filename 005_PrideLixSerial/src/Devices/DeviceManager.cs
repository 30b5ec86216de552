namespace PrideLix.Serial.Devices
{
    using System.Collections.Generic;

    /// <summary>
    /// Registry of the shared serial devices, by name.
    /// </summary>
    public class DeviceManager
    {
        private readonly Dictionary<string, ISerialDevice> m_devices = new Dictionary<string, ISerialDevice>();

        public static DeviceManager Instance { get; } = new DeviceManager();

        /// <summary>
        /// Returns null when no device is registered under the name.
        /// </summary>
        public ISerialDevice Retrieve(string name)
        {
            lock (m_devices)
            {
                return name != null && m_devices.TryGetValue(name, out var device) ? device : null;
            }
        }

        public void Add(ISerialDevice device)
        {
            lock (m_devices)
            {
                m_devices[device.Name] = device;
            }
        }

        public void Remove(ISerialDevice device)
        {
            lock (m_devices)
            {
                m_devices.Remove(device.Name);
            }
        }
    }
}
