namespace TalsaTor.Geographic.Projections
{
    using System;
    using Interfaces;

    /// <summary>
    /// Create returns this same instance for every parameter.
    /// </summary>
    internal class TransverseMercatorProjection : ProjectionBase, IProjection, IProjectionFactory
    {
        public TransverseMercatorProjection()
        {
            Name = "TransverseMercator";
            Datum = "WGS84";
            // SRS is never set here, so the Project extension compares extents against a null SRS.
            IsProjected = false;
            IsGeographic = true;
        }

        public override IPointD Project(double lon, double lat, double alt = 0)
        {
            // Spherical transverse Mercator on the unit sphere, central meridian 180; the angles
            // are taken in radians.
            double phi = lat * Constants.DEG_TO_RAD;
            double lambda = (lon - 180) * Constants.DEG_TO_RAD;
            double number1 = Math.Cos(phi) * Math.Sin(lambda);
            double latitude = 0.5 * Math.Log((1 + number1) / (1 - number1));

            // Atan2 keeps the quadrant where the longitude is more than 90 degrees from the
            // central meridian.
            double number3 = Math.Atan2(Math.Tan(phi), Math.Cos(lambda));

            // Result order is (log term, angle term, alt).
            return new Coordinate(latitude, number3, alt, SRS);
        }

        // X and Y to LATITUDE and LONGITUDE
        public override IPointD Unproject(double x, double y, double z = 0)
        {
            double latitude = Math.Asin(Math.Sin(y) / Math.Cosh(x)) * Constants.RAD_TO_DEG;
            double longitude = 180 + Math.Atan2(Math.Sinh(x), Math.Cos(y)) * Constants.RAD_TO_DEG;

            // GeographicCoordinate takes (latitude, longitude, z).
            return new GeographicCoordinate(latitude, longitude > 180 ? longitude - 360 : longitude, z);
        }

        // http://en.wikipedia.org/wiki/Transverse_Mercator_projection

        public IProjection Create(string parameter) => this;
    }
}
