using System.Drawing;
using System.Windows.Forms;
using TalsaTor.Interfaces;

namespace TalsaTor2
{
    internal static class FormExtensions
    {
        /// <summary>Large (32 pixel) images in the drop-down, as on the main menu's buttons.</summary>
        internal static void BigButtons(this ToolStripDropDown dropDown) => dropDown.ImageScalingSize = new Size(32, 32);

        /// <summary>Sizes the drop-down to its items, at least as wide as the menu button it opens from.</summary>
        internal static void SetSize(this ToolStripDropDown dropDown)
        {
            dropDown.AutoSize = true;
            dropDown.MinimumSize = new Size(dropDown.OwnerItem?.Width ?? 0, 0);
        }

        /// <summary>True when there is no map.</summary>
        internal static bool IsNullOrEmpty(this IMap map) => map == null;
    }
}
