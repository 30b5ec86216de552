/*
 * Static helpers that paint straight onto an IRenderContext's surface: a filled, outlined
 * rectangle between two screen points, and a crosshair target made of two broken rings and four
 * axis ticks. DrawTarget calls DrawTargetInternal twice, once wider in black and once in the
 * requested colour.
 */
using System.Drawing;
using TalsaTor.Data;
using TalsaTor.Data.StyleModel;
using TalsaTor.Geographic;
using TalsaTor.Geometry;
using TalsaTor.Interfaces;

namespace TalsaTor.Features
{
    /// <summary>
    ///     Some helper methods for drawing
    /// </summary>
    public static class DrawHelper
    {
        internal static void DrawSelectionRectangle(IRenderContext context, PointFType mouseDownPosition,
            PointFType currentMousePosition)

        {
            var rect = BasicGeometry.ComputeRect( mouseDownPosition, currentMousePosition );
            if (rect == RectangleF.Empty)
                return;
            // The fill is drawn before the outline so that the border stays visible on top of it.
            context.Renderer.DrawRectangle( context.Surface, rect, new SolidFillStyle( ColourType.FromColor( SystemColors.GradientInactiveCaption ) ) );
            context.Renderer.DrawRectangle( context.Surface, rect, new LineStyle( ColourType.FromColor( SystemColors.GradientActiveCaption ) ) );
        }

        /// <summary>
        ///     Draws the target.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="screen">screen.</param>
        /// <param name="colour">The colour.</param>
        /// <param name="size">The size.</param>
        /// <param name="width">The line width.</param>
        public static void DrawTarget(this IRenderContext context, PointFType screen, ColourType colour, float size = 5, float width = 1)
        {
            // The black pass is one unit wider and is drawn first, so the coloured pass on top
            // keeps a dark rim. With the default width of 1, the inner ring is 2 wide in black
            // under 1 in colour.
            DrawTargetInternal( context, screen, Colours.Black, size, width + 1 );
            DrawTargetInternal( context, screen, colour, size, width );
        }

        private static void DrawTargetInternal(IRenderContext context, PointFType screen, ColourType colour, float size, float width)
        {
            // Four 70-degree arcs that start at 10, 100, 190 and 280 degrees leave 20-degree gaps
            // centred on 0, 90, 180 and 270, and the tick lines pass through those gaps.
            var startAngle = 10f;
            var sweep = 70f;
            // A zero-size rectangle at the point, inflated by size on each side, becomes a square
            // of side 2*size centred on it; size 5 gives a 10-unit square.
            var disp = new RectangleF( screen, new SizeF( 0, 0 ) );
            disp.Inflate( size, size );
            using (var pen = new LineStyle( colour, width ))
            {
                context.Renderer.DrawArc( context.Surface, disp, startAngle, sweep, pen );
                context.Renderer.DrawArc( context.Surface, disp, startAngle + 90, sweep, pen );
                context.Renderer.DrawArc( context.Surface, disp, startAngle + 180, sweep, pen );
                context.Renderer.DrawArc( context.Surface, disp, startAngle + 270, sweep, pen );

                // The outer ring uses a pen one unit thicker and a square inflated again to side
                // 4*size. The ticks below also use this thicker pen.
                pen.Width += 1;
                disp.Inflate( size, size );
                context.Renderer.DrawArc( context.Surface, disp, startAngle, sweep, pen );
                context.Renderer.DrawArc( context.Surface, disp, startAngle + 90, sweep, pen );
                context.Renderer.DrawArc( context.Surface, disp, startAngle + 180, sweep, pen );
                context.Renderer.DrawArc( context.Surface, disp, startAngle + 270, sweep, pen );


                // Each tick runs along an axis from 0.25*size to 2.4*size from the centre, past
                // the outer ring's radius of 2*size; size 5 gives 1.25 to 12.
                var arrowHeadHeight = size*2.4f;
                var spacer = size*0.25f;
                context.Renderer.DrawLine( context.Surface, screen + new PointFType( 0, arrowHeadHeight ),
                    screen + new PointFType( 0, spacer ), pen );
                context.Renderer.DrawLine( context.Surface, screen + new PointFType( arrowHeadHeight, 0 ),
                    screen + new PointFType( spacer, 0 ), pen );
                context.Renderer.DrawLine( context.Surface, screen - new PointFType( 0, arrowHeadHeight ),
                    screen - new PointFType( 0, spacer ), pen );
                context.Renderer.DrawLine( context.Surface, screen - new PointFType( arrowHeadHeight, 0 ),
                    screen - new PointFType( spacer, 0 ), pen );
            }
        }
    }
}
