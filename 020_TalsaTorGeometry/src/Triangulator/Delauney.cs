using System;
using System.Collections.Generic;
using System.Linq;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Geometry.Primitives;

namespace TalsaTor.Geometry.Triangulator
{
	/// <summary>
	/// Delaunay triangulation in the plane (Bowyer-Watson).
	/// </summary>
	public static class Delauney
	{
		/// <summary>
		/// Triangulates the points; each triangle holds the indices of its corners in the list.
		/// </summary>
		public static List<Triangle> Triangulate(List<IPointD> points)
		{
			int n = points.Count;
			var xy = points.Select(p => new[] { p.X, p.Y }).ToList();

			// A super triangle holding every point, removed at the end.
			double minX = xy.Min(p => p[0]), maxX = xy.Max(p => p[0]), minY = xy.Min(p => p[1]), maxY = xy.Max(p => p[1]);
			double size = Math.Max(maxX - minX, maxY - minY) * 20 + 1, midX = (minX + maxX) / 2, midY = (minY + maxY) / 2;
			xy.Add(new[] { midX - size, midY - size });
			xy.Add(new[] { midX, midY + size });
			xy.Add(new[] { midX + size, midY - size });

			var triangles = new List<int[]> { new[] { n, n + 1, n + 2 } };
			for (int i = 0; i < n; i++)
			{
				// Triangles whose circumcircle holds the point are replaced by a fan from the
				// point to the outline of the hole they leave.
				var bad = triangles.Where(t => InCircumcircle(xy[t[0]], xy[t[1]], xy[t[2]], xy[i])).ToList();
				var edges = bad.SelectMany(t => new[] { (t[0], t[1]), (t[1], t[2]), (t[2], t[0]) }).ToList();
				var outline = edges.Where(e => edges.Count(f => f == e || f == (e.Item2, e.Item1)) == 1);
				triangles.RemoveAll(bad.Contains);
				triangles.AddRange(outline.Select(e => new[] { e.Item1, e.Item2, i }).ToList());
			}

			return triangles.Where(t => t.All(k => k < n)).Select(t => new Triangle(t[0], t[1], t[2])).ToList();
		}

		private static bool InCircumcircle(double[] a, double[] b, double[] c, double[] p)
		{
			double ax = a[0] - p[0], ay = a[1] - p[1], bx = b[0] - p[0], by = b[1] - p[1], cx = c[0] - p[0], cy = c[1] - p[1];
			double det = (ax * ax + ay * ay) * (bx * cy - cx * by) - (bx * bx + by * by) * (ax * cy - cx * ay)
				+ (cx * cx + cy * cy) * (ax * by - bx * ay);
			double orientation = (b[0] - a[0]) * (c[1] - a[1]) - (b[1] - a[1]) * (c[0] - a[0]);
			return orientation > 0 ? det > 0 : det < 0;
		}
	}
}
