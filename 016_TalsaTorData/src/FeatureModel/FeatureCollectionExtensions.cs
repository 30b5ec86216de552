using System.Collections.Generic;
using TalsaTor.Geographic.Projections;
using TalsaTor.Interfaces;

namespace TalsaTor.Data.FeatureModel
{
    /// <summary>
    /// Whole-collection operations of a FeatureCollection.
    /// </summary>
    public static class FeatureCollectionExtensions
    {
        /// <summary>Projects every feature with the given projection.</summary>
        public static void Project(this FeatureCollection features, IProjection projection) => features.ForEach(f => f.Project(projection));

        /// <summary>Unselects every feature and returns those that were selected.</summary>
        public static IEnumerable<IFeature> ClearSelected(this FeatureCollection features)
        {
            var selected = features.Search(x => x.IsSelected);
            features.ForEach(f => f.ClearSelected());
            return selected;
        }
    }
}
