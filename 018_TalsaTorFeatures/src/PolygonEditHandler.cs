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
    ///     Handles editing user input for modifying a <see cref="PolygonFeature" />.
    /// </summary>
    /// <seealso cref="TalsaTor.Features.Input.EditInputHandler" />
    public class PolygonEditHandler : EditInputHandler
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="PolygonEditHandler" /> class.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <param name="layer">The layer.</param>
        public PolygonEditHandler(IMapView view, FeaturesLayer layer)
            : base( view, layer )
        {
            // All editing comes from EditInputHandler; this class only sets the cursor and the
            // status text.
            Cursor = CustomCursors.RectangleTool;
            MapView.Status = "Edit Polygon";
        }
    }
}
