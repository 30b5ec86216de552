using System.Drawing;
using System.Windows.Forms;

namespace TalsaTor.Common
{
    /// <summary>
    /// Settings every TalsaTor window shares.
    /// </summary>
    public static class FormHelper
    {
        /// <summary>
        /// Sets the window font to the common face at the given point size and scales the
        /// layout by font, so controls grow with the text.
        /// </summary>
        public static void SetCommonProperties(this Form form, float fontSize)
        {
            form.AutoScaleMode = AutoScaleMode.Font;
            form.Font = new Font("Segoe UI", fontSize);
        }
    }
}
