using System;
using System.Collections.Generic;
using System.Linq;
using TalsaTor.Interfaces;

namespace TalsaTor.Features
{
    /// <summary>
    /// The IFeatureContainer members of the layer, over the layer's own features.
    /// </summary>
    public partial class FeaturesLayer
    {
        IReadOnlyCollection<IFeature> IFeatureContainer.Features => Data.Collection;

        /// <summary>
        /// Gets the number of features held by this layer.
        /// </summary>
        public int Count => Data.Collection.Count;

        /// <summary>
        /// Finds the first feature that matches the predicate.
        /// </summary>
        public IFeature Find(Predicate<IFeature> predicate) => Data.Collection.Find(x => predicate(x));

        /// <summary>
        /// Searches the features (and their sub-collections) for all that match.
        /// </summary>
        public List<IFeature> Search(Predicate<IFeature> predicate) => Data.Collection.Search(predicate);

        /// <summary>
        /// Runs the action on each feature.
        /// </summary>
        public void ForEach(Action<IFeature> action) => Data.Collection.ForEach(x => action(x));

        /// <summary>
        /// Gets the features of the given type.
        /// </summary>
        public IEnumerable<T> OfType<T>() => Data.Collection.OfType<T>();
    }
}
