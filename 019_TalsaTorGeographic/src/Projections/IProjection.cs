namespace TalsaTor.Geographic.Projections
{
    using System;
    using Interfaces;

    /// <summary>
    /// Converts geographic coordinates (x = longitude, y = latitude, in degrees) to a projected
    /// coordinate system and back. Project gives a <see cref="Coordinate"/> in the projection's
    /// SRS, and Unproject a <see cref="GeographicCoordinate"/>.
    /// </summary>
    public interface IProjection : IDisposable
    {
        string Name { get; }
        string Datum { get; }
        string SRS { get; }
        bool IsProjected { get; }
        bool IsGeographic { get; }
        bool IsLocal { get; }
        IPointD Project(double x, double y, double z = 0);
        IPointD Unproject(double x, double y, double z = 0);
        IPointD Project(IPointD coordinate);
        IPointD[] Project(IPointD[] points);
        IPointD Unproject(IPointD coordinate);
        IPointD[] Unproject(IPointD[] points);
    }

    /// <summary>
    /// Creates projections for <see cref="ProjectionFactory"/>, which keeps factories by name.
    /// </summary>
    public interface IProjectionFactory
    {
        string Name { get; }

        /// <summary>
        /// Creates the projection for the parameter, an SRS code (without "EPSG:") or a WKT.
        /// </summary>
        IProjection Create(string parameter);
    }
}
