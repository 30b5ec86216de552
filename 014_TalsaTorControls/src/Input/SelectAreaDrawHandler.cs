/*
 * Lets the user drag a rectangle on a map view. A press records the start point, and each move
 * rebuilds the screen rectangle and its world extents and then redraws. Release fixes the final
 * rectangle and raises DoneDrawing. m_mouseDown gates move and release, so they are ignored
 * without a press in this handler. The constructor and OnMouseEnter set the rectangle cursor, and
 * release switches back to the default cursor.
 */
using PrideLix.Utility;
using System;
using System.Drawing;
using System.Windows.Forms;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;

namespace TalsaTor.Controls.Input
{
    public class SelectAreaDrawHandler : DefaultInputHandler
    {
        private bool m_mouseDown = false;

        /// <summary>
        /// The point where the mouse was pressed; the rectangle is always spanned from here.
        /// </summary>
        private PointF m_start;

        public SelectAreaDrawHandler(IMapView mapView) : base(mapView)
        {
            mapView.Cursor = CustomCursors.RectangleTool;
            mapView.Status = "Select area";
            Area = new RectangleF();
        }

        public event EventHandler DoneDrawing;

        /// <summary>
        /// The bounds of the area being selected
        /// </summary>
        public RectangleF Area { get; set; }

        /// <summary>
        /// The extents of the area being selected
        /// </summary>
        public Extents Extents { get; set; }

        public override void OnMouseDown(IMapView sender, PointerEventArgs e)
        {
            base.OnMouseDown(sender, e);

            // A 1x1 rectangle at the press point stands until the first move.
            Area = new RectangleF(e.X, e.Y, 1, 1);
            m_start = new PointF(e.X, e.Y);

            m_mouseDown = true;
        }

        public override void OnMouseMove(IMapView sender, PointerEventArgs e)
        {
            if (m_mouseDown)
            {
                // Taking the minimum corner and absolute sizes keeps the width and height positive
                // when dragging up or left. For example, start (50, 80) and pointer (20, 100) give
                // X 20, Y 80, width 30 and height 20.
                Area = new RectangleF(
                    Math.Min(m_start.X, e.X), 
                    Math.Min(m_start.Y, e.Y),
                    Math.Abs(m_start.X - e.X), 
                    Math.Abs(m_start.Y - e.Y));

                // Extents is recomputed from the screen rectangle through the current viewport on
                // each move, which keeps it in step with Area.
                Extents = GeometryHelper.ScreenToWorld(sender.Viewport, Area);

                sender.RefreshGraphics();
            }
        }

        public override void OnMouseUp(IMapView sender, PointerEventArgs e)
        {
            if (m_mouseDown)
            {
                // A release without any movement yields a zero-sized rectangle, unlike the 1x1 one
                // set on press.
                Area = new RectangleF(Math.Min(m_start.X, e.X),
                    Math.Min(m_start.Y, e.Y),
                    Math.Abs(m_start.X - e.X),
                    Math.Abs(m_start.Y - e.Y));

                // The flag is cleared before DoneDrawing is raised, so later moves no longer
                // change Area or Extents.
                m_mouseDown = false;

                Extents = GeometryHelper.ScreenToWorld(sender.Viewport, Area);

                sender.Cursor = Cursors.Default;

                DoneDrawing?.Invoke(this, EventArgs.Empty);
            }
        }

        public override void OnMouseEnter(IMapView sender, EventArgs e)
        {
            base.OnMouseEnter(sender, e);

            sender.Cursor = CustomCursors.RectangleTool;
        }

        public override void Terminate() => EventHelper.UnregisterAll(this, true);
    }
}
