using System;

namespace TalsaTor.Geographic
{
	/// <summary>
	/// Often used constants for converting between measurement systems.
	/// </summary>
	public static class Constants
	{
		/// <summary>
		/// Conversion from Feet to Metres
		/// </summary>
		public const double FEET_TO_METRES = 0.3048;

		/// <summary>
		/// Conversion from Metres to Feet
		/// </summary>
		public const double METRES_TO_FEET = 3.28084;

		/// <summary>
		/// Conversion from Degree to Radian
		/// </summary>
		public const double DEG_TO_RAD = 0.0174532925199432955555555555556;

		/// <summary>
		/// Conversion from Radian to Degree.
		/// </summary>
		public const double RAD_TO_DEG = 57.29577951308232;

		/// <summary>
		/// Radius of earth - assumes Spherical approximation.
		/// </summary>
		public const double EarthRadius = 6.378137e6;

		/// <summary>
		/// Two times π.
		/// </summary>
		public const double TWO_PI = 2.0 * Math.PI;

		/// <summary>
		/// Half of π.
		/// </summary>
		public static readonly double PI_2 = Math.PI/2.0;

		/// <summary>
		/// Four π.
		/// </summary>
		public static double FOUR_PI = 4.0 * Math.PI;
	}
}
