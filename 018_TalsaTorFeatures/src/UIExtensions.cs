using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TalsaTor.Core;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;

namespace TalsaTor.Features
{
    /// <summary>
    /// Extension methods used by the layer's menus, toolbar and input handlers.
    /// </summary>
    public static class UIExtensions
    {
        /// <summary>
        /// Fills the properties drop-down with one item per aspect that supports the feature.
        /// </summary>
        public static void HandlePropertiesMenu(this IFeature feature, IController controller, ToolStripDropDownItem menu)
        {
            menu.DropDownItems.Clear();
            if (feature == null || controller == null) return;
            foreach (var aspect in controller.Plugins.OfType<IFeatureAspectEdit>().Where(x => x.IsSupported(feature)).OrderBy(x => x.Index))
                menu.DropDownItems.Add(aspect.Name, aspect.Icon?.ToBitmap(), (s, e) => controller.Execute(new EditFeatureProperties(feature, aspect.Type)));
        }

        internal static void Refresh(this IMapView view, IFeature feature) => view.Refresh(feature, -1);

        internal static void Refresh(this IMapView view, Extents extents) => view.Refresh(extents, -1);

        internal static Point Round(this PointFType point) => Point.Round(new PointF(point.X, point.Y));

        internal static bool IsNullOrEmpty(this IMap map) => map == null;
    }
}
