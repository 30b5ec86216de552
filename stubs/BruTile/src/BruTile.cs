// Stand-in for the BruTile library (tile indexes, extents, providers and caches), called members only.
namespace BruTile
{
    /// <summary>A rectangle in world units.</summary>
    public struct Extent
    {
        public Extent(double minX, double minY, double maxX, double maxY)
        {
            // Unlike BruTile's Extent, nothing here throws when a minimum exceeds its maximum.
            MinX = minX;
            MinY = minY;
            MaxX = maxX;
            MaxY = maxY;
        }

        public double MinX { get; }
        public double MinY { get; }
        public double MaxX { get; }
        public double MaxY { get; }
    }

    /// <summary>The column, row and zoom level of a tile.</summary>
    public struct TileIndex
    {
        public TileIndex(int col, int row, int level)
        {
            Col = col;
            Row = row;
            Level = level;
        }

        public int Col { get; }
        public int Row { get; }
        public int Level { get; }

        public override string ToString() => $"{Level}/{Col}/{Row}";
    }

    public class TileInfo
    {
        public TileIndex Index { get; set; }
        public Extent Extent { get; set; }
    }

    public interface ITileProvider
    {
        byte[] GetTile(TileInfo tileInfo);
    }
}

namespace BruTile.Cache
{
    public interface ITileCache<T>
    {
        void Add(TileIndex index, T tile);
        T Find(TileIndex index);
    }

    /// <summary>Tiles kept as files: directory/level/col/row.format.</summary>
    public class FileCache : ITileCache<byte[]>
    {
        private readonly string m_directory;
        private readonly string m_format;

        public FileCache(string directory, string format)
        {
            m_directory = directory;
            m_format = format;
        }

        private string GetFileName(TileIndex index) =>
            System.IO.Path.Combine(m_directory, index.Level.ToString(), index.Col.ToString(), index.Row + "." + m_format);

        public void Add(TileIndex index, byte[] tile)
        {
            var file = GetFileName(index);
            System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(file));
            // This overwrites a tile file that already exists, whereas BruTile's FileCache keeps
            // the file already there.
            System.IO.File.WriteAllBytes(file, tile);
        }

        public byte[] Find(TileIndex index)
        {
            var file = GetFileName(index);
            return System.IO.File.Exists(file) ? System.IO.File.ReadAllBytes(file) : null;
        }
    }
}
