using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace TalsaTor.Interfaces
{
  /// <summary>
  /// Check the FeatureCollection interface for functions not included here.
  /// </summary>
  /// <remarks>
  /// Provide the ability to load all features at creation-time, tagging (who loaded a feature, what edits were applied
  /// tag, a reason, etc).  The ability to filter features at creation time (name=ESKER).
  /// </remarks>
  // Interface used to join lists of feature together (used for time-line and group features).
  public interface IFeatureContainer : IMetaData, IHistory, IIDBase
  {
    /// <summary>
    /// collection of the <see cref="IFeature"/>s in this <see cref="IFeatureContainer"/>.
    /// </summary>
    [Browsable(false)]
    IReadOnlyCollection<IFeature> Features { get; }

    // Interface to get the [i]th Item from the collection
    IFeature this[int i] { get; }

    // Interface to get the number of Items in the collection
    int Count { get; }

    /// <summary>
    /// Membership and ordering operations like those of a list.
    /// </summary>
    void Add(IFeature feature);

    void AddRange(IEnumerable<IFeature> features);

    bool Remove(IFeature feature);

    /// <summary>
    /// The all flag changes how containment is checked.
    /// </summary>
    bool Contains(IFeature feature, bool all = false);

    int IndexOf(IFeature feature);

    void Insert(int index, IFeature feature);

    /// <summary>
    /// Find returns a single feature, Search returns every match.
    /// </summary>
    IFeature Find(Predicate<IFeature> predicate);

    List<IFeature> Search(Predicate<IFeature> predicate);

    void ForEach(Action<IFeature> predicate);

    // Interface to return a list of items of a certain type from the collection
    IEnumerable<T> OfType<T>(); // This isn't valid for GROUPs but for other layers should provide as much genericity as needed
  }
}
