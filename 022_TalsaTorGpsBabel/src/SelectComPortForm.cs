using System.Windows.Forms;
using PrideLix.Serial;

namespace TalsaTor.GpsBabel
{
    /// <summary>
    /// Asks for the serial port a GPS is on.
    /// </summary>
    public class SelectComPortForm : Form
    {
        private readonly ComboBox m_ports = new ComboBox { Dock = DockStyle.Top };

        public SelectComPortForm()
        {
            Text = "Select Port";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(260, 60);
            m_ports.Items.AddRange(PortInfo.GetPorts(true));
            // Setting SelectedIndex on an empty list would throw, so with no ports the box starts
            // blank and a port must be typed.
            if (m_ports.Items.Count > 0)
                m_ports.SelectedIndex = 0;
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 90, Top = 30 };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 175, Top = 30 };
            // Only the list is docked; the buttons sit at fixed positions below it in the
            // fixed-size dialog.
            Controls.AddRange(new Control[] { m_ports, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// The port chosen, or typed, e.g. "/dev/ttyUSB0".
        /// </summary>
        public string Selected => m_ports.Text;
    }
}
