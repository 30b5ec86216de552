namespace TalsaTor.Geographic.Projections
{
    using System;
    using Interfaces;

    /// <summary>
    /// Web Mercator (EPSG:3857): Mercator on a sphere of the WGS84 semi-major axis. Create always returns
    /// this instance.
    /// </summary>
    internal class WebMercatorProjection : ProjectionBase, IProjectionFactory
    {
        /// <summary>
        /// Radius of the sphere, in metres.
        /// </summary>
        private static readonly double R_MAJOR = 6378137.0;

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
            var tan = Math.Tan(0.5 * (Constants.PI_2 - latR));
            var y = 0.0 - R_MAJOR * Math.Log(tan);
            return new Coordinate(x, y, z, SRS);
        }

        // X and Y to LATITUDE and LONGITUDE
        public override IPointD Unproject(double x, double y, double z = 0)
        {
            // https://stackoverflow.com/questions/14329691/convert-latitude-longitude-point-to-a-pixels-x-y-on-mercator-projection
            // http://wiki.openstreetmap.org/wiki/Mercator#Java_-_Convert_Degree_to_Mercator_meter

            double longitude = 57.29577951308232 * x / R_MAJOR;
            double num = Math.Exp(-y / R_MAJOR);
            var latRad = Constants.PI_2 - 2 * Math.Atan(num);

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
