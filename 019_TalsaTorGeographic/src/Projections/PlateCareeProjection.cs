/*
 * Equirectangular projection: longitude and latitude in degrees become metres along the WGS84
 * semi-major radius, X from longitude and Y from latitude, and Unproject divides back to degrees.
 * Create returns this shared instance whatever the parameter, so every factory cache key for this
 * name maps to it.
 */
namespace TalsaTor.Geographic.Projections
{
    using Interfaces;
    using System;

    internal class PlateCareeProjection : ProjectionBase, IProjectionFactory
    {
        private const double WGS84SEMIMAJOR = 6378137.0;
        /// <summary>
        /// Unproject multiplies by this precomputed reciprocal instead of dividing by the radius.
        /// </summary>
        private const double ONEOVERWGS84SEMIMAJOR = 1.567855942887398e-7;//1.0/WGS84SEMIMAJOR;
        public PlateCareeProjection()
        {
            Name ="PlateCaree";
            SRS = "32662";
            IsGeographic = true;
            IsProjected = false;
        }

        //https://en.wikipedia.org/wiki/Plate_carr%C3%A9e_projection
        //x = 𝜆*cos(𝜙0)
        //y = 𝜙
        //where 𝜙0 is the standard parallel.
        public override IPointD Project(double x, double y, double z = 0)
        {
            // Cos(0.0) is 1, so the standard parallel is the equator and X scales exactly like Y;
            // e.g. longitude 90 gives (π/2) × 6378137 ≈ 10018754 m.
            var ret = new Coordinate
            {
                SRS = SRS,
                X = ((x * (Math.PI / 180)) * Math.Cos(0.0)) * WGS84SEMIMAJOR,
                Y = ((y * (Math.PI / 180))) * WGS84SEMIMAJOR,
                Z = z
            };

            return ret;
        }

        //============================
        //= http://en.wikipedia.org/wiki/Geographic_coordinate_system#Latitude_and_Longitude
        //= This is for WGS84

        public override IPointD Unproject(double x, double y, double z = 0)
        {
            // Exact inverse of Project, with (lon, lat) in X and Y.
            var ret = new GeographicCoordinate
            {
                X = ((x * ONEOVERWGS84SEMIMAJOR) / Math.Cos(0.0)) * (180.0 / Math.PI),
                Y = ((y * ONEOVERWGS84SEMIMAJOR)) * (180.0 / Math.PI),
                Z = z
            };

            return ret;
        }

        // https://gis.stackexchange.com/questions/228450/converting-plate-caree-coordinates-to-latitude-and-longitude-aka-unprojecting/228622#228622

        public IProjection Create(string parameter) => this;
    }
}
