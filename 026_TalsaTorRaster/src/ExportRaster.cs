using PrideLix.GDAL;
using PrideLix.Utility;
using OSGeo.GDAL;
using OSGeo.OGR;
using OSGeo.OSR;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using TalsaTor.Common;
using TalsaTor.CommonUI;
using TalsaTor.Controls;
using TalsaTor.Core;
using TalsaTor.Core.Rendering;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;

namespace TalsaTor.Raster
{
    /// <summary>   Export raster plugin. </summary>
    [DebuggerDisplay("Plugin: {Name} ({ID})")]
    internal class ExportRaster : ExportPluginBase, IExportPlugin
    {
        private List<string> m_ext;
        private string m_filter;

        #region Construction

        /// <summary>   Initializes a new instance of the TalsaTor.Raster.ExportRaster class. </summary>
        public ExportRaster()
           : base("{42246C8B-BA65-434A-8049-E6AC12F08CCA}", "Export Raster", "Export to a Raster format")
        {
            // This constructor initializes OGR and hides the plugin. The other constructor
            // initializes GDAL and leaves visibility as set by the base.
            GDALConfiguration.OgrInitialize();

            Priority = 700;
            Requires(Edition.Standard);
            Icon = Properties.Resources.layer_raster;
            PromptForLayers = false;
            Visible = false;
        }

        /// <summary>   Initializes a new instance of the TalsaTor.Raster.ExportRaster class. </summary>
        public ExportRaster(string id, string name, string description)
           : base(id, name, description)
        {
            GDALConfiguration.GdalInitialize();

            Priority = 700;
            PromptForLayers = false;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns information about the GDAL Version.
        /// </summary>
        public override string Info
        {
            get => $"GDAL Version: {GDALConfiguration.Version}";
            // The setter ignores its value, so Info always reports the current GDAL version.
            protected set { }
        }

        /// <summary>   Gets the extensions supported by this plugin. </summary>
        /// <value> The extensions. </value>
        public override List<string> Extensions
        {
            get
            {
                // Computed once per instance and cached. The ignored setter means callers cannot
                // replace the list.
                if (m_ext == null)
                    m_ext = FormatInfo.Instance.GetExtensions(false);
                return m_ext;
            }
            protected set { }
        }

        /// <summary>   Gets the file filter supported by this plugin. </summary>
        /// <value> The filter. </value>
        public override string Filter
        {
            get
            {
                if (m_filter == null)
                    m_filter = FormatInfo.Instance.GetAllFileFilters(false);
                return m_filter;
            }
            protected set { }
        }

        #endregion

        /// <summary>   Exports the description. </summary>
        /// <param name="controller">   The controller. </param>
        /// <param name="connection">   The connection. </param>
        /// <param name="layers">       The layers. </param>
        /// <returns>   True if it succeeds, false if it fails. </returns>
        protected override bool ExportInternal(IController controller, string connection, IList<ILayer> layers)
        {
            try
            {
                // Only the current view area is exported; a null result aborts the export.
                var extentsView = this.GetExtents(SelectAreaType.View, -1f);
                if (extentsView == null)
                    throw new ExportException("Could not get extents to export");

                var driver = FormatInfo.Instance.GetDriver(Path.GetExtension(connection));
                if (driver.IsNullOrEmpty())
                    throw new ExportException($"Could not find driver for {Path.GetFileName(connection)}");

                // Extents and pixel rectangle come from the same view, so the geotransform below
                // relates the two.
                return ExportFile(controller, connection, driver, extentsView.Extents, extentsView.View);
            }
            catch (Exception ex)
            {
                Trace.TraceError("ExportRaster.ExportInternal: Error \r\n{0}", ex);
                // Logs, then rethrows with the original stack so the caller still sees the
                // failure.
                throw;
            }
        }

        /// <summary>   Export the current map extents to a file. </summary>
        /// <param name="controller">   The controller. </param>
        /// <param name="connection">   The connection information for the file. </param>
        /// <param name="driver">       The driver to use. </param>
        /// <param name="extents">      The extents to use. </param>
        /// <param name="rect">         The image dimensions. </param>
        /// <returns>   True if the export was successful. </returns>
        protected virtual bool ExportFile(IController controller, string connection, string driver,
                                          Extents extents, Rectangle rect)
        {
            try
            {
                // we will render the map to a temporary png image
                // then copy that image to the output file using the selected driver
                // and set the projection and geotransform on the copy
                var temp = Path.Combine(GetTempPath("GeoTIFF"),
                                        Path.ChangeExtension(Path.GetFileName(connection), "png"));
                // get the width and height to use
                int width = rect.Size.Width,
                    height = rect.Size.Height;

                // create the image
                var renderer = RenderFactory.Create("Skia");
                if (renderer == null)
                    throw new ExportException("Could not create SKIA renderer");

                IViewport view = new Viewport(extents, rect);
                using (var image = renderer.RenderToImage(view, Map))
                {
                    if (image == null)
                        throw new ExportException("Failure to render output image");

                    // Use the rendered image's real size rather than the requested one, because
                    // the pixel size below divides by these.
                    width = image.Width;
                    height = image.Height;

                    image.Save(temp, ImageFormat.Png);
                }

                // The PNG is copied through the chosen driver. Progress arrives as a fraction and
                // is scaled to a percentage, e.g. 0.25 becomes 25.
                using (var renderedDataSet = GDALHelper.OpenDataSet(temp, true))
                using (var ds = renderedDataSet.Copy(connection, driver, null, (p, m, d) => !ReportProgress(p * 100, m)))
                {
                    // get the UTM projection at the center of the extents
                    var ll = Map.Projection.Unproject(extents.Center);
                    var utm = UTMZone.FromLatLon(ll.Y, ll.X);
                    // Extents are treated as Web Mercator (EPSG:3857) coordinates when transformed
                    // to UTM.
                    using (SpatialReference utmSRS = OSRHelper.SRSFromEPSG(utm.ToEPSG()))
                    using (SpatialReference mercatorSRS = OSRHelper.SRSFromEPSG("3857"))
                    using (CoordinateTransformation t = new CoordinateTransformation(mercatorSRS, utmSRS))
                    {
                        ds.SetProjection(utmSRS.ToWkt());

                        // need to transform the extents to our SRS coordinates
                        // so that we can calculate the pixel size
                        double[] p1 = extents.TopRight.ToArray(), p2 = extents.TopLeft.ToArray(),
                                 p3 = extents.BottomLeft.ToArray();

                        // TransformPoint overwrites each array in place, and the order of the
                        // three calls does not matter.
                        t.TransformPoint(p1);
                        t.TransformPoint(p3);
                        t.TransformPoint(p2);

                        // The top-right to bottom-left differences give the ground size in UTM
                        // metres. For example, 5000 m across 1000 pixels is 5 m per pixel.
                        var x = Math.Abs(p1[0] - p3[0]);
                        var y = Math.Abs(p1[1] - p3[1]);

                        // GDAL geotransform: origin X, pixel width, row rotation, origin Y, column
                        // rotation, pixel height. The height is negative because rows run downward
                        // from the top-left origin. For example, 4000 m over 800 rows gives -5.
                        var xform = new double[] { p2[0], x / width, 0, p2[1], 0, (y / height) * -1 };

                        ds.SetGeoTransform(xform);
                    }

                    // Writes pending projection, geotransform and pixel data before the dataset is
                    // disposed.
                    ds.FlushCache();
                }

                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError("ExportRaster.ExportFile: Error exporting file:/r/n {0}", ex);
                throw;
            }
        }

        /// <summary>   Gets the temporary folder path for a driver, creating it if needed. </summary>
        /// <returns>   The temporary path. </returns>
        protected string GetTempPath(string driver)
        {
            var temp = Path.Combine(Paths.Expand("{TalsaTorTemp}"), "Raster", driver);
            if (!Directory.Exists(temp))
                Directory.CreateDirectory(temp);

            return temp;
        }
    }
}
