/*
 * Builds one list of devices, serial port names first and then USB device names, and tries each in
 * turn through one shared Gps connection. Each device gets one line, with either its product
 * description or the library's error message; a GxException from one device does not stop the
 * scan.
 */
using System.Linq;
using System.Windows.Forms;
using GarXface.Collections;
using GarXface.Exceptions;

namespace GarXface.Devices
{
    /// <summary>
    /// Dialog that tries every serial port and USB device and lists what answers on each.
    /// </summary>
    public class GpsScan : Form
    {
        private readonly ListBox m_results = new ListBox { Dock = DockStyle.Fill };

        public GpsScan()
        {
            Text = "GPS Scan";
            ClientSize = new System.Drawing.Size(320, 200);
            Controls.Add(m_results);
            Load += (s, e) => Scan();
        }

        private void Scan()
        {
            // The cast to GpsDevice gives both sequences one element type, so Concat can join
            // them.
            var devices = new ComPortNames().Select(x => (GpsDevice)new GpsComPortDevice(x))
                .Concat(new UsbDeviceNames().Select(x => new GpsUsbDevice(x)));
            using (var gps = new Gps())
            {
                foreach (var device in devices)
                {
                    try
                    {
                        gps.Open(device);
                        m_results.Items.Add(device + ": " + gps.ProductData.Description);
                        gps.Close();
                    }
                    catch (GxException ex)
                    {
                        m_results.Items.Add(device + ": " + ex.Message);
                    }
                }
            }
            // Every device adds a line whether it answers or not, so the list is empty only when
            // no port or USB names were found.
            if (m_results.Items.Count == 0)
            {
                m_results.Items.Add("No GPS devices found.");
            }
        }
    }
}
