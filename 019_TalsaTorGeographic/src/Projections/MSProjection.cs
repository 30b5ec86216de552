/*
 * Converts WGS84 longitude and latitude to normalized spherical Mercator coordinates and back,
 * with x running from 0 at -180 to 1 at +180 and y equal to 0.5 on the equator; results carry an
 * empty SRS.
 */
namespace TalsaTor.Geographic.Projections
{
    using Interfaces;
    using System;

    internal class MSProjection : ProjectionBase, IProjection, IProjectionFactory
    {
        public MSProjection()
        {
            Name = "MS";
            Datum = "WGS84";
            SRS = string.Empty;
            IsGeographic = true;
            IsProjected = false;
            IsLocal = false;
        }

        public override IPointD Project(double longitude, double latitude, double z = 0)
        {
            double x = (longitude + 180.0) / (180.0 * 2.0);

            var s = Math.Sin(latitude * (Math.PI / 180.0));
            var a = 1.0 + s;
            var b = 1.0 - s;

            // At latitude 0, s = 0, so a/b = 1, the log is 0 and y = 0.5; northern latitudes give
            // a/b > 1 and so a smaller y.
            double y = 0.5f - Math.Log(a / b) / (Constants.FOUR_PI);
            return new Coordinate(x, y, z, SRS);
        }

        public override IPointD Unproject(double x, double y, double z = 0)
        {
            double longitude = x * 360.0 - 180.0;

            var latitude = Math.Atan(Math.Sinh(Math.PI * (1.0 - 2.0 * y))) * (180.0 / Math.PI);

            // GeographicCoordinate takes latitude first, longitude second.
            return new GeographicCoordinate(latitude, longitude, z);
        }

        public IProjection Create(string parameter) => this;
    }
}
