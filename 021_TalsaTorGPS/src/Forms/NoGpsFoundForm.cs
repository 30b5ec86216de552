using System.Windows.Forms;
using TalsaTor.CommonUI;

namespace TalsaTor.GPS.Forms
{
    /// <summary>
    /// Tells the user that no GPS was found, and lets them turn the GPS layer off.
    /// </summary>
    public class NoGpsFoundForm : BaseForm
    {
        private readonly CheckBox m_disable = new CheckBox { Text = "Don't look for a GPS when starting", Dock = DockStyle.Top, AutoSize = true };

        public NoGpsFoundForm()
        {
            Text = "No GPS Found";
            ClientSize = new System.Drawing.Size(320, 100);
            StartPosition = FormStartPosition.CenterParent;
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.AddRange(new Control[] { m_disable, new Label { Text = "No GPS receiver was found on the serial ports.", Dock = DockStyle.Top, AutoSize = true }, ok });
            AcceptButton = ok;
        }

        /// <summary>
        /// The user asked not to look for a GPS again.
        /// </summary>
        public bool Disable => m_disable.Checked;
    }
}
