using System.Drawing;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Geographic.Projections;
using TalsaTor.Geometry;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    /// <summary>Helper extensions for the viewport.</summary>
    public static class ViewportHelpers
    {
        /// <summary>Is a viewport valid.</summary>
        /// <param name="viewport">Viewport under examination.</param>
        /// <returns>Boolean; true if the viewport is valid.</returns>
        public static bool IsValid(this IViewport viewport) => viewport != null && !viewport.Extents.IsNullOrEmpty() && viewport.Extents.IsValid() && viewport.Bounds.Width != 0 && viewport.Bounds.Height != 0;

        /// <summary>Get the screen scale in terms of DPI.</summary>
        /// <param name="viewport">Viewport under examination.</param>
        /// <param name="projection">Projection being used for the viewport.</param>
        /// <param name="dpi">Screen DPI at which conversion will be executed.</param>
        /// <returns>Distance value as a <see cref="Scale" />.</returns>
        public static Scale GetScreenScale(this IViewport viewport, IProjection projection, float dpi)
        {
            // Figure out DPI per centimeter.
            double dpcent = dpi * (1 / 2.54);

            // Figure out how many pixels per kilometer.
            double ppkm = viewport.GetPixelsPerKilometer(projection);

            // Figure out what a centimeter is in kilometers.
            double kmcent = (1.0 / ppkm) * 1000 * 100 * dpcent;

            // This happens to be nominal or scale.
            return new Scale(kmcent);
        }

        /// <summary>Set the screen scale in terms of DPI.</summary>
        /// <param name="viewport">Viewport under examination.</param>
        /// <param name="scale">Scale at which conversion will be executed.</param>
        /// <param name="projection">Projection being used for the viewport.</param>
        /// <param name="dpi">Screen DPI at which conversion will be executed.</param>
        public static void SetScreenScale(this IViewport viewport, double scale, IProjection projection, float dpi)
        {
            // How wide is this viewport in centimeters.
            double wpix = viewport.Bounds.Width;
            // Width in pixels over dots per inch gives inches, and 2.54 converts inches to
            // centimeters; at 96 dpi, 960 pixels is 10 inches or 25.4 cm.
            double widthinch = wpix / dpi;
            double widthcent = widthinch * 2.54;

            // The width of the viewport is supposed to be this much.
            double vwidth = widthcent * scale / 100;

            // Aspect.
            double aspect = wpix / viewport.Bounds.Height;

            // The equivalent height.
            double vheight = vwidth / aspect;

            // Calculate 1/2
            double hw = vwidth / 2;
            // Half the width and height are projected from the center so the new extents stay
            // centered on the current view.
            double hh = vheight / 2;

            // Revert the viewport to geographic coordinates.
            GeographicCoordinate gcenter = (GeographicCoordinate)projection.Unproject(viewport.Center);

            // Then calculate four corners around this point.
            IPointD top = BasicGeometry.GCProject(gcenter, hh, 0);
            // Bearings 0, 180, 90 and 270 give the north, south, east and west edges of the new
            // extents.
            IPointD bottom = BasicGeometry.GCProject(gcenter, hh, 180);
            IPointD right = BasicGeometry.GCProject(gcenter, hw, 90);
            IPointD left = BasicGeometry.GCProject(gcenter, hw, 270);

            // Create an extents, reproject and set it.
            Geographic.Extents gbounds = Geographic.Extents.FromLTRB(left.X, top.Y, right.X, bottom.Y, "4326");
            // The corners are built in geographic coordinates (EPSG 4326) and must be projected
            // back into the map projection before assignment.
            Geographic.Extents pbounds = ProjectionHelper.Project(projection, gbounds);

            viewport.Extents = pbounds;
        }

        /// <summary>Get the printer(paper) in terms of units.</summary>
        /// <param name="viewport">Viewport under examination.</param>
        /// <param name="projection">Projection for the calculation.</param>
        /// <returns>Distance value as a <see cref="Scale" />.</returns>
        public static Scale GetPrintScale(this IViewport viewport, IProjection projection)
        {
            // Obtain geographic extents and convert the coordinates to UTM (Meters).
            Geographic.Extents geo = ProjectionHelper.Unproject(projection, viewport.Extents);
            // Converting to UTM gives the extents width in meters, which the print scale
            // calculation needs.
            Geographic.Extents utm = geo.ToUTM();

            // Width == Distance in Meters; Viewport Width == Sheet Length
            double d = utm.Width / (viewport.Bounds.Width / 100.00) * 39.37007874015748; // <-- inche equilavent.

            // Pixels over 100 gives the sheet length, and 39.3700787 converts meters to inches, so
            // the result is meters on the ground per sheet unit, expressed in inches.
            return (Scale)d;
        }

        /// <summary>Scale of a pixel viewport.</summary>
        /// <param name="viewport">Viewport under examination.</param>
        /// <returns>Distance value as a <see cref="double"/>.</returns>
        public static double GetPixelSize(this IViewport viewport) => viewport.IsValid() ? viewport.ScreenToWorld(0, 0).Distance(viewport.ScreenToWorld(0, 1)) : 0;

        /// <summary>Figure out the logical 'size' of a viewport.</summary>
        /// <param name="viewport">Viewport under examination.</param>
        /// <param name="projection">Projection being used for the viewport.</param>
        /// <returns>Distance value as a <see cref="double" />.</returns>
        public static double GetPixelsPerKilometer(this IViewport viewport, IProjection projection)
        {
            // Validate viewport.
            if (!viewport.Extents.IsValid())
            {
                // Returning zero here makes GetScreenScale divide by zero, which gives an infinite
                // scale instead of an exception.
                return 0.0;
            }

            // Unproject bottom left.
            IPointD gvec1 = projection.Unproject(viewport.Extents.BottomLeft);

            // Calculate another vector 1000 kilometers to the east.
            IPointD gvec2 = BasicGeometry.GCProject(gvec1, 1000.0, 90);

            // Translate these points to the screen their location.
            PointF scrn1 = viewport.WorldToScreen(projection.Project(gvec1));
            // A reference line 1000 km east of the bottom-left corner is measured on screen, so
            // the result is pixels per 1000 km, not per kilometer.
            PointF scrn2 = viewport.WorldToScreen(projection.Project(gvec2));

            // Proceed with Pythagorean theorem to figure out resultant line, which is hypotenuse.

            // Calculate <a, b> (coordinate deltas).
            double a = scrn1.X - scrn2.X;
            // Both axes are used because under some projections an eastward line is not horizontal
            // on screen.
            double b = scrn1.Y - scrn2.Y;

            // Now return sqrt(a^2 + b^2).
            double result = System.Math.Sqrt((a * a) + (b * b));

            // Return result.
            return result;
        }
    }
}
