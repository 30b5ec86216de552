using System;
using System.Drawing;

using TalsaTor.Geographic.Interfaces;

namespace TalsaTor.Geometry
{
    /// <summary>
    /// Extensions for geometry types.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Convert an IPoint&lt;double&gt; to a PointF.
        /// </summary>
        public static PointF ToPointF(this IPoint<double> point) => new((float)point.X, (float)point.Y);

        /// <summary>
        /// Convert an IPoint&lt;float&gt; to a PointF.
        /// </summary>
        public static PointF ToPointF(this IPoint<float> point) => new(point.X, point.Y);

        /// <summary>
        /// Determine the distance between points A and B.
        /// </summary>
        public static double Dist(this IPointD A, IPointD B) => Math.Sqrt((A.X - B.X) * (A.X - B.X) + (A.Y - B.Y) * (A.Y - B.Y));
    }

}
