/*
 * Navigates a map view to a given coordinate and redraws its graphics. When no view is supplied,
 * Execute asks the controller for the active one and keeps it in the field. A missing view, an
 * empty coordinate or any exception yields false.
 */
using System;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
    public class PanToPosition : Command
    {
        #region attributes

        
        private readonly Coordinate m_coordinate;
        private IMapView m_mapForm;

        #endregion

        #region constructors

        public PanToPosition(Coordinate coordinate, IMapView mapForm = null)
        {
            m_coordinate = coordinate;
            m_mapForm = mapForm;
        }

        #endregion
        public override bool Execute(IController controller)
        {
            try
            {
                // The looked-up view is stored, so running the same command again targets the view
                // found the first time, even if another has since become active.
                if (m_mapForm == null)
                    m_mapForm = controller.GetActiveMapView();

                if (m_mapForm == null)
                {
                    Trace.TraceError("PanToPosition.Execute: Error could not find active map form");
                    return false;
                }
                if (m_coordinate.IsNullOrEmpty())
                {
                    Trace.TraceError("PanToPosition.Execute: Extents are null or empty");
                    return false;
                }
                m_mapForm.Navigator.NavigateTo(m_coordinate, -1);
                m_mapForm.RefreshGraphics();
                return true;
            }
            catch (Exception x)
            {
                // The view is still null here if looking it up threw.
                Trace.TraceError("PanToPosition.Execute: Error zooming current map to it's extents: map {0}:\r\n{1}", m_mapForm?.Map?.Name, x);
                return false;
            }
        }
    }
}
