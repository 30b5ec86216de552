using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
namespace TalsaTor.Geographic
{
	public partial class Sector
	{
		/// <summary>
		/// The bounds and both deltas are fixed at construction, so the deltas always match the
		/// bounds they were computed from.
		/// </summary>
		private readonly Angle m_minLatitude;
		private readonly Angle m_maxLatitude;
		private readonly Angle m_minLongitude;
		private readonly Angle m_maxLongitude;
		private readonly Angle m_deltaLon;

		/// <summary>
		/// A sector covering the whole sphere.
		/// </summary>
		public static Sector FULL_SPHERE = new Sector(Angle.NEG90, Angle.POS90, Angle.NEG180, Angle.POS180);

		/// <summary>
		/// A sector with all bounds at zero.
		/// </summary>
		public static Sector EMPTY_SECTOR = new Sector(Angle.ZERO, Angle.ZERO, Angle.ZERO, Angle.ZERO);

		/// <summary>
		/// Creates a new Sector with the specified latitude and longitude bounds expressed in degrees.
		/// </summary>
		/// <param name="minLatitude">The minimum latitude of the sector.</param>
		/// <param name="maxLatitude">The maximum latitude of the sector.</param>
		/// <param name="minLongitude">The minimum longitude of the sector.</param>
		/// <param name="maxLongitude">The maximum latitude of the sector.</param>
		/// <returns>A new sector with the specified latitude and longitude bounds.</returns>
		public static Sector FromDegrees(double minLatitude, double maxLatitude, double minLongitude,
		                                 double maxLongitude)
		{
			return new Sector(Angle.FromDegrees(minLatitude), Angle.FromDegrees(maxLatitude),
			                  Angle.FromDegrees(minLongitude), Angle.FromDegrees(maxLongitude));
		}

		/// <summary>
		/// Creates a new sector from a list of coordinate values specified in decimal degrees.
		/// </summary>
		/// <param name="array">An array containing, in order, minimum latitude, maximum latitude, minimum longitude, and
		/// maximum longitude.</param>
		/// <returns>A new sector with the specified latitude and longitude bounds.</returns>
		public static Sector FromDegrees(double[] array)
		{
			// Only the first four elements are read; any extra elements are ignored.
			if (array == null)
				throw new ArgumentNullException(nameof(array));

			if (array.Length < 4)
				throw new ArgumentOutOfRangeException(nameof(array) + ".Length");

			return FromDegrees(array[0], array[1], array[2], array[3]);
		}

		/// <summary>
		/// Creates a new sector from a rectangle.
		/// </summary>
		/// <param name="rectangle">The rectangle to convert.  The Rectangle's X coordinate becomes the sector's minium 
		/// longitude, the Rectangle's Y coordinate becomes the sector's minimum latitude, the Rectangle's Width becomes
		/// the sector's delta longitude value, and the Rectangle's Height becomes the sector's delta latitude value.
		/// </param>
		/// <returns>A new sector with the equivalent bounds as the Rectangle.</returns>
		public static Sector FromDegrees(Rectangle rectangle)
		{
			// Top is the smaller Y and Bottom the larger, so Y becomes the minimum latitude. For
			// example, Y=10 and Height=5 give latitudes 10 to 15; X=20 and Width=30 give
			// longitudes 20 to 50.
			return FromDegrees(rectangle.Top, rectangle.Bottom, rectangle.Left, rectangle.Right);
		}

		/// <summary>
		/// Creates a new Sector with the specified latitude and longitude bounds expressed in radians.
		/// </summary>
		/// <param name="minLatitude">The minimum latitude of the sector.</param>
		/// <param name="maxLatitude">The maximum latitude of the sector.</param>
		/// <param name="minLongitude">The minimum longitude of the sector.</param>
		/// <param name="maxLongitude">The maximum latitude of the sector.</param>
		/// <returns>A new sector with the specified latitude and longitude bounds.</returns>
		public static Sector FromRadians(double minLatitude, double maxLatitude, double minLongitude,
		                                 double maxLongitude)
		{
			return new Sector(Angle.FromRadians(minLatitude), Angle.FromRadians(maxLatitude),
			                  Angle.FromRadians(minLongitude), Angle.FromRadians(maxLongitude));
		}

		/// <summary>
		/// Calculates a sector bounding a list of locations.
		/// </summary>
		/// <param name="locations">The locations to enclose.</param>
		/// <returns>A new Sector which bounds the specified locations.</returns>
		/// <remarks>The sector may not be the minimum size possible to contain the locations, since it is aligned
		/// in latitude and longitude.</remarks>
		public static Sector BoundingSector(IEnumerable<GeographicCoordinate> locations)
		{
			if (locations == null)
				throw new ArgumentNullException(nameof(locations));
            // The bounds start inverted so that the first location replaces all four. With no
            // locations they stay inverted, giving a sector from latitude 90 to -90 and longitude
            // 180 to -180 with negative deltas.
            var minLatDegrees = Angle.POS90.Degrees;
            var maxLatDegrees = Angle.NEG90.Degrees;
            var minLonDegrees = Angle.POS180.Degrees;
            var maxLonDegrees = Angle.NEG180.Degrees;

			foreach (var location in locations)
			{
			    var latDegrees = location.Latitude;
				if (latDegrees < minLatDegrees)
					minLatDegrees = latDegrees;
				if (latDegrees > maxLatDegrees)
					maxLatDegrees = latDegrees;

			    var lonDegrees = location.Longitude;
				if (lonDegrees < minLonDegrees)
					minLonDegrees = lonDegrees;
				if (lonDegrees > maxLonDegrees)
					maxLonDegrees = lonDegrees;
			}

			return FromDegrees(minLatDegrees, maxLatDegrees, minLonDegrees, maxLonDegrees);
		}

		/// <summary>
		/// Constructs a sector with the specified latitude and longitude bounds.
		/// </summary>
		/// <param name="minLatitude">The minimum latitude.</param>
		/// <param name="maxLatitude">The maximum latitude.</param>
		/// <param name="minLongitude">The minimum longitude.</param>
		/// <param name="maxLongitude">The maximum longitude.</param>
		public Sector(Angle minLatitude, Angle maxLatitude, Angle minLongitude, Angle maxLongitude)
		{
			m_minLatitude = minLatitude;
			m_maxLatitude = maxLatitude;
			m_minLongitude = minLongitude;
			m_maxLongitude = maxLongitude;

			// The deltas are plain differences in degrees, so they are negative whenever a maximum
			// is below its minimum. For example, latitudes 10 to 25 give a delta of 15.
			DeltaLat = Angle.FromDegrees(m_maxLatitude.Degrees - m_minLatitude.Degrees);
			m_deltaLon = Angle.FromDegrees(m_maxLongitude.Degrees - m_minLongitude.Degrees);
		}

		public Sector(Sector sector)
		{
			if (sector == null)
				throw new ArgumentNullException(nameof(sector));

			// Each bound goes through the Angle constructor, not a shared reference assignment.
			m_minLatitude = new Angle(sector.MinLatitude);
			m_maxLatitude = new Angle(sector.MaxLatitude);
			m_minLongitude = new Angle(sector.MinLongitude);
			m_maxLongitude = new Angle(sector.MaxLongitude);

			DeltaLat = Angle.FromDegrees(m_maxLatitude.Degrees - m_minLatitude.Degrees);
			m_deltaLon = Angle.FromDegrees(m_maxLongitude.Degrees - m_minLongitude.Degrees);
		}

		/// <summary>
		/// Returns the sector's minimum latitude.
		/// </summary>
		public Angle MinLatitude
		{
			get { return m_minLatitude; }
		}

		/// <summary>
		/// Returns the sector's minimum longitude.
		/// </summary>
		public Angle MinLongitude
		{
			get { return m_minLongitude; }
		}

		/// <summary>
		/// Returns the sector's maximum latitude.
		/// </summary>
		public Angle MaxLatitude
		{
			get { return m_maxLatitude; }
		}

		/// <summary>
		/// Returns the sector's maximum longitude.
		/// </summary>
		public Angle MaxLongitude
		{
			get { return m_maxLongitude; }
		}

		/// <summary>
		/// Returns the sector's delta-latitude. This the angle between its minimum latitude and its maximum latitude.
		/// </summary>
		/// <remarks>The return value is expressed as an angle.</remarks>
		public Angle DeltaLat { get; }

		/// <summary>
		/// Returns the sector's delta-latitude in degrees. This the angle between its minimum latitude and its maximum latitude.
		/// </summary>
		/// <remarks>The return value is expressed in degrees.</remarks>
		public double DeltaLatDegrees
		{
			get { return DeltaLat.Degrees; }
		}

		/// <summary>
		/// Returns the sector's delta-latitude in radians. This the angle between its minimum latitude and its maximum latitude.
		/// </summary>
		/// <remarks>The return value is expressed in radians.</remarks>
		public double DeltaLatRadians
		{
			get { return DeltaLat.Radians; }
		}

		/// <summary>
		/// Returns the sector's delta-longitude. This the angle between its minimum longitude and its maximum longitude.
		/// </summary>
		public Angle DeltaLon
		{
			get { return m_deltaLon; }
		}

		/// <summary>
		/// Returns the sector's delta-longitude in degrees. This the angle between its minimum longitude and its maximum longitude.
		/// </summary>
		public double DeltaLonDegrees
		{
			get { return m_deltaLon.Degrees; }
		}

		/// <summary>
		/// Returns the sector's delta-longitude in radians. This the angle between its minimum longitude and its maximum longitude.
		/// </summary>
		public double DeltaLonRadians
		{
			get { return m_deltaLon.Radians; }
		}

		/// <summary>
		/// Returns the Longitude and Latitude coordinates of the center of this Sector.
		/// The altitude of the resulting coordinate is zero.
		/// </summary>
		public GeographicCoordinate Centroid
		{
			get
			{
				// This is the arithmetic midpoint in degrees. For example, latitudes 10 to 20 and
				// longitudes 30 to 50 give a centroid of (15, 40).
				var cLat = Angle.FromDegrees(0.5*(MaxLatitude.Degrees + MinLatitude.Degrees));
				var cLon = Angle.FromDegrees(0.5 * (MaxLongitude.Degrees + MinLongitude.Degrees));
				return new GeographicCoordinate(cLat, cLon, 0);
			}
		}

		/// <summary>
		/// Indicates whether the sector specifies a latitude and longitude within the standard limits.
		/// </summary>
		/// <returns><b>true</b> If the sector's minimum and maximum latitudes are between -90 and 90 degrees and if
		/// the minimum and maximum longitudes are between -180 and 180 degrees, otherwise <b>false</b>.</returns>
		public bool IsWithinLatLonLimits()
		{
			// The limits are inclusive, so bounds of exactly ±90 latitude or ±180 longitude count
			// as within them.
			return
			    m_minLatitude.Degrees >= -90 && m_maxLatitude.Degrees <= 90
			    && m_minLongitude.Degrees >= -180 && m_maxLongitude.Degrees <= 180;
		}

		/// <summary>
		/// Determines whether the specified latitude and longitude are within this sector's bounds.
		/// </summary>
		/// <param name="latitude">The latitude of the location to test.</param>
		/// <param name="longitude">The longitude of the location to test.</param>
		/// <returns>true if the sector contains the specified latitude and longitude; otherwise false.</returns>
		public bool Contains(Angle latitude, Angle longitude)
		{
			return ContainsDegrees(latitude.Degrees, longitude.Degrees);
		}

		/// <summary>
		/// Determines whether or not a specified coordinate is within this sector's bounds.
		/// </summary>
		/// <param name="latLon">The coordinate to test.</param>
		/// <returns>true if the coordinate is in the sector, otherwise false.</returns>
		public bool Contains(GeographicCoordinate latLon)
		{
			if (latLon == null)
				throw new ArgumentNullException(nameof(latLon));

			return Contains(latLon.Latitude, latLon.Longitude);
		}

		/// <summary>
		/// Determines whether or not a specified latitude/longitude is within this sector's bounds.
		/// </summary>
		/// <param name="radiansLatitude">The latitiude to test, in radians.</param>
		/// <param name="radiansLongitude">The longitude to test, in radians.</param>
		/// <returns>true if the latitude/longitude is within the sector, otherwise false.</returns>
		public bool ContainsRadians(double radiansLatitude, double radiansLongitude)
		{

			// Every bound is inclusive, so a point lying on an edge or corner counts as contained.
			return radiansLatitude >= m_minLatitude.Radians && radiansLatitude <= m_maxLatitude.Radians
			       && radiansLongitude >= m_minLongitude.Radians && radiansLongitude <= m_maxLongitude.Radians;
		}

		/// <summary>
		/// Determines whether or not a specified latitude/longitude is within this sector's bounds.
		/// </summary>
		/// <param name="degreesLatitude">The latitude, in degrees, to test.</param>
		/// <param name="degreesLongitude">The longitude, in degrees, to test.</param>
		/// <returns>true if the latitude/longitude is within the sector, otherwise false.</returns>
		public bool ContainsDegrees(double degreesLatitude, double degreesLongitude)
		{
			return degreesLatitude >= m_minLatitude.Degrees && degreesLatitude <= m_maxLatitude.Degrees
			       && degreesLongitude >= m_minLongitude.Degrees && degreesLongitude <= m_maxLongitude.Degrees;
		}

		/// <summary>
		/// Determines whether this sector wholly contains a specified sector.
		/// </summary>
		/// <param name="that">The sector to test.</param>
		/// <returns>true if this sector wholly contains the specified sector, otherwise false.</returns>
		public bool Contains(Sector that)
		{
			// A null sector is reported as not contained rather than raising an exception.
			if (that == null)
				return false;

			if (that.m_minLongitude.Degrees < m_minLongitude.Degrees)
				return false;
			if (that.m_maxLongitude.Degrees > m_maxLongitude.Degrees)
				return false;
			if (that.m_minLatitude.Degrees < m_minLatitude.Degrees)
				return false;
			if (that.m_maxLatitude.Degrees > m_maxLatitude.Degrees)
				return false;

			return true;
		}

		/// <summary>
		/// Determines whether this sector intersects a specified sector.
		/// </summary>
		/// <param name="that">The sector to test.</param>
		/// <returns>true if the two sectors intersect, otherwise false.</returns>
		public bool Intersects(Sector that)
		{
			if (that == null)
				return false;

			// The comparisons are strict, so sectors that only share an edge or a corner count as
			// intersecting. IntersectsInterior is the variant that excludes them.
			if (that.m_maxLongitude.Degrees < m_minLongitude.Degrees)
				return false;
			if (that.m_minLongitude.Degrees > m_maxLongitude.Degrees)
				return false;
			if (that.m_maxLatitude.Degrees < m_minLatitude.Degrees)
				return false;
			if (that.m_minLatitude.Degrees > m_maxLatitude.Degrees)
				return false;

			return true;
		}

		/// <summary>
		/// Determines whether or not one sector intersects the interior of another sector. Intersections at the edges
		/// of the sectors do not count as intersecting the interior.
		/// </summary>
		/// <param name="that">The sector to test.</param>
		/// <returns>True if <code>this</code> sector intersects the interior of the specified sector, otherwise false.</returns>
		public bool IntersectsInterior(Sector that)
		{
			if (that == null)
				return false;

			// These tests use <= and >=, so a shared edge gives false, and a sector with zero
			// height or width never intersects an interior.
			if (that.m_maxLongitude.Degrees <= m_minLongitude.Degrees)
				return false;
			if (that.m_minLongitude.Degrees >= m_maxLongitude.Degrees)
				return false;
			if (that.m_maxLatitude.Degrees <= m_minLatitude.Degrees)
				return false;
			if (that.m_minLatitude.Degrees >= m_maxLatitude.Degrees)
				return false;

			return true;
		}

		/// <summary>
		/// Union the sector with another sector.
		/// </summary>
		/// <param name="that">The sector to union.</param>
		/// <returns>A new sector enclosing the union.</returns>
		/// <remarks>The union may not be the minimum size possible to contain both sectors, since the new sector is
		/// aligned in latitude and longitude.</remarks>
		public Sector Union(Sector that)
		{
			// A null argument returns this same instance rather than a new sector.
			if (that == null)
				return this;

			var minLatitude = m_minLatitude;
			var maxLatitude = m_maxLatitude;
			var minLongitude = m_minLongitude;
			var maxLongitude = m_maxLongitude;

			// Each bound keeps the Angle instance from whichever sector reaches further in that
			// direction.
			if (that.m_minLatitude.Degrees < m_minLatitude.Degrees)
				minLatitude = that.m_minLatitude;
			if (that.m_maxLatitude.Degrees > m_maxLatitude.Degrees)
				maxLatitude = that.m_maxLatitude;
			if (that.m_minLongitude.Degrees < m_minLongitude.Degrees)
				minLongitude = that.m_minLongitude;
			if (that.m_maxLongitude.Degrees > m_maxLongitude.Degrees)
				maxLongitude = that.m_maxLongitude;

			return new Sector(minLatitude, maxLatitude, minLongitude, maxLongitude);
		}

		/// <summary>
		/// Union the sector with a location.
		/// </summary>
		/// <param name="latitude">The latitude of the location.</param>
		/// <param name="longitude">The longitude of the location.</param>
		/// <returns>A new sector with the location included.</returns>
		public Sector Union(Angle latitude, Angle longitude)
		{
			var minLatitude = m_minLatitude;
			var maxLatitude = m_maxLatitude;
			var minLongitude = m_minLongitude;
			var maxLongitude = m_maxLongitude;

			if (latitude.Degrees < m_minLatitude.Degrees)
				minLatitude = latitude;
			if (latitude.Degrees > m_maxLatitude.Degrees)
				maxLatitude = latitude;
			if (longitude.Degrees < m_minLongitude.Degrees)
				minLongitude = longitude;
			if (longitude.Degrees > m_maxLongitude.Degrees)
				maxLongitude = longitude;

			return new Sector(minLatitude, maxLatitude, minLongitude, maxLongitude);
		}

		/// <summary>
		/// Computes the union of two sectors.
		/// </summary>
		/// <remarks>If either sector is null, the result is the other sector. The two sectors may
		/// be the same object, in which case that object is returned.</remarks>>
		public static Sector Union(Sector sectorA, Sector sectorB)
		{
			// When both arguments are null, null is returned. When only one is null, the other is
			// returned unchanged.
			if (sectorA == null || sectorB == null)
			{
				if (sectorA == sectorB)
					return sectorA;

				return sectorB ?? sectorA;
			}

			return sectorA.Union(sectorB);
		}

		/// <summary>
		/// Calculates the union of a collection of sectors.
		/// </summary>
		public static Sector Union(IEnumerable<Sector> sectors)
		{
			if (sectors == null)
				throw new ArgumentNullException(nameof(sectors));

			// The bounds start inverted so that the first coordinate replaces them. An empty
			// collection, or one holding only nulls, yields a sector from latitude 90 to -90 and
			// longitude 180 to -180.
			var minLatitude = Angle.POS90;
			var maxLatitude = Angle.NEG90;
			var minLongitude = Angle.POS180;
			var maxLongitude = Angle.NEG180;

			    foreach (var sector in sectors)
			    {
				    if (sector == null)
					    continue;

				    // Every coordinate from each sector is folded in, and the comparisons are made
				    // in degrees.
				    var coords = sector.ToArrayCoordinate();
				    foreach (GeographicCoordinate coord in coords)
				    {
					    if (coord.Latitude < minLatitude.Degrees)
						    minLatitude = coord.Latitude;
					    if (coord.Latitude > maxLatitude.Degrees)
						    maxLatitude = coord.Latitude;
					    if (coord.Longitude < minLongitude.Degrees)
						    minLongitude = coord.Longitude;
					    if (coord.Longitude > maxLongitude.Degrees)
						    maxLongitude = coord.Longitude;
				    }
			    }

			return new Sector(minLatitude, maxLatitude, minLongitude, maxLongitude);
		}

		/// <summary>
		/// Determines the intersection of two sectors.
		/// </summary>
		/// <param name="that">The sector to intersect with.</param>
		/// <returns>The intersection of the two sectors, if they overlap, or <b>null</b> if they do not.</returns>
		public Sector Intersection(Sector that)
		{
			// A null argument yields this sector, not null, unlike the no-overlap case below.
			if (that == null)
				return this;

			// Intersect the latitude intervals
			Angle minLat = m_minLatitude.Degrees > that.m_minLatitude.Degrees ? m_minLatitude : that.m_minLatitude;
			Angle maxLat = m_maxLatitude.Degrees < that.m_maxLatitude.Degrees ? m_maxLatitude : that.m_maxLatitude;
			// Equal limits are allowed, so sectors that only touch produce a sector of zero height
			// instead of null.
			if (minLat.Degrees > maxLat.Degrees) return null;

			// Intersect the longitude intervals
			Angle minLon = m_minLongitude.Degrees > that.m_minLongitude.Degrees ? m_minLongitude : that.m_minLongitude;
			Angle maxLon = m_maxLongitude.Degrees < that.m_maxLongitude.Degrees ? m_maxLongitude : that.m_maxLongitude;
			// Sectors that only touch in longitude likewise produce a sector of zero width.
			if (minLon.Degrees > maxLon.Degrees) return null;

			// The sectors overlap
			return new Sector(minLat, maxLat, minLon, maxLon);
		}

		/// <summary>
		/// Determines the intersection of a sector with the latitude/longitude.
		/// </summary>
		/// <param name="latitude">The latitude of the location.</param>
		/// <param name="longitude">The longitude of the location.</param>
		/// <returns>The two sectors' intersection, or  <b>null</b> if the two sectors do not overlap.</returns>
		public Sector Intersection(Angle latitude, Angle longitude)
		{
			// A contained point yields a sector with identical minimum and maximum, so both deltas
			// are zero.
			if (!this.Contains(latitude, longitude))
				return null;

			return new Sector(latitude, latitude, longitude, longitude);
		}

		/// <summary>
		/// Splits the sector into four quadrants at its mid latitude and mid longitude.
		/// </summary>
		/// <returns>The four quadrant sectors.</returns>
		public Sector[] Subdivide()
		{
			// Index order is 0 = low latitude and low longitude, 1 = low latitude and high
			// longitude, 2 = high latitude and low longitude, 3 = high latitude and high
			// longitude. Callers that index the result depend on this order.
			var midLatitude = Angle.Average(m_minLatitude, m_maxLatitude);
			var midLongitude = Angle.Average(m_minLongitude, m_maxLongitude);

			var sectors = new Sector[4];
			sectors[0] = new Sector(m_minLatitude, midLatitude, m_minLongitude, midLongitude);
			sectors[1] = new Sector(m_minLatitude, midLatitude, midLongitude, m_maxLongitude);
			sectors[2] = new Sector(midLatitude, m_maxLatitude, m_minLongitude, midLongitude);
			sectors[3] = new Sector(midLatitude, m_maxLatitude, midLongitude, m_maxLongitude);

			return sectors;
		}

		/// <summary>
		/// Splits the sector into a grid of equally sized sectors.
		/// </summary>
		/// <param name="div">The number of divisions along each of latitude and longitude.</param>
		/// <returns>The div * div sub-sectors.</returns>
		public Sector[] Subdivide(int div)
		{
			// div must be positive. For example, a sector spanning 0 to 10 latitude and 0 to 20
			// longitude with div 2 gives cells of 5 by 10 degrees.
			double dLat = DeltaLat.Degrees / div;
			double dLon = m_deltaLon.Degrees / div;

			// The cells are stored row-major with rows ascending in latitude, so the cell at (row,
			// col) is at index row * div + col.
			var sectors = new Sector[div * div];
			int index = 0;
			for (int row = 0; row < div; row++)
			{
				for (int col = 0; col < div; col++)
				{
					// Each cell's edges are computed from the sector minimum rather than from the
					// previous cell.
					sectors[index++] = FromDegrees(
						m_minLatitude.Degrees + dLat * row,
						m_minLatitude.Degrees + dLat * row + dLat,
						m_minLongitude.Degrees + dLon * col,
						m_minLongitude.Degrees + dLon * col + dLon);
				}
			}

			return sectors;
		}

		/// <summary>
		/// Returns the sector's bounds in degrees.
		/// </summary>
		/// <returns>An array containing, in order, minimum latitude, maximum latitude, minimum longitude, and
		/// maximum longitude.</returns>
		public double[] ToArrayDegrees()
		{
			// This is the same order that FromDegrees(double[]) reads, so the two round-trip.
			return new[] { m_minLatitude.Degrees, m_maxLatitude.Degrees, m_minLongitude.Degrees, m_maxLongitude.Degrees };
		}

		public override string ToString()
		{
			// This prints minimum latitude, minimum longitude, maximum latitude, maximum
			// longitude, which is a different order from ToArrayDegrees.
			return string.Format("({0}, {1}, {2}, {3})", m_minLatitude, m_minLongitude, m_maxLatitude, m_maxLongitude);
		}
	}
	
}
