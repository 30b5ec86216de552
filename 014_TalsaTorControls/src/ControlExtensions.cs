using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Aga.Controls.Tree;
using TalsaTor.Core;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Data.StyleModel;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;
using WeifenLuo.WinFormsUI.Docking;

namespace TalsaTor.Controls
{
    /// <summary>
    /// Extension methods used by the controls of this part.
    /// </summary>
    public static class ControlExtensions
    {
        /// <summary>
        /// Raises the event, on a pool thread when async.
        /// </summary>
        public static void Fire(this EventHandler handler, object sender, EventArgs e, bool async = false)
        {
            if (handler == null) return;
            if (async) System.Threading.Tasks.Task.Run(() => handler(sender, e));
            else handler(sender, e);
        }

        /// <summary>
        /// The tree node showing the given map, layer or feature.
        /// </summary>
        public static TreeNodeAdv FindNodeByItem(this TreeViewAdv tree, object item)
            => tree.AllNodes.FirstOrDefault(x => (x.Tag as BaseNode)?.Item == item);

        /// <summary>
        /// Makes the drop-down list at least as wide as its button.
        /// </summary>
        public static void AdjustWidth(this ToolStripDropDownButton button)
            => button.DropDown.MinimumSize = new Size(button.Width, 0);

        public static Scale GetScreenScale(this IMapView view, float dpi) => view.Viewport.GetScreenScale(view.Projection, dpi);

        public static void SetScale(this IMapView view, double scale, float dpi) => view.Viewport.SetScreenScale(scale, view.Projection, dpi);

        public static void Refresh(this IMapView view, IFeature feature) => view.Refresh(feature, -1);

        public static Extents ScreenToWorld(this IViewport viewport, RectangleF rect) => GeometryHelper.ScreenToWorld(viewport, rect);

        public static RectangleF WorldToScreen(this IViewport viewport, Extents extents) => GeometryHelper.WorldToScreen(viewport, extents);

        /// <summary>
        /// The world extents a page of the given size (inches) covers at the scale, centred on the
        /// given extents; world units are metres.
        /// </summary>
        public static Extents GetPageExtents(this IMapView view, SizeF pageSize, Extents around, double scale)
            => new Extents(around.Center, pageSize.Width * 0.0254 * scale, pageSize.Height * 0.0254 * scale);

        /// <summary>
        /// The feature's own style; without one, the library default for its type when useDefault.
        /// </summary>
        public static IStyle GetStyle(this IStyleManager manager, IFeature feature, bool useDefault)
            => !feature.Style.IsNullOrEmpty() ? feature.Style : useDefault ? manager.GetDefaultStyle(feature) : null;

        public static IStyle GetDefaultStyle(this IStyleManager manager, IFeature feature)
            => manager.FindStyle<IStyle>("Default." + feature.ResolveType());

        public static IStyle ResolveStyle(this IStyleManager manager, IFeature feature) => StyleHelpers.ResolveStyle(manager, feature);
    }
}
