using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Text;
using PrideLix.Utility;
using TalsaTor.Geographic.Interfaces;


namespace TalsaTor.Geographic
{
  /// <summary>
  /// C# Extensions for a variety of helper functions useful within the TalsaTor.Geographic libraries.
  /// </summary>
  public static class Extensions
  {

    /// <summary>
    /// Indicates if the extents cross the 180 Longitude line
    /// </summary>
    /// <param name="extents"></param>
    /// <returns></returns>
    public static bool Crosses180(this Extents extents)
    {
      // An extent whose Right lies west of its Left has a negative width, which is taken to mean
      // it wraps across the 180 degree line.
      return (extents.IsNullOrEmpty() == false && extents.Width < 0);
    }

    /// <summary>
    /// Splits the extents at the 180 degree line, which can be important for coordinate calculations 
    /// </summary>
    /// <param name="extents"></param>
    /// <returns></returns>
    public static Extents[] Split(this Extents extents)
    {
      // Brings an east edge past 180 back into range; a Right of 190 becomes -170, so the western
      // part runs from -180 to -170.
      double maxX = extents.Right > 180 ? extents.Right - 360 : extents.Right;
      return new[]
      {
        Extents.FromLTRB(-180, extents.Top, maxX, extents.Bottom, extents.SRS),
        Extents.FromLTRB(extents.Left, extents.Top, 180, extents.Bottom, extents.SRS)
      };
    }
    /// <summary>
    /// Converts from <see cref="IPointD"/> to a <see cref="PointDType"/> structure
    /// </summary>
    /// <param name="point"></param>
    /// <returns></returns>
    public static PointDType ToPointDType(this IPointD point)
    {
      return point == null ? PointDType.Empty : new PointDType(point.X, point.Y, point.Z);
    }
    /// <summary>
    /// Converts from <see cref="IPointD"/> to <see cref="PointFType"/>
    /// </summary>
    /// <param name="point"></param>
    /// <returns></returns>
    public static PointFType ToPointFType(this IPointD point)
    {
      return point == null ? PointFType.Empty : new PointFType(point.X, point.Y, point.Z);
    }
    /// <summary>
    /// Calculates the distance between two coordinates
    /// </summary>
    /// <param name="A"></param>
    /// <param name="B"></param>
    /// <returns></returns>
    public static double Distance(this IPointD A, IPointD B)
    {
      if (A == null || B == null) return 0;
      // Plain planar distance on X and Y; Z is ignored and no earth curvature is taken into
      // account, so degrees give degrees.
      return Math.Sqrt(Math.Pow(A.X - B.X, 2) + Math.Pow(A.Y - B.Y, 2));
    }
    /// <summary>
    /// Calculates the distance between two coordinates
    /// </summary>
    /// <param name="A"></param>
    /// <param name="B"></param>
    /// <returns></returns>
    public static double Distance(this IPointF A, IPointF B)
    {
      if (A == null || B == null) return 0;
      return Math.Sqrt(Math.Pow(A.X - B.X, 2) + Math.Pow(A.Y - B.Y, 2));
    }

    /// <summary>
    /// Checks to see that the supplied <see cref="IPointD"/> is wihtin the <see cref="Extents"/>
    /// </summary>
    /// <param name="extents"></param>
    /// <param name="point"></param>
    /// <returns></returns>
    [DebuggerStepThrough]
    public static bool Contains(this Extents extents, IPointD point)
    {
      // A null point throws here, unlike Distance which returns 0 for null.
      return extents.Contains(point.X, point.Y);
    }

    /// <summary>
    /// Checks to see that the supplied <see cref="IPointF"/> is wihtin the <see cref="Extents"/>
    /// </summary>
    /// <param name="extents"></param>
    /// <param name="point"></param>
    /// <returns></returns>
    [DebuggerStepThrough]
    public static bool Contains(this Extents extents, IPointF point)
    {
      return extents.Contains(point.X, point.Y);
    }

    /// <summary>
    /// Converts an <see cref="IPointD"/> of Double values to a <see cref="PointF"/> quickly and easily.
    /// </summary>
    /// <param name="point"></param>
    /// <returns></returns>
    [DebuggerStepThrough]
    public static PointF ToPointF(this IPointD point)
    {
      // Converts to float, so large projected coordinates lose precision.
      return new PointF((float)point.X, (float)point.Y);
    }
    /// <summary>
    /// Converts an <see cref="IPointF"/> structure to a <see cref="PointF"/> structure quickly.
    /// </summary>
    /// <param name="point"></param>
    /// <returns></returns>
    [DebuggerStepThrough]
    public static PointF ToPointF(this IPointF point)
    {
      return new PointF(point.X, point.Y);
    }
    /// <summary>
    /// Converts a set of IPointF to a set of PointF quickly.
    /// </summary>
    /// <param name="points"></param>
    /// <returns></returns>
    [DebuggerStepThrough]
    public static IEnumerable<PointF> ToPointF(this IEnumerable<IPointF> points)
    {
      return points.Select(x => new PointF(x.X, x.Y));
    }
    /// <summary>
    /// Removes the EPSG string so that a match against SRID can be performed
    /// </summary>
    /// <param name="epsgCode"></param>
    /// <returns></returns>
    public static string StripEPSG(this string epsgCode)
    {
      // Lower-cases and removes "epsg", ":" and "=", so "EPSG:4326" and "epsg=4326" both give
      // "4326"; null or empty gives null.
      return (epsgCode.IsNullOrEmpty() ? null : epsgCode.ToLower().Replace("epsg", "").Replace(":", "").Replace("=", ""));
    }

    /// <summary>
    /// convert a double-precision value in radians to degrees.
    /// </summary>
    /// <param name="radians"></param>
    /// <returns></returns>
    public static double ToDegrees(this double radians)
    {
      // The factor is 180 divided by pi, so pi radians gives 180 degrees.
      return 57.295779513082323 * radians;
    }

    /// <summary>
    /// convert a double-precision value in degrees to radians.
    /// </summary>
    /// <param name="angle"></param>
    /// <returns></returns>
    public static double ToRadians(this double angle)
    {
      // The factor is pi divided by 180, so 180 degrees gives pi radians.
      return 0.017453292519943295 * angle;
    }
    /// <summary>
    /// Provides a distance value for a vector made of x,y coordinates
    /// </summary>
    /// <param name="vector"></param>
    /// <returns></returns>
    public static double Length(this IPointD vector)
    {
      // The result is cast to float before being returned as double, so it carries only single
      // precision.
      return  (float)Math.Sqrt(vector.X * vector.X + vector.Y * vector.Y);
    }
    /// <summary>
    /// Provides a distance value for a vector made of x,y coordinates
    /// </summary>
    /// <param name="vector"></param>
    /// <returns></returns>
    public static float Length(this PointF vector)
    {
      return (float)Math.Sqrt(vector.X * vector.X + vector.Y * vector.Y);
    }
    /// <summary>
    /// Rounds the provided coordinate object
    /// </summary>
    /// <param name="rect"></param>
    /// <returns></returns>
    public static Rectangle Round(this RectangleF rect)
    {
      // X and Y are floored and the width and height are ceilinged independently; a rectangle at
      // 0.5 with width 1 becomes 0 with width 1 and no longer covers 1.5.
      return new Rectangle((int)Math.Floor(rect.X), (int)Math.Floor(rect.Y), (int)Math.Ceiling(rect.Width), (int)Math.Ceiling(rect.Height));
    }

    /// <summary>
    /// Provides true if the extents are valid, 
    /// </summary>
    /// <param name="extents"></param>
    /// <returns></returns>
    public static bool IsValid(this Extents extents)
    {
      // Requires a positive width and height, so an extent crossing the 180 degree line, whose
      // width is negative, is never valid.
      return extents != null && extents.IsEmpty == false && extents.IsNan == false && extents.IsInfinity() == false &&
        (extents.Area > 0) && extents.Width > 0 && extents.Height > 0;
    }
    /// <summary>
    /// Provides true if the extents are infinity
    /// </summary>
    /// <param name="extents"></param>
    /// <returns></returns>
    public static bool IsInfinity(this Extents extents)
    {
      // Checks Left and Right only; Top and Bottom are never tested for infinity.
      return double.IsInfinity(extents.Left) ||
        double.IsInfinity(extents.Right) || double.IsInfinity(extents.Left);
    }

    /// <summary>
    /// Provides a means to add a point to an Extents structure.
    /// A new PointDType can be added as:
    /// <code>Extents.AddPoint(new PointDType(0,0,0))</code>
    /// or an existing point can be added as 
    /// <code>Extents.AddPoint(existingPoint)</code>
    /// </summary>
    /// <remarks>Be aware that Extents is a class but is susceptible to overwriting is created outside of this method.</remarks>
    /// <param name="extents"></param>
    /// <param name="point"></param>
    /// <returns></returns>
    public static Extents AddPoint(this Extents extents, PointDType point)
    {
      // A null extents starts from a zero sized box at the point, and the returned object must be
      // used since the caller's variable stays null.
      if (extents == null) extents = new Extents(point, 0, "");
      // An empty point leaves the extents as they are, including a newly created one.
      if (point.IsEmpty) return extents;
      extents.Union(point);
      return extents;
    }
    /// <summary>
    /// Provides a fluent way to add points into an Extents, returns the "extents" object passed in
    /// </summary>
    /// <param name="extents"></param>
    /// <param name="points"></param>
    /// <returns></returns>
    public static Extents AddPoints(this Extents extents, IEnumerable<PointDType> points)
    {
      if (extents == null)
      {
        // With null extents the result is built only from the points, and the caller must keep the
        // returned object.
        extents = Extents.FromPoints(points);
        return extents;
      }
      if (points == null) return extents;
      extents.Union(Extents.FromPoints(points));
      return extents;
    }

    /// <summary>
    /// Provides a fluent way to add points into an extents structure as part of a linqeeniary expression, 
    /// returns the "extents" object passed in.
    /// </summary>
    /// <param name="extents"></param>
    /// <param name="points"></param>
    /// <returns></returns>
    public static Extents AddPoints(this Extents extents, IEnumerable<PointFType> points)
    {
      // Throws on a null points sequence because Select runs before the null check of the other
      // overload.
      return extents.AddPoints(points.Select(x => new PointDType(x.X, x.Y, x.Z)));
    }
    /// <summary>
    /// Provides an aggregaiton of all the provided extents into a single extents.
    /// </summary>
    /// <param name="extents"></param>
    /// <returns></returns>
    public static Extents UnionAll(this IEnumerable<Extents> extents)
    {
      // Starts from a new empty Extents, so an empty input returns that empty value rather than
      // null.
      return extents.Aggregate(new Extents(), (acc, ex) => Extents.Union(acc, ex));
    }
    /// <summary>
    /// Returns true if the extents structure is null or empty
    /// </summary>
    /// <param name="extents"></param>
    /// <returns></returns>
    [DebuggerStepThrough]
    public static bool IsNullOrEmpty(this Extents extents)
    {
      return extents == null || extents.IsEmpty;
    }
    /// <summary>
    /// Returns true if the coordinate structure is null or empty
    /// </summary>
    /// <remarks>This checker is nearly identical to the IPointD version and exists to bypass ambiguity overloading issues.</remarks>
    /// <param name="coordinate"></param>
    /// <returns></returns>
    [DebuggerStepThrough]
    public static bool IsNullOrEmpty(this Coordinate coordinate)
    {
      return coordinate == null || coordinate.IsEmpty;
    }
    /// <summary>
    /// Returns true if the coordinate structure is null or empty
    /// </summary>
    /// <remarks>This checker is nearly identical to the IPointD version and exists to bypass ambiguity overloading issues.</remarks>
    /// <param name="coordinate"></param>
    /// <returns></returns>
    [DebuggerStepThrough]
    public static bool IsNullOrEmpty(this PointDType coordinate)
    {
      return coordinate == null  || coordinate.IsEmpty;
    }
    /// <summary>
    /// Returns true if the coordinate structure is null or empty
    /// </summary>
    /// <param name="point"></param>
    /// <returns></returns>
    [DebuggerStepThrough]
    public static bool IsNullOrEmpty(this IPointD point)
    {
      return point == null || point.IsEmpty;
    }
    /// <summary>
    /// Returns true if the coordinate structure is null or empty
    /// </summary>
    [DebuggerStepThrough]
    public static bool IsNullOrEmpty(this IPointF point)
    {
      return point == null || point.IsEmpty;
    }
    /// <summary>
    /// Generically adds an item to a list.
    /// </summary>
    /// <remarks>Usable in Linqaeniary expressions</remarks>
    /// <param name="list"></param>
    /// <param name="item"></param>
    /// <returns></returns>
    public static List<Coordinate> AddItem(this List<Coordinate> list, Coordinate item)
    {
      list.Add(item);
      return list;
    }
    /// <summary>
    /// Converts a list of coordinates to an array of PointDType
    /// </summary>
    /// <param name="coordinates"></param>
    /// <returns></returns>
    public static PointDType[] ToPoints(this List<Coordinate> coordinates)
    {
      return coordinates.ConvertAll(x => new PointDType(x.X, x.Y, x.Z)).ToArray();
    }
    /// <summary>
    /// Gets a collection of X values from an set of PointDType
    /// </summary>
    /// <param name="points"></param>
    /// <returns></returns>
    public static Double[] GetX(this List<PointDType> points)
    {
      return points.ConvertAll(x => x.X).ToArray();
    }
    /// <summary>
    /// Gets a collection of Y values from an set of PointDType
    /// </summary>
    /// <param name="points"></param>
    /// <returns></returns>
    public static Double[] GetY(this List<PointDType> points)
    {
      return points.ConvertAll(x => x.Y).ToArray();
    }
    /// <summary>
    /// Gets a collection of Z values from an set of PointDType
    /// </summary>
    /// <param name="points"></param>
    /// <returns></returns>
    public static Double[] GetZ(this List<PointDType> points)
    {
      return points.ConvertAll(x => x.Z).ToArray();
    }
    /// <summary>
    /// Provides a collection of X values from an set of Points
    /// </summary>
    /// <param name="points"></param>
    /// <returns></returns>
    public static Double[] GetX(this List<Coordinate> points)
    {
      return points.ConvertAll(x => x.X).ToArray();
    }
    /// <summary>
    /// Provides a collection of Y values from an set of Points
    /// </summary>
    /// <param name="points"></param>
    /// <returns></returns>
    public static Double[] GetY(this List<Coordinate> points)
    {
      return points.ConvertAll(x => x.Y).ToArray();
    }
    /// <summary>
    /// Provides a collection of Z values from an set of Points
    /// </summary>
    /// <param name="points"></param>
    /// <returns></returns>
    public static Double[] GetZ(this List<Coordinate> points)
    {
      return points.ConvertAll(x => x.Z).ToArray();
    }
    /// <summary>
    /// Deletes all characters in the supplied string from the current string and returns the result as a simple string
    /// </summary>
    /// <param name="str"></param>
    /// <param name="replaceString"></param>
    /// <returns></returns>
    public static string RemoveAll(this string str, string replaceString)
    {
      StringBuilder sb = new StringBuilder();
      foreach (char c in str)
      {
        // Each character of the second string is removed wherever it appears; it is a set of
        // characters, not a substring.
        if (replaceString.Contains(c) == false) sb.Append(c);
      }
      return sb.ToString();
    }

    /// <summary>
    /// Provides a fluent method of adding Coordinate structures to collections without worrying about lambda expressions
    /// </summary>
    /// <param name="collection"></param>
    /// <param name="x"></param>
    /// <param name="y"></param>
    /// <returns></returns>
    public static CoordinateCollection AddCoordinate(this CoordinateCollection collection, double x, double y)
    {
      collection.Add(new Coordinate(x, y));
      return collection;
    }
    /// <summary>
    /// Converts a coordinate to a PointFType structure
    /// </summary>
    /// <param name="coordinate"></param>
    /// <returns></returns>
    public static PointFType ToPointFType(this Coordinate coordinate)
    {
      return new PointFType((float)coordinate.X, (float)coordinate.Y, (float)coordinate.Z);
    }
    /// <summary>
    /// Converts an array of double to a Coordinate without having to specify textual parameter names.
    /// </summary>
    /// <param name="array"></param>
    /// <param name="srs"></param>
    /// <returns>Coordinate from an array of doubles</returns>
    public static Coordinate ToCoordinate(this double[] array, string srs = null)
    {
      // Throws if the array has fewer than two values; a Z is taken only when there are exactly
      // three, so any longer array drops its extra values and Z stays 0.
      return new Coordinate()
      {
        X = array[0],
        Y = array[1],
        Z = array.Length == 3 ? array[2] : 0,
        SRS = srs
      };
    }
    /// <summary>
    /// Converts an array of double to a GeographicCoordinate without having to specify textual parameter names.
    /// </summary>
    /// <param name="array"></param>
    /// <returns>GeographicCoordinate from an array of doubles</returns>
    public static GeographicCoordinate ToGeograpicCoordinate(this double[] array)
    {
      // Same array rules as ToCoordinate; no SRS is set.
      return new GeographicCoordinate()
      {
        X = array[0],
        Y = array[1],
        Z = array.Length == 3 ? array[2] : 0
      };
    }
  }
}
