/*
 * Draws a small map of the area around the active map window and outlines that window's own view
 * in red. The broker's viewport-changed topic only invalidates the control, and all the work
 * happens in OnPaint. Each repaint finds the active window and builds a viewport four times its
 * extents around the same center, sized to the control. It then renders the map with the "Skia"
 * renderer and draws the outline over it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PrideLix.EventBroker;
using TalsaTor.Controls;
using TalsaTor.Core;
using TalsaTor.Core.Rendering;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.Plugin;

namespace TalsaTor.Tools.Controls
{
    /// <summary>
    /// Shows the active map over four times the active view's extents, with the view outlined.
    /// </summary>
    public class OverviewControl : InternalUserControl, IPluginControl
    {
        /// <summary>How many times wider than the view the overview is.</summary>
        const double ZOOM = 4;

        public OverviewControl()
        {
            Text = "Overview";
            Size = new Size(150, 150);
            DoubleBuffered = true;
        }

        public IPlugin Plugin { get; set; }

        [EventSubscription("event:Window/MapWindow/ViewportChanged", HandlerStrategy.UserInterface)]
        public void ViewportChanged(object sender, MapFormEventArgs e) => Invalidate();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The view is null when there is no controller or no active map, and then nothing is
            // drawn.
            var view = Controller?.Maps.Active == null ? null : Controller.UIManager.FindWindow(Controller.Maps.Active);
            if (view == null || Width == 0 || Height == 0) return;

            var extents = view.Viewport.Extents;
            // Only width and height are scaled, so the center stays the same. For example, a
            // 100×50 view gives a 400×200 overview, and the view's outline covers the middle
            // quarter in each direction.
            var overview = new Viewport(new Extents(extents.Center, extents.Width * ZOOM, extents.Height * ZOOM), new SizeF(Width, Height));
            // If no "Skia" renderer is created, image is null, so only the outline is drawn; using
            // accepts a null image.
            using (var image = RenderFactory.Create("Skia")?.RenderToImage(overview, view.Map))
                if (image != null)
                    e.Graphics.DrawImage(image, 0, 0);

            // Min and Abs build a positive rectangle whichever way WorldToScreen orders the top
            // and bottom corners.
            var corner = overview.WorldToScreen(extents.Left, extents.Top);
            var other = overview.WorldToScreen(extents.Right, extents.Bottom);
            e.Graphics.DrawRectangle(Pens.Red, Math.Min(corner.X, other.X), Math.Min(corner.Y, other.Y), Math.Abs(other.X - corner.X), Math.Abs(other.Y - corner.Y));
        }
    }
}
