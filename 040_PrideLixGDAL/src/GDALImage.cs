using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using OSGeo.GDAL;
using TalsaTor.Geographic;

namespace PrideLix.GDAL
{
    /// <summary>
    /// A raster dataset read as an image: its georeferencing, extents and pixels.
    /// </summary>
    public class GDALImage : IDisposable
    {
        private GDALImage(Dataset dataset) => Dataset = dataset;

        public static GDALImage FromFile(string fileName, bool readOnly) =>
            new GDALImage(GDALHelper.OpenDataSet(fileName, readOnly) ?? throw new System.IO.FileLoadException("GDAL cannot open the file", fileName));

        public Dataset Dataset { get; private set; }

        public Size Size => new Size(Dataset.RasterXSize, Dataset.RasterYSize);

        public Size GetSize() => Size;

        /// <summary>The projection WKT (empty when the image is not georeferenced).</summary>
        public string Wkt => Dataset.GetProjection();

        public string Projection => Wkt;

        /// <summary>The EPSG code of the projection, e.g. "3857", or null.</summary>
        public string EPSG => Extensions.GetEPSG(Wkt);

        /// <summary>The gdalinfo report.</summary>
        public string Info
        {
            get
            {
                using (var options = new GDALInfoOptions(null))
                    return Gdal.GDALInfo(Dataset, options);
            }
        }

        /// <summary>The neat line (map frame) of a GeoPDF, as WKT in the image's coordinates.</summary>
        public string NeatLine => Dataset.GetMetadataItem("NEATLINE", null);

        public bool HasNeatLine => !string.IsNullOrEmpty(NeatLine);

        public Extents GetExtents() => Dataset.GetExtents();

        /// <summary>Crops the image to the bounds of its neat line, in memory.</summary>
        public GDALImage TrimNeatLine(ProgressCallback progress)
        {
            var n = Regex.Matches(NeatLine, @"-?\d+(\.\d+)?(e[-+]?\d+)?", RegexOptions.IgnoreCase).Cast<Match>()
                .Select(m => double.Parse(m.Value, CultureInfo.InvariantCulture)).ToArray();
            var xs = n.Where((v, i) => i % 2 == 0).ToArray();
            var ys = n.Where((v, i) => i % 2 == 1).ToArray();
            var options = new[] { "-of", "MEM", "-te", xs.Min().ToString("R", CultureInfo.InvariantCulture), ys.Min().ToString("R", CultureInfo.InvariantCulture),
                                  xs.Max().ToString("R", CultureInfo.InvariantCulture), ys.Max().ToString("R", CultureInfo.InvariantCulture) };
            using (var opts = new GDALWarpAppOptions(options))
                return new GDALImage(Gdal.Warp("", new[] { Dataset }, opts, Progress.Wrap(progress), null) ?? throw new ApplicationException(Gdal.GetLastErrorMsg()));
        }

        /// <summary>Writes a copy of the image through the named driver.</summary>
        public void Save(string fileName, string driver)
        {
            using (Dataset.Copy(fileName, driver, null, null)) { }
        }

        /// <summary>Replaces the dataset with a warped view in the given EPSG projection.</summary>
        public void Warp(string epsg, ResampleAlg resampling)
        {
            using (var srs = OSRHelper.SRSFromEPSG(epsg))
                Dataset = Gdal.AutoCreateWarpedVRT(Dataset, Wkt, srs.ToWkt(), resampling, 0.125);
        }

        /// <summary>
        /// Renders the part of the image inside extents (in the image's coordinates) to a bitmap of the given
        /// size; the area outside the image stays transparent. Null when they do not overlap.
        /// </summary>
        public Bitmap GetImage(Extents extents, Size size)
        {
            var t = new double[6];
            Dataset.GetGeoTransform(t);
            // pixel window of the extents, clipped to the raster
            double px0 = (extents.Left - t[0]) / t[1], px1 = (extents.Right - t[0]) / t[1];
            double py0 = (extents.Top - t[3]) / t[5], py1 = (extents.Bottom - t[3]) / t[5];
            int x0 = (int)Math.Max(0, Math.Floor(px0)), x1 = (int)Math.Min(Dataset.RasterXSize, Math.Ceiling(px1));
            int y0 = (int)Math.Max(0, Math.Floor(py0)), y1 = (int)Math.Min(Dataset.RasterYSize, Math.Ceiling(py1));
            if (x1 <= x0 || y1 <= y0) return null;

            // where that window lands in the output
            double sx = size.Width / (px1 - px0), sy = size.Height / (py1 - py0);
            int bx = Clamp((x0 - px0) * sx, 0, size.Width - 1), by = Clamp((y0 - py0) * sy, 0, size.Height - 1);
            int bw = Clamp((x1 - px0) * sx, bx + 1, size.Width) - bx, bh = Clamp((y1 - py0) * sy, by + 1, size.Height) - by;

            // read as BGRA (gray images fill B, G and R from one band)
            int count = Dataset.RasterCount;
            int[] bands = count >= 3 ? new[] { 3, 2, 1 } : new[] { 1, 1, 1 };
            if (count == 2 || count >= 4) bands = bands.Concat(new[] { count >= 4 ? 4 : 2 }).ToArray();
            var buffer = new byte[bw * bh * 4];
            if (bands.Length == 3)
                for (var i = 3; i < buffer.Length; i += 4) buffer[i] = 255;
            if (Dataset.ReadRaster(x0, y0, x1 - x0, y1 - y0, buffer, bw, bh, bands.Length, bands, 4, bw * 4, 1) != 0)
                throw new ApplicationException(Gdal.GetLastErrorMsg());

            var image = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);
            var data = image.LockBits(new Rectangle(0, 0, size.Width, size.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
            for (var row = 0; row < bh; row++)
                Marshal.Copy(buffer, row * bw * 4, data.Scan0 + (by + row) * data.Stride + bx * 4, bw * 4);
            image.UnlockBits(data);
            return image;
        }

        private static int Clamp(double value, int min, int max) => Math.Max(min, Math.Min(max, (int)Math.Round(value)));

        public void Dispose()
        {
            Dataset?.Dispose();
            Dataset = null;
        }
    }
}
