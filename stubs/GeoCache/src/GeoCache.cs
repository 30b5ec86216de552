// Stand-in for the GeoCache library (a .NET TileCache port), called members only.
using System.Drawing;

namespace GeoCache.Core
{
    /// <summary>A tile to render: its bounding box ("minx,miny,maxx,maxy") and pixel size.</summary>
    public interface ITile
    {
        string BBox { get; }
        Size Size { get; }
    }
}

namespace GeoCache.Extensions.Base
{
    /// <summary>A layer whose tiles are rendered by a subclass.</summary>
    public abstract class MetaLayer
    {
        public string Srs { get; set; }
        public string Format { get; set; }
        public string Layers { get; set; }

        public abstract byte[] RenderTile(Core.ITile tile);
    }
}
