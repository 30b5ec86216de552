using System;
using System.Collections.Generic;
using BruTile;
using TalsaTor.Core;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;

namespace TalsaTor.Tiles
{
    /// <summary>
    /// A layer drawn from 256 pixel Web Mercator (EPSG:3857) tiles in the XYZ scheme: level 0 is one tile for
    /// the world, row 0 at the top.
    /// </summary>
    public class TilesLayerBase : Layer
    {
        public const double WORLD = 20037508.342789244;
        public const int TILE_SIZE = 256;

        public TilesLayerBase(string id, string name) : base(id, name)
        {
        }

        /// <summary>Supplies the tile images.</summary>
        public ITileProvider Provider { get; set; }

        public int MinLevel { get; set; }

        public int MaxLevel { get; set; } = 19;

        /// <summary>The tiles of a level that meet the extents (in EPSG:3857).</summary>
        public IEnumerable<TileInfo> GetTiles(Extents extents, int level)
        {
            var count = 1 << level;
            var size = 2 * WORLD / count;
            int col0 = Clamp((extents.Left + WORLD) / size, count), col1 = Clamp((extents.Right + WORLD) / size, count);
            int row0 = Clamp((WORLD - extents.Top) / size, count), row1 = Clamp((WORLD - extents.Bottom) / size, count);
            for (var row = row0; row <= row1; row++)
                for (var col = col0; col <= col1; col++)
                    yield return new TileInfo
                    {
                        Index = new TileIndex(col, row, level),
                        Extent = new Extent(col * size - WORLD, WORLD - (row + 1) * size, (col + 1) * size - WORLD, WORLD - row * size)
                    };
        }

        /// <summary>The level whose tile pixels are closest to the given map units per pixel.</summary>
        public int GetLevel(double unitsPerPixel)
        {
            var level = (int)Math.Round(Math.Log(2 * WORLD / TILE_SIZE / unitsPerPixel, 2));
            return Math.Max(MinLevel, Math.Min(MaxLevel, level));
        }

        /// <summary>The tiles covering the view, one image feature each.</summary>
        public override IEnumerable<IFeature> GetFeaturesInView(IRenderContext context)
        {
            var view = context.Viewport;
            if (Provider == null || view.Bounds.Width <= 0) yield break;
            foreach (var tile in GetTiles(view.Extents, GetLevel(view.Extents.Width / view.Bounds.Width)))
            {
                var data = Provider.GetTile(tile);
                if (data != null)
                    yield return new TileFeature(ID, tile.Index.GetName(), tile.Extent.ToExtents(), data);
            }
        }

        private static int Clamp(double value, int count) => Math.Max(0, Math.Min(count - 1, (int)Math.Floor(value)));
    }
}
