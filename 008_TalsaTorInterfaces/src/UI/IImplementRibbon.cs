/*
 * Builds a WinForms toolbar control for a given controller.
 */
using System.Windows.Forms;

namespace TalsaTor.Interfaces.UI
{
    public interface IImplementRibbon
    {
        Control GetToolbarControl(IController controller);
    }
}
