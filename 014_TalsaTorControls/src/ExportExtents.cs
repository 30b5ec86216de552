using System.Drawing;
using System.Windows.Forms;
using TalsaTor.CommonUI;
using TalsaTor.Core;
using TalsaTor.Interfaces;

namespace TalsaTor.Controls
{
    /// <summary>
    /// The area an export covers: projected extents and the pixel size to render them at.
    /// </summary>
    public static class ExportExtents
    {
        /// <summary>
        /// View: the map window's current view. Map: the whole map at the view's resolution. Otherwise the user
        /// picks the area in the select area dialog (null when cancelled). A resolution above 0 scales the pixel size.
        /// </summary>
        public static ExtentsView GetExtents(this ExportPluginBase plugin, SelectAreaType type, float resolution = -1f)
        {
            var view = plugin.View ?? plugin.Controller.GetActiveMapView(plugin.Map);
            var extents = view.Viewport.Extents.Clone();
            var bounds = view.Viewport.Bounds;
            var scale = resolution > 0 ? resolution : 1f;
            switch (type)
            {
                case SelectAreaType.View:
                    return new ExtentsView(extents, new Rectangle(0, 0, (int)(bounds.Width * scale), (int)(bounds.Height * scale)));
                case SelectAreaType.Map:
                    var map = TalsaTor.Geographic.Projections.ProjectionHelper.Project(view.Projection, (plugin.Map ?? view.Map).Extents);
                    var unitsPerPixel = extents.Width / bounds.Width / scale;
                    return new ExtentsView(map, new Rectangle(0, 0, (int)(map.Width / unitsPerPixel), (int)(map.Height / unitsPerPixel)));
                default:
                    using (var form = new SelectAreaForm(plugin.Controller, plugin.Map ?? view.Map, view))
                    {
                        if (resolution > 0) form.Resolution = resolution;
                        return form.ShowDialog(plugin.Controller.MainForm as IWin32Window) == DialogResult.OK
                            ? new ExtentsView(form.PageExtents, form.PageSize)
                            : null;
                    }
            }
        }
    }
}
