using System.Collections.Generic;
using System.Linq;
using TalsaTor.Geographic.Interfaces;

namespace TalsaTor.Geometry.Algorithms
{
	/// <summary>
	/// The convex hull of points in the plane (Andrew's monotone chain).
	/// </summary>
	public static class ConvexHull
	{
		/// <summary>
		/// The hull's corners in counter-clockwise order, starting from the lowest-left point.
		/// </summary>
		public static IEnumerable<IPointD> GetConvexHull(List<IPointD> points)
		{
			var sorted = points.OrderBy(p => p.X).ThenBy(p => p.Y).ToList();
			if (sorted.Count < 3)
				return sorted;

			var hull = new List<IPointD>();
			// Lower hull left to right, then upper hull right to left.
			for (int pass = 0; pass < 2; pass++)
			{
				int start = hull.Count;
				foreach (var p in sorted)
				{
					while (hull.Count >= start + 2 && Cross(hull[hull.Count - 2], hull[hull.Count - 1], p) <= 0)
						hull.RemoveAt(hull.Count - 1);
					hull.Add(p);
				}
				hull.RemoveAt(hull.Count - 1);
				sorted.Reverse();
			}
			return hull;
		}

		private static double Cross(IPointD o, IPointD a, IPointD b) => (a.X - o.X) * (b.Y - o.Y) - (a.Y - o.Y) * (b.X - o.X);
	}
}
