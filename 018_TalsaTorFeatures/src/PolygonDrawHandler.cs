using System;
using System.Linq;
using System.Windows.Forms;
using TalsaTor.Controls;
using TalsaTor.Core;
using TalsaTor.Data;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Data.StyleModel;
using TalsaTor.Features.Input;
using TalsaTor.Interfaces;

namespace TalsaTor.Features
{
    /// <summary>
    ///     Handles drawing a <see cref="PolygonFeature" />.
    /// </summary>
    /// <seealso cref="TalsaTor.Features.Input.DrawInputHandler" />
    public class PolygonDrawHandler : DrawInputHandler
    {
        /// <summary>
        /// This field is protected so that subclasses can reuse the in-progress polygon.
        /// </summary>
        protected PolygonFeature m_polygon;
        private readonly LineStyle m_lineStyle = new LineStyle
        {
            Colour = Colours.Red,
            Type = LineType.Dash,
            Width = 2f
        };

        /// <summary>
        ///     Initializes a new instance of the <see cref="PolygonDrawHandler" /> class.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="layer">The layer.</param>
        public PolygonDrawHandler(IMapView view, FeaturesLayer layer)
            : base( view, layer )
        {
            Cursor = CustomCursors.RectangleTool;
            MapView.Status = "Draw polygon";
            MapView.Renderer.LayerFinish += Renderer_LayerFinish;
            m_polygon = new PolygonFeature
            {
                Name = layer.CreateFeatureName<PolygonFeature>( "" ),
                Text = "{Name}"
            };
            Controller.Execute( new AddFeature( m_polygon, Layer ) );
            RaiseDrawBegin( m_polygon );
        }

        private void Renderer_LayerFinish(object sender, IRenderContext e)
        {
            if (m_polygon.Vertices.Count == 0)
                return;
            // Only with a single point is a guide line needed; from two points on, the ring's
            // trailing vertex follows the mouse instead.
            if (m_polygon.Points.Count() == 1)
            {
                var linePt = e.Viewport.WorldToScreen( m_polygon.Last );
                e.Renderer.DrawLine( e.Surface, linePt, ScreenPosition, m_lineStyle );
            }
        }

        protected override void OnCancelDraw()
        {
            base.OnCancelDraw();
            Controller.Execute( new DeleteFeature( m_polygon, Layer ) );
        }

        /// <summary>
        ///     Handles the <see cref="E:MouseClick" /> event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PointerEventArgs" /> instance containing the event data.</param>
        public override void OnMouseClick(IMapView sender, PointerEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            Controller.Execute( new AddPoint( Layer, m_polygon, ProjectedPosition ) );
            // On the second click a third, duplicate vertex is added; OnMouseMove then moves it as
            // the floating last point.
            if (m_polygon.Points.Count() == 2)
                Controller.Execute( new AddPoint( Layer, m_polygon, ProjectedPosition ) );
            sender.RefreshGraphics();
        }

        /// <summary>
        ///     Handles the <see cref="E:MouseMove" /> event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PointerEventArgs" /> instance containing the event data.</param>
        public override void OnMouseMove(IMapView sender, PointerEventArgs e)
        {
            base.OnMouseMove( sender, e );
            // Only after three vertices exist is the floating vertex present, so it can be moved
            // to the cursor.
            if (m_polygon.Vertices.Count > 2)
            {
                var last = m_polygon.Polygon.ExteriorRing.Vertices.Last();
                // The vertex is changed in place, not through the controller, so these moves are
                // not commands.
                last.X = ProjectedPosition.X;
                last.Y = ProjectedPosition.Y;
            }
            sender.RefreshGraphics();
        }

        /// <summary>
        ///     Handles the <see cref="E:MouseDoubleClick" /> event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PointerEventArgs" /> instance containing the event data.</param>
        public override void OnMouseDoubleClick(IMapView sender, PointerEventArgs e)
        {
            OnFinishDraw();
        }

        /// <summary>
        ///     Handles the <see cref="E:KeyPress" /> event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="KeyPressEventArgs" /> instance containing the event data.</param>
        public override void OnKeyPress(IMapView sender, KeyPressEventArgs e)
        {
            base.OnKeyPress( sender, e );
            if (KeyCode == Keys.Escape)
            {
                // Escape removes the last vertex, one per press, and cancels only once the polygon
                // is empty.
                if (m_polygon.Vertices.Count == 0)
                    OnCancelDraw();
                else
                    Controller.Execute( new RemoveAt( Layer, m_polygon, m_polygon.Vertices.Count - 1 ) );
            }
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
