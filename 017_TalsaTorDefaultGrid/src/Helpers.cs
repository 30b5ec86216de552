using System;
using TalsaTor.Core;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;

namespace TalsaTor.DefaultGrid
{
    /// <summary>
    /// Grid north, magnetic declination and map scale at a place, for the overlays.
    /// </summary>
    internal static class Helpers
    {
        /// <summary>
        /// The angle in degrees from true north to UTM grid north (the meridian convergence).
        /// </summary>
        public static Angle GridNorth(double longitude, double latitude)
        {
            double centralMeridian = Math.Floor((longitude + 180) / 6) * 6 - 177;
            double rad = Math.PI / 180;
            return Math.Atan(Math.Tan((longitude - centralMeridian) * rad) * Math.Sin(latitude * rad)) / rad;
        }

        /// <summary>
        /// The magnetic declination in degrees (east positive).
        /// </summary>
        public static double Declination(double longitude, double latitude) => MagneticVariation.GetDeclination(latitude, longitude);

        /// <summary>
        /// Screen pixels per kilometre on the context's viewport.
        /// </summary>
        public static double GetPixelsPerKilometer(this IRenderContext context) => context.Viewport.GetPixelsPerKilometer(context.Projection);
    }
}
