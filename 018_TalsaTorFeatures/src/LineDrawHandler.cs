using System;
using System.Linq;
using System.Windows.Forms;
using TalsaTor.Controls;
using TalsaTor.Core;
using TalsaTor.Data;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Data.StyleModel;
using TalsaTor.Features.Input;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;

namespace TalsaTor.Features
{
    /// <summary>
    ///     Handles drawing a <see cref="LineFeature" />.
    /// </summary>
    /// <seealso cref="TalsaTor.Features.Input.DrawInputHandler" />
    public class LineDrawHandler : DrawInputHandler
    {
        /// <summary>
        /// This field is protected so that subclasses can reuse the in-progress line.
        /// </summary>
        protected LineFeature m_line;
        private readonly LineStyle m_lineStyle = new LineStyle
        {
            Colour = Colours.Red,
            Type = LineType.Dash,
            Width = 2f
        };

        /// <summary>
        ///     Initializes a new instance of the <see cref="LineDrawHandler" /> class.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="layer">The layer.</param>
        public LineDrawHandler(IMapView view, FeaturesLayer layer)
            : base( view, layer )
        {
            Cursor = CustomCursors.LineTool;
            MapView.Status = "Draw line";
            // Unsubscribed in Terminate; this handler paints the rubber-band segment to the
            // cursor.
            MapView.Renderer.LayerFinish += Renderer_LayerFinish;
            m_line = new LineFeature
            {
                Name = layer.CreateFeatureName<Feature>( "Line" ),
                Text = "{Name}"
            };
            // The empty line is added at once, so the layer holds it while drawing and cancelling
            // must delete it.
            Controller.Execute( new AddFeature( m_line, Layer ) );
            RaiseDrawBegin( m_line );
        }

        private void Renderer_LayerFinish(object sender, IRenderContext e)
        {
            if (m_line.Vertices.Count == 0)
                return;
            // The preview segment runs from the last placed vertex to the current cursor position.
            var linePt = e.Viewport.WorldToScreen( m_line.Last );
            e.Renderer.DrawLine( e.Surface, linePt, ScreenPosition, m_lineStyle );
        }

        protected override void OnCancelDraw()
        {
            base.OnCancelDraw();
            Controller.Execute( new DeleteFeature( m_line, Layer ) );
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
            // Each left click adds one vertex; finishing happens only on double-click.
            Controller.Execute( new AddPoint( Layer, m_line, ProjectedPosition ) );
            sender.Refresh( m_line );
        }

        /// <summary>
        ///     Handles the <see cref="E:MouseMove" /> event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PointerEventArgs" /> instance containing the event data.</param>
        public override void OnMouseMove(IMapView sender, PointerEventArgs e)
        {
            base.OnMouseMove( sender, e );
            if (m_line.Vertices.Count == 0)
                return;
            // Refreshes the graphics so that the Renderer_LayerFinish is raised, which
            // draws a 'ghosted' line, showing the proposed point location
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
                // Escape first removes the last vertex, one per press; only once the line is empty
                // does it cancel and delete the feature.
                if (m_line.Vertices.Count == 0)
                    OnCancelDraw();
                else
                    Controller.Execute( new RemoveAt( Layer, m_line, m_line.Vertices.Count - 1 ) );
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
