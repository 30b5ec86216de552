using System;
using System.Collections.Generic;
using System.Drawing;
using System.Xml.Serialization;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Geographic.Properties;

namespace TalsaTor.Geographic
{
    /// <summary>
    /// A bounding box in the units of its SRS. Top is the larger y. Empty extents (new Extents()
    /// or after Clear) hold Left = Bottom = double.MaxValue and Right = Top = double.MinValue, so
    /// any union replaces them; extents with a NaN side also count as empty.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Geographic")]
    public class Extents : ICloneable
    {
        public Extents()
        {
            Clear();
        }

        public Extents(Extents extents)
        {
            Left = extents.Left;
            Top = extents.Top;
            Right = extents.Right;
            Bottom = extents.Bottom;
            SRS = extents.SRS;
        }

        /// <summary>
        /// Extents with the given corners, taken as they are (Left may be east of Right across 180).
        /// </summary>
        public Extents(IPointD topLeft, IPointD bottomRight, string srs)
        {
            Left = topLeft.X;
            Top = topLeft.Y;
            Right = bottomRight.X;
            Bottom = bottomRight.Y;
            SRS = srs;
        }

        /// <summary>
        /// A box reaching <paramref name="size"/> from the point on every side.
        /// </summary>
        public Extents(IPointD point, double size, string srs = "")
            : this(point.X - size, point.Y - size, 2 * size, 2 * size)
        {
            SRS = srs;
        }

        public Extents(Coordinate center, double width, double height)
            : this(center.X - width / 2, center.Y - height / 2, width, height)
        {
            SRS = center.SRS;
        }

        public Extents(IPointD center, SizeF size, string srs)
            : this(center.X - size.Width / 2, center.Y - size.Height / 2, size.Width, size.Height)
        {
            SRS = srs;
        }

        /// <summary>
        /// The rectangle's Y is the bottom.
        /// </summary>
        public Extents(RectangleF rect, string srs) : this(rect.X, rect.Y, rect.Width, rect.Height)
        {
            SRS = srs;
        }

        /// <summary>
        /// Extents from the bottom-left corner (x, y) and the size.
        /// </summary>
        public Extents(double x, double y, double width, double height)
        {
            Left = x;
            Bottom = y;
            Right = x + width;
            Top = y + height;
        }

        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }
        public string SRS { get; set; }

        /// <summary>
        /// Right − Left; negative when the extents cross the 180 degree line. Setting it moves Right.
        /// </summary>
        [XmlIgnore]
        public double Width
        {
            get => IsEmpty ? 0 : Right - Left;
            set => Right = Left + value;
        }

        /// <summary>
        /// Top − Bottom. Setting it moves Top.
        /// </summary>
        [XmlIgnore]
        public double Height
        {
            get => IsEmpty ? 0 : Top - Bottom;
            set => Top = Bottom + value;
        }

        public double X => Left;
        public double Y => Bottom;

        public Area Area => new Area(Width * Height);

        /// <summary>
        /// Setting the centre moves the extents and keeps their size.
        /// </summary>
        [XmlIgnore]
        public Coordinate Center
        {
            get => new Coordinate((Left + Right) / 2, (Top + Bottom) / 2, 0, SRS);
            set
            {
                double width = Width, height = Height;
                Left = value.X - width / 2;
                Right = Left + width;
                Bottom = value.Y - height / 2;
                Top = Bottom + height;
            }
        }

        public Coordinate TopLeft => new Coordinate(Left, Top, 0, SRS);
        public Coordinate TopRight => new Coordinate(Right, Top, 0, SRS);
        public Coordinate BottomLeft => new Coordinate(Left, Bottom, 0, SRS);
        public Coordinate BottomRight => new Coordinate(Right, Bottom, 0, SRS);
        public Coordinate Min => BottomLeft;
        public Coordinate Max => TopRight;

        public bool IsEmpty => IsNan || Left == double.MaxValue && Right == double.MinValue;

        public bool IsNan => double.IsNaN(Left) || double.IsNaN(Top) || double.IsNaN(Right) || double.IsNaN(Bottom);

        /// <summary>
        /// New empty extents.
        /// </summary>
        public static Extents Empty => new Extents();

        /// <summary>
        /// The whole world in Web Mercator (SRS 3857) metres.
        /// </summary>
        public static Extents WebMercator => FromLTRB(-20037508.342789244, 20037508.342789244, 20037508.342789244, -20037508.342789244, ProjectionDefinition.WebMercator);

        /// <summary>
        /// The whole world in degrees (SRS 4326).
        /// </summary>
        public static Extents Geographic => FromLTRB(-180, 90, 180, -90, ProjectionDefinition.Geographic);

        public static Extents FromLTRB(double left, double top, double right, double bottom, string srs = "")
            => new Extents { Left = left, Top = top, Right = right, Bottom = bottom, SRS = srs };

        public static Extents FromBounds(double minX, double minY, double maxX, double maxY, string srs = "")
            => FromLTRB(minX, maxY, maxX, minY, srs);

        public static Extents FromMinMax(double minX, double maxX, double minY, double maxY, string srs = "")
            => FromLTRB(minX, maxY, maxX, minY, srs);

        /// <summary>
        /// The extents of the points, empty when there are none.
        /// </summary>
        public static Extents FromPoints(IEnumerable<IPointD> points)
        {
            var extents = new Extents();
            foreach (var point in points)
                extents.Union(point);
            return extents;
        }

        /// <summary>
        /// A new extents covering both; either may be null.
        /// </summary>
        public static Extents Union(Extents a, Extents b) => (a == null ? new Extents() : a.Clone()).Union(b);

        public static Extents Intersect(Extents a, Extents b) => a.Intersect(b);

        public Extents Clone() => new Extents(this);

        object ICloneable.Clone() => Clone();

        /// <summary>
        /// Grows these extents by dx on the left and right and dy on the top and bottom; returns them.
        /// </summary>
        public Extents Inflate(double dx, double dy)
        {
            Left -= dx;
            Right += dx;
            Bottom -= dy;
            Top += dy;
            return this;
        }

        public void Offset(double dx, double dy)
        {
            Left += dx;
            Right += dx;
            Bottom += dy;
            Top += dy;
        }

        /// <summary>
        /// Makes these extents empty; the SRS is kept.
        /// </summary>
        public void Clear()
        {
            Left = Bottom = double.MaxValue;
            Right = Top = double.MinValue;
        }

        /// <summary>
        /// Grows these extents to cover the other ones and returns them.
        /// </summary>
        public Extents Union(Extents other)
        {
            if (other.IsNullOrEmpty())
                return this;
            if (IsNan)
                Clear();
            Left = Math.Min(Left, other.Left);
            Bottom = Math.Min(Bottom, other.Bottom);
            Right = Math.Max(Right, other.Right);
            Top = Math.Max(Top, other.Top);
            if (string.IsNullOrEmpty(SRS))
                SRS = other.SRS;
            return this;
        }

        /// <summary>
        /// Grows these extents to cover the point and returns them.
        /// </summary>
        public Extents Union(IPointD point)
        {
            if (point == null || double.IsNaN(point.X) || double.IsNaN(point.Y))
                return this;
            if (IsNan)
                Clear();
            Left = Math.Min(Left, point.X);
            Bottom = Math.Min(Bottom, point.Y);
            Right = Math.Max(Right, point.X);
            Top = Math.Max(Top, point.Y);
            return this;
        }

        /// <summary>
        /// The overlap of both extents as new extents, empty when they do not overlap.
        /// </summary>
        public Extents Intersect(Extents other)
        {
            if (!IntersectsWith(other))
                return new Extents { SRS = SRS };
            return FromLTRB(Math.Max(Left, other.Left), Math.Min(Top, other.Top), Math.Min(Right, other.Right), Math.Max(Bottom, other.Bottom), SRS);
        }

        /// <summary>
        /// True when the extents overlap or touch.
        /// </summary>
        public bool IntersectsWith(Extents other)
        {
            return !IsEmpty && !other.IsNullOrEmpty() && other.Left <= Right && other.Right >= Left
                && other.Bottom <= Top && other.Top >= Bottom;
        }

        public bool Contains(Extents other)
        {
            return !IsEmpty && !other.IsNullOrEmpty() && other.Left >= Left && other.Right <= Right
                && other.Bottom >= Bottom && other.Top <= Top;
        }

        public bool Contains(double x, double y) => x >= Left && x <= Right && y >= Bottom && y <= Top;

        /// <summary>
        /// The corners, clockwise from the top left.
        /// </summary>
        public IEnumerable<Coordinate> ToCoordinates() => new[] { TopLeft, TopRight, BottomRight, BottomLeft };

        public IEnumerable<IPointD> ToPoints() => ToCoordinates();

        public override string ToString() => string.Format(Resources.Format_Extents, Left, Bottom, Right, Top, SRS);

        public override bool Equals(object obj)
        {
            return obj is Extents other && Left == other.Left && Top == other.Top && Right == other.Right
                && Bottom == other.Bottom && SRS == other.SRS;
        }

        public override int GetHashCode() => (Left, Top, Right, Bottom, SRS).GetHashCode();

        public static bool operator ==(Extents a, Extents b) => ReferenceEquals(a, b) || (a is object && a.Equals(b));

        public static bool operator !=(Extents a, Extents b) => !(a == b);
    }
}
