// A small stand-in for the GeoMagSharp library: the options of a field calculation.
using System;

namespace GeoMagSharp
{
    /// <summary>
    /// Where and when the field is calculated: geodetic latitude and longitude in degrees, the
    /// date, and the height above the WGS84 ellipsoid.
    /// </summary>
    public class CalculationOptions
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public DateTime StartDate { get; set; }
        public double StepInterval { get; set; }

        /// <summary>
        /// Height in kilometres.
        /// </summary>
        public double HeightKm { get; private set; }

        public void SetElevation(double value, Distance.Unit unit, bool aboveSeaLevel)
        {
            HeightKm = unit == Distance.Unit.meter ? value / 1000.0 : value;
        }
    }

    /// <summary>
    /// Units of length.
    /// </summary>
    public static class Distance
    {
        public enum Unit
        {
            meter,
            kilometer
        }
    }
}
