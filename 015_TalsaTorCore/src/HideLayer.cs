using PrideLix.EventBroker;
using System;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    /// <summary>
    /// Sets the layer's Visible flag to the hide argument, which callers pass as the visible
    /// state. The event, despite its name, is published as a layer change.
    /// </summary>
    public class HideLayer : Command
    {
        private readonly ILayer m_layer;

        private readonly bool m_hide;

        [EventPublication("event:Map/Layer/Changed")]
        public event EventHandler<LayerEventArgs> FeatureChanged;

        public HideLayer(ILayer layer, bool hide)
        {
            m_layer = layer ?? throw new ArgumentNullException("layer");
            m_hide = hide;
        }

        public override bool Execute(IController controller)
        {
            (m_layer as Layer).Visible = m_hide;

            FeatureChanged?.Invoke(this, new LayerEventArgs(m_layer));

            return true;
        }
    }
}
