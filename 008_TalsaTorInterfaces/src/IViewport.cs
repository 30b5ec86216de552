/*
 * Converts between world coordinates and screen PointF values for one view, holding Extents, a
 * RectangleF Bounds, Angle, Center and Resolution. Each WorldToScreen overload yields float PointF
 * results from inputs that may be double, such as x and y or an IPointD. Any precision beyond a
 * float's is therefore dropped.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;

namespace TalsaTor.Interfaces
{
    public interface IViewport
    {
        Extents Extents { get; set; }

        RectangleF Bounds { get; set; }

        double Angle { get; set; }

        Coordinate Center { get; }

        double Resolution { get; }

        PointF WorldToScreen(IPointD point);

        IEnumerable<PointF> WorldToScreen(IEnumerable<PointFType> point);

        IEnumerable<PointF> WorldToScreen(IEnumerable<PointF> point);

        PointF WorldToScreen(double x, double y);

        IEnumerable<PointF> WorldToScreen(IEnumerable<PointDType> points);

        IEnumerable<PointF> WorldToScreen(IEnumerable<Coordinate> points);
        Coordinate ScreenToWorld(IPointD point);

        Coordinate ScreenToWorld(double x, double y);

        IEnumerable<Coordinate> ScreenToWorld(IEnumerable<PointDType> points);

        void Offset(double x, double y);

        IViewport Clone();

        /// <summary>
        /// Plain EventHandler, so listeners get no details and must read the viewport themselves.
        /// </summary>
        event EventHandler ViewportChanged;
        void SetSize(float viewportWidth, float viewportHeight);

        void Transform(IPointF from, IPointF to);
    }
}
