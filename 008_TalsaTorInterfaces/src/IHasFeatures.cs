using System.Collections.Generic;
using System.ComponentModel;

namespace TalsaTor.Interfaces
{
    /// <summary>
    /// A feature holder; it is also an IFeatureContainer, so it can be handed to the feature commands.
    /// </summary>
    public interface IHasFeatures : IFeatureContainer, IMetaData, IHistory, IIDBase
    {
        /// <summary>
        /// Hidden from property grids so the editor does not list every feature as an editable
        /// property.
        /// </summary>
        [Browsable(false)]
        IEnumerable<IFeature> Features { get; }

        /// <summary>
        ///     Gets a <see cref="IFeature" /> by index
        /// </summary>
        IFeature this[int i] { get; }

        void Add(IFeature feature);

        void AddRange(IEnumerable<IFeature> features);

        bool Remove(IFeature feature);

        /// <summary>
        /// The all flag selects a broader search than the default; its exact scope is left to
        /// implementers.
        /// </summary>
        bool Contains(IFeature feature, bool all = false);

        int IndexOf(IFeature feature);

        void Insert(int index, IFeature feature);
    }
}
