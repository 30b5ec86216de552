/*
 * Turns latitudes, longitudes and whole geographic coordinates into text. FormatGeo is the entry
 * point. It sends named formats to FormatLatitude and FormatLongitude, which split the absolute
 * value into degrees, minutes and seconds with the Degrees, Minutes and Seconds helpers and then
 * add a hemisphere letter or sign. FormatGeo builds WKT and UTM text directly and treats any other
 * string as a custom pattern for ExpandCustomFormat. That method scans the pattern once, and a
 * latitude/longitude state set by LA and LO tokens decides which component later d, m and s runs
 * read.
 */
using System;

using PrideLix.Utility;

namespace TalsaTor.Geographic;


internal static class CoordinateFormat
{
    /// <summary>
    /// Matches the format name case-insensitively. The sign is removed before splitting and shown
    /// again as N/S, +/-, or a leading minus for TDM and TDMS. Example: -33.5 in DMS gives degrees
    /// 33, minutes 30 and seconds 0, printed as 33°30'00"S.
    /// </summary>
    internal static string FormatLatitude(double latitude, string format)
    {
        // Null or empty falls back to DMS here, whereas FormatGeo falls back to D.
        if (format.IsNullOrEmpty()) format = "DMS";
        var info = System.Globalization.NumberFormatInfo.InvariantInfo;

        // Working on the magnitude keeps Degrees, Minutes and Seconds away from negative input;
        // the original sign only picks the hemisphere.
        var lat = Math.Abs(latitude);
        switch (format.ToUpper())
        {
            case "DMS":
                // Minutes are truncated because their remainder is shown as seconds. Example:
                // 12.3456 has minutes 20.736, truncated to 20, and seconds of about 44.16, printed
                // as 12°20'44.2"N.
                return string.Format(info, "{0:00}°{1:00}'{2:00.#}\"{3}", Degrees(lat), Math.Truncate(Minutes(lat)), Seconds(lat), latitude >= 0 ? "N" : "S");

            case "":
            case "D":
                // Four decimal places of degrees; the test is > 0, so exactly zero prints S here,
                // while the other cases print N.
                return string.Format(info, "{0:00.0000}°{1}", lat, latitude > 0 ? "N" : "S");

            case "DM":
                // Minutes keep their fraction, up to three places, because no seconds follow.
                return string.Format(info, "{0:0#}°{1:00.###}'{2}", Degrees(lat), Minutes(lat), latitude >= 0 ? "N" : "S");

            case "ISO":
                {
                    // Sign, degrees, minutes and seconds with no separators; 12.3456 gives
                    // +122044.2.
                    return string.Format(info, "{0}{1:00}{2:00}{3:00.#}", latitude >= 0 ? "+" : "-", Degrees(lat), Math.Truncate(Minutes(lat)), Seconds(lat));
                }
            case "TDM":
                // Colon-separated form with no hemisphere letter; only negative values get a
                // minus.
                return string.Format(info, "{0}{1:00}:{2:00.0#}", latitude >= 0 ? "" : "-", Degrees(lat), Minutes(lat));

            case "TDMS":
                return string.Format(info, "{0}{1:00}:{2:00}:{3:00.#}", latitude >= 0 ? "" : "-", Degrees(lat), Math.Truncate(Minutes(lat)), Seconds(lat));

            default:
                throw new ArgumentException("Coordinate.ToString(): Invalid formatting string.");

        }
    }

    /// <summary>
    /// Same scheme as FormatLatitude but with E/W; in D, DM and ISO degrees get three digits
    /// because longitude reaches 180.
    /// </summary>
    internal static string FormatLongitude(double longitude, string format)
    {
        if (format.IsNullOrEmpty()) format = "DMS";
        var info = System.Globalization.NumberFormatInfo.InvariantInfo;

        var lon = Math.Abs(longitude);
        switch (format.ToUpper())
        {
            case "DMS":
                return string.Format(info, "{0:00}°{1:00}'{2:00.#}\"{3}", Degrees(lon), Math.Truncate(Minutes(lon)), Seconds(lon), longitude >= 0 ? "E" : "W");

            case "":
            case "D":
                return string.Format(info, "{0:000.0000}°{1}", lon, longitude > 0 ? "E" : "W");

            case "DM":
                return string.Format(info, "{0:000}°{1:00.###}'{2}", Degrees(lon), Minutes(lon), longitude >= 0 ? "E" : "W");

            case "ISO":
                {
                    return string.Format(info, "{0}{1:000}{2:00}{3:00.#}", longitude >= 0 ? "+" : "-", Degrees(lon), Math.Truncate(Minutes(lon)), Seconds(lon));
                }
            case "TDM":
                return string.Format(info, "{0}{1:0#}:{2:00.0#}", longitude >= 0 ? "" : "-", Degrees(lon), Minutes(lon));

            case "TDMS":
                return string.Format(info, "{0}{1:00}:{2:00}:{3:00.#}", longitude >= 0 ? "" : "-", Degrees(lon), Math.Truncate(Minutes(lon)), Seconds(lon));

            default:
                throw new ArgumentException("Coordinate.ToString(): Invalid formatting string.");
        }
    }
    internal static string Format(Coordinate coordinate, string format)
    {
        // A plain Coordinate is converted to a GeographicCoordinate and then formatted by
        // FormatGeo.
        return FormatGeo(new GeographicCoordinate(coordinate), format);
    }
    /// <summary>
    /// Unlike the component methods, this switch is case-sensitive, so a name such as dms is not
    /// treated as a named format and goes to ExpandCustomFormat.
    /// </summary>
    internal static string FormatGeo(GeographicCoordinate coordinate, string format)
    {
        var sb = new System.Text.StringBuilder();
        if (format.IsNullOrEmpty()) format = "D";
        var numberInfo = System.Globalization.NumberFormatInfo.InvariantInfo;

        switch (format)
        {
            case CoordinateFormats.ISO:
                // Latitude and longitude are cast to float first; the ISO string ends with the
                // altitude and a slash.
                sb.AppendFormat(numberInfo, "{0}{1}{2}/", FormatLatitude((float)coordinate.Latitude, format), FormatLongitude((float)coordinate.Longitude, format), coordinate.Altitude);
                break;

            case "D":
            case "DM":
            case "DMS":
            case "":
            case "TDM":
            case "TDMS":
                // The format name is passed on unchanged, and each component method upper-cases it
                // again.
                sb.AppendFormat("{0} {1}", FormatLatitude((float)coordinate.Latitude, format), FormatLongitude((float)coordinate.Longitude, format));
                break;
            case "WKT":
                // WKT writes x before y, so the arguments are swapped to put longitude first.
                sb.AppendFormat(numberInfo, "POINT ({1} {0})", coordinate.Latitude, coordinate.Longitude);
                break;

            case "UTM":
                // Converts on the WGS84 datum, then prints zone, easting and northing.
                sb.AppendFormat("{0}", Format(Convert.ToUTM(coordinate, DatumType.WGS84)));
                break;

            default:
                sb.Append(ExpandCustomFormat(coordinate, format));
                break;
        }

        return sb.ToString();
    }

    internal static string Format(UTMCoordinate uTMCoordinate)
    {
        // The 0 format rounds easting and northing to whole numbers; no invariant culture is
        // passed here.
        return string.Format("{0} {1:0} {2:0}", uTMCoordinate.Zone, uTMCoordinate.Easting, uTMCoordinate.Northing);
    }

    /// <summary>
    /// Records which component the custom pattern is currently reading.
    /// </summary>
    enum FormatState
    {
        lat,
        lon
    }

    /// <summary>
    /// Uppercase L followed by A or O selects latitude or longitude. Runs of d, m or s print that
    /// unit, and a dot in the run asks for the decimal value. H or h prints the hemisphere letter
    /// in the same case, o prints a degree sign, and any other character is copied. Example:
    /// LAddomm.mmH is read as LA, dd, o, mm.mm, H.
    /// </summary>
    private static string ExpandCustomFormat(GeographicCoordinate coordinate, string format)
    {
        var sb = new System.Text.StringBuilder();

        var state = FormatState.lat;
        // If H appears anywhere, in either case, every number is printed unsigned, because the
        // letter carries the sign.
        var wantUseHemishpereLetters = format.ToUpper().Contains("H");
        int increment;  // amount to increment the counter

        for (int pos = 0; pos < format.Length; pos += increment)
        {
            char c = format[pos];
            // Each character counts as one step unless its case sets a longer one.
            increment = 1;
            switch (c)
            {
                case 'L':
                    // Throws FormatException when L is not followed by A or O.
                    if (char.ToUpper(format[pos + 1]) == 'A')
                    {
                        state = FormatState.lat;
                        increment = 2;
                    }
                    else if (char.ToUpper(format[pos + 1]) == 'O')
                    {
                        state = FormatState.lon;
                        increment = 2;
                    }
                    else throw new FormatException("Error in format string");
                    break;
                case 'd':
                case 'm':
                case 's':
                    // The whole run of this letter and its dots is consumed in one step.
                    increment = ParseRepeatPattern(format, pos, c);
                    string formatString = GetFormatString(format, pos, increment, c);
                    float val = GetValue(coordinate, state, formatString.Contains(".") /*fractional*/, c);
                    // No culture is passed here, so the decimal separator follows the current
                    // culture.
                    sb.AppendFormat(formatString,
                        wantUseHemishpereLetters ? Math.Abs(val) : val);
                    break;
                case 'H':
                case 'h':
                    // The tests are strictly greater than zero, so a zero value gives S or W.
                    char h = state == FormatState.lat ? (coordinate.Latitude > 0 ? 'N' : 'S') : (coordinate.Longitude > 0 ? 'E' : 'W');
                    sb.Append(char.IsUpper(c) ? char.ToUpper(h) : char.ToLower(h));
                    break;
                case 'o':
                    sb.Append('°');
                    break;
                default:
                    sb.Append(c);
                    break;
            }
        }
        return sb.ToString();
    }

    /// <summary>
    /// Replaces the pattern letter with X to find the shape. For example, mm.mm becomes XX.XX,
    /// which maps to {0:00.0#}: two integer digits and one or two decimals. Any shape not listed
    /// prints the value unformatted.
    /// </summary>
    private static string GetFormatString(string format, int i, int increment, char patternChar)
    {
        string token = format.Substring(i, increment);
        token = token.Replace(patternChar, 'X');

        switch (token)
        {
            case "X":
                return "{0}";
            case "XX":
                return "{0:0#}";
            case "XX.X":
                return "{0:00.#}";
            case "XX.XX":
                return "{0:00.0#}";
            case "XX.XXX":
                return "{0:00.00#}";
            case "XXX":
                return "{0:00#}";
            case "XXX.X":
                return "{0:000.#}";
            case "XXX.XX":
                return "{0:000.0#}";
            case "XXX.XXX":
                return "{0:000.00#}";
            default:
                return "{0}";
        }
    }

    /// <summary>
    /// Reads the property for the current component and unit; the result stays 0 for any character
    /// other than d, m or s.
    /// </summary>
    private static float GetValue(GeographicCoordinate coordinate, FormatState state, bool fractional, char formatChar)
    {
        float val = 0;
        switch (formatChar)
        {
            case 'd':
                if (state == FormatState.lat)
                    val = fractional ? coordinate.LatDecimalDegrees : coordinate.LatDegrees;
                else if (state == FormatState.lon)
                    val = fractional ? coordinate.LonDecimalDegrees : coordinate.LonDegrees;
                break;
            case 'm':
                if (state == FormatState.lat)
                    val = fractional ? coordinate.LatDecimalMinutes : coordinate.LatMinutes;
                else if (state == FormatState.lon)
                    val = fractional ? coordinate.LonDecimalMinutes : coordinate.LonMinutes;
                break;
            case 's':
                if (state == FormatState.lat)
                    val = fractional ? coordinate.LatDecimalSeconds : coordinate.LatSeconds;
                else if (state == FormatState.lon)
                    val = fractional ? coordinate.LonDecimalSeconds : coordinate.LonSeconds;
                break;
        }
        return val;
    }

    /// <summary>
    /// Counts the run from pos: the letter plus any following copies of it or dots, up to the first
    /// other character or the end of the string. Example: ss.s at pos 0 returns 4.
    /// </summary>
    private static int ParseRepeatPattern(string format, int pos, char patternChar)
    {
        int start = pos;
        int increment;
        int len = format.Length;

        for (increment = start + 1; increment < len; increment++)
        {
            if (format[increment] != patternChar && format[increment] != '.')
            {
                break;
            }
        }
        return increment - pos;
    }
    /// <summary>
    /// Whole degrees by flooring; callers pass absolute values, where flooring equals truncation.
    /// </summary>
    public static float Degrees(double x)
    {
        return (int)Math.Floor(x);
    }

    /// <summary>
    /// The fractional degrees times 60, keeping its own fraction; 12.3456 gives 20.736.
    /// </summary>
    public static float Minutes(double x)
    {
        double fraction = x - Math.Truncate(x);
        return (float)(fraction * 60.0);
    }

    /// <summary>
    /// Subtracts whole minutes over 60 from the degree fraction and scales the rest by 3600. For
    /// 12.3456, 0.3456 minus 20/60 leaves about 0.012267, which is about 44.16 seconds. Because of
    /// the absolute values, negative input still gives a non-negative result.
    /// </summary>
    public static float Seconds(double x)
    {
        double fraction = x - Math.Truncate(x);
        double truncFraction = Math.Truncate(fraction * 60.0);
        fraction = Math.Abs(fraction) - Math.Abs(truncFraction) / 60.0;

        return (float)(fraction * 3600.0);
    }
}

/// <summary>
/// Holds the format names; DEFAULT and D are the same string. FormatList has the six degree-based
/// names and leaves out NONE, WKT and UTM.
/// </summary>
public static class CoordinateFormats
{
    public const string NONE = "";
    public const string DEFAULT = "D";
    public const string DMS = "DMS";
    public const string DM = "DM";
    public const string D = "D";
    public const string TDM = "TDM";
    public const string TDMS = "TDMS";
    public const string ISO = "ISO";
    public const string WKT = "WKT";
    public const string UTM = "UTM";

    public static string[] FormatList = new string[] { CoordinateFormats.DMS, CoordinateFormats.DM, CoordinateFormats.D, CoordinateFormats.TDM, CoordinateFormats.TDMS, CoordinateFormats.ISO };
}
