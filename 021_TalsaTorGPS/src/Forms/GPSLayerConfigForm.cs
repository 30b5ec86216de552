using System.Windows.Forms;
using TalsaTor.CommonUI;

namespace TalsaTor.GPS.Forms
{
    /// <summary>
    /// Edits the GPS profile of a GPS layer or of the location manager.
    /// </summary>
    public class GPSLayerConfigForm : BaseForm
    {
        public GPSLayerConfigForm(IGPSPlugin plugin)
        {
            Text = "GPS Configuration";
            ClientSize = new System.Drawing.Size(360, 420);
            StartPosition = FormStartPosition.CenterParent;
            // The grid sets properties on the configuration object as they are edited, so Cancel
            // only closes the form and does not undo changes.
            var grid = new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = plugin.Configuration, ToolbarVisible = false };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            // With right-to-left flow the first control added sits rightmost, so Cancel ends up to
            // the right of OK.
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            // The filling grid is added first so it is docked last and takes what the bottom
            // button row leaves.
            Controls.AddRange(new Control[] { grid, buttons });
            AcceptButton = ok;
            CancelButton = cancel;
        }
    }
}
