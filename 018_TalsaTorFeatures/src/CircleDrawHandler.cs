using System;
using System.Windows.Forms;
using TalsaTor.Core;
using TalsaTor.Data;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Data.StyleModel;
using TalsaTor.Features.Input;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;

namespace TalsaTor.Features
{
    /// <summary>
    ///     Draws a circle as defined by user input.
    /// </summary>
    /// <remarks>
    ///     Click once to set the location of the centre, then click again to set the extent
    ///     and finish the draw process.
    /// </remarks>
    /// <seealso cref="TalsaTor.Features.Input.DrawInputHandler" />
    internal class CircleDrawHandler : DrawInputHandler
    {
        /// <summary>
        /// This style is shared and static, so it is also used by any caller of DrawCircle outside
        /// the draw handler.
        /// </summary>
        internal static readonly LineStyle EditLineStyle = new LineStyle( Colours.Red, 2 )
        {
            Type = LineType.Dash
        };

        /// <summary>
        /// The feature is added to the layer as soon as the handler is constructed, so cancelling
        /// must delete it.
        /// </summary>
        private readonly CircleFeature m_circle;

        /// <summary>
        ///     Initializes a new instance of the <see cref="CircleDrawHandler" /> class.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="layer">The layer.</param>
        public CircleDrawHandler(IMapView view, FeaturesLayer layer)
            : base( view, layer )
        {
            Cursor = Cursors.Cross;
            MapView.Status = "Click centre of circle";
            // Subscribing here must be balanced by the unsubscribe in Terminate; otherwise the
            // renderer keeps the handler alive and goes on drawing the ghost circle.
            MapView.Renderer.LayerFinish += Renderer_LayerFinish;
            m_circle = new CircleFeature
            {
                Name = layer.CreateFeatureName<CircleFeature>( "" ),
                Text = "{Name}"
            };
            // The circle is added with no points; its first point becomes the centre.
            Controller.Execute( new AddFeature( m_circle, Layer ) );
        }

        private void Renderer_LayerFinish(object sender, IRenderContext e)
        {
            DrawCircle( e, m_circle, ScreenPosition, ProjectedPosition );
        }

        /// <summary>
        ///     Draws the circle.
        /// </summary>
        /// <param name="e">The render context.</param>
        /// <param name="circle">The circle.</param>
        /// <param name="screenPosition">The screen position.</param>
        /// <param name="projectedPosition">The projected position.</param>
        internal static void DrawCircle(IRenderContext e, CircleFeature circle, PointFType screenPosition, Coordinate projectedPosition)
        {
            // Until the centre exists, or before the pointer has a position, there is nothing to
            // preview.
            if (screenPosition == null || circle.Points.Count == 0)
                return;

            var centreScreen = e.Viewport.WorldToScreen( circle.Centre );
            // The radius is measured in screen pixels so the preview matches the view at any zoom.
            var radius = ( float )GeometryHelper.Distance( centreScreen, screenPosition );
            e.Renderer.DrawCircle( e.Surface, centreScreen, radius, EditLineStyle );
            e.Renderer.DrawLine( e.Surface, centreScreen, screenPosition, EditLineStyle );
            var midPoint = GeometryHelper.Midpoint( centreScreen, screenPosition );
            // The label uses the projected distance, in metres, so it shows ground distance in km.
            // For example 2345.6 gives "2.35 km". Below 1 km the format gives no leading zero, so
            // 500 shows as ".5 km".
            var distance = circle.Centre.Distance( projectedPosition );
            e.Renderer.DrawText( e.Surface, midPoint, string.Format( "{0:#.##} km", distance / 1000.0 ), LabelStyle.Default );
        }

        protected override void OnCancelDraw()
        {
            base.OnCancelDraw();
            // The feature was added in the constructor, so cancelling removes the unfinished
            // circle from the layer.
            Controller.Execute( new DeleteFeature( m_circle, Layer ) );
        }

        /// <summary>
        ///     Handles the <see cref="E:MouseClick" /> event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PointerEventArgs" /> instance containing the event data.</param>
        public override void OnMouseClick(IMapView sender, PointerEventArgs e)
        {
            base.OnMouseClick( sender, e );
            if (e.Button != MouseButtons.Left)
                return;
            // The first click sets the centre and the second sets the radius point and finishes;
            // the circle therefore holds exactly two points.
            if (m_circle.Points.Count == 0)
            {
                Controller.Execute( new AddPoint( Layer, m_circle, ProjectedPosition ) );
                MapView.Status = "Click radius point";
            }
            else
            {
                Controller.Execute( new AddPoint( Layer, m_circle, ProjectedPosition ) );
                OnFinishDraw();
            }
        }

        /// <summary>
        ///     Handles the <see cref="E:MouseMove" /> event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PointerEventArgs" /> instance containing the event data.</param>
        public override void OnMouseMove(IMapView sender, PointerEventArgs e)
        {
            base.OnMouseMove( sender, e );
            if (m_circle.Centre.IsNullOrEmpty())
                return;
            // Only the circle's extents are refreshed, so redraw cost stays bounded while the
            // mouse moves.
            sender.Refresh( Circle.CircleExtents( m_circle.Centre, ProjectedPosition ) );
        }

        /// <summary>
        ///     Handles the <see cref="E:MouseEnter" /> event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        public override void OnMouseEnter(IMapView sender, EventArgs e)
        {
            base.OnMouseEnter( sender, e );
            MapView.Cursor = Cursors.Cross;
        }


        /// <summary>
        ///     Handles the <see cref="E:KeyPress" /> event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="KeyPressEventArgs" /> instance containing the event data.</param>
        public override void OnKeyPress(IMapView sender, KeyPressEventArgs e)
        {
            base.OnKeyPress( sender, e );
            // Escape leaves the handler without deleting the feature, unlike OnCancelDraw.
            if (KeyCode == Keys.Escape)
                Exit();
        }

        /// <summary>
        ///     Releases the resources or cleanup operations when a plugin is about to be deactivated.
        /// </summary>
        public override void Terminate()
        {
            base.Terminate();
            MapView.Renderer.LayerFinish -= Renderer_LayerFinish;
        }
    }
}
