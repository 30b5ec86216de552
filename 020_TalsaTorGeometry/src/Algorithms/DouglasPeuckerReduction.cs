using System.Collections.Generic;
using TalsaTor.Geographic.Interfaces;

namespace TalsaTor.Geometry.Algorithms
{
	/// <summary>
	/// Line simplification by Douglas-Peucker: drops vertices closer than the tolerance to the simplified line.
	/// </summary>
	public static class DouglasPeuckerReduction
	{
		/// <summary>
		/// The kept points, in order (the same instances as the input), always with the first and last.
		/// </summary>
		public static List<IPointD> Simplify(List<IPointD> points, double tolerance)
		{
			if (points.Count < 3)
				return new List<IPointD>(points);

			var keep = new bool[points.Count];
			keep[0] = keep[points.Count - 1] = true;
			Reduce(points, 0, points.Count - 1, tolerance, keep);

			var result = new List<IPointD>();
			for (int i = 0; i < points.Count; i++)
				if (keep[i])
					result.Add(points[i]);
			return result;
		}

		private static void Reduce(List<IPointD> points, int first, int last, double tolerance, bool[] keep)
		{
			double max = 0;
			int index = 0;
			for (int i = first + 1; i < last; i++)
			{
				var d = Distance(points[first], points[last], points[i]);
				if (d > max)
				{
					max = d;
					index = i;
				}
			}
			if (max <= tolerance)
				return;
			keep[index] = true;
			Reduce(points, first, index, tolerance, keep);
			Reduce(points, index, last, tolerance, keep);
		}

		/// <summary>Distance from p to the segment a-b.</summary>
		private static double Distance(IPointD a, IPointD b, IPointD p)
		{
			double dx = b.X - a.X, dy = b.Y - a.Y, len = dx * dx + dy * dy;
			double t = len == 0 ? 0 : ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len;
			t = t < 0 ? 0 : t > 1 ? 1 : t;
			double x = a.X + t * dx - p.X, y = a.Y + t * dy - p.Y;
			return System.Math.Sqrt(x * x + y * y);
		}
	}
}
