namespace TalsaTor.BaseMap
{
    using System.Collections.Generic;
    using System.Linq;
    using TalsaTor.BaseMap.Objects;
    using TalsaTor.Data.FeatureModel;

    internal static class Extensions
    {
        public static IEnumerable<PolygonFeature> Polygons(this IEnumerable<SimpleFeature> features) => features.OfType<PolygonFeature>();

        /// <summary>
        /// Line features that are not polygons.
        /// </summary>
        public static IEnumerable<LineFeature> Lines(this IEnumerable<SimpleFeature> features) => features.OfType<LineFeature>();

        public static IEnumerable<PointFeature> Points(this IEnumerable<SimpleFeature> features) => features.OfType<PointFeature>();

        /// <summary>
        /// MP water area types: sea (0x28, 0x29, 0x32) and lakes, rivers and ponds (0x3b to 0x49).
        /// </summary>
        public static bool IsWaterPoly(this SimpleFeature feature) =>
            feature.Code == 0x28 || feature.Code == 0x29 || feature.Code == 0x32 || (feature.Code >= 0x3b && feature.Code <= 0x49);

        /// <summary>
        /// An index entry for a map file's features: its name, file and extents.
        /// </summary>
        public static IndexEntryType ToIndexEntry(this SimpleFeatureList features)
        {
            var entry = new IndexEntryType { Name = features.Name, File = features.File, Extents = features.Extents };
            entry.Init();
            return entry;
        }
    }
}
