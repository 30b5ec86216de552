using System;
using System.Drawing;
using System.Globalization;
using TalsaTor.Geographic.Interfaces;

namespace TalsaTor.Geographic
{
    /// <summary>
    /// A point in double precision. A point whose X and Y are NaN is empty.
    /// </summary>
    [Serializable]
    public class PointDType : IPointD
    {
        public PointDType()
        {
        }

        public PointDType(double x, double y, double z = 0)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>
        /// Copies X, Y and Z of the given point.
        /// </summary>
        public PointDType(IPointD point) : this(point.X, point.Y, point.Z)
        {
        }

        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }

        public bool IsEmpty => double.IsNaN(X) && double.IsNaN(Y);

        /// <summary>
        /// A new empty point (X, Y and Z are NaN).
        /// </summary>
        public static PointDType Empty => new PointDType(double.NaN, double.NaN, double.NaN);

        public static PointDType operator -(PointDType a, PointDType b) => new PointDType(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

        public static explicit operator PointF(PointDType point) => new PointF((float)point.X, (float)point.Y);

        public static explicit operator PointFType(PointDType point) => new PointFType(point.X, point.Y, point.Z);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "{0}, {1}, {2}", X, Y, Z);
    }
}
