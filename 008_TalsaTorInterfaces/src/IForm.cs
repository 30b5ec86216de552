/*
 * A window over IControl that can also serve as an IWin32Window owner and exposes the control it
 * hosts.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TalsaTor.Interfaces
{
  public interface IForm : IControl, IWin32Window
  {
    string Text { get; set; }

    Icon Icon { get; set; }

    IControl Control { get; }

    void BringToFront();

    void Activate();

    bool TopMost { get; set; }

    FormWindowState WindowState { get; set; }

  }
}
