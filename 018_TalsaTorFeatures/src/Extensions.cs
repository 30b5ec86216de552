namespace TalsaTor.Features
{
    using PrideLix.Utility;
    using System;
    using System.Diagnostics;
    using System.Linq;
    using System.Xml;
    using TalsaTor.Data;
    using TalsaTor.Data.FeatureModel;
    using TalsaTor.Data.GeometryModel;
    using TalsaTor.Data.StyleModel;
    using TalsaTor.Features.DataV1;
    using TalsaTor.Geographic.Interfaces;
    using TalsaTor.Interfaces;

    public static class Extensions
    {

        /// <summary>
        /// Create a unique feature name for the given feature type
        /// </summary>
        public static string CreateFeatureName<T>(this FeaturesLayer layer, string rootName = "") where T : Feature
        {
            // Takes the short type name, so a type named PointFeature gives "Point" once "Feature"
            // is stripped below.
            var lastType = typeof(T).ToString().Split('.').Last();
            var rootStr = StringHelper.IsNullOrEmpty(rootName) ? lastType : rootName;
            var typeStr = rootStr.ToString()
                .Replace("TalsaTor.Data.", "")
                .Replace("Feature", "");

            // Just return the type
            if (layer == null) return typeStr;

            // Get number of features of given type
            var cnt = StringHelper.IsNullOrEmpty(rootName)
                ? layer.Data.Collection.OfType<T>().Count()
                : layer.Data.Collection.Where(x => x.Name.ToLower().StartsWith(rootName.ToLower())).Count();

            // Gives a name such as "Point 3" when three matching features exist. The count
            // includes removed numbers, so after deletions the name can clash with an existing
            // one.
            return string.Format("{0} {1}", typeStr, cnt);
        }

        /// <summary>
        /// Draw extents of feature
        /// </summary>
        [Conditional("DEBUG")]
        public static void DrawExtents(this IRenderContext context, IFeature feature)
        {
            // Empty or missing extents draw nothing. The whole call is compiled out of non-DEBUG
            // builds.
            if (context == null || feature == null || feature.Extents == null || feature.Extents.IsEmpty) return;

            var rect = GeometryHelper.WorldToScreen(context.Viewport, feature.Extents);
            context.Renderer.DrawRectangle(context.Surface, rect, new LineStyle(Colours.Red));
        }

        /// <summary>
        /// Given an xml element which may be in old or new format. Return new format
        /// </summary>
        public static Data.FeatureModel.FeaturesData FromXmlElement(this XmlElement element)
        {
            // Try new feature format first
            try
            {
                // The new format is tried first. If reading it or its referenced binary file
                // throws, the old format is tried next.
                var xml = Data.FeatureModel.FeaturesData.FromElement(element);

                // Sometimes the xml file simply references a binary file
                if (!StringHelper.IsNullOrEmpty(xml.Reference)) xml = Data.FeatureModel.FeaturesData.FromBinaryFile(Paths.Expand(xml.Reference));

                return xml;
            }
            catch (Exception ex)
            {
                Trace.TraceError("FeaturesLayer.FromXmlElement: Error deserializing new features format\r\n{0}", ex);
                // Fall through to old features format
            }

            // Try to detect old feature format and convert to new
            try
            {
                // Old-format data is converted after loading, so callers only ever receive the new
                // model.
                var old = DataV1.FeaturesData.FromElement(element);
                var data = old.ToNewFormat();

                return data;
            }
            catch (Exception ex)
            {
                Trace.TraceError("FeaturesLayer.FromXmlElement: Error deserializing old features format\r\n{0}", ex);
            }

            // Returns null when neither format parses, so callers must handle a null result.
            return null;
        }

        /// <summary>
        /// Remove all feature properties which don't actuallly do anything
        /// </summary>
        public static IFeature RemoveUnusedFields(this IFeature feature)
        {
            // A null feature is returned as is.
            if (feature == null) return feature;

            // Remove all the IsReadOnly fields as well
            feature.Fields.RemoveIfDefault("IsReadOnly", false);

            feature.Fields.RemoveIfDefault("ReadOnly", false);

            // Recurse into collections
            if (feature is IHasFeatures collection) foreach(var f in collection.Features) RemoveUnusedFields(f);

            return feature;
        }
    }
}
