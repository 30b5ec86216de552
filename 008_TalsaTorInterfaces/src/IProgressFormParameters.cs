/*
 * Display settings for a progress window: a title, an icon, an image, two labels, integer Minimum,
 * Maximum and Value, a cancel-button switch and a WinForms ProgressBarStyle.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TalsaTor.Interfaces
{
    public interface IProgressFormParameters
    {
        string Title { get; set; }

        Icon Icon { get; set; }

        Image Image { get; set; }

        string PrimaryLabel { get; set; }

        string SecondaryLabel { get; set; }

        int Minimum { get; set; }

        int Maximum { get; set; }

        bool ShowCancelButton { get; set; }

        ProgressBarStyle Style { get; set; }

        int Value { get; set; }
    }
}
