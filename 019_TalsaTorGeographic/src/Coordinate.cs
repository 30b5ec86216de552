using System;
using System.Globalization;
using System.Xml.Serialization;
using TalsaTor.Geographic.Interfaces;

namespace TalsaTor.Geographic
{
    /// <summary>
    /// A point with its spatial reference system (SRS). X is the longitude or easting and Y the
    /// latitude or northing; Altitude is Z in metres.
    /// </summary>
    [Serializable]
    [XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Geographic")]
    public class Coordinate : PointDType, ISpatialRef, IFormattable, ICloneable
    {
        public Coordinate()
        {
        }

        public Coordinate(double x, double y, double z = 0, string srs = null) : base(x, y, z)
        {
            SRS = srs;
        }

        /// <summary>
        /// Copies the point; without an SRS, the point's own SRS (if any) is kept.
        /// </summary>
        public Coordinate(IPointD point, string srs = null) : base(point)
        {
            SRS = srs ?? (point as ISpatialRef)?.SRS;
        }

        public string SRS { get; set; }

        [XmlIgnore]
        public Distance Altitude
        {
            get => Z;
            set => Z = value;
        }

        public bool IsNaN => double.IsNaN(X) || double.IsNaN(Y);

        public bool IsZero => X == 0 && Y == 0;

        public virtual bool IsValid => !IsEmpty && !IsNaN;

        /// <summary>
        /// A new empty coordinate (X, Y and Z are NaN).
        /// </summary>
        public new static Coordinate Empty => new Coordinate(double.NaN, double.NaN, double.NaN);

        public Coordinate Clone() => (Coordinate)MemberwiseClone();

        object ICloneable.Clone() => Clone();

        public void Offset(double x, double y, double z = 0)
        {
            X += x;
            Y += y;
            Z += z;
        }

        public double[] ToArray() => new[] { X, Y, Z };

        public override string ToString() => ToString((string)null);

        public string ToString(string format) => ToString(format, CultureInfo.InvariantCulture);

        /// <summary>
        /// A geographic (SRS 4326) coordinate is written in the <see cref="CoordinateFormats"/>;
        /// any other as "X Y".
        /// </summary>
        public virtual string ToString(string format, IFormatProvider formatProvider)
        {
            return SRS == ProjectionDefinition.Geographic
                ? CoordinateFormat.Format(this, format)
                : string.Format(CultureInfo.InvariantCulture, "{0:0.###} {1:0.###}", X, Y);
        }
    }
}
