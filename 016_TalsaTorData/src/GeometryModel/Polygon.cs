/*
 * Models areas. Surface fixes dimension 2 and gives Area a default of 0; Polygon holds one
 * exterior ring and a collection of hole rings. Vertex edits (Add, InsertAt, RemoveAt, MoveAt) go
 * to the exterior ring, while Move and Project also carry the holes. The envelope is the exterior
 * ring's, so each edit clears m_envelope, and after deserialization any missing ring is replaced
 * by an empty one.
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
	/// <summary>A two-dimensional geometry with an area</summary>
	[Serializable()]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/Geometry")]
	[XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data/Geometry", IsNullable = true)]
	[XmlInclude(typeof(Polygon))]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class Surface : Geometry
	{
		protected Surface() { }

		protected Surface(Surface surface) : base(surface) { }

		public override int Dimension => 2;

		/// <summary>Area in the square units of the SRS</summary>
		public virtual double Area => 0;
	}

	/// <summary>An area bounded by an exterior ring, less its holes</summary>
	[Serializable()]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/Geometry")]
	[XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data/Geometry", IsNullable = true)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Polygon : Surface, IEquatable<Polygon>
	{
		private LinearRing exteriorRingField;
		private LinearRingCollection interiorRingsField;

		public Polygon() : this(new LinearRing()) { }

		public Polygon(LinearRing exterior, IEnumerable<LinearRing> holes = null)
		{
			// A null exterior or null holes become empty; the polygon's SRS comes from the
			// exterior ring alone.
			ExteriorRing = exterior ?? new LinearRing();
			InteriorRings = new LinearRingCollection(holes ?? Enumerable.Empty<LinearRing>());
			SRS = ExteriorRing.SRS;
		}

		public Polygon(Polygon polygon) : base(polygon)
		{
			// Rings are copied vertex by vertex, so edits to the copy leave the source unchanged.
			ExteriorRing = new LinearRing(polygon.ExteriorRing);
			InteriorRings = new LinearRingCollection(polygon.InteriorRings.Select(x => new LinearRing(x)));
		}

		public LinearRing ExteriorRing
		{
			get => exteriorRingField;
			set { exteriorRingField = value; m_envelope = null; RaisePropertyChanged("ExteriorRing"); }
		}

		[XmlArrayItem("Ring", IsNullable = false)]
		public LinearRingCollection InteriorRings
		{
			get => interiorRingsField;
			set { interiorRingsField = value; RaisePropertyChanged("InteriorRings"); }
		}

		[XmlIgnore]
		public Point StartPoint => ExteriorRing.StartPoint;

		[XmlIgnore]
		public Point EndPoint => ExteriorRing.EndPoint;

		public override bool IsEmpty => ExteriorRing == null || ExteriorRing.IsEmpty;

		public override int CoordinateDimension => 3;

		/// <summary>
		/// Half the absolute shoelace sum of the exterior, less that of each hole, so winding does
		/// not matter: a 10 × 10 outline with a 2 × 2 hole gives 100 − 4 = 96.
		/// </summary>
		public override double Area => Math.Abs(ExteriorRing.SignedArea2() / 2) - InteriorRings.Sum(x => Math.Abs(x.SignedArea2() / 2));

		public void Add(Point point)
		{
			ExteriorRing.Add(point);
			// The ring's Add sets the ring's SRS; this line sets the polygon's SRS when it has
			// none.
			if (string.IsNullOrEmpty(SRS)) SRS = point.SRS;
			m_envelope = null;
		}

		public void AddRange(IEnumerable<Point> points)
		{
			foreach (var point in points) Add(point);
		}

		public override void Add(IPointD point) => Add(new Point(point));

		public override void InsertAt(IPointD point, int index = 0) { ExteriorRing.InsertAt(point, index); m_envelope = null; }

		public override void RemoveAt(int index) { ExteriorRing.RemoveAt(index); m_envelope = null; }

		public override void MoveAt(IPointD point, int index = 0) { ExteriorRing.MoveAt(point, index); m_envelope = null; }

		/// <summary>Shifts the polygon so that its start point lands on the point</summary>
		public override void Move(IPointD point)
		{
			if (StartPoint == null) return;
			// The offset is measured from the exterior's start before anything moves, and each
			// hole is moved so that its own start shifts by the same offset, which keeps the holes
			// in place relative to the outline.
			var offset = new Point(point.X - StartPoint.X, point.Y - StartPoint.Y);
			foreach (var ring in InteriorRings)
				ring.Move(new Point(ring.StartPoint.X + offset.X, ring.StartPoint.Y + offset.Y));
			ExteriorRing.Move(point);
			m_envelope = null;
		}

		/// <summary>True inside the polygon (not in a hole) or within threshold of its boundary</summary>
		public override bool Hit(Point point, double threshold)
		{
			if (IsEmpty) return false;
			// A point inside the outline but also inside a hole falls through to the boundary
			// test.
			if (ExteriorRing.Contains(point) && !InteriorRings.Any(x => x.Contains(point))) return true;
			// LineString.Hit checks only consecutive vertices, so the closing edge from the last
			// vertex back to the first is tested separately.
			return ExteriorRing.Hit(point, threshold) || LineString.SegmentDistance(point, EndPoint, StartPoint) <= threshold;
		}

		public override void Project(IProjection projection)
		{
			// Does nothing without a projection or when the SRS already matches; otherwise the
			// exterior and the holes project before the polygon records the new SRS.
			if (projection == null || SRS == projection.SRS) return;
			ExteriorRing.Project(projection);
			InteriorRings.ForEach(x => x.Project(projection));
			SRS = projection.SRS;
			base.Project(projection);
		}

		/// <summary>
		/// Only the exterior ring sets the bounds, which is why the InteriorRings setter leaves
		/// m_envelope alone.
		/// </summary>
		protected override Extents CalculateExtents() => ExteriorRing.Envelope;

		public override Geometry Clone() => new Polygon(this);

		public bool Equals(Polygon other) => !(other is null) && SRS == other.SRS && ExteriorRing.Equals(other.ExteriorRing) && InteriorRings.Equals(other.InteriorRings);

		public override bool Equals(Geometry other) => Equals(other as Polygon);

		public override bool Equals(object obj) => Equals(obj as Polygon);

		/// <summary>
		/// Hashing only the exterior agrees with Equals, which requires equal exteriors.
		/// </summary>
		public override int GetHashCode() => ExteriorRing.GetHashCode();

		protected override Geometry OnPostDeserialize()
		{
			// The serializer can leave either ring property null when its element is absent; empty
			// rings keep the members that dereference them from throwing.
			if (ExteriorRing == null) ExteriorRing = new LinearRing();
			if (InteriorRings == null) InteriorRings = new LinearRingCollection();
			return base.OnPostDeserialize();
		}
	}
}
