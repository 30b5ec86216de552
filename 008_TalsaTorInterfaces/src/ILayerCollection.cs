/*
 * An ordered, cloneable list of layers that can also be indexed by layer ID and tracks one active
 * layer. It raises events for additions, removals, layer and data changes, base and active-layer
 * switches, and collection-wide changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace TalsaTor.Interfaces
{
  /// <summary>
  /// ExpandableObjectConverter lets a property grid show the collection as an expandable node.
  /// </summary>
  [TypeConverter(typeof(ExpandableObjectConverter))]
  public interface ILayerCollection : IList<ILayer>, ICloneable
  {
    ILayer Active { get; set; }

    ILayer this[Guid key] { get; }

    IMap Map { get; }

    IList<ILayer> AllLayers { get; }

    bool Contains(Guid key);

    bool Contains(ILayer layer, bool depth = false);

    ILayerCollection Clone();

    void AddRange(IEnumerable<ILayer> collection);

    int RemoveAll(Predicate<ILayer> match);

    void Move         (ILayer layer, int index);

    event EventHandler<LayerEventArgs>      LayerAdded;
    event EventHandler<LayerEventArgs>      LayerRemoved;
    event EventHandler<LayerEventArgs>      LayerChanged;
    event EventHandler<LayerEventArgs>      DataChanged;
    event EventHandler<LayerEventArgs>      BaseChanged;
    event EventHandler<LayerEventArgs>      ActiveChanged;
    event EventHandler<LayerCollectionEventArgs> CollectionChanged;

  }
}
