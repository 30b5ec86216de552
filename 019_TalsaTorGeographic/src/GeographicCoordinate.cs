/*
 * Holds a geographic position, converts it to and from text, and measures great-circle distances.
 * The Latitude and Longitude setters store degrees into the base Coordinate and keep an arc-second
 * copy in m_latitude and m_longitude, and the getters read that copy back as degrees. Parse sends
 * ISO strings to FromIsoString and every other format to CoordinateParse.ParseDegrees.
 * ParseDegrees turns symbols into spaces, splits the text into up to six numbers and builds
 * arc-seconds for each axis. CoordinateTypeConverter lets TypeDescriptor-based tooling turn
 * strings into coordinates through Parse and write them back with the "TDMS" format.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Xml.Serialization;

using PrideLix.Utility;

using TalsaTor.Geographic.Interfaces;

namespace TalsaTor.Geographic
{
#region GEOGRAPHICCOORDINATE

    [Serializable]
    [TypeConverter(typeof(CoordinateTypeConverter))]
    public class GeographicCoordinate : Coordinate, ICloneable, IFormattable, IPointD, IPoint<double>
    {
        /// <summary>
        /// A single shared instance with public setters, so a change made through it is seen by
        /// every reader of Empty. That includes the out value TryParse hands back when parsing
        /// fails.
        /// </summary>
        public static GeographicCoordinate Empty { get; } = new GeographicCoordinate(0, 0, 0);

        public GeographicCoordinate()
        {
            // Both values go through the property setters, so the base X/Y and the arc-second
            // fields start out matching.
            Latitude = Longitude = 0d;
            // "4326" is the EPSG code for WGS 84 geographic coordinates, and FromCoordinate
            // accepts only this value.
            SRS = "4326";
        }

        public GeographicCoordinate(GeographicCoordinate coord) : this() 
        {
            // Copies through the public accessors, so the arc-second fields are recomputed from
            // degrees rather than copied. ICloneable.Clone relies on this constructor.
            Latitude = coord.Y;
            Longitude = coord.X;
            Altitude = (Distance)coord.Z;
        }

        public GeographicCoordinate(Coordinate coord) : this()
        {
            Latitude = coord.Y;
            Longitude = coord.X;
            Altitude = (Distance)coord.Z;
        }

        public GeographicCoordinate(double lat, double lon, double alt = 0)
            : this()
        {
            // The arguments run latitude first, then longitude, which is the reverse of the X/Y
            // order used by FromArray.
            Latitude = lat;
            Longitude = lon;
            Altitude = (Distance)alt;
        }

        // Coordinate interface implementation
        public double Y
        {
            // Reads and writes pass through Latitude, whose setter also sets base.Y, so both views
            // are updated together.
            get => Latitude;
            set => Latitude = value;
        }

        /// <summary>
        /// Latitude in arc-seconds (degrees × 3600), so 45.5° is stored as 163800. It is internal
        /// so that CoordinateParse can assign parsed seconds directly.
        /// </summary>
        internal double m_latitude;
        [XmlIgnore]
        public double Latitude
        {
            // Divides by 3600 to give degrees: 163800 reads back as 45.5.
            get => m_latitude / 3600d;
            set
            {
                // The base coordinate gets degrees and the field gets seconds. Both must be
                // written, or the two views of the latitude drift apart.
                base.Y = value;
                m_latitude = value * 3600d;
            }
        }

        /// <summary>
        /// Math.Truncate rounds toward zero, so -45.7 gives -45 and the sign stays on the degrees.
        /// Minutes and seconds take the value after it is narrowed to float.
        /// </summary>
        public float LatDegrees => (float)Math.Truncate(Latitude);
        public float LatDecimalDegrees => (float)Latitude;
        public float LatMinutes => (float)Math.Truncate(CoordinateFormat.Minutes((float)Latitude));
        public float LatDecimalMinutes => CoordinateFormat.Minutes((float)Latitude);
        public float LatSeconds => (float)Math.Truncate(CoordinateFormat.Seconds((float)Latitude));
        public float LatDecimalSeconds => CoordinateFormat.Seconds((float)Latitude);
        /// <summary>
        /// Zero counts as northern.
        /// </summary>
        public string LatHemisphere => Latitude >= 0f ? "N" : "S";

        // Point interface implementation
        public double X
        {
            get => Longitude;
            set => Longitude = value;
        }

        internal double m_longitude;
        [XmlIgnore]
        public double Longitude
        {
            get => m_longitude / 3600d;
            set
            {
                base.X = value;
                m_longitude = value * 3600d;
            }
        }

        public float LonDegrees => (float)Math.Truncate(Longitude);
        public float LonDecimalDegrees => (float)Longitude;
        public float LonMinutes => (float)Math.Truncate(CoordinateFormat.Minutes((float)Longitude));
        public float LonDecimalMinutes => CoordinateFormat.Minutes((float)Longitude);
        public float LonSeconds => (float)Math.Truncate(CoordinateFormat.Seconds((float)Longitude));
        public float LonDecimalSeconds => CoordinateFormat.Seconds((float)Longitude);
        /// <summary>
        /// Zero counts as eastern.
        /// </summary>
        public string LonHemisphere => Longitude >= 0f ? "E" : "W";

        /// <summary>
        /// Produces a standard representation of the coordinate, in degrees.
        /// </summary>
        public override string ToString()
        {
            // Casting null to string selects the single-format overload, so the default format is
            // used.
            return ToString((string)null);
        }

        public override int GetHashCode()
        {
            // Hashes the sum of the two arc-second values, so two points with latitude and
            // longitude swapped get the same hash.
            return (m_latitude + m_longitude).GetHashCode();
        }

        /// <summary>
        /// Formatting string can be:
        /// <para>DMS, DM, D, TDM, TDMS, ISO, WKT, UTM or</para>
        /// <para>any combination of the following formatting characters:</para>
        /// <code>
        /// d - Degrees
        /// m - Minutes
        /// s - Seconds
        /// H - Hempishere postive value
        /// h - Hempishere negative value
        /// o - Degree symbol
        /// </code>
        /// </summary>
        public override string ToString(string format, IFormatProvider formatProvider)
        {
            // The format provider is not passed on, so output depends only on the format string.
            return CoordinateFormat.Format(this, format);
        }

        object ICloneable.Clone() => new GeographicCoordinate(this);

        public static GeographicCoordinate Parse(string value)
        {
            // An empty format falls to the default branch of the switch and is parsed as degrees.
            return Parse(value, string.Empty);
        }

        public static bool TryParse(string value, out GeographicCoordinate coordinate)
        {
            return TryParse(value, string.Empty, out coordinate);
        }

        /// <summary>
        /// Value passed is parsed based on format
        /// </summary>
        /// <param name="value">to parse</param>
        /// <param name="format">for parsing the value</param>
        /// <returns>coordinate object parsed from the value</returns>
        /// <remarks>CoordinateFormats.ISO is parsed as an ISO string; all other formats are parsed as degrees</remarks>
        public static GeographicCoordinate Parse(string value, string format)
        {
            try
            {
                // Every named format and the default case share the degree parser. Only
                // CoordinateFormats.ISO takes a separate path.
                switch (format)
                {
                    case CoordinateFormats.DMS:
                    case CoordinateFormats.DM:
                    case CoordinateFormats.D:
                    case CoordinateFormats.WKT:
                    case CoordinateFormats.TDM:
                    case CoordinateFormats.TDMS:
                    case "":
                    default:
                        return CoordinateParse.ParseDegrees(value);
                    case CoordinateFormats.ISO:
                        return FromIsoString(value);
                }
            }
            catch (Exception ex)
            {
                // Any failure from either parser is rethrown as FormatException with the original
                // as inner exception, so callers catch one type.
                throw new FormatException("Coordinate value \"" + value + "\" is not formatted correctly", ex);
            }
        }

        [Category("Info")]
        public override bool IsValid
        {
            // IsZero excludes the point (0, 0) even though it lies in range. Both range checks
            // include their bounds, so ±90 and ±180 pass.
            get => !IsEmpty && !IsNaN && !IsZero
                && (-90 <= Latitude && Latitude <= 90)
                && (-180 <= X && X <= 180);
        }

        /// <summary>
        /// Convenience method for coordinate parsers that don't want to use Structured Exception Handling
        /// </summary>
        /// <param name="value">to parse</param>
        /// <param name="format">for parsing the value</param>
        /// <param name="coordinate">out value</param>
        /// <returns>True if value was parsed correctly</returns>
        public static bool TryParse(string value, string format, out GeographicCoordinate coordinate)
        {
            // Assigned first so the out parameter is set even when Parse throws.
            coordinate = Empty;
            try
            {
                coordinate = Parse(value, format);
                // A string that parses but fails IsValid returns false, yet coordinate still holds
                // the parsed value.
                return coordinate.IsValid;
            }
            catch (Exception ex)
            {
                // The exception is traced and swallowed, and the caller only sees false.
                Trace.TraceError("GeographicCoordinate.TryParse: Error parsing \"{0}\": {1}", value, ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Distance calculated in meters: Calculate the distance of the line segment between two geographic coordinates.
        /// Use the haversine formula to calcuate the great-circle distance between the two points.
        /// </summary>
        public static float Distance(GeographicCoordinate A, GeographicCoordinate B)
        {
            // values in radians
            double long1 = 0.017453292519943295 * -A.Longitude;
            // 0.017453292519943295 is π/180 and turns degrees into radians. Both longitudes are
            // negated, and only their difference is used inside a squared sine, so the sign flip
            // does not change the result.
            double lat1 = 0.017453292519943295 * A.Latitude;
            double long2 = 0.017453292519943295 * -B.Longitude;
            // The haversine term gives the central angle in radians. Dividing by π/180 turns it
            // back into degrees, and 111120 m per degree is 60 nautical miles of 1852 m. For
            // example, two equator points 1° apart give 0.017453 rad, which yields 111120 m.
            double lat2 = 0.017453292519943295 * B.Latitude;

            // formula:
            // { sin([latB - latA]/2)^2 + cos(latA) * cos(latB) * sin([longB - longA]/2)^2 }
            double linesegment = 2 * Math.Asin(
                Math.Sqrt(Math.Pow(Math.Sin((lat1 - lat2) / 2), 2) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Pow(Math.Sin((long1 - long2) / 2), 2))
                );

            // distance = 111120 * rho 
            return (float)(111120 * linesegment / 0.017453292519943295);
        }

        public static string FormatLongitude(double longitude, string format)
        {
            // Formats a bare longitude value without building a coordinate.
            return CoordinateFormat.FormatLongitude(longitude, format);
        }

        public static string FormatLatitude(double longitude, string format)
        {
            // The value is formatted as a latitude.
            return CoordinateFormat.FormatLatitude(longitude, format);
        }


        public static double FromDMS(double degrees, double minutes, double seconds)
        {
            // The parts are simply added, so 12° 30′ 36″ gives 12 + 0.5 + 0.01 = 12.51. A negative
            // degree value with positive minutes moves toward zero: FromDMS(-12, 30, 0) is -11.5.
            return degrees + (minutes / 60.0) + (seconds / 3600.0);
        }
        public static double FromDM(double degrees, double minutes)
        {
            return degrees + (minutes / 60.0);
        }

        /// <summary>
        /// Reads a signed ISO 6709 style string ending in "/". Take "+401230.0-0750015.0/": with
        /// the slash removed, splitting on the signs gives "", "401230.0" and "0750015.0". Latitude
        /// is 40·3600+12·60+30 = 144750 s and longitude 75·3600+15 = 270015 s. The '-' after the
        /// latitude makes the longitude negative, giving about 40.2083, -75.0042.
        /// </summary>
        public static GeographicCoordinate FromIsoString(string isoStr)
        {
            if (isoStr.Length < 18)
                isoStr = null;
            if (!isoStr.EndsWith("/"))
                isoStr = null;

            // trim off trailing slash in order to be able to use the Split function
            isoStr = isoStr.Remove(isoStr.Length - 1);

            // split into parts
            var parts = isoStr.Split(new char[] { '+', '-' });
            if (parts.Length < 3 || parts.Length > 4)
                parts = null;
            if (parts[0].Length != 0)
                parts = null;

            // The decimal point's position picks the layout: 2 means DD.D, 4 means DDMM.M and 6
            // means DDMMSS.S. Longitude has one more degree digit, so its point must sit one place
            // later.
            var firstDot = parts[1].IndexOf('.');
            if (!(firstDot == 2 || firstDot == 4 || firstDot == 6))
                parts = null;
            if (firstDot != parts[2].IndexOf('.') - 1)
                parts = null;

            // convert to floats
            var numberInfo = System.Globalization.NumberFormatInfo.InvariantInfo;
            float lat, lon;
            float alt = 0f;

            if (firstDot == 2)
            {
                // In the degree-only layout the whole part is degrees, scaled to seconds like the
                // other branches.
                lat = float.Parse(parts[1], numberInfo) * 3600;
                lon = float.Parse(parts[2], numberInfo) * 3600;
            }
            else if (firstDot == 4)
            {
                lat = float.Parse(parts[1].Substring(0, 2), numberInfo) * 3600 + float.Parse(parts[1].Substring(2), numberInfo) * 60;
                lon = float.Parse(parts[2].Substring(0, 3), numberInfo) * 3600 + float.Parse(parts[2].Substring(3), numberInfo) * 60;
            }
            else
            {
                // Two degree digits, two minute digits, then seconds with any fraction. Longitude
                // takes three degree digits.
                lat = float.Parse(parts[1].Substring(0, 2), numberInfo) * 3600
                + float.Parse(parts[1].Substring(2, 2), numberInfo) * 60
                + float.Parse(parts[1].Substring(4), numberInfo);
                lon = float.Parse(parts[2].Substring(0, 3), numberInfo) * 3600
                + float.Parse(parts[2].Substring(3, 2), numberInfo) * 60
                + float.Parse(parts[2].Substring(5), numberInfo);
            }
            // An optional fourth signed part is the altitude, passed through unscaled.
            if (parts.Length == 4)
                alt = float.Parse(parts[3], numberInfo);
            // Split drops the signs, so each one is read back from the string: the latitude's sign
            // is the first character.
            if (isoStr[0] == '-')
                lat = -lat;
            // The longitude's sign sits just after the latitude digits, at index parts[1].Length +
            // 1.
            if (isoStr[parts[1].Length + 1] == '-')
                lon = -lon;

            // The values were accumulated as float, so only about seven significant digits survive
            // before the conversion back to degrees.
            return new GeographicCoordinate(lat / 3600.0, lon / 3600.0, alt);
        }

        /// <summary>
        /// Convert Earth-Centered, Earth-Fixed (ECEF) Cartesian coordinate to lat/long and height.
        /// </summary>
        public static GeographicCoordinate FromECEF(double x, double y, double z)
        {
            double a = Math.Sqrt(x * x + y * y + z * z);
            // Treats the Earth as a sphere. The latitude is asin(z/r), the longitude is atan2(y,
            // x) and the altitude is the radius minus Constants.EarthRadius. Both angles come from
            // Math in radians and pass through Extensions.ToDegrees.
            return new GeographicCoordinate(Extensions.ToDegrees(Math.Asin(z / a)), Extensions.ToDegrees(Math.Atan2(y, x)), a - Constants.EarthRadius);
        }

        /// <summary>
        /// Index 0 is X (longitude) and index 1 is Y (latitude). A third element is used as Z only
        /// when the array has exactly three items.
        /// </summary>
        public static GeographicCoordinate FromArray(double[] array) => new()
        {
            X = array[0],
            Y = array[1],
            Z = array?.Length == 3 ? array[2] : 0.0
        };

        /// <summary>
        /// A null coordinate returns the shared Empty instance. Only SRS "4326" is copied and any
        /// other system throws ArgumentException.
        /// </summary>
        public static GeographicCoordinate FromCoordinate(Coordinate coordinate) => coordinate switch
        {
            null => Empty,
            _ when coordinate.SRS == "4326" => new()
            {
                X = coordinate.X,
                Y = coordinate.Y,
                Z = coordinate.Z
            },

            _ => throw new ArgumentException("Cannot convert Coordinate to GeographicCoordinate if the spatial reference system isn't geographic"),
        };

    }

    // parses a coordinate string
    internal static class CoordinateParse
    {
        /// <summary>
        /// Separators, degree, minute and second marks with their look-alikes, and the hemisphere
        /// letters. Each is turned into a space so it acts as a delimiter, which means hemisphere
        /// letters must be read before this list is applied.
        /// </summary>
        static readonly char[] s_toRemove = new char[] { ',', '/', '\\', '°', '\'', '"', '″', '′', ':', '’', '”', 'N', 'S', 'E', 'W', '•', 'º', '˚', '˚', 'ᵃ', 'ᵒ', 'ᴼ', '⁰' };

        internal static GeographicCoordinate ParseDegrees(string value)
        {
            // Upper-casing lets lowercase hemisphere letters be found by ParseHemishpere.
            value = value.Trim().ToUpper();
            if (value.IsNullOrEmpty())
                return new GeographicCoordinate();


            int latSign = 1, lonSign = 1;
            // The signs are taken from N/S/E/W before RemoveExtraCharacters erases those letters.
            var hemis = ParseHemishpere(ref value, ref latSign, ref lonSign);
            value = RemoveExtraCharacters(value);

            // A space goes before each sign so that "45-122" splits into "45" and "-122".
            value = InsertBeforeAll(value, "-", " ");
            value = InsertBeforeAll(value, "+", " ");
            return ParseParts(value, latSign, lonSign);
        }

        // parse extracted coordinates only, for the case that the caller has their own
        // delimiters that they use and just want to make use of the format interpretation
        internal static bool TryParseCoordinate(string value, out double coord)
        {
            // Parses a single axis and returns it in degrees. Only a blank string returns false.
            coord = 0;
            value = value.Trim().ToUpper();
            if (value.IsNullOrEmpty())
                return false;

            // An S or W anywhere in the value makes the result negative.
            var latSign = ParseHemishpere(value);

            value = InsertBeforeAll(value, "-", " ");
            value = InsertBeforeAll(value, "+", " ");
            value = RemoveExtraCharacters(value);

            var parts = value.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            // One, two or three parts are read as D, D M or D M S. Any other count leaves coord at
            // 0 and still returns true.
            if (parts.Length == 1)
                coord = ParseCoord(parts[0], string.Empty, string.Empty, latSign);
            if (parts.Length == 2)
                coord = ParseCoord(parts[0], parts[1], string.Empty, latSign);
            else if (parts.Length == 3)
                coord = ParseCoord(parts[0], parts[1], parts[2], latSign);

            // ParseCoord works in arc-seconds, so dividing by 3600 gives degrees.
            coord = coord / 3600;
            return true;
        }

        /// <summary>
        /// Maps the part count to a layout: 1 is latitude only, 2 is D D, 3 is D M and D, 4 is D M
        /// and D M, 5 is D M S and D M, and 6 is D M S and D M S. Any other count throws
        /// FormatException, which Parse wraps.
        /// </summary>
        private static GeographicCoordinate ParseParts(string value, int latSign, int lonSign)
        {
            var coordinate = new GeographicCoordinate();
            var parts = value.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 1)
            {
                coordinate.m_latitude = ParseCoord(parts[0], string.Empty, string.Empty, latSign);
            }

            if (parts.Length == 2)
            {
                coordinate.m_latitude = ParseCoord(parts[0], string.Empty, string.Empty, latSign);
                coordinate.m_longitude = ParseCoord(parts[1], string.Empty, string.Empty, lonSign);
            }
            else if (parts.Length == 3)
            {
                coordinate.m_latitude = ParseCoord(parts[0], parts[1], string.Empty, latSign);
                coordinate.m_longitude = ParseCoord(parts[2], string.Empty, string.Empty, lonSign);
            }
            else if (parts.Length == 4)
            {
                coordinate.m_latitude = ParseCoord(parts[0], parts[1], string.Empty, latSign);
                coordinate.m_longitude = ParseCoord(parts[2], parts[3], string.Empty, lonSign);
            }
            else if (parts.Length == 5)
            {
                coordinate.m_latitude = ParseCoord(parts[0], parts[1], parts[2], latSign);
                coordinate.m_longitude = ParseCoord(parts[3], parts[4], string.Empty, lonSign);
            }
            else if (parts.Length == 6)
            {
                coordinate.m_latitude = ParseCoord(parts[0], parts[1], parts[2], latSign);
                coordinate.m_longitude = ParseCoord(parts[3], parts[4], parts[5], lonSign);
            }
            else
            {
                throw new FormatException("Error parsing value \"" + value + "\": can't figure it out");
            }

            // Setting Y and X through the degree setters rewrites the base values and the
            // arc-second fields from the same number, so all of them agree.
            coordinate.Y = coordinate.m_latitude / 3600d;
            coordinate.X = coordinate.m_longitude / 3600d;

            return coordinate;
        }

        private static float ParseCoord(string deg, string min, string sec, int sign)
        {
            // Blank parts become 0 through ParseValue. Passing empty minutes and seconds makes a
            // part a plain degree value.
            var d = ParseValue(deg, "degrees");
            float m = ParseValue(min, "minutes");
            float s = ParseValue(sec, "seconds");
            // Any negative component forces a negative result, and otherwise the hemisphere sign
            // applies. For example, "-40" and "30" give -(144000 + 1800) = -145800 s, which is
            // -40.5°.
            sign = (d < 0 || m < 0 || s < 0) ? -1 : sign;
            return (float)((Math.Abs(d) * 3600d + Math.Abs(m) * 60d + Math.Abs(s)) * sign);
        }
        
        private static float ParseValue(string value, string name)
        {
            float s = 0;
            // Missing parts return 0 rather than failing, which is how shorter layouts reuse
            // ParseCoord.
            if (value.IsNullOrEmpty())
            {
                Trace.TraceVerbose("CoordinateParser.ParseValue: value is null when parsing {0}", name);
                return s;
            }
            // Invariant culture means '.' is the only decimal separator, whatever the machine's
            // locale.
            if (!float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out s))
            {
                Trace.TraceError("CoordinateParser.ParseValue: Error parsing {0}: {1}", name, value);
                // When called from Parse, this is wrapped into a FormatException.
                throw new ArgumentOutOfRangeException(value + " (" + name + ") could not be parsed");
            }
            return s;
        }

        // inserts the given text before every occurrence of the search text
        private static string InsertBeforeAll(string value, string searchFor, string insert)
        {
            int pos = 0;
            do
            {
                // Searches from pos so that text already handled is skipped.
                pos = value.IndexOf(searchFor, pos);
                if (pos >= 0)
                {
                    value = value.Insert(pos, insert);
                    // With one-character search and insert strings, the found text moves to pos +
                    // 1, so pos + 2 resumes just after it. For example, "45-122-3" becomes "45
                    // -122 -3".
                    pos += 2;
                }

            } while (pos >= 0);
            return value;
        }

        // returns value with separators, symbols and hemisphere letters replaced by spaces
        private static string RemoveExtraCharacters(string value)
        {
            // Each listed character is replaced in turn across the whole string.
            for (int pos = 0; pos < s_toRemove.Length; pos++)
                value = value.Replace(s_toRemove[pos], ' ');

            return value;
        }

        /// <summary>
        /// Looks for the letters anywhere in the text: any S makes the latitude negative and any W
        /// makes the longitude negative. ParseDegrees ignores the return value.
        /// </summary>
        private static bool ParseHemishpere(ref string value, ref int latSign, ref int lonSign)
        {
            value = value.ToUpper();
            if (value.IndexOfAny(new char[] { 'N', 'S', 'E', 'W' }) < 0)
                return false;

            if (value.IndexOf("S") != -1)
                latSign = -1;
            if (value.IndexOf("W") != -1)
                lonSign = -1;

            return true;
        }

        /// <summary>
        /// Single-axis form: either S or W gives -1, and N, E or no letter gives 1.
        /// </summary>
        internal static int ParseHemishpere(string value)
        {
            value = value.ToUpper();
            if (value.IndexOfAny(new[] { 'N', 'S', 'E', 'W' }) < 0)
                return 1;

            if (value.IndexOf("S") != -1)
                return -1;
            if (value.IndexOf("W") != -1)
                return -1;

            return 1;
        }
    }

    public class CoordinateTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // Strings are the only extra source type accepted.
            return (sourceType == typeof(string)) ? true : base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string source)
            {
                // Uses the default format, so badly formatted strings surface as FormatException
                // from Parse.
                GeographicCoordinate coord = GeographicCoordinate.Parse(source);
                return coord;
            }

            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                // The culture is not used. "TDMS" is one of the formats Parse sends to the degree
                // parser.
                return ((GeographicCoordinate)value).ToString("TDMS");
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
    }

    #endregion

}
