/*
 * Joins the mouse, key and menu handler methods with the mouse and key events. It adds cursor,
 * pressed-state and position readings, a settable Base handler of the same type, and Terminate.
 */
using System.Windows.Forms;
using TalsaTor.Geographic;

namespace TalsaTor.Interfaces.UI
{
    public interface IInputHandler : IMouseHandler, IKeyHandler, IMenuHandler, IMouseEvents, IKeyEvents
    {
        Cursor Cursor { get; }

        bool IsMouseDown { get; }

        bool IsKeyDown { get; }

        PointFType ScreenPosition { get; }
        Coordinate ProjectedPosition { get; }

        Keys KeyCode { get; }

        IInputHandler Base { get; set; }

        void Terminate();
    }
}
