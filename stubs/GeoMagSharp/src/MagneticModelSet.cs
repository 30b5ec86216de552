// A small stand-in for the GeoMagSharp library: a World Magnetic Model (WMM) coefficient set
// and its reader for the WMM.COF file format.
using System;
using System.Globalization;
using System.IO;

namespace GeoMagSharp
{
    /// <summary>
    /// Spherical harmonic coefficients (nT and nT/year, Schmidt semi-normalised) of one model,
    /// indexed [n, m], valid for five years from the epoch.
    /// </summary>
    public class MagneticModelSet
    {
        public const int MaxDegree = 12;

        public double Epoch { get; internal set; }
        public string Name { get; internal set; }
        internal double[,] G = new double[MaxDegree + 1, MaxDegree + 1];
        internal double[,] H = new double[MaxDegree + 1, MaxDegree + 1];
        internal double[,] DG = new double[MaxDegree + 1, MaxDegree + 1];
        internal double[,] DH = new double[MaxDegree + 1, MaxDegree + 1];

        public bool IsDateInRange(DateTime date)
        {
            double year = ToDecimalYear(date);
            return year >= Epoch && year < Epoch + 5;
        }

        internal static double ToDecimalYear(DateTime date)
        {
            return date.Year + (date.DayOfYear - 1 + date.TimeOfDay.TotalDays) / (DateTime.IsLeapYear(date.Year) ? 366.0 : 365.0);
        }
    }

    /// <summary>
    /// Reads a WMM.COF file: a header line "epoch name date", then lines "n m g h dg dh", ended by
    /// a line of nines.
    /// </summary>
    public static class ModelReader
    {
        public static MagneticModelSet Read(string path)
        {
            var model = new MagneticModelSet();
            var lines = File.ReadAllLines(path);
            var header = lines[0].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            model.Epoch = double.Parse(header[0], CultureInfo.InvariantCulture);
            model.Name = header[1];
            for (int i = 1; i < lines.Length && !lines[i].StartsWith("9999"); i++)
            {
                var v = lines[i].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (v.Length < 6)
                    continue;
                int n = int.Parse(v[0]), m = int.Parse(v[1]);
                model.G[n, m] = double.Parse(v[2], CultureInfo.InvariantCulture);
                model.H[n, m] = double.Parse(v[3], CultureInfo.InvariantCulture);
                model.DG[n, m] = double.Parse(v[4], CultureInfo.InvariantCulture);
                model.DH[n, m] = double.Parse(v[5], CultureInfo.InvariantCulture);
            }
            return model;
        }
    }
}
