/*
 * Finds the point reached by travelling a range along an initial bearing from a start coordinate
 * on a sphere, using the great-circle destination formula. Angles go from degrees to radians and
 * back, and the source altitude is kept.
 */
using System;

using TalsaTor.Geographic;

namespace TalsaTor.Geometry;

public static class DerivePosition
{
    public static GeographicCoordinate CalculateDerivedPosition(
        GeographicCoordinate source,
        double range,
        double bearing)
    {
        double phi1 = source.Latitude * (Math.PI / 180.0);
        double lam1 = source.Longitude * (Math.PI / 180.0);

        // Dividing by the sphere radius turns the range into an angular distance in radians, so
        // the range must use the same unit as that radius.
        double R = range / 6378137.0;

        double theta = bearing * (Math.PI / 180.0);

        double phi2 = Math.Asin(Math.Sin(phi1) * Math.Cos(R) + Math.Cos(phi1) * Math.Sin(R) * Math.Cos(theta));
        double lam2 = Math.Atan2(
            Math.Sin(theta) * Math.Sin(R) * Math.Cos(phi1),
            Math.Cos(R) - Math.Sin(phi1) * Math.Sin(phi2)
        );

        // Wraps the summed longitude back near ±π; for example, 3.5 rad gives (3.5 + π) mod 2π − π
        // ≈ −2.78 rad.
        lam2 = (lam1 + lam2 + Math.PI) % (2 * Math.PI) - Math.PI;

        return new GeographicCoordinate(
            phi2 * (180.0 / Math.PI),
            lam2 * (180.0 / Math.PI),
            source.Altitude
        );
    }
}
