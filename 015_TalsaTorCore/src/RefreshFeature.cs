using System;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    public class RefreshFeature : Command
    {
        #region attributes

        private readonly IFeature m_feature;
        private readonly ILayer m_layer;
        private readonly int m_size;
        #endregion

        #region constructors

        /// <summary>
        /// This class is useful if you need to refresh a feature using extents
        /// that are larger than the feature. For example, you need to redraw an
        /// item because the styling is changed.
        /// </summary>
        /// <param name="feature">the item to redraw</param>
        /// <param name="size">  that size to use if the feature points are a single coordinate</param>
        public RefreshFeature(IFeature feature, int size = -1)
        {
            m_feature = feature ?? throw new ArgumentNullException(nameof(feature));
            m_size = size;
        }
        public RefreshFeature(IFeature feature, ILayer layer, int size = -1) : this(feature, size)
        {
            m_layer = layer ?? throw new ArgumentNullException(nameof(layer));
        }

        #endregion

        public override bool Execute(IController controller)
        {
            try
            {
                // A given layer supplies the map directly, which skips the search by feature.
                var map = m_layer == null ? controller.Maps.FindMap(m_feature) : m_layer.Map;
                if (map == null)
                {
                    Trace.TraceError("RefreshFeature.Execute: Error, could not find map when attempting to refresh feature \"{0}\"", m_feature);
                    return false;
                }
                var mapForm = controller.UIManager.FindWindow(map);
                if (mapForm == null)
                {
                    Trace.TraceError("RefreshFeature.Execute: Error, could not find map form when attempting to refresh feature \"{0}\"", m_feature);
                    return false;
                }

                // Both the window and its map view control are refreshed.
                mapForm.Refresh(m_feature, m_size);
                if (mapForm.Control is IMapView mapView)
                    mapView.Refresh(m_feature, m_size);
                
                return true;
            }
            catch (Exception x)
            {
                controller.UIManager.DisplayError(x, "RefreshFeature.Execute: Error refreshing feature");
                return false;
            }
        }
    }
}
