/*
 * Base mouse and keyboard handling for a map view: a left-button drag pans the map and the wheel
 * zooms about the pointer's projected position. Each On* method first updates the handler's state
 * (button and key flags, last screen and projected positions, drag anchor) and then raises its
 * event, so listeners see the new state. Derived tools override the virtual methods; the menu
 * hooks and Terminate do nothing here.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.UI;

namespace TalsaTor.Controls.Input
{
    /// <summary>
    /// The map's base input handler: dragging with the left button pans, the wheel zooms about the
    /// pointer. Each On* call raises the matching event; derived tools override the calls.
    /// </summary>
    public class DefaultInputHandler : IInputHandler
    {
        /// <summary>
        /// Screen point the last pan step ended at; set only on a left-button press and cleared on
        /// release, so a drag begun with another button never pans.
        /// </summary>
        private PointFType m_dragFrom;

        public DefaultInputHandler(IMapView view)
        {
            MapView = view;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// The view this handler serves.
        /// </summary>
        protected IMapView MapView { get; }

        /// <summary>
        /// The controller of the view's application.
        /// </summary>
        protected IController Controller => MapView?.Controller;

        /// <summary>
        /// True while the Ctrl key is held down.
        /// </summary>
        protected bool Control => (System.Windows.Forms.Control.ModifierKeys & Keys.Control) == Keys.Control;

        /// <summary>
        /// The screen position of the last mouse press.
        /// </summary>
        public PointFType MouseDownPosition { get; protected set; }

        /// <summary>
        /// The distance in world units of the given number of pixels on the view.
        /// </summary>
        protected double GetWorldThreshold(IMapView view, double threshold = 4) => TalsaTor.Core.Extensions.GetWorldThreshold(view, threshold);

        public Cursor Cursor { get; protected set; }
        public bool IsMouseDown { get; protected set; }
        public bool IsKeyDown { get; protected set; }
        public PointFType ScreenPosition { get; protected set; }
        public Coordinate ProjectedPosition { get; protected set; }
        public Keys KeyCode { get; protected set; }
        public IInputHandler Base { get; set; }

        public event EventHandler<PointerEventArgs> MouseClick;
        public event EventHandler<PointerEventArgs> MouseDoubleClick;
        public event EventHandler<PointerEventArgs> MouseWheel;
        public event EventHandler<EventArgs> MouseEnter;
        public event EventHandler<EventArgs> MouseLeave;
        public event EventHandler<PointerEventArgs> MouseUp;
        public event EventHandler<PointerEventArgs> MouseDown;
        public event EventHandler<PointerEventArgs> MouseMove;
        public event EventHandler<KeyEventArgs> KeyDown;
        public event EventHandler<KeyPressEventArgs> KeyPress;
        public event EventHandler<KeyEventArgs> KeyUp;

        public virtual void OnMouseDown(IMapView sender, PointerEventArgs e)
        {
            IsMouseDown = true;
            Track(e);
            MouseDownPosition = e.ScreenPosition;
            // Only a left press arms panning, while MouseDownPosition is recorded for any button.
            if (e.Button == MouseButtons.Left) m_dragFrom = e.ScreenPosition;
            MouseDown?.Invoke(sender, e);
        }

        public virtual void OnMouseUp(IMapView sender, PointerEventArgs e)
        {
            IsMouseDown = false;
            // Clearing the anchor together with the pressed flag ends the pan.
            m_dragFrom = null;
            Track(e);
            MouseUp?.Invoke(sender, e);
        }

        public virtual void OnMouseMove(IMapView sender, PointerEventArgs e)
        {
            Track(e);
            if (IsMouseDown && m_dragFrom != null && e.Button == MouseButtons.Left)
            {
                // Each step is given the segment from the previous point and the anchor then moves
                // on, so a press at x 90 followed by moves to 100, 110 and 125 passes 90 to 100,
                // 100 to 110 and 110 to 125.
                sender.Navigator?.MoveMap(m_dragFrom, e.ScreenPosition);
                m_dragFrom = e.ScreenPosition;
            }
            MouseMove?.Invoke(sender, e);
        }

        public virtual void OnMouseClick(IMapView sender, PointerEventArgs e) => MouseClick?.Invoke(sender, e);

        public virtual void OnMouseDoubleClick(IMapView sender, PointerEventArgs e) => MouseDoubleClick?.Invoke(sender, e);

        public virtual void OnMouseWheel(IMapView sender, PointerEventArgs e)
        {
            // A positive delta passes -0.5 and a negative one passes 1 to Zoom about the pointer's
            // projected position; a zero delta does not zoom but the event is still raised.
            if (e.Delta != 0) sender.Navigator?.Zoom(e.Delta > 0 ? -0.5f : 1f, e.ProjectedPosition);
            MouseWheel?.Invoke(sender, e);
        }

        public virtual void OnMouseEnter(IMapView sender, EventArgs e)
        {
            // The view takes this handler's cursor each time the pointer enters, so a tool's
            // cursor shows on entry.
            sender.Cursor = Cursor;
            MouseEnter?.Invoke(sender, e);
        }

        public virtual void OnMouseLeave(IMapView sender, EventArgs e)
        {
            // Leaving clears the pressed flag so moves after re-entering do not pan, though the
            // drag anchor is kept until the next mouse up.
            IsMouseDown = false;
            MouseLeave?.Invoke(sender, e);
        }

        public virtual void OnKeyDown(IMapView sender, KeyEventArgs e)
        {
            IsKeyDown = true;
            // KeyCode holds only the last key pressed; any key up clears it and IsKeyDown, even
            // while another key is still held.
            KeyCode = e.KeyCode;
            KeyDown?.Invoke(sender, e);
        }

        public virtual void OnKeyPress(IMapView sender, KeyPressEventArgs e) => KeyPress?.Invoke(sender, e);

        public virtual void OnKeyUp(IMapView sender, KeyEventArgs e)
        {
            IsKeyDown = false;
            KeyCode = Keys.None;
            KeyUp?.Invoke(sender, e);
        }

        public virtual void OnMenuOpening(object sender, CancelEventArgs e) { }

        public virtual void OnItemClicked(object sender, ItemClickedEventArgs e) { }

        public virtual void OnMenuClosing(object sender, MenuClosingEventArgs e) { }

        public virtual void Terminate() { }

        private void Track(PointerEventArgs e)
        {
            // Called before each mouse event is raised, so ScreenPosition and ProjectedPosition
            // match the event the listeners receive.
            ScreenPosition = e.ScreenPosition;
            ProjectedPosition = e.ProjectedPosition;
        }
    }
}
