using System;
using System.Linq;
using System.Windows.Forms;
using TalsaTor.Controls;
using TalsaTor.Core;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Features.Input;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;

namespace TalsaTor.Features
{
    /// <summary>
    ///     Edits a <see cref="CircleFeature" /> based on user input.
    /// </summary>
    /// <seealso cref="TalsaTor.Features.Input.EditInputHandler" />
    internal class CircleEditHandler : EditInputHandler
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="CircleEditHandler" /> class.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="layer">The layer.</param>
        public CircleEditHandler(IMapView view, FeaturesLayer layer)
            : base( view, layer )
        {
            Cursor = Cursors.Cross;
            MapView.Status = "Edit circle";
        }

        /// <summary>
        ///     Handles the <see cref="E:MouseMove" /> event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PointerEventArgs" /> instance containing the event data.</param>
        public override void OnMouseMove(IMapView sender, PointerEventArgs e)
        {
            // Nothing happens until the base handler has picked a feature.
            if (Feature == null) return;
            var handles = Feature.GetHandles();
            if (IsMouseDown)
            {
                // Index -1 means the press was not on a point or handle, so dragging does nothing.
                if (Index == -1)
                    return;
                sender.Cursor = CustomCursors.MoveTool;
                // Handle 0 is the centre, so it moves the whole circle; any other index moves only
                // that point, which changes the radius.
                if (Index == 0)
                    Controller.Execute( new MoveFeature( Layer, Feature, e.ProjectedPosition ) );
                else
                    Controller.Execute( new MovePoint( Layer, Feature, e.ProjectedPosition, Index ) );
            }
            else
            {
                // The hand cursor shows whenever the pointer is over a vertex or a handle, meaning
                // a drag is possible.
                if (Feature.Points.All( x => !IsOverPoint( e.ProjectedPosition, x ) ) && handles.All(x=>!IsOverPoint(e.ProjectedPosition, x)))
                    sender.Cursor = Cursor;
                else
                    sender.Cursor = Cursors.Hand;
            }
        }
    }
}
