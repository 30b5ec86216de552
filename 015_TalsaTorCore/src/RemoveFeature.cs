/*
 * Removes one feature from its container, publishes a removal event, can select a neighbouring
 * feature, then refreshes the map over the area the feature covered. Execute refuses read-only
 * features and finds the container and map from the controller when they are not given. It records
 * the feature's extents, index and layer while the feature is still in the container. The
 * follow-up selection and refresh run as further commands through the controller.
 */
using System;
using System.Diagnostics;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    /// <summary>
    /// This class removes items from the list or other implementations
    /// </summary>
    public class RemoveFeature : Command
    {
        #region attributes

        private readonly IFeature m_feature;
        private readonly bool m_selectNext;

        private IFeatureContainer m_featureContainer;

        #endregion

        #region constructors

        /// <summary>
        /// This constructor takes a model item and an optional element
        /// that holds that model item
        /// </summary>
        /// <param name="feature">the item to remove</param>
        /// <param name="container">the container element that where the item is to be REMOVED</param>
        /// <param name="selectNext">true to select the next feature once the item is removed</param>
        public RemoveFeature(IFeature feature, IFeatureContainer container = null, bool selectNext = false)
        {
            if (feature == null)
            {
                throw new ArgumentNullException("feature");
            }
            m_feature = feature;
            m_featureContainer = container;
            m_selectNext = selectNext;
        }

        #endregion

        #region properties

        #endregion

        [PrideLix.EventBroker.EventPublication("event:Map/Layer/Feature/Removed")]
        public event EventHandler<FeatureLayerEventArgs> FeatureRemoved;

        public override bool Execute(IController controller)
        {
            try
            {
                if (m_feature.ReadOnly)
                {
                    Trace.TraceError("RemoveFeature.Execute: Feature is read only when trying to remove");
                    return false;
                }

                if (m_featureContainer == null)
                {
                    // A container found here is cached in the field, so a repeated Execute reuses
                    // it.
                    m_featureContainer = controller.Maps.FindContainer(m_feature);
                }

                if (m_featureContainer == null) 
                {
                    Trace.TraceError(
                        "RemoveFeature.Execute: could not find container when attempting to remove feature \"{0}\"",
                        m_feature);
                    return false;
                }

                var map = controller.Maps.FindMap(m_feature);

                if (map == null)
                {
                    Trace.TraceError("RemoveFeature.Execute: Map is null when trying to remove feature {0}", m_feature);
                    return false;
                }

                // The extents are taken before removal, so the later RefreshExtents redraws the
                // area where the feature was drawn.
                var initialExtents = m_feature.Extents;
                var selectedIndex = m_featureContainer.IndexOf(m_feature);
                var layer = map.Layers.FindLayer(m_feature);

                m_featureContainer.Remove(m_feature);
                FeatureRemoved?.Invoke(this, new FeatureLayerEventArgs(m_feature, m_featureContainer));

                if (m_selectNext)
                {
                    var count = m_featureContainer.Count;
                    if (count != 0)
                    {
                        var indexToSelect = -1;
                        // This keeps the same position or falls back to the last item. Removing
                        // index 2 of 5 leaves 4 and selects the item now at 2; removing index 4 of
                        // 5 selects index 3. An IndexOf result of -1 stays -1, so nothing is
                        // selected.
                        if (selectedIndex < count)
                            indexToSelect = selectedIndex;
                        else if (count > 0)
                            indexToSelect = count - 1;
                        if (indexToSelect >= 0)
                        {
                            var f = m_featureContainer[indexToSelect];
                            // The layer found before removal is passed with the neighbouring
                            // feature to SelectFeature.
                            controller.Execute(new SelectFeature(layer, f));
                        }
                    }
                }
                // Refresh runs whether or not a selection was made, using the map found earlier.
                controller.Execute(new RefreshExtents(initialExtents, map));
                return true;
            }
            catch (Exception x)
            {
                Trace.TraceError("RemoveFeature.Execute: Error deleting feature\r\n{0}", x);
                return false;
            }
        }

    }
}
