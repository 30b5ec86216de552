/*
 * Draws a raster file as a map layer by opening it through GDAL on demand and keeping one open
 * image, tagged with the EPSG code it is in. GetImage reopens and warps the file when a different
 * numeric code is requested; a null request reuses whatever is open. Replacing Config or disposing
 * the layer closes the image, so the next request reopens it. Drawing asks the image for a bitmap
 * covering the view. Extents reports the raster's corners through its projection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;
using OSGeo.GDAL;
using PrideLix.GDAL;
using PrideLix.Utility;
using TalsaTor.Core;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Projections;
using TalsaTor.GDAL;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.UI;
using TalsaTor.Raster.Controls;

namespace TalsaTor.Raster
{
    /// <summary>
    /// A layer that draws a georeferenced raster file, warped on the fly to the map's projection.
    /// </summary>
    [DebuggerDisplay("RasterLayer: {Name}")]
    public class RasterLayer : Layer, IImplementRibbon
    {
        private RasterLayerConfig m_config = new RasterLayerConfig();
        private GDALImage m_image;
        /// <summary>
        /// EPSG code of m_image as it currently stands, after any warp; null when nothing is open.
        /// </summary>
        private string m_imageSrs;

        public RasterLayer() : base(Guid.NewGuid(), "Raster")
        {
            Type = GetType().ToString();
            IsReadOnly = false;
        }

        /// <summary>The layer's saved settings; setting it reopens the file.</summary>
        public RasterLayerConfig Config
        {
            get => m_config;
            set
            {
                m_config = value ?? new RasterLayerConfig();
                // Drops the image opened for the old settings; the next GetImage reopens it.
                Close();
            }
        }

        public override XmlElement Any
        {
            get => Config.ToElement();
            set => Config = value == null ? new RasterLayerConfig() : Serializable<RasterLayerConfig>.FromElement(value);
        }

        /// <summary>The raster's bounds in longitude/latitude; in its map's projection once in a map, as other layers give them.</summary>
        public override Extents Extents
        {
            get
            {
                // A null request reuses the open image in whatever projection it has, or opens the
                // file without warping.
                var image = GetImage(null);
                if (image == null) return new Extents();
                var e = image.GetExtents();
                using (var projection = new GDALProjection(string.IsNullOrEmpty(e.SRS) ? image.Wkt : e.SRS))
                {
                    // All four corners are unprojected, because the bounds of a rotated or
                    // reprojected raster in longitude/latitude need not come from just two of
                    // them.
                    var geographic = Extents.FromPoints(projection.Unproject(new[] { e.TopLeft, e.TopRight, e.BottomLeft, e.BottomRight }));
                    return Map?.Projection == null ? geographic : Map.Projection.Project(geographic);
                }
            }
        }

        public Control GetToolbarControl(IController controller) => RasterLayerToolbarControl.Instance(controller);

        /// <summary>The part of the raster inside the view, as one image feature.</summary>
        public override IEnumerable<IFeature> GetFeaturesInView(IRenderContext context)
        {
            var view = context.Viewport;
            var image = GetImage(Map?.Projection?.SRS);
            // Sizes are rounded up, so a view 100.2 pixels wide gets a 101-pixel bitmap. An empty
            // view yields no feature.
            var size = new Size((int)Math.Ceiling(view.Bounds.Width), (int)Math.Ceiling(view.Bounds.Height));
            if (image == null || size.Width <= 0 || size.Height <= 0) yield break;

            Bitmap bitmap;
            // Locked while rendering, since every call shares the same GDALImage.
            lock (image)
                bitmap = image.GetImage(view.Extents, size);
            if (bitmap != null)
                yield return new RasterFeature(bitmap, view.Extents.Clone());
        }

        /// <summary>Opens the file, warped to the EPSG code when given and different.</summary>
        private GDALImage GetImage(string srs)
        {
            if (string.IsNullOrEmpty(Config.FileName)) return null;
            srs = srs.StripEPSG();
            // Reused when no particular code is asked for or the code matches; otherwise the file
            // is reopened.
            if (m_image != null && (srs == null || srs == m_imageSrs)) return m_image;

            Close();
            m_image = GDALImage.FromFile(Config.FileName, true);
            m_imageSrs = m_image.EPSG;
            // Info is filled only on the first opening and is then saved with the config.
            if (Config.Info == null) Config.Info = m_image.Info;
            // Only a numeric code leads to a warp; anything else leaves the image in its file's
            // projection.
            if (srs != null && int.TryParse(srs, out _) && srs != m_imageSrs)
            {
                m_image.Warp(srs, ResampleAlg.GRA_Bilinear);
                m_imageSrs = srs;
            }
            return m_image;
        }

        private void Close()
        {
            m_image?.Dispose();
            m_image = null;
            m_imageSrs = null;
        }

        public override void Dispose()
        {
            Close();
            base.Dispose();
        }
    }
}
