using System.IO;
using OSGeo.GDAL;

namespace PrideLix.GDAL
{
    public static class GDALHelper
    {
        /// <summary>Opens a raster dataset; null when GDAL cannot read it.</summary>
        public static Dataset OpenDataSet(string fileName, bool readOnly)
        {
            GDALConfiguration.GdalInitialize();
            return Gdal.Open(fileName, readOnly ? Access.GA_ReadOnly : Access.GA_Update);
        }

        /// <summary>The gdalinfo report of a raster file.</summary>
        public static string GdalInfo(string fileName)
        {
            using (var ds = OpenDataSet(fileName, true) ?? throw new FileLoadException("GDAL cannot open the file", fileName))
            using (var options = new GDALInfoOptions(null))
                return Gdal.GDALInfo(ds, options);
        }

        /// <summary>Runs gdalwarp with the given command line options; true when the output was written.</summary>
        public static bool Warp(string source, string destination, string[] options, ProgressCallback progress)
        {
            using (var ds = OpenDataSet(source, true) ?? throw new FileLoadException("GDAL cannot open the file", source))
            using (var opts = new GDALWarpAppOptions(options))
            using (var result = Gdal.Warp(destination, new[] { ds }, opts, Progress.Wrap(progress), null))
                return result != null;
        }

        /// <summary>
        /// Warps a raster to Web Mercator (EPSG:3857) as a GeoTIFF in the temp folder and returns its path.
        /// </summary>
        public static string Reproject(string fileName, string tempPath, ProgressCallback progress)
        {
            var dest = Path.Combine(tempPath, Path.GetFileNameWithoutExtension(fileName) + "_3857.tif");
            if (File.Exists(dest)) File.Delete(dest);
            return Warp(fileName, dest, new[] { "-t_srs", "EPSG:3857", "-dstalpha", "-r", "bilinear", "-of", "GTiff" }, progress)
                ? dest
                : throw new IOException("Error reprojecting: " + Gdal.GetLastErrorMsg());
        }
    }
}
