using System;

namespace TalsaTor.Geographic
{
    /// <summary>
    /// A UTM grid zone: the zone number N (1 to 60, 6 degrees of longitude each) and the
    /// latitude band letter L (C to X, 8 degrees each; X spans 12). Written as "33T".
    /// </summary>
    public class UTMZone
    {
        private const string BandLetters = "CDEFGHJKLMNPQRSTUVWX";

        public int N;
        public char L;

        public UTMZone()
        {
        }

        public UTMZone(int zone, char letter)
        {
            N = zone;
            L = letter;
        }

        /// <summary>
        /// Reads a zone string such as "33T", or a UTM EPSG code such as "EPSG:32633".
        /// </summary>
        public UTMZone(string zone)
        {
            UTMZone epsg = FromEPSG(zone);
            if (epsg != null)
            {
                N = epsg.N;
                L = epsg.L;
                return;
            }

            zone = zone.Trim().ToUpperInvariant();
            N = int.Parse(zone.Substring(0, zone.Length - 1));
            L = zone[zone.Length - 1];
        }

        public static UTMZone Empty => new UTMZone();

        /// <summary>
        /// The zone of a WGS84 UTM EPSG code (326zz north, 327zz south), or null for any other
        /// SRS. The band letter is N for the north and M for the south.
        /// </summary>
        public static UTMZone FromEPSG(string srs)
        {
            if (!int.TryParse(srs.StripEPSG(), out int code) || code % 100 < 1 || code % 100 > 60)
                return null;
            if (code / 100 == 326)
                return new UTMZone(code % 100, 'N');
            return code / 100 == 327 ? new UTMZone(code % 100, 'M') : null;
        }

        public static UTMZone FromLatLon(GeographicCoordinate coordinate) => FromLatLon(coordinate.Latitude, coordinate.Longitude);

        /// <summary>
        /// The zone holding the location, with the Norway and Svalbard exceptions.
        /// </summary>
        public static UTMZone FromLatLon(double latitude, double longitude)
        {
            double northing = 0, easting = 0;
            var zone = new UTMZone();
            Convert.GeographicToUTM((int)EllipsoidType.WGS84, latitude, longitude, ref northing, ref easting, ref zone);
            return zone;
        }

        /// <summary>
        /// The latitude band letter; latitudes beyond the UTM limits get C or X.
        /// </summary>
        public static char ZoneLetterFromLatitude(double latitude)
        {
            int band = (int)Math.Floor((latitude + 80) / 8);
            return BandLetters[Math.Max(0, Math.Min(BandLetters.Length - 1, band))];
        }

        /// <summary>
        /// The zone's cell in degrees (SRS 4326).
        /// </summary>
        public Extents GeographicExtents
        {
            get
            {
                double left = (N - 1) * 6 - 180;
                double bottom = BandLetters.IndexOf(L) * 8 - 80;
                return Extents.FromLTRB(left, bottom + (L == 'X' ? 12 : 8), left + 6, bottom, ProjectionDefinition.Geographic);
            }
        }

        /// <summary>
        /// The WGS84 UTM EPSG code, 326zz in the north and 327zz in the south.
        /// </summary>
        public int ToEPSG() => (L >= 'N' ? 32600 : 32700) + N;

        public override string ToString() => $"{N}{L}";

        public override bool Equals(object obj) => obj is UTMZone other && N == other.N && L == other.L;

        public override int GetHashCode() => N * 31 + L;

        public static bool operator ==(UTMZone a, UTMZone b) => ReferenceEquals(a, b) || (a is object && a.Equals(b));

        public static bool operator !=(UTMZone a, UTMZone b) => !(a == b);
    }
}
