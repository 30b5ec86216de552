using System;
using System.Globalization;

namespace TalsaTor.Geographic
{
    /// <summary>
    /// A UTM position: X is the easting and Y the northing in metres within the zone, which is
    /// also the SRS.
    /// </summary>
    [Serializable]
    public class UTMCoordinate : Coordinate
    {
        public UTMCoordinate()
        {
        }

        public UTMCoordinate(double easting, double northing, string zone) : base(easting, northing, 0, zone)
        {
            Zone = zone;
        }

        public string Zone { get; set; }

        public double Easting
        {
            get => X;
            set => X = value;
        }

        public double Northing
        {
            get => Y;
            set => Y = value;
        }

        public UTMZone UTMZone => new UTMZone(Zone);

        /// <summary>
        /// Reads "zone easting northing", e.g. "18T 445000 5030000" (the zone may be written "18 T").
        /// </summary>
        public static bool TryParse(string value, out UTMCoordinate coordinate)
        {
            coordinate = null;
            var parts = value.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 4)
                parts = new[] { parts[0] + parts[1], parts[2], parts[3] };
            if (parts.Length != 3 || !double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double easting)
                || !double.TryParse(parts[2], NumberStyles.Float, CultureInfo.InvariantCulture, out double northing))
                return false;
            try
            {
                coordinate = new UTMCoordinate(easting, northing, new UTMZone(parts[0]).ToString());
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        public override string ToString(string format, IFormatProvider formatProvider) => CoordinateFormat.Format(this);
    }
}
