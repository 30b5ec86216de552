/*
 * Commands that set the read-only flag on one layer or on a whole map, then raise a change event
 * through the event broker so that listeners can react to the new lock state.
 */
using PrideLix.EventBroker;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    public class LockLayer : Command
    {
        private readonly ILayer m_layer;
        /// <summary>
        /// This is nullable, so the layer's read-only value can be set to true, false or null
        /// rather than just two states.
        /// </summary>
        private readonly bool? m_lock;

        public LockLayer(ILayer layer, bool? @lock)
        {
            m_layer = layer ?? throw new System.ArgumentNullException(nameof(layer));
            m_lock = @lock;
        }

        [EventPublication("event:Map/Layer/Changed")]
        public event System.EventHandler<LayerEventArgs> LayerChanged;

        public override bool Execute(IController controller)
        {
            (m_layer as Layer).IsReadOnly = m_lock;
            LayerChanged?.Invoke(this, new LayerEventArgs(m_layer));
            return true;
        }
    }

    public class LockMap : Command
    {
        private readonly IMap m_map;
        private readonly bool m_lock;

        public LockMap(IMap map, bool @lock)
        {
            m_map = map ?? throw new System.ArgumentNullException("container");
            m_lock = @lock;
        }

        [EventPublication("event:Map/Changed")]
        public event System.EventHandler<MapEventArgs> MapChanged;

        public override bool Execute(IController controller)
        {
            // Only the concrete Map type has a settable IsReadOnly. Any other IMap makes the
            // command return false without raising the event.
            if (!(m_map is Map map))
                return false;
            map.IsReadOnly = m_lock;
            MapChanged?.Invoke(this, new MapEventArgs(m_map));
            return true;
        }
    }
}
