/*
 * Static helpers for the geometry model: type tests on features, flattening any geometry into its
 * defining points, and mapping points and rectangles between world coordinates and screen pixels
 * through an IViewport. GetPoints recurses into collections, and the rectangle helpers reorder
 * corners so results have non-negative size.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Interfaces;

namespace TalsaTor.Data.GeometryModel
{
	/// <summary>Conversions between geometries, world and screen points, and geometry tests on features</summary>
	public static class GeometryHelper
	{
		public static Point ToPoint(this IPointD point) => new Point(point);

		/// <summary>
		/// A null SRS counts as "", so null and empty SRS values mix freely; an empty sequence
		/// gives true because zero distinct values is at most one.
		/// </summary>
		public static bool CheckSameSRS(this IEnumerable<Geometry> geometries) => geometries.Select(x => x.SRS ?? "").Distinct().Count() <= 1;

		public static bool IsNullOrEmpty(IGeometry geometry) => geometry == null || geometry.IsEmpty;

		/// <summary>
		/// A LinearRing is also a LineString, so rings are excluded here; a null feature gives
		/// false and the second test is never reached.
		/// </summary>
		public static bool IsLine(this IFeature feature) => feature?.Geometry is LineString && !(feature.Geometry is LinearRing);

		public static bool IsPolygon(this IFeature feature) => feature?.Geometry is Surface && !(feature.Geometry is Circle);

		public static bool IsPoint(this IFeature feature) => feature?.Geometry is Point;

		public static bool IsGroup(this IFeature feature) => feature is IFeatureContainer;

		/// <summary>The points that define the geometry (a polygon's exterior ring)</summary>
		public static List<IPointD> GetPoints(IGeometry geometry)
		{
			// Case order matters: a collection recurses through GetPoints, and any other geometry
			// with a non-empty envelope falls back to the envelope's corners; null or anything
			// else gives an empty list.
			switch (geometry)
			{
				case Point point: return new List<IPointD> { point };
				case Polygon polygon: return polygon.ExteriorRing.Vertices.Cast<IPointD>().ToList();
				case LineString line: return line.Vertices.Cast<IPointD>().ToList();
				case Circle circle: return circle.Vertices.ToList();
				case Geometries geometries: return geometries.Collection?.SelectMany(g => GetPoints(g)).ToList() ?? new List<IPointD>();
				case Geometry other when !other.Envelope.IsNullOrEmpty(): return other.Envelope.ToCoordinates().Cast<IPointD>().ToList();
				default: return new List<IPointD>();
			}
		}

		public static IList<PointF> WorldToScreen(IViewport viewport, IEnumerable<IPointD> points) => points.Select(p => viewport.WorldToScreen(p)).ToList();

		public static RectangleF WorldToScreen(IViewport viewport, Extents extents)
		{
			if (extents == null) return RectangleF.Empty;
			var a = viewport.WorldToScreen(extents.TopLeft);
			var b = viewport.WorldToScreen(extents.BottomRight);
			// Min and max reorder the corners because screen Y can run opposite to world Y, so the
			// rectangle's width and height are not negative.
			return RectangleF.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
		}

		public static Extents ScreenToWorld(IViewport viewport, RectangleF rect)
		{
			var a = viewport.ScreenToWorld(rect.Left, rect.Top);
			var b = viewport.ScreenToWorld(rect.Right, rect.Bottom);
			// In world terms top is the larger Y, so top takes the max and bottom the min, as
			// CalculateExtents does; the SRS is the viewport's, or null when it has no extents.
			return Extents.FromLTRB(Math.Min(a.X, b.X), Math.Max(a.Y, b.Y), Math.Max(a.X, b.X), Math.Min(a.Y, b.Y), viewport.Extents?.SRS);
		}

		public static double Distance(this PointF a, PointF b) => Math.Sqrt((b.X - a.X) * (b.X - a.X) + (b.Y - a.Y) * (b.Y - a.Y));

		public static PointF Midpoint(PointF a, PointF b) => new PointF((a.X + b.X) / 2, (a.Y + b.Y) / 2);

		/// <summary>The mean of the points</summary>
		public static PointF Centroid(IEnumerable<PointF> points)
		{
			var list = points.ToList();
			// An empty input returns PointF.Empty, (0, 0), because Average throws on an empty
			// list.
			return list.Count == 0 ? PointF.Empty : new PointF(list.Average(p => p.X), list.Average(p => p.Y));
		}
	}
}
