/*
 * A small dialog that edits the DefaultMap plugin's LastFile flag. The checkbox starts from the
 * plugin's value, and only the OK button writes it back. Cancel, or closing the dialog, leaves the
 * plugin unchanged.
 */
using System.Windows.Forms;
using TalsaTor.Tools.Plugins;

namespace TalsaTor.Tools.Forms
{
    /// <summary>
    /// Chooses whether the program opens the last file instead of the default map.
    /// </summary>
    public class DefaultMapConfigForm : Form
    {
        internal readonly CheckBox LastFile = new CheckBox { Text = "Open the last saved file at startup", Dock = DockStyle.Top, AutoSize = true };

        public DefaultMapConfigForm(DefaultMap plugin)
        {
            Text = plugin.Name;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new System.Drawing.Size(300, 70);
            LastFile.Checked = plugin.LastFile;

            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 28 };
            buttons.Controls.AddRange(new Control[] { ok, cancel });
            // The checkbox is docked to the top and the button panel to the bottom of the 300×70
            // client area.
            Controls.AddRange(new Control[] { LastFile, buttons });
            AcceptButton = ok;
            CancelButton = cancel;
            // The buttons' DialogResult values close the dialog, and this handler runs before it
            // closes, so the plugin holds the new value when ShowDialog returns OK.
            ok.Click += (s, e) => plugin.LastFile = LastFile.Checked;
        }
    }
}
