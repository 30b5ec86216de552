/*
 * A List of Point that stores the vertices of line strings and rings; its constructors match
 * List's empty, capacity and copy forms.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TalsaTor.Data.GeometryModel
{
	/// <summary>The vertices of a line or ring</summary>
	[Serializable()]
	[XmlType(Namespace = "http://PrideLix.ca/TalsaTor/Data/Geometry")]
	public class PointCollection : List<Point>
	{
		public PointCollection() { }

		public PointCollection(int count) : base(count) { }

		public PointCollection(IEnumerable<Point> points) : base(points) { }
	}
}
