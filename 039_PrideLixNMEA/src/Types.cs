using System;

namespace PrideLix.NMEA
{
    /// <summary>
    /// A geographic position in decimal degrees (WGS 84).
    /// </summary>
    public struct Position
    {
        public double lat;
        public double lon;

        public Position(double lat, double lon)
        {
            this.lat = lat;
            this.lon = lon;
        }

        public double Lat { get => lat; set => lat = value; }
        public double Lon { get => lon; set => lon = value; }

        public bool IsZero() => lat == 0d && lon == 0d;

        public bool IsValid() => lat >= -90d && lat <= 90d && lon >= -180d && lon <= 180d;

        public override string ToString() => $"{lat:0.000000}, {lon:0.000000}";
    }

    /// <summary>
    /// The fix quality reported by a GGA sentence.
    /// </summary>
    public enum LinkQuality
    {
        Invalid = 0,
        GPS = 1,
        DGPS = 2,
        PPS = 3,
        RTK = 4,
        FloatRTK = 5,
        Estimated = 6,
        Manual = 7,
        Simulation = 8
    }

    /// <summary>
    /// The state of the receiver gathered from the sentences read so far.
    /// </summary>
    public class PositionItem
    {
        public Position? Position { get; set; }
        /// <summary>Metres above mean sea level.</summary>
        public float? Altitude { get; set; }
        /// <summary>Estimated horizontal error in metres (PGRME).</summary>
        public float? HError { get; set; }
        /// <summary>Estimated vertical error in metres (PGRME).</summary>
        public float? VError { get; set; }
        /// <summary>Course over ground in degrees true.</summary>
        public float? Bearing { get; set; }
        /// <summary>Speed over ground in metres per second.</summary>
        public float? Speed { get; set; }
        /// <summary>UTC time of the fix.</summary>
        public DateTime? DateTime { get; set; }
        /// <summary>FIX_OBTAINED, FIX_LOST, or -1 before any fix sentence.</summary>
        public int Fix { get; set; } = -1;
        public int? NumSatellites { get; set; }

        public const int FIX_LOST = 0;
        public const int FIX_OBTAINED = 1;

        public PositionItem Clone() => (PositionItem)MemberwiseClone();
    }

    /// <summary>
    /// One satellite in view (GSV).
    /// </summary>
    public class Satellite
    {
        public int PRN { get; set; }
        public int? Elevation { get; set; }
        public int? Azimuth { get; set; }
        public int? SNR { get; set; }

        public override string ToString() => $"{PRN}: {SNR}";
    }

    /// <summary>
    /// A port that speaks NMEA, with its speed.
    /// </summary>
    public class PortType
    {
        public PortType()
        {
        }

        public PortType(string name, uint baud)
        {
            Name = name;
            Baud = baud;
        }

        /// <summary>Port name, or "host:port" for a TCP source.</summary>
        public string Name { get; set; }
        public uint Baud { get; set; } = 4800;

        public override string ToString() => $"{Name} ({Baud})";
    }
}
