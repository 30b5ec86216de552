using System;
using System.Drawing;

namespace TalsaTor.Geometry
{
	/// <summary>
	/// Vectors are used to represent directions and offsets. Note that these are one of
	/// the few types that can be interpreted as both points and vectors.
	/// </summary>
	[System.Diagnostics.DebuggerDisplay("Vector = ({X},{Y})")]
	public class Vector2d : IEquatable<Vector2d>, ICloneable
	{
		/// <summary>
		/// A null vector.
		/// </summary>
		public Vector2d()
		{ }


		/// <summary>
		/// Create a new instance of the <see cref="Vector2d"/> class.
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		public Vector2d(float x, float y)
		{
			// Components are single precision even though the surface model works in double.
			X = x;
			Y = y;
		}

		/// <summary>
		/// Create a new instance of the <see cref="Vector2d"/> class.
		/// </summary>
		/// <param name="point"></param>
		public Vector2d(System.Drawing.PointF point)
		{
			// Same components as the point, so converting back with the implicit operator gives an
			// equal value.
			X = point.X;
			Y = point.Y;
		}

		/// <summary>
		/// Gets a value representing the length of this <see cref="Vector2d"/>.
		/// </summary>
		public float Length => (float)Math.Sqrt((X * X) + (Y * Y));

		/// <summary>
		/// Gets a value indicating whether this <see cref="Vector2d"/> is empty.
		/// </summary>
		public bool IsEmpty => ((X == 0f) && (Y == 0f));

		/// <summary>
		/// Gets an empty instance of a <see cref="Vector2d"/>
		/// </summary>
		public static Vector2d Empty => m_empty;

		/// <summary>
		/// Returns a value indicating the X position of this instance of a <see cref="Vector2d"/>
		/// </summary>
		public float X { get; set; } = 0f;

		/// <summary>
		/// Returns a value indicating the Y position of this instance of a <see cref="Vector2d"/>
		/// </summary>
		public float Y { get; set; } = 0f;

		/// <summary>
		/// A new value is built on each read, so changing it does not change this vector.
		/// </summary>
		internal PointF Point => new PointF(X, Y);

		/// <summary>
		/// Normalizes X & Y
		/// </summary>
		public void Normalize()
		{
			// A zero-length vector divides by zero here and both components become NaN. The vector
			// is changed in place.
			var len = Length;
			X = X / len;
			Y = Y / len;
		}


		/// <summary>
		/// Performs a DOT vector multiplication operation of the <paramref name="A"/> by <paramref name="B"/> <see cref="Vector2d"/>
		/// </summary>
		/// <param name="A"><see cref="Vector2d"/> representing the DOT product of <paramref name="A"/> by <paramref name="B"/></param>
		/// <param name="B"><see cref="Vector2d"/> representing the DOT product of <paramref name="A"/> by <paramref name="B"/></param>
		/// <returns>DOT product of <paramref name="A"/> by <paramref name="B"/> .</returns>
		public static float Dot(Vector2d A, Vector2d B)
		{
			// Example: (1,2)·(3,4) = 3 + 8 = 11.
			return (A.X * B.X) + (A.Y * B.Y);
		}

		/// <summary>
		/// Performs the cross product operation of the <paramref name="A"/> and <paramref name="B"/> <see cref="Vector2d"/>
		/// </summary>
		/// <param name="A"><see cref="Vector2d"/> representing the cross product of <paramref name="A"/> by <paramref name="B"/></param>
		/// <param name="B"><see cref="Vector2d"/> representing the cross product of <paramref name="A"/> by <paramref name="B"/></param>
		/// <returns>The cross product of <paramref name="A"/> by <paramref name="B"/></returns>
		public static float Cross(Vector2d A, Vector2d B)
		{
			// This is the Z part of the 3D cross product: positive when B is counter-clockwise
			// from A. Example: (1,0)×(0,1) = 1.
			return (A.X * B.Y) - (A.Y * B.X);
		}



		/// <summary>
		/// Negates the vector <paramref name="v"/>
		/// </summary>
		/// <param name="v">An instance of a <see cref="TalsaTor.Geometry.Vector2d"/></param>
		/// <returns></returns>
		public static Vector2d operator -(Vector2d v)
		{
			return new Vector2d(-v.X, -v.Y);
		}


		/// <summary>
		/// Adds <paramref name="v1"/> by <paramref name="v2"/>
		/// </summary>
		/// <param name="v1"></param>
		/// <param name="v2"></param>
		/// <returns></returns>
		public static Vector2d operator +(Vector2d v1, Vector2d v2)
		{
			return new Vector2d(v1.X + v2.X, v1.Y + v2.Y);
		}


		/// <summary>
		/// Multiply the <paramref name="v1"/> vector by the <paramref name="val"/> scalar
		/// </summary>
		/// <param name="v1"></param>
		/// <param name="val"></param>
		/// <returns></returns>
		public static Vector2d operator *(Vector2d v1, float val)
		{
			return new Vector2d(v1.X * val, v1.Y * val);
		}

		/// <summary>
		/// Multiply the <paramref name="v1"/> vector by the <paramref name="val"/> scalar
		/// </summary>
		/// <param name="v1"></param>
		/// <param name="val"></param>
		/// <returns></returns>
		public static Vector2d operator *(float val, Vector2d v1)
		{
			return new Vector2d(v1.X * val, v1.Y * val);
		}


		/// <summary>
		/// Subtract the first vector from the second
		/// </summary>
		/// <param name="v1"></param>
		/// <param name="v2"></param>
		/// <returns></returns>
		public static Vector2d operator -(Vector2d v1, Vector2d v2)
		{
			// The result is v1 − v2, the offset that leads from v2 to v1.
			return new Vector2d(v1.X - v2.X, v1.Y - v2.Y);
		}

		/// <summary>
		/// Implicitly casts the <paramref name="point"/> as a <see cref="TalsaTor.Geometry.Vector2d"/>
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns>
		public static implicit operator Vector2d(System.Drawing.PointF point)
		{
			return new Vector2d(point);
		}

		/// <summary>
		/// Implicitly casts <paramref name="vector"/> as a <see cref="System.Drawing.PointF"/>
		/// </summary>
		/// <param name="vector"></param>
		/// <returns></returns>
		public static implicit operator System.Drawing.PointF(Vector2d vector)
		{
			return vector.Point;
		}

		/// <summary>
		/// Returns a value indicating whether the two <see cref="Vector2d"/> have the same x,y position
		/// </summary>
		/// <param name="left"><see cref="Vector2d"/> on left of equality operation</param>
		/// <param name="right"><see cref="Vector2d"/> on right of equality operation</param>
		/// <returns>True if equal</returns>
		public static bool Equals(Vector2d left, Vector2d right)
		{
			if (ReferenceEquals(left, right)) return true;
			// Two nulls match through the reference check above; one null gives false. The
			// tolerance is double.Epsilon, so in practice only exactly equal components compare
			// equal.
			return !ReferenceEquals(left, null) && !ReferenceEquals(right, null) && (Math.Abs(left.X - right.X) <= double.Epsilon && Math.Abs(left.Y - right.Y) <= double.Epsilon);
		}

		/// <summary>
		/// Returns a value indicating whether the two <see cref="Vector2d"/> have the same x,y position
		/// </summary>
		/// <param name="other"></param>
		/// <returns></returns>
		public bool Equals(Vector2d other)
		{
			return Equals(this, other);
		}


		/// <summary>
		/// Textual representation of this instance of <see cref="Vector2d"/>
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return $"({X}, {Y})";
		}


		/// <summary>
		/// Returns a value indicating whether <paramref name="obj"/> is identical to this instance of a <see cref="Vector2d"/>
		/// </summary>
		/// <param name="obj">An instance of an <see cref="System.Object"/> to test.</param>
		/// <returns>True if <paramref name="obj"/> is identical.</returns>
		public override bool Equals(object obj)
		{
			if (ReferenceEquals(obj, null)) return false;
			if (ReferenceEquals(this, obj)) return true;
			// Exact type match, so an instance of a derived type never equals a base instance.
			if (!ReferenceEquals(obj.GetType(), GetType())) return false;
			return Equals(this, obj as Vector2d);
		}

		/// <summary>
		/// Generates a 32 bit hash code for this instance of the <see cref="Vector2d"/>
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Components that give the same sum share a hash, for example (1,2) and (2,1). The
			// fractional part is dropped, so (0.2,0.3) and (0,0) hash alike. Equal vectors always
			// hash the same.
			return (int)((X + Y) % int.MaxValue);
		}

		/// <summary>
		/// Makes a new copy of this instance of the <see cref="Vector2d"/>
		/// </summary>
		/// <returns></returns>
		public Vector2d Clone()
		{
			return new Vector2d(X, Y);
		}


		/// <summary>
		/// Explicit implementation, so callers holding a Vector2d get the typed Clone while
		/// ICloneable callers still get a copy.
		/// </summary>
		object ICloneable.Clone()
		{
			return new Vector2d(X, Y);
		}

		/// <summary>
		/// Shared instance with public setters; changing X or Y on Empty changes it for every
		/// caller.
		/// </summary>
		private static readonly Vector2d m_empty = new Vector2d(PointF.Empty);
	}
}
