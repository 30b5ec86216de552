using System.Drawing;
using System.Windows.Forms;

namespace TalsaTor.Controls
{
    /// <summary>
    /// A group of tool buttons on a ribbon tab, without a grip, its Text (the category) written under the buttons.
    /// </summary>
    public class TNToolStrip : ToolStrip
    {
        public TNToolStrip()
        {
            GripStyle = ToolStripGripStyle.Hidden;
            Padding = new Padding(2, 0, 2, Font.Height + 2);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            var caption = new Rectangle(0, Height - Font.Height - 2, Width, Font.Height + 2);
            TextRenderer.DrawText(e.Graphics, Text, Font, caption, SystemColors.GrayText, TextFormatFlags.HorizontalCenter);
        }
    }
}
