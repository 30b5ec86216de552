using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Geographic.Projections;

namespace TalsaTor.Data.GeometryModel
{
	/// <summary>A circle given by its centre and a point on its edge; the first point added sets the
	/// centre, the next the edge</summary>
	[Serializable()]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/Geometry")]
	[XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data/Geometry", IsNullable = true)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Circle : Surface, IEquatable<Circle>
	{
		private Point centreField;
		private Point edgeField;

		public Circle() { }

		public Circle(IPointD centre, IPointD edge)
		{
			Centre = new Point(centre);
			Edge = new Point(edge);
			SRS = Centre.SRS;
		}

		public Circle(Circle circle) : base(circle)
		{
			Centre = circle.Centre == null ? null : new Point(circle.Centre);
			Edge = circle.Edge == null ? null : new Point(circle.Edge);
		}

		public Point Centre
		{
			get => centreField;
			set { centreField = value; m_envelope = null; RaisePropertyChanged("Centre"); }
		}

		public Point Edge
		{
			get => edgeField;
			set { edgeField = value; m_envelope = null; RaisePropertyChanged("Edge"); }
		}

		/// <summary>Planar distance from the centre to the edge; 0 until both are set</summary>
		[XmlIgnore]
		public Distance Radius => Centre == null || Edge == null ? 0 : Centre.Distance(Edge);

		/// <summary>The centre and the edge point, as far as they are set</summary>
		[XmlIgnore]
		public IReadOnlyList<IPointD> Vertices
		{
			get
			{
				var list = new List<IPointD>();
				if (Centre != null) list.Add(Centre);
				if (Edge != null) list.Add(Edge);
				return list;
			}
		}

		public override bool IsEmpty => Centre == null || Centre.IsEmpty;

		public override int CoordinateDimension => 3;

		public override double Area => Math.PI * Radius * Radius;

		/// <summary>The square around a circle with the given centre through the given edge point</summary>
		public static Extents CircleExtents(IPointD centre, IPointD edge)
		{
			var r = Math.Sqrt((edge.X - centre.X) * (edge.X - centre.X) + (edge.Y - centre.Y) * (edge.Y - centre.Y));
			return Extents.FromLTRB(centre.X - r, centre.Y + r, centre.X + r, centre.Y - r, (centre as ISpatialRef)?.SRS);
		}

		protected override Extents CalculateExtents() => Centre == null ? new Extents() : CircleExtents(Centre, Edge ?? Centre);

		public override void Add(IPointD point)
		{
			if (Centre == null) { Centre = new Point(point); SRS = Centre.SRS; }
			else Edge = new Point(point);
		}

		/// <summary>Moves the circle so its centre lands on the point</summary>
		public override void Move(IPointD point)
		{
			if (Centre == null) return;
			if (Edge != null) Edge = new Point(Edge.X + point.X - Centre.X, Edge.Y + point.Y - Centre.Y, Edge.Z, Edge.SRS);
			Centre = new Point(point.X, point.Y, Centre.Z, Centre.SRS);
		}

		/// <summary>Index 0 moves the circle, index 1 its edge point</summary>
		public override void MoveAt(IPointD point, int index = 0)
		{
			if (index == 0) Move(point);
			else if (Edge != null) Edge = new Point(point.X, point.Y, Edge.Z, Edge.SRS);
		}

		public override bool Hit(Point point, double threshold) => Centre != null && Centre.Distance(point) <= Radius + threshold;

		public override void Project(IProjection projection)
		{
			if (projection == null || SRS == projection.SRS) return;
			Centre?.Project(projection);
			Edge?.Project(projection);
			SRS = projection.SRS;
			base.Project(projection);
		}

		public override Geometry Clone() => new Circle(this);

		public bool Equals(Circle other) => !(other is null) && Equals(Centre, other.Centre) && Equals(Edge, other.Edge);

		public override bool Equals(Geometry other) => Equals(other as Circle);

		public override bool Equals(object obj) => Equals(obj as Circle);

		public override int GetHashCode() => Centre?.GetHashCode() ?? 0;
	}
}
