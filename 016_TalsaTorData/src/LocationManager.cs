namespace TalsaTor.Data
{
    /// <summary>
    /// Holds the latest location reported by any source (GPS receiver, location sensor).
    /// </summary>
    public class LocationManager
    {
        public static LocationManager Instance { get; } = new LocationManager();

        /// <summary>
        /// The last location set, or null.
        /// </summary>
        public LocationType Current { get; private set; }

        public void Set(LocationType location) => Current = location;
    }
}
