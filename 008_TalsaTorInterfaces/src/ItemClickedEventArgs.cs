/*
 * Event data naming the clicked item; only this assembly can replace it after construction.
 */
using System;
using System.Diagnostics;

namespace TalsaTor.Interfaces
{
  public class ItemClickedEventArgs : EventArgs
  {
    [DebuggerStepThrough]
    public ItemClickedEventArgs(object clickedItem) => ClickedItem = clickedItem;

    public object ClickedItem { get; internal set; }
  }
}
