using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TalsaTor.Controls
{
    /// <summary>
    /// Sizing and painting helpers shared by the controls.
    /// </summary>
    public static class ControlHelper
    {
        /// <summary>
        /// Height a grid needs to show all its rows and its header, kept between min and max.
        /// </summary>
        public static int TotalHeight(this DataGridView grid, int max, int min)
        {
            int height = grid.Rows.Cast<DataGridViewRow>().Where(x => x.Visible).Sum(x => x.Height)
                         + (grid.ColumnHeadersVisible ? grid.ColumnHeadersHeight : 0) + 2;
            return Math.Max(min, Math.Min(max, height));
        }

        /// <summary>
        /// Draws a column header button with the image centred on it.
        /// </summary>
        public static void DrawColumnHeaderIcon(Graphics graphics, Rectangle bounds, Image image)
        {
            ButtonRenderer.DrawButton(graphics, bounds, System.Windows.Forms.VisualStyles.PushButtonState.Normal);
            if (image == null) return;
            graphics.DrawImage(image, bounds.X + (bounds.Width - image.Width) / 2, bounds.Y + (bounds.Height - image.Height) / 2, image.Width, image.Height);
        }
    }
}
