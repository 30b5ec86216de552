/*
 * Models curves made of straight segments. Curve fixes dimension 1 and the start, end and length
 * contract. LineString keeps its vertices in a PointCollection, and every change to them clears
 * m_envelope so CalculateExtents rebuilds the envelope on next use. The SRS comes from the first
 * point, Length sums segment lengths in metres or planar units, and Hit, Move and Project walk the
 * vertex list. LinearRing adds the shoelace area and ray-casting containment that Polygon uses,
 * and Line overrides only Clone.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Geographic.Projections;

namespace TalsaTor.Data.GeometryModel
{
	/// <summary>A one-dimensional geometry with a start and an end point</summary>
	[Serializable()]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/Geometry")]
	[XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data/Geometry", IsNullable = true)]
	[XmlInclude(typeof(LineString))]
	[XmlInclude(typeof(LinearRing))]
	[XmlInclude(typeof(Line))]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class Curve : Geometry
	{
		protected Curve() { }

		protected Curve(string srs) : base(srs) { }

		protected Curve(Curve curve) : base(curve) { }

		public override int Dimension => 1;

		/// <summary>Length along the curve: metres for SRS 4326, otherwise in the units of the SRS</summary>
		public abstract double Length { get; }

		public abstract Point StartPoint { get; }

		public abstract Point EndPoint { get; }
	}

	/// <summary>A curve made of straight segments between its vertices</summary>
	[Serializable()]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/Geometry")]
	[XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data/Geometry", IsNullable = true)]
	[XmlInclude(typeof(LinearRing))]
	[XmlInclude(typeof(Line))]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class LineString : Curve, IEquatable<LineString>
	{
		private PointCollection verticesField;

		public LineString() => Vertices = new PointCollection();

		/// <summary>Takes its SRS from the first point</summary>
		public LineString(IEnumerable<Point> points)
		{
			// A null sequence gives an empty line whose SRS is null.
			Vertices = new PointCollection(points ?? Enumerable.Empty<Point>());
			SRS = Vertices.FirstOrDefault()?.SRS;
		}

		/// <summary>
		/// Each vertex is copied, so moving a vertex of the copy leaves the source line untouched.
		/// </summary>
		public LineString(LineString line) : base(line) => Vertices = new PointCollection(line.Vertices.Select(x => new Point(x)));

		[XmlArrayItem("Point", IsNullable = false)]
		public PointCollection Vertices
		{
			get => verticesField;
			// Replacing the list drops the cached envelope; editing the list in place bypasses
			// this setter, so the editing members clear m_envelope themselves.
			set { verticesField = value; m_envelope = null; RaisePropertyChanged("Vertices"); }
		}

		[XmlIgnore]
		public int Count => Vertices.Count;

		public override Point StartPoint => Vertices.FirstOrDefault();

		public override Point EndPoint => Vertices.LastOrDefault();

		public override bool IsEmpty => Vertices == null || Vertices.Count == 0;

		public override int CoordinateDimension => 3;

		public override double Length
		{
			get
			{
				double length = 0;
				for (int i = 1; i < Vertices.Count; i++)
					length += SegmentLength(Vertices[i - 1], Vertices[i], SRS);
				return length;
			}
		}

		/// <summary>Great-circle distance in metres for SRS 4326 (X = longitude), otherwise planar</summary>
		internal static double SegmentLength(IPointD a, IPointD b, string srs)
		{
			// Any SRS other than the text "4326", null included, uses the straight-line formula.
			if (srs != "4326")
				return Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y));
			const double earthRadius = 6371008.8, rad = Math.PI / 180;
			var dLat = (b.Y - a.Y) * rad;
			var dLon = (b.X - a.X) * rad;
			var h = Math.Sin(dLat / 2) * Math.Sin(dLat / 2) + Math.Cos(a.Y * rad) * Math.Cos(b.Y * rad) * Math.Sin(dLon / 2) * Math.Sin(dLon / 2);
			// Haversine with the mean Earth radius: one degree of latitude gives sqrt(h) of about
			// 0.008727, so 2 × 6371008.8 × 0.008727 is about 111195 m. Min(1, …) keeps rounding
			// from pushing Asin out of its domain near antipodal points.
			return 2 * earthRadius * Math.Asin(Math.Min(1, Math.Sqrt(h)));
		}

		public void Add(Point point)
		{
			Vertices.Add(point);
			// Only a line without an SRS takes the point's SRS; later points do not change it.
			if (string.IsNullOrEmpty(SRS)) SRS = point.SRS;
			m_envelope = null;
		}

		public void AddRange(IEnumerable<Point> points)
		{
			// Goes through Add so each point gets the same SRS and envelope handling.
			foreach (var point in points) Add(point);
		}

		public override void Add(IPointD point) => Add(new Point(point));

		public override void InsertAt(IPointD point, int index = 0)
		{
			// Stores a copy of the point; an index above Count makes List.Insert throw.
			Vertices.Insert(index, new Point(point));
			m_envelope = null;
		}

		public override void RemoveAt(int index)
		{
			// An index out of range is ignored instead of throwing.
			if (index < 0 || index >= Vertices.Count) return;
			Vertices.RemoveAt(index);
			m_envelope = null;
		}

		/// <summary>Puts the vertex at index on the point</summary>
		public override void MoveAt(IPointD point, int index = 0)
		{
			if (index < 0 || index >= Vertices.Count) return;
			Vertices[index].Move(point);
			m_envelope = null;
		}

		/// <summary>Shifts every vertex so that the start point lands on the point</summary>
		public override void Move(IPointD point)
		{
			if (StartPoint == null) return;
			// The offset is taken once, before the loop, because moving the first vertex changes
			// StartPoint. For a start of (1, 1) and a target of (4, 5), every vertex moves by (3,
			// 4).
			double dx = point.X - StartPoint.X, dy = point.Y - StartPoint.Y;
			foreach (var v in Vertices) { v.X += dx; v.Y += dy; }
			m_envelope = null;
		}

		/// <summary>True when the point is within threshold of a segment</summary>
		public override bool Hit(Point point, double threshold)
		{
			// With no vertices, the loop below does not run and the result is false.
			if (Vertices.Count == 1) return Vertices[0].Distance(point) <= threshold;
			for (int i = 1; i < Vertices.Count; i++)
				if (SegmentDistance(point, Vertices[i - 1], Vertices[i]) <= threshold) return true;
			return false;
		}

		internal static double SegmentDistance(IPointD p, IPointD a, IPointD b)
		{
			double dx = b.X - a.X, dy = b.Y - a.Y, len2 = dx * dx + dy * dy;
			// t is p's projection onto ab, clamped to 0..1 so the nearest point stays on the
			// segment; a zero-length segment uses a. For a (0, 0) and b (2, 0), p (1, 1) gives t
			// 0.5 and distance 1, and p (3, 1) gives t 1 and distance √2.
			var t = len2 == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len2));
			double x = a.X + t * dx - p.X, y = a.Y + t * dy - p.Y;
			return Math.Sqrt(x * x + y * y);
		}

		public override void Project(IProjection projection)
		{
			// Nothing changes without a projection or when the SRS already matches; otherwise each
			// vertex projects itself before the line records the new SRS.
			if (projection == null || SRS == projection.SRS) return;
			Vertices.ForEach(v => v.Project(projection));
			SRS = projection.SRS;
			base.Project(projection);
		}

		/// <summary>
		/// Top is the largest Y and bottom the smallest; an empty line gets a default Extents.
		/// </summary>
		protected override Extents CalculateExtents()
			=> Vertices.Count == 0
				? new Extents()
				: Extents.FromLTRB(Vertices.Min(v => v.X), Vertices.Max(v => v.Y), Vertices.Max(v => v.X), Vertices.Min(v => v.Y), SRS);

		public override Geometry Clone() => new LineString(this);

		/// <summary>
		/// Vertices compare in order through Point.Equals, so X, Y, Z and each point's SRS must
		/// match.
		/// </summary>
		public bool Equals(LineString other) => !(other is null) && SRS == other.SRS && Vertices.SequenceEqual(other.Vertices);

		public override bool Equals(Geometry other) => Equals(other as LineString);

		public override bool Equals(object obj) => Equals(obj as LineString);

		/// <summary>
		/// XOR of the vertex hashes ignores order, so lines that are equal, and so share their
		/// vertices, get equal hashes.
		/// </summary>
		public override int GetHashCode() => Vertices.Aggregate(0, (acc, v) => acc ^ v.GetHashCode());
	}

	/// <summary>A closed line string, the boundary of a polygon</summary>
	[Serializable()]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/Geometry")]
	[XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data/Geometry", IsNullable = true)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class LinearRing : LineString
	{
		public LinearRing() { }

		public LinearRing(IEnumerable<Point> points) : base(points) { }

		public LinearRing(LinearRing ring) : base(ring) { }

		/// <summary>Twice the signed area (shoelace); the ring is taken as closed</summary>
		internal double SignedArea2()
		{
			double sum = 0;
			// j trails i and starts at the last vertex, so the closing edge is counted; a repeated
			// closing vertex adds a zero term. For the square (0,0), (1,0), (1,1), (0,1) the sum
			// is -2, an area of 1; the sign follows the winding order.
			for (int i = 0, j = Vertices.Count - 1; i < Vertices.Count; j = i++)
				sum += (Vertices[j].X + Vertices[i].X) * (Vertices[j].Y - Vertices[i].Y);
			return sum;
		}

		/// <summary>Ray casting: true when the point lies inside the ring</summary>
		public bool Contains(IPointD p)
		{
			bool inside = false;
			for (int i = 0, j = Vertices.Count - 1; i < Vertices.Count; j = i++)
			{
				Point a = Vertices[i], b = Vertices[j];
				// An edge counts when it straddles the horizontal line through p and crosses that
				// line to the right of p, and each such edge flips inside. The straddle test makes
				// a.Y and b.Y differ, so the division is never by zero. An empty ring gives false.
				if ((a.Y > p.Y) != (b.Y > p.Y) && p.X < (b.X - a.X) * (p.Y - a.Y) / (b.Y - a.Y) + a.X)
					inside = !inside;
			}
			return inside;
		}

		public override Geometry Clone() => new LinearRing(this);
	}

	/// <summary>A line string read from formats that call it a line</summary>
	[Serializable()]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/Geometry")]
	[XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data/Geometry", IsNullable = true)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Line : LineString
	{
		public Line() { }

		public Line(IEnumerable<Point> points) : base(points) { }

		public Line(Line line) : base(line) { }

		public override Geometry Clone() => new Line(this);
	}
}
