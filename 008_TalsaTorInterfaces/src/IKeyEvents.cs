/*
 * Exposes the WinForms key down, key press and key up events as standard EventHandler events.
 */
using System;
using System.Windows.Forms;

namespace TalsaTor.Interfaces
{
  public interface IKeyEvents
  {
    event EventHandler<KeyEventArgs>      KeyDown;
    event EventHandler<KeyPressEventArgs> KeyPress;
    event EventHandler<KeyEventArgs>      KeyUp;
  }
}
