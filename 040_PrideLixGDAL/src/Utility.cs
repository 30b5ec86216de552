using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using OSGeo.GDAL;

namespace PrideLix.GDAL
{
    /// <summary>
    /// GDAL command line tools run in process.
    /// </summary>
    public class Utility
    {
        /// <summary>
        /// Runs gdaldem: method is hillshade, slope, aspect, color-relief, TRI, TPI or roughness; parameters are
        /// gdaldem options (for color-relief the colour file comes first). progress gets the percentage as text
        /// and returns true to stop. Returns the GeoTIFF written to tempPath.
        /// </summary>
        public string DigitalElevationModel(string fileName, string tempPath, string method, string parameters, Func<string, bool> progress)
        {
            var args = new List<string>();
            string colorFile = null;
            foreach (Match m in Regex.Matches(parameters ?? "", "\"([^\"]*)\"|(\\S+)"))
            {
                var token = m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value;
                if (method == "color-relief" && colorFile == null && !token.StartsWith("-"))
                    colorFile = token;
                else
                    args.Add(token);
            }
            args.AddRange(new[] { "-of", "GTiff" });

            var dest = Path.Combine(tempPath, Path.GetFileNameWithoutExtension(fileName) + "_" + method + ".tif");
            if (File.Exists(dest)) File.Delete(dest);

            Gdal.GDALProgressFuncDelegate callback = null;
            if (progress != null)
                callback = (c, m, d) => progress(((int)(c * 100)).ToString()) ? 0 : 1;

            using (var ds = GDALHelper.OpenDataSet(fileName, true) ?? throw new FileLoadException("GDAL cannot open the file", fileName))
            using (var options = new GDALDEMProcessingOptions(args.ToArray()))
            using (var result = Gdal.DEMProcessing(dest, ds, method, colorFile, options, callback, null))
            {
                if (result == null)
                    throw new IOException($"gdaldem {method} failed: {Gdal.GetLastErrorMsg()}");
            }
            return dest;
        }
    }
}
