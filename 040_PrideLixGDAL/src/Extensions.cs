using System;
using OSGeo.GDAL;
using OSGeo.OSR;
using TalsaTor.Geographic;

namespace PrideLix.GDAL
{
    public static class Extensions
    {
        /// <summary>Copies the dataset to a new file through the named driver.</summary>
        public static Dataset Copy(this Dataset dataset, string fileName, string driver, string[] options, ProgressCallback progress)
        {
            var drv = Gdal.GetDriverByName(driver) ?? throw new ArgumentException($"No GDAL driver \"{driver}\"", nameof(driver));
            return drv.CreateCopy(fileName, dataset, 0, options, Progress.Wrap(progress), null);
        }

        /// <summary>The dataset's bounds in its own coordinates, from its geotransform.</summary>
        public static Extents GetExtents(this Dataset dataset)
        {
            var t = new double[6];
            dataset.GetGeoTransform(t);
            double x2 = t[0] + dataset.RasterXSize * t[1] + dataset.RasterYSize * t[2],
                   y2 = t[3] + dataset.RasterXSize * t[4] + dataset.RasterYSize * t[5];
            return Extents.FromMinMax(Math.Min(t[0], x2), Math.Max(t[0], x2), Math.Min(t[3], y2), Math.Max(t[3], y2),
                GetEPSG(dataset.GetProjection()));
        }

        public static string ToWkt(this SpatialReference srs)
        {
            srs.ExportToWkt(out var wkt);
            return wkt;
        }

        /// <summary>The EPSG code of a WKT, or null when it has none.</summary>
        internal static string GetEPSG(string wkt)
        {
            if (string.IsNullOrEmpty(wkt)) return null;
            using (var srs = new SpatialReference(wkt))
            {
                srs.AutoIdentifyEPSG();
                return srs.GetAuthorityCode(null);
            }
        }
    }
}
