/*
 * Shows one raster file as tiles cut by a RasterTileProvider. The tiles may be cached as PNG files
 * in a folder named after the layer's ID under the tile cache path. Setting Config disposes the
 * old provider and builds a new one, so XML restored through Any rebuilds the tile source. Extents
 * opens the file afresh on each call to read its corners.
 */
using System;
using System.IO;
using System.Xml;
using BruTile.Cache;
using PrideLix.GDAL;
using PrideLix.Utility;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Projections;
using TalsaTor.GDAL;
using TalsaTor.Tiles;

namespace TalsaTor.Raster.Tile
{
    /// <summary>
    /// A layer of tiles cut on the fly from one raster file and cached under the tile cache folder.
    /// </summary>
    public class RasterTileLayer : TilesLayerBase
    {
        private RasterTileConfig m_config;

        public RasterTileLayer() : base(Guid.NewGuid().ToString(), "Raster Tiles")
        {
            Type = GetType().ToString();
        }

        public RasterTileLayer(RasterTileConfig config) : this() => Config = config;

        public RasterTileConfig Config
        {
            get => m_config;
            set
            {
                m_config = value;
                (Provider as IDisposable)?.Dispose();
                // Without a tile cache path the provider gets no cache. Because the folder name
                // comes from ID, each layer caches its tiles separately.
                var cache = string.IsNullOrEmpty(TileLayerPluginBase.TileCachePath) ? null
                    : new FileCache(Path.Combine(TileLayerPluginBase.TileCachePath, ID.ToString()), "png");
                Provider = value == null ? null : new RasterTileProvider(value, cache);
                // A config without a name leaves the current layer name unchanged.
                Name = value?.Name ?? Name;
            }
        }

        public override XmlElement Any
        {
            get => Config.ToElement();
            set => Config = Serializable<RasterTileConfig>.FromElement(value);
        }

        /// <summary>The raster's bounds in longitude/latitude; in its map's projection once in a map, as other layers give them.</summary>
        public override Extents Extents
        {
            get
            {
                using (var image = GDALImage.FromFile(Config.ResolvedFilePath, true))
                {
                    var e = image.GetExtents();
                    // Falls back to the image's WKT when its extents carry no SRS.
                    using (var projection = new GDALProjection(string.IsNullOrEmpty(e.SRS) ? image.Wkt : e.SRS))
                    {
                        var geographic = Extents.FromPoints(projection.Unproject(new[] { e.TopLeft, e.TopRight, e.BottomLeft, e.BottomRight }));
                        return Map?.Projection == null ? geographic : Map.Projection.Project(geographic);
                    }
                }
            }
        }

        public override void Dispose()
        {
            (Provider as IDisposable)?.Dispose();
            // Cleared after disposal so that nothing reuses the disposed provider.
            Provider = null;
            base.Dispose();
        }
    }
}
