/*
 * Property-grid windows for base map features. Each typed form passes its feature and a kind label
 * to the shared base constructor. That constructor captions the window with the kind and the
 * feature's text, and fills the window with a grid bound to the feature.
 */
namespace TalsaTor.BaseMap.Forms
{
    using System.Windows.Forms;
    using TalsaTor.Data.FeatureModel;

    /// <summary>
    /// Shows a base map feature's properties, read only.
    /// </summary>
    public class FeatureForm : Form
    {
        /// <summary>
        /// Protected, so windows are made only through the point, line and polygon forms, each
        /// fixing its kind label.
        /// </summary>
        protected FeatureForm(SimpleFeature feature, string kind)
        {
            Text = $"{kind}: {feature.Text}";
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = feature, ToolbarVisible = false });
        }
    }

    public class PointForm : FeatureForm
    {
        public PointForm(PointFeature feature) : base(feature, "Point") { }
    }

    public class LineForm : FeatureForm
    {
        public LineForm(LineFeature feature) : base(feature, "Line") { }
    }

    public class PolygonForm : FeatureForm
    {
        public PolygonForm(PolygonFeature feature) : base(feature, "Polygon") { }
    }
}
