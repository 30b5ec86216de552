// A small stand-in for the GeoMagSharp library: evaluates a World Magnetic Model at a point
// (the spherical harmonic synthesis of the WMM technical report) and gives the declination.
using System;
using System.Collections.Generic;

namespace GeoMagSharp
{
    /// <summary>
    /// A value of a magnetic element, in degrees for angles.
    /// </summary>
    public class MagneticValue
    {
        public double Value { get; set; }
    }

    /// <summary>
    /// The field at one date: north (X), east (Y) and down (Z) components in nT, and the declination.
    /// </summary>
    public class MagneticResult
    {
        public DateTime Date { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public MagneticValue Declination { get; set; }
    }

    public class GeoMag
    {
        private const double A = 6378.137, F = 1 / 298.257223563, RefRadius = 6371.2;
        private MagneticModelSet m_model;

        public List<MagneticResult> ResultsOfCalculation { get; private set; }

        public void LoadModel(MagneticModelSet model) => m_model = model;

        /// <summary>
        /// Calculates the field at the options' place on their start date.
        /// </summary>
        public void MagneticCalculations(CalculationOptions options)
        {
            const double rad = Math.PI / 180;
            double dt = MagneticModelSet.ToDecimalYear(options.StartDate) - m_model.Epoch;
            double lat = options.Latitude * rad, lon = options.Longitude * rad, e2 = F * (2 - F);

            // Geodetic to geocentric spherical coordinates.
            double rc = A / Math.Sqrt(1 - e2 * Math.Sin(lat) * Math.Sin(lat));
            double p = (rc + options.HeightKm) * Math.Cos(lat);
            double z = (rc * (1 - e2) + options.HeightKm) * Math.Sin(lat);
            double r = Math.Sqrt(p * p + z * z);
            double latc = Math.Asin(z / r);
            double ct = Math.Sin(latc), st = Math.Cos(latc);

            // Schmidt semi-normalised Legendre functions of cos(colatitude) and their derivatives
            // by colatitude.
            int nmax = MagneticModelSet.MaxDegree;
            var P = new double[nmax + 1, nmax + 1];
            var dP = new double[nmax + 1, nmax + 1];
            P[0, 0] = 1;
            for (int n = 1; n <= nmax; n++)
            {
                for (int m = 0; m <= n; m++)
                {
                    if (n == m)
                    {
                        double k = n == 1 ? 1 : Math.Sqrt((2.0 * n - 1) / (2.0 * n));
                        P[n, n] = k * st * P[n - 1, n - 1];
                        dP[n, n] = k * (st * dP[n - 1, n - 1] + ct * P[n - 1, n - 1]);
                    }
                    else
                    {
                        double a = (2.0 * n - 1) / Math.Sqrt((double)n * n - m * m);
                        double b = n - 1 > m ? Math.Sqrt(((n - 1.0) * (n - 1) - m * m) / ((double)n * n - m * m)) : 0;
                        P[n, m] = a * ct * P[n - 1, m] - (b == 0 ? 0 : b * P[n - 2, m]);
                        dP[n, m] = a * (ct * dP[n - 1, m] - st * P[n - 1, m]) - (b == 0 ? 0 : b * dP[n - 2, m]);
                    }
                }
            }

            // Field components in the spherical frame: north, east and down.
            double xs = 0, ys = 0, zs = 0;
            for (int n = 1; n <= nmax; n++)
            {
                double ratio = Math.Pow(RefRadius / r, n + 2);
                for (int m = 0; m <= n; m++)
                {
                    double g = m_model.G[n, m] + dt * m_model.DG[n, m];
                    double h = m_model.H[n, m] + dt * m_model.DH[n, m];
                    double cm = Math.Cos(m * lon), sm = Math.Sin(m * lon);
                    xs += ratio * (g * cm + h * sm) * dP[n, m];
                    ys += ratio * m * (g * sm - h * cm) * P[n, m];
                    zs -= ratio * (n + 1) * (g * cm + h * sm) * P[n, m];
                }
            }
            ys /= st;

            // Rotate to the geodetic frame.
            double psi = latc - lat;
            double x = xs * Math.Cos(psi) - zs * Math.Sin(psi);
            double zd = xs * Math.Sin(psi) + zs * Math.Cos(psi);

            ResultsOfCalculation = new List<MagneticResult>
            {
                new MagneticResult
                {
                    Date = options.StartDate, X = x, Y = ys, Z = zd,
                    Declination = new MagneticValue { Value = Math.Atan2(ys, x) / rad }
                }
            };
        }
    }
}
