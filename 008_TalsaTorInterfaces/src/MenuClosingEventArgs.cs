/*
 * Cancelable event data for a closing menu, carrying the close reason; handlers can set the
 * inherited Cancel flag.
 */
using System.ComponentModel;
using System.Diagnostics;

namespace TalsaTor.Interfaces
{
  public class MenuClosingEventArgs : CancelEventArgs
  {
    [DebuggerStepThrough]
    public MenuClosingEventArgs(MenuCloseReason reason) : base() => CloseReason = reason;

    public MenuCloseReason CloseReason { get; internal set; }
  }
}
