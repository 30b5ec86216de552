/*
 * Redraws the graphics of one map view. A view passed in is used directly. Otherwise the view is
 * found from the given map, from a layer's map or from the active map. Both the map and the found
 * view are stored in the fields, so later calls reuse them. Missing maps or views return false,
 * and exceptions are shown through the UI manager.
 */
using System;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    public class RefreshWindow : Command
    {
        #region attributes

        private IMap m_map;
        private IMapView m_mapView;
        #endregion

        #region constructors

        public RefreshWindow()
        {
        }
        public RefreshWindow(IMapView mapView)
        {
            m_mapView = mapView;
        }
        public RefreshWindow(IMap map)
        {
            m_map = map;
        }
        public RefreshWindow(ILayer layer)
        {
            // The layer is dereferenced here, so a null layer throws at construction rather than
            // during Execute.
            m_map = layer.Map;
        }

        #endregion

        public override bool Execute(IController controller)
        {
            try
            {
                Trace.TraceVerbose("RefreshWindow: refreshing a window");
                // A supplied view skips the map lookup entirely.
                if (m_mapView == null)
                {
                    if (m_map == null)
                    {
                        Trace.TraceInformation("RefreshWindow.Execute: Map is null, using active map");
                        m_map = controller.Maps.Active;
                    }
                    if (m_map == null)
                    {
                        Trace.TraceError("RefreshWindow.Execute: Map is null");
                        return false;
                    }
                    m_mapView = controller.GetActiveMapView(m_map);
                }
                if (m_mapView == null)
                {
                    Trace.TraceError("RefreshWindow.Execute: could not find map view");
                    return false;
                }
                Trace.TraceInformation("RefreshWindow.Execute: redraw map window");
                m_mapView.RefreshGraphics();
                return true;
            }
            catch (Exception x)
            {
                controller.UIManager.DisplayError(x, "RefreshWindow.Execute: Error refreshing window");
                return false;
            }
        }
    }
}
