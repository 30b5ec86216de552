/*
 * Converts between geographic latitude/longitude and UTM easting/northing, and from UTM to USNG
 * grid references. Each conversion finds its ellipsoid by using an integer (a cast enum value) as
 * an index into Ellipsoid.Ellipsoids. The forward conversion picks the UTM zone from position and
 * fills a caller-supplied UTMZone, which the inverse conversion later reads to recover the central
 * meridian and hemisphere. The Extents overloads call these point conversions corner by corner.
 * USNG letters are computed from an existing UTMCoordinate.
 */
using System;

namespace TalsaTor.Geographic
{
  /// <summary>
  /// Holds one reference ellipsoid; the conversions below read only A and rF, deriving flattening
  /// as 1/rF.
  /// </summary>
  public class Ellipsoid{
    public string name;
    //! equatorial 
    public double A;
    //! 1/flattening
    public double rF; 
    //! equatroial error
    public double dA; 
    //! 1/polar error
    public double dF; 

    public Ellipsoid(string a_name, double a_A, double a_rF,
      double a_dA, double a_dF){
      name = a_name;
      A = a_A;
      rF = a_rF;
      dA = a_dA;
      dF = a_dF;
    }
    /// <summary>
    /// Array position is the integer passed as referenceEllipsoid, so reordering entries changes
    /// which ellipsoid a caller gets; for example, WGS-84 sits at index 22 with f =
    /// 1/298.257223563.
    /// </summary>
    public static Ellipsoid[] Ellipsoids = {
      new Ellipsoid("Airy", 6377563.396,  299.32496, 573.604, 0.11960023 ),                //0
      new Ellipsoid("Australian National", 6378160.0,  298.25,-23,-0.00081204 ),            //1
      new Ellipsoid("Bessel 1841", 6377397.155, 299.1528128, 739.845, 0.10037483 ),        //2
      new Ellipsoid("Bessel 1841 (Nambia)", 6377483.865, 299.1528128, 653.135, 0.10037483), //3
      new Ellipsoid("Clarke 1866", 6378206.4, 294.9786982,-69.4,-0.37264639 ),             //4
      new Ellipsoid("Clarke 1880", 6378249.145, 293.465, -112.145, -0.54750714  ),         //5
      new Ellipsoid("Everest", 6377276.345,  300.8017, 860.655, 0.28361368 ),              //6
      new Ellipsoid("Fischer 1960 (Mercury)",  6378166.0,  298.3, -29.0, 0.00480795),      //7 
      new Ellipsoid("Fischer 1968", 6378150.0,  298.3,  -13.0,  0.00480795),               //8 
      new Ellipsoid("GRS 1967",  6378160.0,  298.247167427,-23.0, -0.00113048 ),           //9
      new Ellipsoid("GRS 1980",  6378137.0,  298.257222101,    0.0,      -0.00000016 ),      //10 
      new Ellipsoid("Helmert 1906", 6378200.0, 298.3,-63.0, 0.00480795 ),                  //11
      new Ellipsoid("Hough", 6378270.0, 297.0000, -133, -0.14192702 ),                     //12  
      new Ellipsoid("International",  6378388.0,  297.0, -251.0, -0.14192702  ),          //13 
      new Ellipsoid("Krassovsky", 6378245.0,  298.3,  -108.0,  0.00480795 ),               //14 
      new Ellipsoid("Modified Airy", 6377340.189,  299.3249646,796.811, 0.11960023 ),      //15
      new Ellipsoid("Modified Everest", 6377304.063,  300.8017, 832.937, 0.28361368 ),     //16
      new Ellipsoid("Modified Fischer 1960", 6378155.0,  298.3, -18.0, 0.00480795 ),   //17
      new Ellipsoid("South American 1969", 6378160.0,  298.25, -23.0, -0.00081204  ),   //18
      new Ellipsoid("WGS 60", 6378165.0,     298.3,  -28.0, 0.00480795  ),            //19
      new Ellipsoid("WGS 66", 6378145.0,  298.25, -8.0, -0.00081204  ),               //20
      new Ellipsoid("WGS-72", 6378135.0,  298.26,   2.0,   0.0003121057 ),                    //21
      new Ellipsoid("WGS-84", 6378137.0,  298.257223563,  0.0,    0.0 )      //22
      };

  
  }
	/// <summary>
	/// Provides methods for converting to and from various geographic and metric coordinate systems.
	/// </summary>
	public static class Convert
	{
		/// <summary>
		/// Converts the given <paramref name="p">Geographic Coordinate</paramref> to a 
		///		<see cref="UTMCoordinate">UTMCoordinate</see> using the given <paramref name="datum">DatumType</paramref>.
		/// </summary>
		/// <param name="p"><see cref="GeographicCoordinate">GeographicCoordinate</see> to convert to UTM.</param>
		/// <param name="datum">Ellipsoid to use for transformation.  This is usually WGS84.</param>
		/// <returns>A <see cref="UTMCoordinate">UTMCoordinate</see> for the given point.</returns>
		public static UTMCoordinate ToUTM(Coordinate p, DatumType datum = DatumType.WGS84)
		{
			// X is passed as longitude and Y as latitude.
			return ToUTM(p.X, p.Y, datum);
		}

		/// <summary>
		/// Converts the given latitude and longitude to a 
		///		<see cref="UTMCoordinate">UTMCoordinate</see> using the given <paramref name="ellipsoid">DatumType</paramref>.
		/// </summary>
		/// <param name="x">Longitudinal portion of the coordinate, in degrees.</param>
		/// <param name="y">Latitudinal portion of the coordinate, in degrees.</param>
		/// <param name="ellipsoid">Ellipsoid to use for transformation.  This is usually WGS84.</param>
		/// <returns>A <see cref="UTMCoordinate">UTMCoordinate</see> for the given location.</returns>
		public static UTMCoordinate ToUTM(double x, double y, DatumType ellipsoid = DatumType.WGS84)
		{
      double east = 0;
		  double north = 0;
			UTMZone fromZone = new UTMZone();
			// The arguments go latitude first (y, then x) and northing before easting; the zone
			// number and letter come back through fromZone.
			GeographicToUTM((int) ellipsoid, y, x, ref north, ref east, ref fromZone);		// Ellipsoid has a 1 to 1 map with EPSG

			return new UTMCoordinate(east, north, fromZone.ToString());
		}

    /// <summary>
    /// Convert this extents object to a UTM extents object.
    /// </summary>
    /// <param name="extents">The extents.</param>
    public static Extents ToUTM(this Extents extents)
    {
      // Only geographic extents are converted; any other SRS returns null rather than throwing.
      if (extents.SRS != ProjectionDefinition.Geographic)
        return null;
      
      UTMCoordinate center = ToUTM(extents.Center);
      double east = 0;
      double north = 0;
      UTMZone cornerZone = new UTMZone();
      // Passing the centre's zone number forces both corners onto the centre's central meridian,
      // so corners lying in a neighbouring zone still share one easting frame; the zone letter
      // still follows each corner's own latitude.
      GeographicToUTM((int) DatumType.WGS84, extents.TopLeft.Y, extents.TopLeft.X, ref north, ref east, ref cornerZone, (int)center.UTMZone.N);
      UTMCoordinate left = new UTMCoordinate(east, north, cornerZone.ToString());
      cornerZone = new UTMZone();
      GeographicToUTM((int) DatumType.WGS84, extents.BottomRight.Y, extents.BottomRight.X, ref north, ref east, ref cornerZone, (int)center.UTMZone.N);
      UTMCoordinate right = new UTMCoordinate(east, north, cornerZone.ToString());

      // The corners are computed in the zone of the centre, and the result is labelled with that
      // zone.
      return new Extents(left, right, center.Zone);
    }

		/// <summary>
		/// Converts a UTM easting and northing into geographic coordinates, within the provided UTMZone.
		/// </summary>
		/// <param name="x">Easting.</param>
		/// <param name="y">Northing.</param>
		/// <param name="ellipsoid"></param>
		/// <param name="zone"></param>
		public static GeographicCoordinate ToGeographic( double x, double y, EllipsoidType ellipsoid, UTMZone zone)
		{
			double latitude = 0;
      double longitude = 0;
			// The UTM helper takes northing before easting, so y and x are swapped here.
			UTMtoGeographic( (int) ellipsoid, y, x, zone, ref latitude, ref longitude);

      return new GeographicCoordinate(latitude, longitude, 0);
		}

    public static Extents ToGeographic(this Extents extents)
    {
      // When the SRS is not recognised as a UTM EPSG code (null), the zone is built directly from
      // the SRS string instead.
      UTMZone zone = UTMZone.FromEPSG(extents.SRS);
      if (null == zone)
        zone = new UTMZone(extents.SRS);

      GeographicCoordinate tl = ToGeographic(extents.Left, extents.Top, EllipsoidType.WGS84, zone);
      GeographicCoordinate br = ToGeographic(extents.Right, extents.Bottom, EllipsoidType.WGS84, zone);

      return Extents.FromLTRB(tl.X, tl.Y, br.X, br.Y, ProjectionDefinition.Geographic);
    }

		public static GeographicCoordinate ToGeographic(this UTMCoordinate utm, EllipsoidType ellipsoid = EllipsoidType.WGS84)
		{
			return ToGeographic(utm.X, utm.Y, ellipsoid, utm.UTMZone);
		}
		public static USNGCoordinate ToUSNG(this UTMCoordinate utm)
    {
      // A null input gives null. Easting and northing are truncated to whole metres before the
      // grid letters are derived.
      return utm == null ? null : ToUSNG(utm.UTMZone.N, utm.UTMZone.L, (int)utm.Easting, (int)utm.Northing);
    }

    static private USNGCoordinate ToUSNG(int utm_zone, char grid_zone, int utm_easting, int utm_northing)
    {
      string alpha;

      int zone_cycle;
      int grid_row;
      int grid_col;
      int result;

      int set_row;
      int set_col;

      // The zone number modulo 6 picks the lettering pattern: zones 1 and 4 use EWLetters14, 2 and
      // 5 use EWLetters25, 3 and 0 use EWLetters36, and odd zones use NSLetters135 while even ones
      // use NSLetters246.
      zone_cycle = utm_zone%6;

      // The 100 km column counts from 100000 m of easting, so easting 523456 gives floor(5.23456)
      // - 1 = 4.
      grid_col = (int)Math.Floor(utm_easting/100000.0)-1;
      // The row repeats every 2000 km. For example, northing 4123456 reduces to 123456 and gives
      // row 1, a value from 0 to 19.
      grid_row = (int)Math.Floor(((utm_northing % 2000000)/100000.0));

      // A negative northing keeps its sign under C# %, so 20 is added to bring the row back into
      // 0..19.
      if (grid_row < 0)
        grid_row += 20;

      switch (zone_cycle)
      {
        case 1 : 
          alpha = string.Format("{0}{1}", USNGCoordinate.EWLetters14[grid_col], 
            USNGCoordinate.NSLetters135[grid_row]);
          break;
        case 2:  
          alpha = string.Format("{0}{1}", USNGCoordinate.EWLetters25[grid_col], 
            USNGCoordinate.NSLetters246[grid_row]);
          break;
        case 3:  
          alpha = string.Format("{0}{1}", USNGCoordinate.EWLetters36[grid_col], 
            USNGCoordinate.NSLetters135[grid_row]);
          break;
        case 4: 
          alpha = string.Format("{0}{1}", USNGCoordinate.EWLetters14[grid_col], 
            USNGCoordinate.NSLetters246[grid_row]);
          break;
        case 5: 
          alpha = string.Format("{0}{1}", USNGCoordinate.EWLetters25[grid_col], 
            USNGCoordinate.NSLetters135[grid_row]);
          break;
        case 0: 
          alpha = string.Format("{0}{1}", USNGCoordinate.EWLetters36[grid_col], 
            USNGCoordinate.NSLetters246[grid_row]);
          break;
        // Only a negative zone number gives a negative remainder and lands here.
        default:
          throw new ArgumentException("USNG: can't get here");
      }

    
      // Metres within the 100 km square, for example 23456 for easting 523456.
      result = (int)Math.Floor(utm_easting%100000.0);
      set_col = result;


      result = (int)Math.Floor(utm_northing%100000.0);

      // As with the row, a negative remainder is shifted into 0..99999.
      if (result < 0)
        result += 100000;
      set_row = result;
      return new USNGCoordinate(utm_zone, grid_zone, alpha, set_col, set_row);
    }

    /// <summary>
    /// Determine if all the corners (and by implication, inside) of an extents exist in the same UTM zone.
    /// </summary>
    /// <param name="extents">The extents to test.</param>
    /// <returns></returns>
    public static bool IsOneZone(Extents extents)
    {
      if (extents.SRS != ProjectionDefinition.Geographic)
        return false;

      // Only the top-left and bottom-right corners are compared.
      return UTMZone.FromLatLon(GeographicCoordinate.FromCoordinate(extents.TopLeft)) == 
        UTMZone.FromLatLon(GeographicCoordinate.FromCoordinate(extents.BottomRight));

    }

    public static void GeographicToUTM(int referenceEllipsoid, double lat, double lon, ref double UTMNorthing, ref double UTMEasting, ref UTMZone zone)
    {
      // A forced zone of 0 means the zone is chosen from the position.
      GeographicToUTM(referenceEllipsoid, lat, lon, ref UTMNorthing, ref UTMEasting, ref zone, 0);
    }

    private static void GeographicToUTM(int referenceEllipsoid, double lat, double lon, ref double UTMNorthing, ref double UTMEasting, ref UTMZone zone, int forcedZone)
    {
      // 0.9996 is the UTM scale factor on the central meridian.
      double UTMScaleFactor = 0.9996;
      double a = Ellipsoid.Ellipsoids[referenceEllipsoid].A;
      double f = 1 / Ellipsoid.Ellipsoids[referenceEllipsoid].rF;
      // e² = 2f - f², about 0.00669438 for WGS-84.
      double eSquared = (2 * f)-(f*f);

      // Longitudes past +180 are reduced by whole turns, for example 190 becomes 370 - 360 - 180 =
      // -170.
      double normalizedLon = lon + 180 - ((int)((lon + 180) / 360)) * 360 - 180;

      double latRad = lat*Constants.DEG_TO_RAD;
      double lonRad = normalizedLon*Constants.DEG_TO_RAD;


      // Compute the UTM Zone from the latitude and longitude
      int lonZone =(int)((normalizedLon + 180)/6) + 1;
      // This is the Norway widening of zone 32. For example, lat 60 and lon 5 would give (185/6)+1
      // = 31 but become 32.
      if(lat >= 56.0 && lat < 64.0 && normalizedLon >= 3.0 && normalizedLon < 12.0 ){lonZone = 32;}

      // In the 72-84 degree band, the Svalbard zones 31, 33, 35 and 37 replace the even zones.
      if(lat >= 72.0 && lat < 84.0){
        if(normalizedLon >= 0.0   && normalizedLon <  9.0){lonZone = 31;}
        else if(normalizedLon >= 9.0   && normalizedLon < 21.0){lonZone = 33;}
        else if(normalizedLon >= 21.0  && normalizedLon < 33.0){lonZone = 35;}
        else if(normalizedLon >= 33.0  && normalizedLon < 42.0){lonZone = 37;}

      }
      // A forced zone overrides both the computed zone and the special cases above.
      if(forcedZone > 0){lonZone = forcedZone;}
      //+3 puts origin in middle of zone
      double lonOrigin = (lonZone - 1)*6 - 180 + 3;

      // For zone 32, the origin is 31*6 - 180 + 3 = 9 degrees.
      double zoneRad = lonOrigin*Constants.DEG_TO_RAD;

      zone.N = lonZone;
      // The letter always follows the latitude, even when the zone number was forced;
      // UTMtoGeographic relies on it to detect the southern hemisphere.
      zone.L = UTMZone.ZoneLetterFromLatitude(lat);

      double eccPrimeSquared = (eSquared)/(1 - eSquared);
      // N is the prime-vertical radius of curvature, T is tan² of latitude, C is the second
      // eccentricity squared times cos², and A is the longitude offset from the central meridian
      // scaled by cos(lat), all in radians.
      double N = a/Math.Sqrt(1-eSquared*Math.Sin(latRad)*Math.Sin(latRad));
      double T = Math.Tan(latRad)*Math.Tan(latRad);
      double C = eccPrimeSquared*Math.Cos(latRad)*Math.Cos(latRad);
      double A = Math.Cos(latRad)*(lonRad-zoneRad);

      // M is the meridional arc length from the equator to the latitude, as a series in e².
      double M = a*((1	- eSquared/4		- 3*eSquared*eSquared/64	- 5*eSquared*eSquared*eSquared/256)*latRad 
										- (3*eSquared/8	+ 3*eSquared*eSquared/32	+ 45*eSquared*eSquared*eSquared/1024)*Math.Sin(2*latRad)
										+ (15*eSquared*eSquared/256 + 45*eSquared*eSquared*eSquared/1024)*Math.Sin(4*latRad) 
										- (35*eSquared*eSquared*eSquared/3072)*Math.Sin(6*latRad));
	
      // The transverse Mercator easting series plus the 500000 m false easting, so a point on the
      // central meridian gets exactly 500000.
      UTMEasting = (double)(UTMScaleFactor*N*(A+(1-T+C)*A*A*A/6
																			+ (5-18*T+T*T+72*C-58*eccPrimeSquared)*A*A*A*A*A/120)
																			+ 500000.0);

      // The northing series starts from the meridional arc M; the southern offset is added only
      // after it.
      UTMNorthing = (double)(UTMScaleFactor*(M+N*Math.Tan(latRad)*(A*A/2+(5-T+9*C+4*C*C)*A*A*A*A/24
																		+ (61
																		- 58*T
																		+ T*T
																		+ 600*C
																		- 330*eccPrimeSquared)*A*A*A*A*A*A/720)));
      if(lat < 0)
        UTMNorthing += 10000000.0; //10000000 meter offset for southern hemisphere

    }

    /// <summary>
    /// Inverts GeographicToUTM for the given zone and returns latitude and longitude in degrees
    /// through the ref parameters.
    /// </summary>
    public static void UTMtoGeographic(int referenceEllipsoid, double UTMNorthing, double UTMEasting, UTMZone zone, ref double lat, ref double lon)
    {
      double UTMScaleFactor = 0.9996;

      double a = Ellipsoid.Ellipsoids[referenceEllipsoid].A;
      double f = 1 / Ellipsoid.Ellipsoids[referenceEllipsoid].rF;
      double eSquared = (2 * f) - (f * f);
      // e1 drives the footpoint-latitude series below.
      double eSquared1 = (1 - Math.Sqrt(1 - eSquared)) / (1 + Math.Sqrt(1 - eSquared));

      /* Converts from an UTM coordinate to a geographic one, expressed    */
      /* in decimal degrees.                                               */
      /*                                                                   */
      /* Reference: USGS Professional Paper 1395                           */

      // Unpack UTM Zone
      int utmZone = (int)zone.N;
      // The hemisphere is decided by the letter alone: any letter before 'N' is treated as
      // southern.
      char gridZone = zone.L;
      double cdd, t1;
      
      double gamma;
      
      double zoneOrigin;
      zoneOrigin = ((utmZone - 1)* 6.0) - 180.0 + 3.0;  // +3 puts origin  in middle of zone

      // Removes the 500000 m false easting, so positions west of the central meridian become
      // negative.
      double tempEasting = UTMEasting - 500000;
      double tempNorthing = UTMNorthing;

      // If we are in the S hemisphere, we need to subtract the false northing
      if (gridZone < 'N')
      {
        tempNorthing -= 10000000;
      }

      double CM = zoneOrigin;
      double et2 = eSquared / (1 - eSquared);
      


      // m1 is the meridional arc, undoing the scale factor.
      double m1 = tempNorthing / UTMScaleFactor;

      // FootPointLatitude
      cdd = m1 / (a * (1 - eSquared / 4 - 3*eSquared*eSquared/64
                        - 5*eSquared*eSquared*eSquared/256));

      // t1 is the footpoint latitude in radians: the latitude whose meridional arc equals m1,
      // found by series from mu (cdd).
      t1 = cdd + (3*eSquared1/2 - 27*eSquared1*eSquared1*eSquared1/32)*Math.Sin(2*cdd)
            + (21*eSquared1*eSquared1/16 - 55*eSquared1*eSquared1*eSquared1*eSquared1/32)*Math.Sin(4*cdd) 
            + (151*eSquared1*eSquared1*eSquared1)/96*Math.Sin(6*cdd);

      double PHIx1p_1 = t1;

      double tan2PHIx1p_1 = Math.Tan(PHIx1p_1) * Math.Tan(PHIx1p_1); //tangent of phi
      
      double c1 = et2 * Math.Cos(PHIx1p_1) * Math.Cos(PHIx1p_1);

      // gamma is the meridian radius of curvature at the footpoint.
      gamma = (a * (1 - eSquared)) / (Math.Pow(1 - eSquared * Math.Sin(PHIx1p_1) * Math.Sin(PHIx1p_1), 3.0 / 2.0));

      double N_1l = a / Math.Sqrt(1 - eSquared*Math.Sin(PHIx1p_1) * Math.Sin(PHIx1p_1));
 
      // x is the easting offset expressed as an angle-like ratio; the series below are powers of
      // it.
      double x = (tempEasting)/(UTMScaleFactor * N_1l);

      // The footpoint latitude is corrected toward the true latitude, still in radians here.
      lat = PHIx1p_1 - N_1l * Math.Tan(PHIx1p_1) / gamma *
        ( (x * x / 2)
        - (5 + 3*tan2PHIx1p_1 + 10*c1 - 4*c1*c1 - 9*et2) 
          * x*x*x*x/24
        + (61 + 90*tan2PHIx1p_1 + 298*c1 +
           45*tan2PHIx1p_1*tan2PHIx1p_1 -
           252*et2 - 3*c1*c1)*x*x*x*x*x*x/720	);
     
      
      // Convert lat to degrees
      lat = lat * Constants.RAD_TO_DEG;

      // This is the longitude offset from the central meridian in radians; dividing by cos of the
      // footpoint latitude widens it toward the poles.
      lon = (x - (1 + 2*tan2PHIx1p_1 + c1) *
												x*x*x/6
                        + (5 - 2*c1 + 28*tan2PHIx1p_1 - 3*c1*c1 + 8*et2
                        + 24*tan2PHIx1p_1*tan2PHIx1p_1)
                        * x*x*x*x*x/120)
                        / Math.Cos(PHIx1p_1);

      // CM is already in degrees, so only the offset is converted before it is added.
      lon = CM + lon * Constants.RAD_TO_DEG;

    }
	}
}
