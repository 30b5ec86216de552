using System.Windows.Forms;
using TalsaTor.Controls;
using TalsaTor.Core;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Data.StyleModel;
using TalsaTor.Features.Input;
using TalsaTor.Interfaces;

namespace TalsaTor.Features
{
    /// <summary>
    ///     Draws a <see cref="PointFeature" />.
    /// </summary>
    /// <seealso cref="TalsaTor.Features.Input.DrawInputHandler" />
    public class PointDrawHandler : DrawInputHandler
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="PointDrawHandler" /> class.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="layer">The layer.</param>
        public PointDrawHandler(IMapView view, FeaturesLayer layer)
            : base( view, layer )
        {
            Cursor = CustomCursors.PencilTool;
            MapView.Status = "Draw point";
            // Focus is taken so key presses reach the handler straight away.
            MapView.Focus();
        }

        /// <summary>
        ///     Handles the <see cref="E:MouseClick" /> event.
        /// </summary>
        /// <param name="mapView">The view.</param>
        /// <param name="e">The <see cref="PointerEventArgs" /> instance containing the event data.</param>
        public override void OnMouseClick(IMapView mapView, PointerEventArgs e)
        {
            // Ensure left or right mouse button hasn't moved and we have released
            if (e.ScreenPosition != MouseDownPosition)
                return;

            // Ignore right mouse click (popup menu should show with finish draw item)
            if (e.Button == MouseButtons.Right)
                return;

            // A new feature is created on every click, so each click both creates and finishes a
            // point.
            var feature = new PointFeature( e.ProjectedPosition )
            {
                Name =  Layer.CreateFeatureName<PointFeature>( "" ),
                Text = "{Name}"
            };
                

            // The begin event is raised before the feature is added to the layer, unlike the line
            // and polygon handlers, which add first.
            RaiseDrawBegin( feature );

            Controller.Execute( new AddFeature( feature, Layer ) );
            // The new point is selected so it can be edited at once.
            Controller.Execute( new SelectFeature( Layer, feature ) );

            OnFinishDraw();
        }
    }
}
