using PrideLix.EventBroker;
using System;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    /// <summary>
    /// Sets or clears a feature's read-only flag and announces the change. The event carries the
    /// layer that holds the feature, or null when none is found.
    /// </summary>
    public class LockFeature : Command
    {
        private readonly IFeature m_feature;

        private readonly bool m_lock;

        [EventPublication("event:Map/Layer/Feature/Changed")]
        public event EventHandler<FeatureLayerEventArgs> FeatureChanged;

        public LockFeature(IFeature feature, bool @lock)
        {
            m_feature = feature ?? throw new ArgumentNullException("feature");
            m_lock = @lock;
        }

        public override bool Execute(IController controller)
        {
            (m_feature as Feature).ReadOnly = m_lock;

            var layer = controller.Maps.FindLayer(m_feature) as IFeatureContainer;

            FeatureChanged?.Invoke(this, new FeatureLayerEventArgs(m_feature, layer));

            return true;
        }
    }
}
