using System.Drawing;
using System.Windows.Forms;

namespace TalsaTor2
{
    /// <summary>
    /// A group of tool buttons on a ribbon tab, its Text (the category) written under the buttons.
    /// </summary>
    internal class TNToolStrip : ToolStrip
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
