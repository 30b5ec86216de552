using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;

namespace TalsaTor.Geometry
{
	/// <summary>
	/// Plane and great-circle geometry. The GC methods take points as (X = longitude,
	/// Y = latitude) in degrees and work in metres on a sphere of the WGS84 equatorial radius.
	/// </summary>
	public static class BasicGeometry
	{
		/// <summary>
		/// The point reached from <paramref name="from"/> after <paramref name="metres"/> on the
		/// great circle with the given bearing (degrees clockwise from north).
		/// </summary>
		public static IPointD GCProject(IPointD from, double metres, double bearing)
		{
			return DerivePosition.CalculateDerivedPosition(new GeographicCoordinate(from.Y, from.X, from.Z), metres, bearing);
		}

		/// <summary>
		/// The great-circle (haversine) distance in metres.
		/// </summary>
		public static double GCDistance(IPointD a, IPointD b)
		{
			double lat1 = a.Y * Constants.DEG_TO_RAD, lat2 = b.Y * Constants.DEG_TO_RAD;
			double dLat = lat2 - lat1, dLon = (b.X - a.X) * Constants.DEG_TO_RAD;
			double h = Math.Pow(Math.Sin(dLat / 2), 2) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Pow(Math.Sin(dLon / 2), 2);
			return 2 * Constants.EarthRadius * Math.Asin(Math.Min(1, Math.Sqrt(h)));
		}

		/// <summary>
		/// The great-circle length of the line through the points.
		/// </summary>
		public static Distance GCLength(IEnumerable<IPointD> points)
		{
			var list = points.ToList();
			double length = 0;
			for (int i = 1; i < list.Count; i++)
				length += GCDistance(list[i - 1], list[i]);
			return length;
		}

		/// <summary>
		/// The area of the polygon on the sphere.
		/// </summary>
		public static Area GCArea(IEnumerable<IPointD> points)
		{
			var list = points.ToList();
			double sum = 0;
			for (int i = 0; i < list.Count; i++)
			{
				IPointD p1 = list[i], p2 = list[(i + 1) % list.Count];
				sum += (p2.X - p1.X) * Constants.DEG_TO_RAD * (2 + Math.Sin(p1.Y * Constants.DEG_TO_RAD) + Math.Sin(p2.Y * Constants.DEG_TO_RAD));
			}
			return new Area(Math.Abs(sum * Constants.EarthRadius * Constants.EarthRadius / 2));
		}

		/// <summary>
		/// <paramref name="count"/> points on the circle in the plane.
		/// </summary>
		public static List<IPointD> Circle(IPointD centre, double radius, int count)
		{
			var points = new List<IPointD>(count);
			for (int i = 0; i < count; i++)
			{
				double angle = Constants.TWO_PI * i / count;
				points.Add(new PointDType(centre.X + radius * Math.Cos(angle), centre.Y + radius * Math.Sin(angle), centre.Z));
			}
			return points;
		}

		/// <summary>
		/// Even-odd test of the point against the polygon's outline in the plane.
		/// </summary>
		public static bool PointInPolygon(IPointD point, IEnumerable<IPointD> polygon)
		{
			var list = polygon.ToList();
			bool inside = false;
			for (int i = 0, j = list.Count - 1; i < list.Count; j = i++)
			{
				if ((list[i].Y > point.Y) != (list[j].Y > point.Y)
					&& point.X < (list[j].X - list[i].X) * (point.Y - list[i].Y) / (list[j].Y - list[i].Y) + list[i].X)
					inside = !inside;
			}
			return inside;
		}

		public static bool PointInTriangle(IPointD point, List<IPointD> triangle) => PointInPolygon(point, triangle);

		/// <summary>
		/// True when any part of the segment a-b lies within the extents.
		/// </summary>
		public static bool LineIntersectsExtents(Extents extents, IPointD a, IPointD b)
		{
			// Liang-Barsky clipping of the segment against the box.
			double t0 = 0, t1 = 1, dx = b.X - a.X, dy = b.Y - a.Y;
			double[] p = { -dx, dx, -dy, dy };
			double[] q = { a.X - extents.Left, extents.Right - a.X, a.Y - extents.Bottom, extents.Top - a.Y };
			for (int i = 0; i < 4; i++)
			{
				if (p[i] == 0)
				{
					if (q[i] < 0)
						return false;
					continue;
				}
				double t = q[i] / p[i];
				if (p[i] < 0)
					t0 = Math.Max(t0, t);
				else
					t1 = Math.Min(t1, t);
				if (t0 > t1)
					return false;
			}
			return true;
		}

		/// <summary>
		/// The distance from p to the line through a and b, or to the segment a-b when
		/// <paramref name="segment"/> is true.
		/// </summary>
		public static double LinePointDist(IPointD a, IPointD b, IPointD p, bool segment)
		{
			double dx = b.X - a.X, dy = b.Y - a.Y, lengthSquared = dx * dx + dy * dy;
			double t = lengthSquared == 0 ? 0 : ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / lengthSquared;
			if (segment)
				t = Math.Max(0, Math.Min(1, t));
			double x = a.X + t * dx - p.X, y = a.Y + t * dy - p.Y;
			return Math.Sqrt(x * x + y * y);
		}

		/// <summary>
		/// Where the segment from rayStart to rayEnd crosses the triangle a-b-c, or an empty
		/// point when it does not (Möller-Trumbore).
		/// </summary>
		public static PointDType RayIntersectTriangle(PointDType a, PointDType b, PointDType c, PointDType rayStart, PointDType rayEnd)
		{
			Vector3d edge1 = new Vector3d(b - a), edge2 = new Vector3d(c - a), dir = new Vector3d(rayEnd - rayStart);
			Vector3d pv = Vector3d.CrossProduct(dir, edge2);
			double det = Dot(edge1, pv);
			if (Math.Abs(det) < 1e-12)
				return PointDType.Empty;
			Vector3d tv = new Vector3d(rayStart - a);
			double u = Dot(tv, pv) / det;
			Vector3d qv = Vector3d.CrossProduct(tv, edge1);
			double v = Dot(dir, qv) / det;
			double t = Dot(edge2, qv) / det;
			if (u < 0 || v < 0 || u + v > 1 || t < 0 || t > 1)
				return PointDType.Empty;
			return new PointDType(rayStart.X + t * dir.X, rayStart.Y + t * dir.Y, rayStart.Z + t * dir.Z);
		}

		/// <summary>
		/// The rectangle with the two points as opposite corners.
		/// </summary>
		public static RectangleF ComputeRect(PointFType a, PointFType b)
		{
			return RectangleF.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
		}

		private static double Dot(Vector3d a, Vector3d b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;
	}
}
