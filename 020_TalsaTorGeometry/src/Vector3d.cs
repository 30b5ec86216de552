using TalsaTor.Geographic;

namespace TalsaTor.Geometry
{
	/// <summary>
	/// A direction or offset in three dimensions.
	/// </summary>
	[System.Diagnostics.DebuggerDisplay("Vector = ({X},{Y},{Z})")]
	public class Vector3d
	{
		public Vector3d(double x, double y, double z)
		{
			X = x;
			Y = y;
			Z = z;
		}

		/// <summary>
		/// The vector from the origin to the point, e.g. the difference of two points.
		/// </summary>
		public Vector3d(PointDType point) : this(point.X, point.Y, point.Z)
		{ }

		public double X { get; }
		public double Y { get; }
		public double Z { get; }

		public static Vector3d CrossProduct(Vector3d a, Vector3d b)
		{
			return new Vector3d(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);
		}
	}
}
