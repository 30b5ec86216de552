namespace TalsaTor.BaseMap
{
    using System.Collections.Generic;
    using TalsaTor.BaseMap.Objects;
    using TalsaTor.Data.FeatureModel;
    using TalsaTor.Geographic;

    public partial class IndexEntryType
    {
        private const int NUM_LEVELS = 3;

        /// <summary>
        /// Prepares the entry and its sub-entries after reading: one empty slot per detail level.
        /// </summary>
        internal void Init()
        {
            Levels = new SimpleFeatureList[NUM_LEVELS];
            Entries?.Entry?.ForEach(x => x.Init());
        }

        /// <summary>
        /// The loaded features of the level in the extents, with no area threshold.
        /// </summary>
        internal IList<SimpleFeature> Query(Extents extents, short level) => Query(extents, level, -1f);
    }
}
