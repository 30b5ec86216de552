using System.Windows.Forms;

namespace TalsaTor.Controls
{
    /// <summary>
    /// A tool strip for ribbon panels, without a grip.
    /// </summary>
    public class TNToolStrip : ToolStrip
    {
        public TNToolStrip()
        {
            GripStyle = ToolStripGripStyle.Hidden;
        }
    }
}
