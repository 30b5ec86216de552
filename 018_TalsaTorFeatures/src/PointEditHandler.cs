using System.Windows.Forms;
using TalsaTor.Controls;
using TalsaTor.Core;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Features.Input;
using TalsaTor.Interfaces;

namespace TalsaTor.Features
{
    /// <summary>
    ///     An input handler for editing a <see cref="PointFeature" />.
    /// </summary>
    /// <seealso cref="TalsaTor.Features.Input.EditInputHandler" />
    public class PointEditHandler : EditInputHandler
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="PointEditHandler" /> class.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="layer">The layer.</param>
        public PointEditHandler(IMapView view, FeaturesLayer layer)
            : base( view, layer )
        {
            Cursor = Cursors.Cross;
            MapView.Status = "Edit Point";
        }

        /// <summary>
        ///     Handles the <see cref="E:MouseDown" /> event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PointerEventArgs" /> instance containing the event data.</param>
        public override void OnMouseDown(IMapView sender, PointerEventArgs e)
        {
            // The base call picks the feature first; the move cursor is shown only when a feature
            // was hit.
            base.OnMouseDown( sender, e );
            if (Feature != null)
                sender.Cursor = CustomCursors.MoveTool;
        }

        /// <summary>
        ///     Handles the <see cref="E:MouseMove" /> event.
        /// </summary>
        /// <param name="mapView">The view.</param>
        /// <param name="e">The <see cref="PointerEventArgs" /> instance containing the event data.</param>
        public override void OnMouseMove(IMapView mapView, PointerEventArgs e)
        {
            if (Feature == null)
                return;
            if (IsMouseDown)
            {
                mapView.Cursor = CustomCursors.MoveTool;
                (Feature as PointFeature).SetCoordinate( e.ProjectedPosition );
                // Only the feature's area is refreshed while dragging.
                mapView.Refresh( Feature );
            }
            else
            {
                // Within the world-space hit threshold the tool cursor is kept; elsewhere the hand
                // cursor shows.
                if(Feature.Hit(e.ProjectedPosition, mapView.GetWorldThreshold( )))
                    mapView.Cursor = Cursor;
                else
                    mapView.Cursor = Cursors.Hand;
            }

        }
    }
}
