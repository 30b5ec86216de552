/*
 * Four map commands each act on one feature when run through a controller: hiding or showing it,
 * assigning a style, removing it from its container, and zooming its map window to it. Each
 * constructor rejects a null feature, and Execute returns false when a needed lookup fails. The
 * hide and style commands publish a Changed event, and removal publishes a Removed event. Each
 * event carries the feature and the container found through controller.Maps. Removal and zoom pass
 * their follow-up work to further commands through controller.Execute.
 */
using System;
using System.Linq;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Interfaces;

using Trace = TalsaTor.Common.Trace;

namespace TalsaTor.Core
{
    public class HideShowFeature : Command
    {
        readonly IFeature m_feature;
        readonly bool m_hide;
        
        [PrideLix.EventBroker.EventPublication("event:Map/Layer/Feature/Changed")]
        public event System.EventHandler<FeatureLayerEventArgs>? FeatureChanged;
        
        public HideShowFeature(IFeature feature, bool hide)
        {
            this.m_feature = feature ?? throw new ArgumentNullException(nameof(feature));
            this.m_hide = hide;
        }

        public override bool Execute(IController controller)
        {
            // Only the concrete Feature type has the Hidden flags, so any other IFeature returns
            // false with no change and no event.
            if (m_feature is not Feature dataFeature) return false;
            dataFeature.Hidden = m_hide;
            // HiddenSpecified follows m_hide, so it is false whenever the feature is being shown.
            dataFeature.HiddenSpecified = m_hide;
            // The event reports the layer that holds the feature,
            // or null when no such layer is found.
            var container = controller.Maps.FindLayer(m_feature) as IHasFeatures;
            FeatureChanged?.Invoke(this, new FeatureLayerEventArgs(dataFeature, container));
            return true;
        }
    }

    public class SetStyle : Command
    {
        readonly IStyle m_style;
        readonly IFeature m_feature;

        [PrideLix.EventBroker.EventPublication("event:Map/Layer/Feature/Changed")]
        public event System.EventHandler<FeatureLayerEventArgs>? FeatureChanged;

        public SetStyle(IFeature feature, IStyle style)
        {
            m_feature = feature ?? throw new ArgumentNullException(nameof(feature));
            m_style = style ?? throw new ArgumentNullException(nameof(style));
        }

        public override bool Execute(IController controller)
        {
            m_feature.Style = m_style;
            // Clearing CachedStyle right after Style is set leaves no cached value from before the
            // change.
            m_feature.CachedStyle = null;
            FeatureChanged?.Invoke(this, new FeatureLayerEventArgs(m_feature, controller.Maps.FindLayer(m_feature) as IHasFeatures));
            return true;
        }
    }

    public class DeleteFeature : Command
    {
        readonly IFeature m_feature;
        /// <summary>
        /// Not readonly: when no container is passed in, the first Execute looks one up and keeps
        /// it for later runs.
        /// </summary>
        private IHasFeatures? m_featureContainer;

        [PrideLix.EventBroker.EventPublication("event:Map/Layer/Feature/Removed")]
        public event System.EventHandler<FeatureLayerEventArgs>? FeatureRemoved;

        /// <summary>
        ///     Used to represent the removal of a feature from a feature layer to support
        ///     undo/redo, erase, clear, etc.
        /// </summary>
        /// <param name="feature">The feature to be removed.</param>
        /// <param name="container">The feature container the feature belongs to.</param>
        public DeleteFeature(IFeature feature, IHasFeatures? container = null)
        {
            m_feature = feature ?? throw new ArgumentNullException(nameof(feature));
            m_featureContainer = container;
        }

        public override bool Execute(IController controller)
        {
            try
            {
                m_featureContainer ??= controller.Maps.FindContainer(m_feature);
                if (m_featureContainer == null)
                {
                    Trace.TraceError(nameof(DeleteFeature) + "." + nameof(Execute) +
                        ": could not find container when attempting to delete feature \"{0}\"", m_feature);
                    return false;
                }
                var map = controller.Maps.FindMap(m_feature);
                // Extents are read before removal so the area the feature covered can still be
                // refreshed afterwards.
                var reusableExtents = m_feature.Extents;
                // The position is taken before Remove because it decides which remaining feature
                // gets selected next.
                int index = m_featureContainer.IndexOf(m_feature);
                var layer = map.Layers.FindLayer(m_feature) as ILayer;
                m_featureContainer.Remove(m_feature);
                FeatureRemoved?.Invoke(this, new FeatureLayerEventArgs(m_feature, m_featureContainer));
                int count = m_featureContainer.Features.Count();
                // Selection moves to the feature that slid into the removed one's slot, or to the
                // last one if the removed feature was at the end; with index 4 and 4 features
                // left, idx becomes 3, and with index 1 it stays 1.
                if (count > 0)
                {
                    int idx = -1;
                    if (index < count)
                        idx = index;
                    else if (count > 0)
                        idx = count - 1;                    
                    
                    if (idx >= 0)
                        controller.Execute(new SelectFeature(layer, m_featureContainer[idx]));
                }
                controller.Execute(new RefreshExtents(reusableExtents, map));
                return true;
            }
            catch (Exception ex)
            {
                // Failures in the lookups, the removal or the follow-up commands are traced and
                // reported as false.
                Trace.TraceError(nameof(DeleteFeature) + "." + nameof(Execute) + ": Error deleting feature\r\n{0}", ex);
                return false;
            }
        }
    }

    public class ZoomToFeature : Command
    {
        readonly IFeature m_feature;
        
        public ZoomToFeature(IFeature feature) => this.m_feature = feature ?? throw new ArgumentNullException(nameof(feature));

        public override bool Execute(IController controller)
        {
            var layer = controller.Maps.FindLayer(m_feature);
            // The layer must also hold features; otherwise the error is traced and nothing is
            // zoomed.
            if (layer == null || layer is not IHasFeatures)
            {
                Trace.TraceError("ShowFeature." + nameof(Execute) + ": could not find layer");
                return false;
            }
            var form = controller.UIManager.FindWindow(layer.Map);
            if (form == null)
            {
                Trace.TraceError("ShowFeature." + nameof(Execute) + ": could not find form");
                return false;
            }
            // The extents are cloned before being inflated by 100 each way, so the feature's own
            // extents stay unchanged.
            var extent = m_feature.Extents.Clone().Inflate(100D, 100D);
            return controller.Execute(new ZoomToExtents(extent, form));
        }
    }
}
