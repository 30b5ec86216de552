namespace TalsaTor.Geographic.Projections
{
    using System;
    using Interfaces;

    /// <summary>
    /// Mercator on the WGS84 ellipsoid. Create always returns this instance.
    /// </summary>
    internal class WebMercatorProjection : ProjectionBase, IProjectionFactory
    {
        /// <summary>
        /// Semi-major and semi-minor axes, in metres.
        /// </summary>
        private static readonly double R_MAJOR = 6378137.0;
        private static readonly double R_MINOR = 6356752.3142;
        private static readonly double RATIO = R_MINOR / R_MAJOR;
        /// <summary>
        /// Eccentricity of about 0.0818, from RATIO of about 0.99665. COM is half of it, about
        /// 0.0409.
        /// </summary>
        private static readonly double ECCENT = Math.Sqrt(1.0 - RATIO * RATIO);
        private static readonly double COM = 0.5 * ECCENT;

        public WebMercatorProjection()
        {
            Name = "Web Mercator";
            SRS = "3857";
            IsGeographic = true;
            IsProjected = false;
        }

        public override IPointD Project(double lon, double lat, double z = 0)
        {
            // Example: lon 180 gives 6378137 * π, about 20037508.34 m.
            var x = R_MAJOR * (Math.PI / 180.0) * lon;
            var latR = (Math.PI / 180.0) * lat;
            var sinLat = Math.Sin((Math.PI / 180.0) * lat);
            var e = ECCENT * sinLat;
            // Ellipsoid correction; it equals 1 at the equator, where sinLat is 0.
            e = Math.Pow((1.0 - e) / (1.0 + e), COM);
            var tan = Math.Tan(0.5 * (Constants.PI_2 - latR)) / e;
            var y = 0.0 - R_MAJOR * Math.Log(tan);
            return new Coordinate(x, y, z, SRS);
        }

        // X and Y to LATITUDE and LONGITUDE
        public override IPointD Unproject(double x, double y, double z = 0)
        {
            // https://stackoverflow.com/questions/14329691/convert-latitude-longitude-point-to-a-pixels-x-y-on-mercator-projection
            // http://wiki.openstreetmap.org/wiki/Mercator#Java_-_Convert_Degree_to_Mercator_meter

            double longitude = 57.29577951308232 * x / R_MAJOR;
            // The starting guess is the spherical latitude; the loop below corrects it for the
            // ellipsoid.
            double num = Math.Exp(-y / R_MAJOR);
            var latRad = Constants.PI_2 - 2 * Math.Atan(num);

            // This loop converges on the correct latitude
            double d1 = 1.0;
            int i = 0;

            // Stops when the step is below 1e-9 radians or after 15 iterations. The last estimate
            // is used either way, with no error.
            while ((Math.Abs(d1) > 1.0E-9) && (i < 15))
            {
                double sin = ECCENT * Math.Sin(latRad);
                d1 = Constants.PI_2 - 2 * Math.Atan(num * Math.Pow((1.0 - sin) / (1.0 + sin), COM)) -
                        latRad;
                latRad += d1;
                i++;
            }
            // 57.29577951308232 is 180 / π.
            double latitude = 57.29577951308232 * latRad;

            // GeographicCoordinate takes latitude first, the reverse of Project's (lon, lat) input order.
            return new GeographicCoordinate(latitude, longitude, z);
        }

        public IProjection Create(string parameter)
        {
            return this;
        }
    }
}
