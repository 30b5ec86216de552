/*
 * Typed multi-geometries as thin subclasses: each forwards its empty, copy and sequence
 * constructors to Geometries or MultiSurface, which hold the members, and overrides Clone so that
 * a clone keeps its concrete type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;

namespace TalsaTor.Data.GeometryModel
{
	/// <summary>A collection of points</summary>
	[Serializable()]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/Geometry")]
	[XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data/Geometry", IsNullable = true)]
	public class MultiPoint : Geometries
	{
		public MultiPoint() { }

		public MultiPoint(MultiPoint multiPoint) : base(multiPoint) { }

		public MultiPoint(IEnumerable<Point> points) : base(points) { }

		/// <summary>
		/// Cloning through the copy constructor returns a MultiPoint, not the base collection type.
		/// </summary>
		public override Geometry Clone() => new MultiPoint(this);
	}

	/// <summary>A collection of line strings</summary>
	[Serializable()]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/Geometry")]
	[XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data/Geometry", IsNullable = true)]
	public class MultiLineString : Geometries
	{
		public MultiLineString() { }

		public MultiLineString(MultiLineString lines) : base(lines) { }

		/// <summary>
		/// The parameter takes any LineString, so LinearRing and Line values can also be members.
		/// </summary>
		public MultiLineString(IEnumerable<LineString> lines) : base(lines) { }

		public override Geometry Clone() => new MultiLineString(this);
	}

	/// <summary>A collection of polygons</summary>
	[Serializable()]
	[DesignerCategory("code")]
	[XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/Geometry")]
	[XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Data/Geometry", IsNullable = true)]
	public class MultiPolygon : MultiSurface
	{
		public MultiPolygon() { }

		public MultiPolygon(MultiPolygon polygons) : base(polygons) { }

		public MultiPolygon(IEnumerable<Polygon> polygons) : base(polygons) { }

		public override Geometry Clone() => new MultiPolygon(this);
	}
}
