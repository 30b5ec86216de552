/*
 * Computes the distance between two UTM easting/northing points by the method chosen in Distance,
 * and any unlisted Method value falls back to Integral. Euclidean uses the raw grid difference.
 * The other three methods scale only the easting difference, by a factor that grows with distance
 * from the false easting, then combine it with the unscaled northing difference as a hypotenuse.
 */
using System;

namespace TalsaTor.Geographic
{
	public class UTMDistance
	{
		public enum Method
		{
			Euclidean = 0,
			Linear,
			Simpsons,
			Integral
		}

		private const double FalseEasting = 500000.0;
		private const double ScaleFactor = 0.9996;

		public static double Distance(double fromE, double fromN, double toE, double toN, Method method)
		{
			switch (method)
			{
				case Method.Euclidean:
					return Euclidean(fromE, fromN, toE, toN);
				case Method.Linear:
					return LinearAverage(fromE, fromN, toE, toN);
				case Method.Simpsons:
					return Simpsons(fromE, fromN, toE, toN);
				case Method.Integral:
					return Integral(fromE, fromN, toE, toN);
				default:
					return Integral(fromE, fromN, toE, toN);
			}
		}

		/// <summary>
		/// Scale at easting offset e from the false easting: at e = 0 it is 0.9996 / cos(0) =
		/// 0.9996, and it rises as |e| grows in either direction.
		/// </summary>
		private static double GetScaleFactor(double e)
		{
			return (ScaleFactor / Math.Cos(e / 6378137.0));
		}

		private static double Euclidean(double fromE, double fromN, double toE, double toN)
		{
			return (Math.Sqrt(Math.Pow(fromE - toE, 2) + Math.Pow(fromN - toN, 2)));
		}

		private static double LinearAverage(double fromE, double fromN, double toE, double toN)
		{
			// Applies the one scale taken at the midpoint easting to the whole easting difference.
			double scale = GetScaleFactor(((fromE + toE) * 0.5) - FalseEasting);
			return (Math.Sqrt(Math.Pow((toE - fromE) * scale, 2) + Math.Pow(toN - fromN, 2)));
		}

		private static double Simpsons(double fromE, double fromN, double toE, double toN)
		{
			double scale0 = GetScaleFactor(fromE - FalseEasting);
			double scaleN = GetScaleFactor(toE - FalseEasting);
			double scaleM = GetScaleFactor(((fromE + toE) * 0.5) - FalseEasting);
			// Simpson's rule over the easting interval: the start, middle and end scales are
			// weighted 1, 4 and 1, then divided by 6.
			double distE = ((toE - fromE) / 6.0) * (scale0 + 4.0 * scaleM + scaleN);
			double distN = toN - fromN;
			return (Math.Sqrt(Math.Pow(distE, 2) + Math.Pow(distN, 2)));
		}

		private static double Integral(double fromE, double fromN, double toE, double toN)
		{
			//+-------+---+-------+---+----+-------+---+--+-----+--+--+---+------------+--+
			//         &  1.2756274e7/2 ( log((cos(x2)+sin(x2))/(cos(x2)-sin(x2))) - log
			//+-------+---+-------+---+----+-------+---+--+-----+--+--+---+------------+--+
			//          ( slnep1/2 ( log((cos(x1)+sin(x1))/( cos(x1)-sin(x1))) )  )  dx
			//+-------+---+-------+---+----+-------+---+--+-----+--+--+---+------------+--+

			double x1,x2,cx1,cx2,sx1,sx2,distE, distN;

			x1 = (fromE - FalseEasting)/1.2756274e7;
			x2 = (toE - FalseEasting)/1.2756274e7;
			cx1 = Math.Cos(x1);
			cx2 = Math.Cos(x2);
			sx1 = Math.Sin(x1);
			sx2 = Math.Sin(x2);
			// Closed form of the integral sketched above; when the two eastings are equal, the log
			// terms cancel and distE is zero.
			distE = (0.9996*1.2756274e7/2)*(Math.Log(cx2+sx2) - Math.Log(cx2-sx2) -
			                              Math.Log(cx1+sx1) + Math.Log(cx1-sx1));
			distN = toN - fromN;
			return( Math.Sqrt( Math.Pow(distE, 2) + Math.Pow(distN, 2) ));
		}
	}
}
