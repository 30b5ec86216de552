/*
 * Renders one tile by requesting an image from the WMS server at Url that matches the tile's
 * bounding box and pixel size, using the inherited Srs, Format and Layers settings.
 */
using System;
using System.Collections.Generic;

using GeoCache.Extensions.Base;

namespace TalsaTor.Tiles.Wms
{
    public class WmsLayer : MetaLayer
    {
        public Uri Url { get; set; }
        public bool Transparent { get; set; }

        public override byte[] RenderTile(GeoCache.Core.ITile tile)
        {
            // bool.ToString sends "True" or "False" as the transparent value.
            var wms = new WmsClient(this.Url, new Dictionary<string, string>()
            {
                { "bbox", tile.BBox },
                { "width", tile.Size.Width.ToString() },
                { "height", tile.Size.Height.ToString() },
                { "srs", this.Srs },
                { "format", this.Format },
                { "layers", this.Layers },
                { "transparent", this.Transparent.ToString() }
            });

            return wms.Fetch();
        }
    }
}
