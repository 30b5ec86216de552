namespace TalsaTor.BaseMap
{
    using System.IO;
    using System.Linq;
    using TalsaTor.BaseMap.Objects;
    using TalsaTor.Geographic;

    /// <summary>
    /// Splits base map files into a grid of smaller files.
    /// </summary>
    public static class DivideFilesPlugin
    {
        /// <summary>
        /// Moves each feature that lies wholly inside one cell of a divisions x divisions grid over the
        /// features' extents into that cell's file (name_row_column in path), and returns an index
        /// entry per file written. Features that span cells stay in features.
        /// </summary>
        public static IndexEntries DivideFeatures(SimpleFeatureList features, string path, int divisions, int level)
        {
            var result = new IndexEntries();
            var extents = features.Extents;
            if (features.Count == 0 || extents.IsNullOrEmpty()) return result;

            var width = extents.Width / divisions;
            var height = extents.Height / divisions;
            var name = Path.GetFileNameWithoutExtension(features.File ?? features.Name);
            for (int row = 0; row < divisions; row++)
                for (int column = 0; column < divisions; column++)
                {
                    var cell = Extents.FromLTRB(extents.Left + column * width, extents.Top - row * height,
                        extents.Left + (column + 1) * width, extents.Top - (row + 1) * height, extents.SRS);
                    var piece = new SimpleFeatureList(features.Where(x => cell.Contains(x.Extents)))
                    {
                        Name = $"{features.Name} {row}-{column}", Copyright = features.Copyright, SRS = features.SRS,
                        File = $"{name}_{row}_{column}{Core.Properties.Resources.ExtMapBasemap}"
                    };
                    if (piece.Count == 0) continue;

                    features.RemoveAll(piece.Contains);
                    BaseMapReader2.Save(piece, Path.Combine(path, piece.File));
                    result.Add(piece.ToIndexEntry());
                }
            return result;
        }
    }
}
