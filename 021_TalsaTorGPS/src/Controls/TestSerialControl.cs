using System;
using System.Windows.Forms;
using PrideLix.Serial;
using TalsaTor.Controls;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.Plugin;

namespace TalsaTor.GPS.Controls
{
    /// <summary>
    /// Picks a port and speed and opens the test window that shows what the port sends.
    /// </summary>
    public class TestSerialControl : InternalUserControl, IPluginControl
    {
        /// <summary>
        /// The port box also accepts a typed port name as well as one picked from the list.
        /// </summary>
        private readonly ComboBox m_port = new ComboBox { Dock = DockStyle.Top };
        private readonly ComboBox m_baud = new ComboBox { Dock = DockStyle.Top, Text = "4800" };

        public TestSerialControl()
        {
            Text = "Test Serial Port";
            m_port.Items.AddRange(PortInfo.GetPorts(true));
            m_baud.Items.AddRange(new object[] { "4800", "9600", "19200", "38400", "57600", "115200" });
            var test = new Button { Text = "Test", Dock = DockStyle.Top };
            test.Click += TestButton_Click;
            // Top-docked controls stack in reverse of the order added, so the window reads port,
            // speed, then the Test button.
            Controls.AddRange(new Control[] { test, m_baud, m_port });
        }

        public IPlugin Plugin { get; set; }

        private void TestButton_Click(object sender, EventArgs e)
        {
            // Both boxes take free text, so an unparsable speed or an empty port does nothing
            // instead of opening the window.
            if (!uint.TryParse(m_baud.Text, out var baud) || m_port.Text.Length == 0) return;
            using (var form = new TestGPSForm(m_port.Text, baud))
                form.ShowDialog(this);
        }
    }
}
