/*
 * A controller command that changes one layer's visibility.
 */
using PrideLix.EventBroker;
using System;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    /// <summary>
    /// Sets the layer's Visible flag to the visible argument and publishes the layer change.
    /// </summary>
    public class HideLayer : Command
    {
        private readonly ILayer m_layer;

        private readonly bool m_visible;

        [EventPublication("event:Map/Layer/Changed")]
        public event EventHandler<LayerEventArgs> LayerChanged;

        public HideLayer(ILayer layer, bool visible)
        {
            m_layer = layer ?? throw new ArgumentNullException("layer");
            m_visible = visible;
        }

        /// <summary>
        /// Requires the concrete Layer type; the flag is set before the event, so subscribers read
        /// the new value.
        /// </summary>
        public override bool Execute(IController controller)
        {
            (m_layer as Layer).Visible = m_visible;

            LayerChanged?.Invoke(this, new LayerEventArgs(m_layer));

            return true;
        }
    }
}
