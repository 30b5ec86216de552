using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Geographic.Projections;

namespace TalsaTor.Data.GeometryModel
{
	/// <summary>A single position with its spatial reference system</summary>
	[Serializable()]
	[DesignerCategory("code")]
	[DebuggerDisplay("Point ({X}, {Y}, {Z}) SRS={SRS}")]
	[XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/Geometry")]
	[XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data/Geometry", IsNullable = true)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Point : Geometry, IPointD, IEquatable<Point>
	{
		private double xField;
		private double yField;
		private double zField;

		public Point() { }

		public Point(double x, double y, string srs = "") : this(x, y, 0, srs) { }

		public Point(double x, double y, double z, string srs = "") : base(srs)
		{
			X = x;
			Y = y;
			Z = z;
		}

		/// <summary>Copies X, Y, Z and, when the point has one, its SRS</summary>
		public Point(IPointD point) : this(point.X, point.Y, point.Z, (point as ISpatialRef)?.SRS) { }

		public Point(Point point) : this(point.X, point.Y, point.Z, point.SRS) { }

		/// <summary>An empty srs keeps the coordinate's own SRS</summary>
		public Point(Coordinate coordinate, string srs) : this(coordinate.X, coordinate.Y, coordinate.Z, string.IsNullOrEmpty(srs) ? coordinate.SRS : srs) { }

		[XmlAttribute]
		public double X { get => xField; set { xField = value; m_envelope = null; RaisePropertyChanged("X"); } }

		[XmlAttribute]
		public double Y { get => yField; set { yField = value; m_envelope = null; RaisePropertyChanged("Y"); } }

		[XmlAttribute]
		public double Z { get => zField; set { zField = value; RaisePropertyChanged("Z"); } }

		/// <summary>A point is empty when X or Y is not a number</summary>
		public override bool IsEmpty => double.IsNaN(X) || double.IsNaN(Y);

		public override int Dimension => 0;

		public override int CoordinateDimension => 3;

		protected override Extents CalculateExtents() => Extents.FromLTRB(X, Y, X, Y, SRS);

		/// <summary>Moves the point to the given position</summary>
		public override void Move(IPointD point)
		{
			X = point.X;
			Y = point.Y;
		}

		public override void MoveAt(IPointD point, int index = 0) => Move(point);

		/// <summary>A point holds one position, so adding a position moves the point there (Z too)</summary>
		public override void Add(IPointD point)
		{
			Move(point);
			Z = point.Z;
		}

		public override bool Hit(Point point, double threshold) => Distance(point) <= threshold;

		/// <summary>Planar distance in the units of the SRS</summary>
		public double Distance(IPointD other) => Math.Sqrt((X - other.X) * (X - other.X) + (Y - other.Y) * (Y - other.Y));

		public override void Project(IProjection projection)
		{
			if (projection == null || SRS == projection.SRS) return;
			var p = projection.Project(X, Y, Z);
			X = p.X;
			Y = p.Y;
			Z = p.Z;
			SRS = projection.SRS;
			base.Project(projection);
		}

		public override Geometry Clone() => new Point(this);

		public bool Equals(Point other) => !(other is null) && X == other.X && Y == other.Y && Z == other.Z && SRS == other.SRS;

		public override bool Equals(Geometry other) => Equals(other as Point);

		public override bool Equals(object obj) => Equals(obj as Point);

		public override int GetHashCode() => X.GetHashCode() ^ Y.GetHashCode() ^ Z.GetHashCode();

		public override string ToString() => $"({X}, {Y}, {Z})";
	}
}
