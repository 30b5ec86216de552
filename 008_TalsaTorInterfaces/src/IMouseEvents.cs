/*
 * Eight mouse events: enter and leave carry plain EventArgs, and the other six carry
 * PointerEventArgs. IInputHandler combines these events with IMouseHandler.
 */
using System;

namespace TalsaTor.Interfaces
{
    public interface IMouseEvents
    {
        event EventHandler<PointerEventArgs> MouseClick;

        event EventHandler<PointerEventArgs> MouseDoubleClick;

        event EventHandler<PointerEventArgs> MouseWheel;

        event EventHandler<EventArgs> MouseEnter;

        event EventHandler<EventArgs> MouseLeave;

        event EventHandler<PointerEventArgs> MouseUp;

        event EventHandler<PointerEventArgs> MouseDown;

        event EventHandler<PointerEventArgs> MouseMove;
    }
}
