using System;
using System.Collections.ObjectModel;
using System.Linq;
using PrideLix.EventBroker;
using TalsaTor.Interfaces;

namespace TalsaTor.Controller
{
    /// <summary>
    /// The open maps, one of them active; publishes maps added, removed and made active.
    /// </summary>
    public class MapCollection : Collection<IMap>, IMapCollection
    {
        private IMap m_active;

        [EventPublication("event:Map/Added")]
        public event EventHandler<MapEventArgs> MapAdded;

        [EventPublication("event:Map/Removed")]
        public event EventHandler<MapEventArgs> MapRemoved;

        [EventPublication("event:Map/Active")]
        public event EventHandler<MapEventArgs> MapActive;

        [EventPublication("event:Map/Layer/Added")]
        public event EventHandler<LayerEventArgs> LayerAdded;

        [EventPublication("event:Map/Layer/Removed")]
        public event EventHandler<LayerEventArgs> LayerRemoved;

        [EventPublication("event:Map/Layer/Active")]
        public event EventHandler<LayerEventArgs> LayerActive;

        /// <summary>The active map; setting another map publishes event:Map/Active.</summary>
        public IMap Active
        {
            get => m_active;
            set
            {
                if (m_active == value) return;
                m_active = value;
                MapActive?.Invoke(this, new MapEventArgs(value));
            }
        }

        /// <summary>True when a map has the key as its ID, name or source file.</summary>
        public bool Contains(string key) => this.Any(x => x.ID.ToString() == key || x.Name == key || x.Source == key);

        /// <summary>An added map becomes the active one; its layers' changes are published from then on.</summary>
        protected override void InsertItem(int index, IMap item)
        {
            base.InsertItem(index, item);
            item.Layers.LayerAdded += HandleLayerAdded;
            item.Layers.LayerRemoved += HandleLayerRemoved;
            item.Layers.ActiveChanged += HandleLayerActive;
            MapAdded?.Invoke(this, new MapEventArgs(item));
            Active = item;
        }

        /// <summary>Removing the active map makes the last remaining map active.</summary>
        protected override void RemoveItem(int index)
        {
            var map = this[index];
            base.RemoveItem(index);
            map.Layers.LayerAdded -= HandleLayerAdded;
            map.Layers.LayerRemoved -= HandleLayerRemoved;
            map.Layers.ActiveChanged -= HandleLayerActive;
            MapRemoved?.Invoke(this, new MapEventArgs(map));
            if (m_active == map) Active = this.LastOrDefault();
        }

        private void HandleLayerAdded(object sender, LayerEventArgs e) => LayerAdded?.Invoke(this, e);

        private void HandleLayerRemoved(object sender, LayerEventArgs e) => LayerRemoved?.Invoke(this, e);

        private void HandleLayerActive(object sender, LayerEventArgs e) => LayerActive?.Invoke(this, e);

        protected override void ClearItems()
        {
            while (Count > 0) RemoveItem(Count - 1);
        }
    }
}
