/*
 * Translates between System.Drawing colours and the numeric colour codes used by Garmin routes and
 * waypoints, and turns Garmin timestamps into DateTime values. The feature extension methods take
 * the colour from a LineStyle and fall back to black. They pass it through one of two private
 * lookups that hold the same colour table and differ only in returning int or short.
 * GarminColorToColor runs the same table backwards, so a listed colour survives a round trip: Red
 * becomes 9 and 9 becomes Red.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using PrideLix.NMEA;
using GarXface;
using GarXface.Math;
using TalsaTor.Common;
using TalsaTor.Data;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Data.StyleModel;
using TalsaTor.Geographic;
using Waypoint = GarXface.Waypoint;

namespace TalsaTor.GPS
{
    static class GarminHelpers
    {
        /// <summary>
        /// Any style that is not a LineStyle, null included, is treated as black and yields code 0;
        /// a LineStyle whose colour converts to Color.Red yields 9.
        /// </summary>
        public static int GetGarminColour(this RouteFeature route)
        {
                return route.Style is LineStyle style ? ColorToGarminTrackColor(style.Colour.ToColor()) : ColorToGarminTrackColor(Color.Black);
        }

        /// <summary>
        /// Also reads the colour from a LineStyle, so a waypoint whose style is of another type
        /// gets code 0.
        /// </summary>
        public static short GetGarminColour(this WaypointFeature route)
        {
            return route.Style is LineStyle style ? ColorToGarminWaypointColor(style.Colour.ToColor()) : ColorToGarminWaypointColor(Color.Black);
        }

        /// <summary>
        /// Matching uses Color equality, which in System.Drawing also compares whether a colour is
        /// a named known colour, so only the named values below match; an ARGB-built red does not
        /// equal Color.Red and falls through to 0. Colours outside the table, null and black all
        /// give 0.
        /// </summary>
        private static short ColorToGarminWaypointColor(this Color? color)
        {
            if (color == null)
                return 0;

            if (color == Color.Black)
                return 0;

            if (color == Color.Blue)
                return 12;

            if (color == Color.Cyan)
                return 14;

            if (color == Color.DarkBlue)
                return 4;

            if (color == Color.DarkCyan)
                return 6;

            if (color == Color.DarkGray)
                return 8;

            if (color == Color.DarkGreen)
                return 2;

            if (color == Color.DarkMagenta)
                return 5;

            if (color == Color.DarkRed)
                return 1;

            if (color == Color.DarkOrange)
                return 3;

            // Gray is the one entry outside 0 to 15; GarminColorToColor maps 255 back to Gray.
            if (color == Color.Gray)
                return 255;

            if (color == Color.Green)
                return 10;

            if (color == Color.LightGray)
                return 7;

            if (color == Color.Magenta)
                return 13;

            if (color == Color.Red)
                return 9;

            if (color == Color.White)
                return 15;

            if (color == Color.Yellow)
                return 11;

            return 0;
        }

        /// <summary>
        /// Same table as the waypoint lookup, returned as int for route features.
        /// </summary>
        private static int ColorToGarminTrackColor(this Color? color)
        {
            if (color == null)
                return 0;

            if (color == Color.Black)
                return 0;

            if (color == Color.Blue)
                return 12;

            if (color == Color.Cyan)
                return 14;

            if (color == Color.DarkBlue)
                return 4;

            if (color == Color.DarkCyan)
                return 6;

            if (color == Color.DarkGray)
                return 8;

            if (color == Color.DarkGreen)
                return 2;

            if (color == Color.DarkMagenta)
                return 5;

            if (color == Color.DarkRed)
                return 1;

            if (color == Color.DarkOrange)
                return 3;

            if (color == Color.Gray)
                return 255;

            if (color == Color.Green)
                return 10;

            if (color == Color.LightGray)
                return 7;

            if (color == Color.Magenta)
                return 13;

            if (color == Color.Red)
                return 9;

            if (color == Color.White)
                return 15;

            if (color == Color.Yellow)
                return 11;

            return 0;
        }

        /// <summary>
        /// A positive Time is read as a Garmin timestamp. Otherwise the comment text is parsed with
        /// the current culture; if that fails, the result is default(DateTime) wrapped as a value,
        /// not null, so HasValue cannot tell a missing time from the minimum date.
        /// </summary>
        public static DateTime? GetDateTime(this Waypoint wpt)
        {
            if (wpt.Time > 0)
                return UTC.GarminTimeToDateTime((uint) wpt.Time);

            return DateTime.TryParse(wpt.Comment, out var dt) ? dt : default(DateTime);
        }

        /// <summary>
        /// Unlike the waypoint version there is no text fallback: a zero timestamp gives null.
        /// </summary>
        public static DateTime? GetDateTime(this Trackpoint trkPoint)
        {
            return trkPoint.DateTime > 0 ? UTC.GarminTimeToDateTime(trkPoint.DateTime) : new DateTime?();
        }

        /// <summary>
        /// Inverse of the colour lookups; codes not in the table return the conversion of
        /// ColourType.Default rather than black.
        /// </summary>
        internal static Color? GarminColorToColor(int intColor)
        {
            Trace.TraceVerbose("GarminImport.GPSUnitToName");
            switch (intColor)
            {
                case 0:
                    return Color.Black;
                case 12:
                    return Color.Blue;
                case 14:
                    return Color.Cyan;
                case 4:
                    return Color.DarkBlue;
                case 6:
                    return Color.DarkCyan;
                case 8:
                    return Color.DarkGray;
                case 2:
                    return Color.DarkGreen;
                case 5:
                    return Color.DarkMagenta;
                case 1:
                    return Color.DarkRed;
                case 3:
                    return Color.DarkOrange;
                case 255:
                    return Color.Gray;
                case 10:
                    return Color.Green;
                case 7:
                    return Color.LightGray;
                case 13:
                    return Color.Magenta;
                case 9:
                    return Color.Red;
                case 15:
                    return Color.White;
                case 11:
                    return Color.Yellow;
                default:
                    return (Color?)ColourType.Default;
            }
        }
    }
}
