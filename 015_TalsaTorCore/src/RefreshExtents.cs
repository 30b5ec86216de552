using System;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    /// <summary>
    /// Redraws one area of a map view without changing the zoom.
    /// </summary>
    public class RefreshExtents : Command
    {
        #region attributes

        private TalsaTor.Interfaces.IMap m_map;
        private readonly IFeature m_feature;
        private readonly Extents m_extents;
        
        #endregion

        #region constructors

        /// <summary>
        /// Constructor for the class that takes a map
        /// </summary>
        /// <param name="extents">extents to use to refresh, NOT zoom</param>
        /// <param name="map">the map used to find the map view in the controller</param>
        public RefreshExtents(Extents extents, TalsaTor.Interfaces.IMap map)
        {
            m_map = map ?? throw new ArgumentNullException(nameof(map));
            m_extents = extents;
        }

        /// <summary>
        /// constructor for the class that use the parent map to get the map
        /// </summary>
        /// <param name="extents">extents to use to refresh, NOT zoom</param>
        /// <param name="layer">the layer containing the map proeprty</param>
        public RefreshExtents(Extents extents, ILayer layer)
        {
            m_map = layer != null ? layer.Map : throw new ArgumentNullException(nameof(layer));
            m_extents = extents;
        }

        /// <summary>
        /// constructor for the class that will find the map from the given 
        /// extents.
        /// </summary>
        /// <param name="extents">extents to use to refresh, NOT zoom</param>
        /// <param name="feature">the feature used to find the map to refresh</param>
        public RefreshExtents(Extents extents, IFeature feature)
        {
            // No null check: the map is found from the feature when the command runs.
            m_feature = feature;
            m_extents = extents;
        }

        #endregion

        public override bool Execute(IController controller)
        {
            try
            {
                // The map found here is kept, so later runs skip the search.
                if (m_map == null)
                    m_map = controller.Maps.FindMap(m_feature);

                if (m_map == null)
                {
                    Trace.TraceError("RefreshExtents.Execute: Error, could not find map when attempting to refresh map item \"{0}\"", m_feature);
                    return false;
                }
                var mapForm = controller.UIManager.FindWindow(m_map);
                if (mapForm == null)
                {
                    Trace.TraceError("RefreshFeature.Execute: Error, could not find map window when attempting to refresh feature \"{0}\"", m_feature);
                    return false;
                }

                // Only a window whose control is an IMapView is redrawn; any other window still
                // returns true.
                if (mapForm.Control is IMapView mapView)
                    mapView.Refresh(m_extents, -1);
                
                return true;
            }
            catch (Exception x)
            {
                controller.UIManager.DisplayError(x, "RefreshExtents.Execute: Error refreshing window");
                return false;
            }
        }
    }
}
