/*
 * Low-level drawing contract. Each Draw method paints onto an untyped surface object with an
 * IStyle, using PointF, RectangleF or float geometry. Render and RenderDeferred work from an
 * IRenderContext instead. The five DrawText overloads place text along a run of points, at one
 * point, between two points with or without an offset, or inside a rectangle. StyleManager is
 * settable here, unlike on IMapRenderer, which exposes this contract through its Internal
 * property.
 */
using System.Collections.Generic;
using System.Drawing;

namespace TalsaTor.Interfaces
{
    public interface ILowLevelRenderer
    {
        IStyleManager StyleManager { get; set; }

        /// <summary>
        /// feature defaults to null, so a call may pass only the context, the points and a style.
        /// </summary>
        void Render(IRenderContext context, IEnumerable<PointF> points, IStyle style, IFeature feature = null);

        void DrawText(object surface, IEnumerable<PointF> points, string text, IStyle style);

        void DrawText(object surface, PointF point, string text, IStyle style);

        void DrawText(object surface, PointF p1, PointF p2, string text, IStyle style, PointF offset);

        void DrawText(object surface, PointF p1, PointF p2, string text, IStyle style);

        void DrawText(object surface, RectangleF rect, string text, IStyle style);

        void DrawPolygon(object surface, IEnumerable<PointF> points, IStyle style);

        void DrawLines(object surface, IEnumerable<PointF> points, IStyle style);

        void DrawPoints(object surface, IEnumerable<PointF> points, IStyle style);

        void DrawLine(object surface, PointF p1, PointF p2, IStyle style);

        void DrawRectangle(object surface, RectangleF rect, IStyle style);

        void DrawCircle(object surface, PointF centre, float radius, IStyle style);

        void DrawCircle(object surface, float x, float y, float width, float height, IStyle style);

        void DrawArc(object surface, RectangleF rect, float startAngle, float endAngle, IStyle style);

        void RenderDeferred(IRenderContext context);
    }
}
