/*
 * Keeps an ordered list of the top-level layers of a map or group. Insert, Remove and the int
 * indexer setter go through Attach and Detach, which set each layer's Map and subscribe to or
 * unsubscribe from its change events, then raise CollectionChanged. For group layers, the group's
 * own added and removed events are relayed as well, so changes deep in the tree bubble up through
 * each level. AllLayers walks the tree depth-first, and the Guid indexer and the deep Contains
 * search it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    /// <summary>
    /// The layers of a map or group: keeps each layer's map in step and forwards its events.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class LayerCollection : ILayerCollection
    {
        private readonly List<ILayer> m_layers = new List<ILayer>();
        /// <summary>
        /// Not serialized, and nothing checks that the active layer belongs to this collection.
        /// </summary>
        [NonSerialized] private ILayer m_active;

        public LayerCollection() { }

        public LayerCollection(IMap map) => Map = map;

        [field: NonSerialized] public event EventHandler<LayerEventArgs> LayerAdded;
        [field: NonSerialized] public event EventHandler<LayerEventArgs> LayerRemoved;
        [field: NonSerialized] public event EventHandler<LayerEventArgs> LayerChanged;
        [field: NonSerialized] public event EventHandler<LayerEventArgs> DataChanged;
        [field: NonSerialized] public event EventHandler<LayerEventArgs> BaseChanged;
        [field: NonSerialized] public event EventHandler<LayerEventArgs> ActiveChanged;
        [field: NonSerialized] public event EventHandler<LayerCollectionEventArgs> CollectionChanged;

        [Browsable(false)]
        public IMap Map { get; private set; }

        /// <summary>Sets the map of the collection and of every layer in it.</summary>
        public void SetMap(IMap map)
        {
            // Only the direct layers are set here.
            Map = map;
            foreach (var layer in m_layers)
                layer.Map = map;
        }

        public ILayer Active
        {
            get => m_active;
            set
            {
                // ActiveChanged fires once per real change; value may be null.
                if (m_active == value) return;
                m_active = value;
                ActiveChanged?.Invoke(this, new LayerEventArgs(value));
            }
        }

        /// <summary>
        /// Searches nested layers too and returns null when no layer has the ID.
        /// </summary>
        public ILayer this[Guid key] => AllLayers.FirstOrDefault(x => x.ID == key);

        public ILayer this[int index]
        {
            get => m_layers[index];
            set
            {
                // A replacement raises CollectionChanged but neither LayerAdded nor LayerRemoved.
                // A bad index throws before anything is changed.
                Detach(m_layers[index]);
                m_layers[index] = value;
                Attach(value);
                OnCollectionChanged();
            }
        }

        /// <summary>All layers, with those nested in groups following their group.</summary>
        public IList<ILayer> AllLayers
        {
            get
            {
                var result = new List<ILayer>();
                foreach (var layer in m_layers)
                {
                    result.Add(layer);
                    // The order is depth-first: [A, G[B, C], D] gives A, G, B, C, D. A container
                    // whose Layers is null contributes only itself.
                    if (layer is ILayerContainer container && container.Layers != null)
                        result.AddRange(container.Layers.AllLayers);
                }
                return result;
            }
        }

        public int Count => m_layers.Count;

        public bool IsReadOnly => false;

        public bool Contains(Guid key) => this[key] != null;

        /// <summary>
        /// A deep search rebuilds the whole AllLayers list on each call.
        /// </summary>
        public bool Contains(ILayer layer, bool depth = false) => layer != null && (depth ? AllLayers : m_layers).Contains(layer);

        /// <summary>
        /// The ICollection form is shallow.
        /// </summary>
        bool ICollection<ILayer>.Contains(ILayer item) => Contains(item, false);

        public int IndexOf(ILayer item) => m_layers.IndexOf(item);

        public void Add(ILayer item) => Insert(m_layers.Count, item);

        public void Insert(int index, ILayer item)
        {
            // Duplicates are not rejected; adding the same layer twice subscribes its handlers
            // twice. A bad index throws before Attach, so no events are raised.
            m_layers.Insert(index, item);
            Attach(item);
            LayerAdded?.Invoke(this, new LayerEventArgs(item));
            OnCollectionChanged();
        }

        public void AddRange(IEnumerable<ILayer> collection)
        {
            // The snapshot lets the source be a lazy query, or this collection itself, without
            // changing while it is being enumerated.
            foreach (var layer in collection.ToList())
                Add(layer);
        }

        public bool Remove(ILayer item)
        {
            // A layer that is not present returns false and raises nothing; only its first
            // occurrence is removed.
            if (!m_layers.Remove(item)) return false;
            Detach(item);
            LayerRemoved?.Invoke(this, new LayerEventArgs(item));
            OnCollectionChanged();
            return true;
        }

        public void RemoveAt(int index) => Remove(m_layers[index]);

        public int RemoveAll(Predicate<ILayer> match)
        {
            // The matches are materialized first so the list is not modified while it is being
            // enumerated.
            var toRemove = m_layers.Where(x => match(x)).ToList();
            toRemove.ForEach(x => Remove(x));
            return toRemove.Count;
        }

        public void Clear()
        {
            // Each layer raises its own LayerRemoved, and Detach clears Active if needed.
            foreach (var layer in m_layers.ToList())
                Remove(layer);
        }

        public void Move(ILayer layer, int index)
        {
            // A missing layer is ignored, and the index is clamped after removal: moving one of
            // three layers to 10 puts it at index 2. There is no Attach, Detach, LayerAdded or
            // LayerRemoved.
            if (!m_layers.Remove(layer)) return;
            m_layers.Insert(Math.Min(index, m_layers.Count), layer);
            OnCollectionChanged();
        }

        public void CopyTo(ILayer[] array, int arrayIndex) => m_layers.CopyTo(array, arrayIndex);

        public IEnumerator<ILayer> GetEnumerator() => m_layers.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>A new collection holding clones of the layers.</summary>
        public ILayerCollection Clone()
        {
            // The clone shares Map, and Attach gives each cloned layer that map; Active is not
            // copied.
            var clone = new LayerCollection(Map);
            clone.AddRange(m_layers.Select(x => x.Clone()));
            return clone;
        }

        object ICloneable.Clone() => Clone();

        /// <summary>Follows the layer's events; layers added to or removed from a group are reported here too.</summary>
        private void Attach(ILayer layer)
        {
            // Map is set before subscribing, so handlers only see a layer that is already placed.
            layer.Map = Map;
            layer.LayerChanged += HandleLayerChanged;
            layer.DataChanged += HandleDataChanged;
            if (layer is ILayerContainer container && container.Layers != null)
            {
                // Only the group's direct collection is hooked, but that collection relays its own
                // nested groups in the same way.
                container.Layers.LayerAdded += HandleLayerAdded;
                container.Layers.LayerRemoved += HandleLayerRemoved;
            }
        }

        private void Detach(ILayer layer)
        {
            layer.LayerChanged -= HandleLayerChanged;
            layer.DataChanged -= HandleDataChanged;
            if (layer is ILayerContainer container && container.Layers != null)
            {
                container.Layers.LayerAdded -= HandleLayerAdded;
                container.Layers.LayerRemoved -= HandleLayerRemoved;
            }
            // The map is not reset; only an Active that equals this layer is cleared, which raises
            // ActiveChanged.
            if (Active == layer) Active = null;
        }

        /// <summary>
        /// The sender passes through unchanged, so handlers see the inner collection that changed.
        /// </summary>
        private void HandleLayerAdded(object sender, LayerEventArgs e) => LayerAdded?.Invoke(sender, e);

        private void HandleLayerRemoved(object sender, LayerEventArgs e) => LayerRemoved?.Invoke(sender, e);

        private void HandleLayerChanged(object sender, LayerEventArgs e) => LayerChanged?.Invoke(sender, e);

        private void HandleDataChanged(object sender, LayerEventArgs e) => DataChanged?.Invoke(sender, e);

        private void OnCollectionChanged() => CollectionChanged?.Invoke(this, new LayerCollectionEventArgs(this));
    }
}
