// Stand-in for System.Device.Location (the Windows location sensor API in System.Device.dll, which
// Mono lacks). This machine has no location sensor: the watcher starts, reports no position and
// never raises PositionChanged. Only the members the program calls are here.
using System;

namespace System.Device.Location
{
    public enum GeoPositionAccuracy
    {
        Default,
        High
    }

    public enum GeoPositionPermission
    {
        Unknown,
        Granted,
        Denied
    }

    /// <summary>
    /// A latitude/longitude; NaN fields mean unknown.
    /// </summary>
    public class GeoCoordinate
    {
        public static readonly GeoCoordinate Unknown = new GeoCoordinate();

        public double Latitude { get; set; } = double.NaN;
        public double Longitude { get; set; } = double.NaN;
        public double Altitude { get; set; } = double.NaN;
        public double HorizontalAccuracy { get; set; } = double.NaN;
        public double VerticalAccuracy { get; set; } = double.NaN;
        public double Course { get; set; } = double.NaN;
        public double Speed { get; set; } = double.NaN;
        public bool IsUnknown => double.IsNaN(Latitude) || double.IsNaN(Longitude);
    }

    public class GeoPosition<T>
    {
        public GeoPosition(DateTimeOffset timestamp, T location)
        {
            Timestamp = timestamp;
            Location = location;
        }

        public DateTimeOffset Timestamp { get; }
        public T Location { get; }
    }

    public class GeoPositionChangedEventArgs<T> : EventArgs
    {
        public GeoPositionChangedEventArgs(GeoPosition<T> position) => Position = position;

        public GeoPosition<T> Position { get; }
    }

    /// <summary>
    /// A watcher with no sensor behind it.
    /// </summary>
    public class GeoCoordinateWatcher : IDisposable
    {
        public GeoCoordinateWatcher(GeoPositionAccuracy accuracy)
        {
        }

        public event EventHandler<GeoPositionChangedEventArgs<GeoCoordinate>> PositionChanged;

        public double MovementThreshold { get; set; }

        public GeoPositionPermission Permission => GeoPositionPermission.Granted;

        public GeoPosition<GeoCoordinate> Position { get; } = new GeoPosition<GeoCoordinate>(DateTimeOffset.MinValue, GeoCoordinate.Unknown);

        public void Start()
        {
        }

        /// <summary>
        /// Returns false: no position can be had.
        /// </summary>
        public bool TryStart(bool suppressPermissionPrompt, TimeSpan timeout) => false;

        public void Stop()
        {
        }

        public void Dispose() => PositionChanged = null;
    }
}
