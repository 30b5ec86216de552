/*
 * Removes a set of features from one container, raising a removed event after each one, and then
 * refreshes the map extents over the area they covered.
 */
using PrideLix.EventBroker;
using System;
using System.Collections.Generic;
using System.Linq;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{

    public class RemoveFeatures : Command
    {

        private readonly IEnumerable<IFeature> m_features;

        private readonly IFeatureContainer m_featureContainer;

        [EventPublication("event:Map/Layer/Feature/Removed")]
        public event EventHandler<FeatureLayerEventArgs> FeatureRemoved;

        [System.Diagnostics.DebuggerStepThrough]
        public RemoveFeatures(IEnumerable<IFeature> features, IFeatureContainer container)
        {
            m_features = features ?? throw new ArgumentNullException("features");
            m_featureContainer = container;
        }

        public override bool Execute(IController controller)
        {
            try
            {
                // The map comes from the first feature and is found before anything is removed; an
                // empty feature sequence makes First throw, which lands in the catch and returns
                // false.
                var map = controller.Maps.FindMap(m_features.First());

                // Without a map, nothing is removed.
                if (map == null)
                {
                    Trace.TraceError("RemoveFeatures.Execute: Map is null when trying to remove features");
                    return false;
                }

                // store this in case the features being removed do not have coordinates
                var extents = m_features.Select(x => x.Extents).UnionAll();

                // Each feature is removed and announced in turn, so subscribers see the container
                // after that removal; an exception partway leaves the earlier removals in place
                // and skips the refresh.
                foreach (var feature in m_features)
                {
                    m_featureContainer.Remove(feature);
                    FeatureRemoved?.Invoke(this, new FeatureLayerEventArgs(feature, m_featureContainer));
                }

                // Uses the extents captured before the loop, so the refreshed area covers every
                // removed feature.
                controller.Execute(new RefreshExtents(extents, map));
                return true;
            }
            catch (Exception ex)
            {
                Trace.TraceError("RemoveFeature.Execute: Error deleting feature\r\n{0}", ex);
                return false;
            }
        }

    }
}
