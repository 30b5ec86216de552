namespace TalsaTor.Geographic
{
    /// <summary>
    /// A United States National Grid reference: UTM zone, band letter, the two letters of the
    /// 100 km square and the easting and northing within it.
    /// </summary>
    public class USNGCoordinate
    {
        /// <summary>
        /// Column letters of the 100 km squares for zones 1 and 4, 2 and 5, 3 and 6 (mod 6).
        /// </summary>
        public static readonly string EWLetters14 = "ABCDEFGH";
        public static readonly string EWLetters25 = "JKLMNPQR";
        public static readonly string EWLetters36 = "STUVWXYZ";

        /// <summary>
        /// Row letters of the 100 km squares for odd and even zones.
        /// </summary>
        public static readonly string NSLetters135 = "ABCDEFGHJKLMNPQRSTUV";
        public static readonly string NSLetters246 = "FGHJKLMNPQRSTUVABCDE";

        public USNGCoordinate(int zone, char gridZone, string letters, int easting, int northing)
        {
            Zone = zone;
            GridZone = gridZone;
            Letters = letters;
            Easting = easting;
            Northing = northing;
        }

        public int Zone { get; }
        public char GridZone { get; }
        public string Letters { get; }
        public int Easting { get; }
        public int Northing { get; }

        public override string ToString() => $"{Zone}{GridZone} {Letters} {Easting:00000} {Northing:00000}";
    }
}
