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
            double number1 = Math.Cos(lat) * Math.Sin(lon-180);
            double latitude = 0.5f * Math.Log((1 + number1) / (1 - number1));

            double number2 = Math.Tan(lat) / Math.Cos(lon-180);
            double number3 = Math.Atan(number2) - 180;

            // Result order is (log term, angle term, alt).
            return new PointDType(latitude, number3, alt);
        }

        // X and Y to LATITUDE and LONGITUDE
        public override IPointD Unproject(double x, double y, double z = 0)
        {
            double Radius = y + 180;

            double latitude = Math.Asin(Math.Sin(Radius) / Math.Cosh(x));
            double longitude = 180 + Math.Atan(Math.Sinh(x) / Math.Cos(Radius));

            // Result order is (latitude, longitude, z).
            return new PointDType(latitude, longitude, z);
        }

        // http://en.wikipedia.org/wiki/Transverse_Mercator_projection

        public IProjection Create(string parameter) => this;
    }
}
