using BruTile;
using System.Linq;
using TalsaTor.Geographic;

namespace TalsaTor.Tiles
{
    public static class Extensions
    {
        /// <summary>
        /// Convert an Extent to an Extents object
        /// </summary>
        /// <param name="extent">the BruTile Extent class</param>
        /// <returns>a new TalsaTor Extens class with extents matching the original extent</returns>
        public static Extents ToExtents(this Extent extent, string srs = "3857") => new Extents()
        {
            Left = extent.MinX,
            Top = extent.MaxY,
            Right = extent.MaxX,
            Bottom = extent.MinY,
            SRS = srs
        };

		/// <summary>
		/// Convert an extents object to an extent class as used by BruTile.
		/// </summary>
		/// <param name="extents"></param>
		/// <returns>An Extent object as used by BruTile.</returns>
		public static Extent ToExtent(this Extents extents, float expandPercent = 0)
        {
            // Working on a clone keeps the caller's extents unchanged, since Inflate's result
            // replaces only the copy.
            Extents eget = extents.Clone();

            // Any zero or negative percent leaves the extents unchanged. The percent is a fraction
            // of the size, split over both sides: 0.2 on a 100 by 50 area inflates by 10 and 5,
            // giving 120 by 70 if Inflate pushes each side out by its argument.
            if (expandPercent > 0f)
                eget = eget.Inflate(extents.Width * (expandPercent/2), extents.Height * (expandPercent/2));

			return new Extent(eget.Min.X, eget.Min.Y, eget.Max.X, eget.Max.Y);            
        }

		/// <summary>
		/// Count the amount of tiles within the extents, at the levels from start to end.
		/// </summary>
		/// <param name="layer"></param>
		/// <param name="start"></param>
		/// <param name="end"></param>
		/// <param name="extents"></param>
		/// <returns></returns>
		public static int CountTiles(this TilesLayerBase layer, int start, int end, Extents extents)
        {
            if (layer == null)
                return 0;

            int amount = 0;
            // Both start and end are included; if start is greater than end no levels are counted.
            for (int level = start; level <= end; level++)
            {
                var tiles = layer.GetTiles(extents, level);
                // A level whose tile enumeration throws adds nothing, so the total covers only the
                // levels that enumerated.
                try
                {
                    amount += tiles.Count();
                }
                catch { }                
            }
            return amount;
        }

		/// <summary>
		/// Get a tile name based on the TileIndex given.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public static string GetName(this TileIndex index) => string.Format("{0}-{1}-{2}", index.Level, index.Col, index.Row);
	}
}
