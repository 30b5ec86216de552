/*
 * Holds a point as three floats and narrows any doubles passed in. A point with X and Y both 0
 * counts as empty, whatever its Z. The == operator compares X, Y and Z by value, Equals reuses it,
 * and the hash mixes the same fields, so equal points hash alike.
 */
using System;
using System.Drawing;
using TalsaTor.Geographic.Interfaces;

namespace TalsaTor.Geographic
{
    /// <summary>
    /// A point in single precision, usually on the screen. Like <see cref="PointF"/>, the point
    /// (0, 0) is empty.
    /// </summary>
    [Serializable]
    public class PointFType : IPointF
    {
        public PointFType()
        {
        }

        /// <summary>
        /// Casting to float keeps about seven significant digits, so large projected values lose
        /// their fractions.
        /// </summary>
        public PointFType(double x, double y, double z = 0)
        {
            X = (float)x;
            Y = (float)y;
            Z = (float)z;
        }

        public float X { get; set; }
        public float Y { get; set; }
        public float Z { get; set; }

        public bool IsEmpty => X == 0f && Y == 0f;

        public static PointFType Empty => new PointFType();

        public static PointFType operator +(PointFType a, PointFType b) => new PointFType(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static PointFType operator -(PointFType a, PointFType b) => new PointFType(a.X - b.X, a.Y - b.Y, a.Z - b.Z);

        /// <summary>
        /// Z is dropped; converting back through the explicit operator gives Z = 0.
        /// </summary>
        public static implicit operator PointF(PointFType point) => new PointF(point.X, point.Y);

        public static explicit operator PointFType(PointF point) => new PointFType(point.X, point.Y);

        /// <summary>Points are equal when their coordinates are (the input handlers compare positions).</summary>
        public static bool operator ==(PointFType a, PointFType b) => ReferenceEquals(a, b) || a is object && b is object && a.X == b.X && a.Y == b.Y && a.Z == b.Z;
        public static bool operator !=(PointFType a, PointFType b) => !(a == b);
        public override bool Equals(object obj) => obj is PointFType other && this == other;
        /// <summary>
        /// Multiplication binds before XOR, so the Y and Z hashes are scaled before mixing.
        /// </summary>
        public override int GetHashCode() => X.GetHashCode() ^ Y.GetHashCode() * 31 ^ Z.GetHashCode() * 17;

        public override string ToString() => $"{X}, {Y}";
    }
}
