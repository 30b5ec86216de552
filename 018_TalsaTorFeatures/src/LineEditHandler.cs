using System.Windows.Forms;
using TalsaTor.Controls;
using TalsaTor.Core;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Data.StyleModel;
using TalsaTor.Features.Input;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;

namespace TalsaTor.Features
{
    /// <summary>
    ///     Handles editing user input for manipulating a <see cref="LineFeature" />.
    /// </summary>
    /// <seealso cref="TalsaTor.Features.Input.EditInputHandler" />
    public class LineEditHandler : EditInputHandler
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="LineEditHandler" /> class.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="layer">The layer.</param>
        public LineEditHandler(IMapView view, FeaturesLayer layer)
            : base( view, layer )
        {
            // All dragging behaviour comes from EditInputHandler; this class only sets the cursor
            // and the status text.
            Cursor = CustomCursors.PencilTool;
            MapView.Status = "Edit Line";
        }
    }
}
