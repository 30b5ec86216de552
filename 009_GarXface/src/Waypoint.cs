/*
 * Plain data holders for what Gps sends: waypoints, routes as ordered waypoint lists, and track
 * logs as trackpoint lists. Latitude and Longitude come from WGS84.degreesToSemicircles, so 90
 * degrees north is stored as 1073741824.
 */
using System.Collections.Generic;

namespace GarXface
{
    /// <summary>
    /// A waypoint; positions in semicircles (see Math.WGS84).
    /// </summary>
    public class Waypoint
    {
        /// <summary>
        /// Waypoint symbols by their Garmin code.
        /// </summary>
        public enum Symbols : short
        {
            Anchor = 0,
            Bell = 1,
            Diamond_Green = 2,
            Diamond_Red = 3,
            DiverDownFlag1 = 4,
            DiverDownFlag2 = 5,
            Bank = 6,
            FishingArea = 7,
            GasStation = 8,
            Horn = 9,
            Residence = 10,
            Restaurant = 11,
            Light = 12,
            Bar = 13,
            SkullandCrossbones = 14,
            Square_Green = 15,
            Square_Red = 16,
            Buoy_White = 17,
            Waypoint = 18,
            Shipwreck = 19,
        }

        public int Latitude { get; set; }
        public int Longitude { get; set; }
        public float Altitude { get; set; }
        public string Identifier { get; set; }
        public string Comment { get; set; }
        /// <summary>
        /// Symbol holds the raw short rather than the enum, so codes outside Symbols can still be
        /// kept; a new waypoint starts with the Waypoint symbol, code 18.
        /// </summary>
        public short Symbol { get; set; } = (short)Symbols.Waypoint;
        public short Color { get; set; }

        /// <summary>
        /// Garmin time; 0 or less when unset.
        /// </summary>
        public int Time { get; set; }
    }

    public class Route
    {
        public string Comment { get; set; }
        /// <summary>
        /// The list is created with the route and has no setter, so it is never null and callers
        /// fill it rather than replace it.
        /// </summary>
        public List<Waypoint> Waypoints { get; } = new List<Waypoint>();
    }

    public class TrackLog
    {
        public string Identifier { get; set; }
        public bool DisplayOnMap { get; set; }
        public int Color { get; set; }
        /// <summary>
        /// Like Route.Waypoints, this list exists from construction and is filled in place.
        /// </summary>
        public List<Trackpoint> Trackpoints { get; } = new List<Trackpoint>();
    }

    public class Trackpoint
    {
        public int Latitude { get; set; }
        public int Longitude { get; set; }
        public float Altitude { get; set; }

        /// <summary>
        /// Garmin time; 0 when unset.
        /// </summary>
        public uint DateTime { get; set; }
    }
}
