/*
 * The subset of a WinForms control the application relies on; ISynchronizeInvoke lets callers
 * marshal calls onto the control's UI thread.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TalsaTor.Interfaces
{
  public interface IControl : ISynchronizeInvoke
  {
    Cursor Cursor { get; set; }

    void Update();

    void Close();

    object Tag { get; set; }

    Rectangle DisplayRectangle { get; }

    bool IsDisposed { get; }

    bool Focus();

    void Select();

    Point PointToScreen(Point p);

    Control Parent { get; set; }
  }
}
