using System;
using System.Windows.Forms;
using TalsaTor.Core;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Geometry;
using TalsaTor.Interfaces;
using GeoPoint = TalsaTor.Data.GeometryModel.Point;

namespace TalsaTor.Features.Controls
{
    /// <summary>
    /// Picks a start coordinate, a bearing and a distance; OK adds the projected line to the layer.
    /// </summary>
    public class ProjectPromptForm : CoordinatePromptForm
    {
        private readonly NumericUpDown myBearing = new NumericUpDown { Maximum = 360, DecimalPlaces = 1 };
        private readonly NumericUpDown myDistance = new NumericUpDown { Maximum = 1000000, DecimalPlaces = 1, Value = 1000 };

        public ProjectPromptForm(FeaturesLayer layer, IMapForm mapForm) : base(layer, mapForm)
        {
            Text = "Project Line";
            // Below the coordinate fields, above the buttons: the front control docks last.
            var fields = new TableLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, ColumnCount = 2, Padding = new Padding(12, 0, 12, 0) };
            fields.Controls.Add(new Label { Text = "Bearing (degrees)", AutoSize = true, Anchor = AnchorStyles.Right }, 0, 0);
            fields.Controls.Add(myBearing, 1, 0);
            fields.Controls.Add(new Label { Text = "Distance (m)", AutoSize = true, Anchor = AnchorStyles.Right }, 0, 1);
            fields.Controls.Add(myDistance, 1, 1);
            Controls.Add(fields);
            Controls.SetChildIndex(fields, 0);
            Height += fields.Height;
        }

        /// <summary>Gets or sets the bearing in degrees clockwise from north.</summary>
        public double Bearing { get => (double)myBearing.Value; set => myBearing.Value = (decimal)value; }

        /// <summary>Gets or sets the distance in metres.</summary>
        public double Distance { get => (double)myDistance.Value; set => myDistance.Value = (decimal)value; }

        /// <summary>
        /// Creates the line from the coordinate along the bearing for the distance.
        /// </summary>
        public LineFeature CreateLine()
        {
            var end = BasicGeometry.GCProject(Coordinate, Distance, Bearing);
            return new LineFeature(new[] { new GeoPoint(Coordinate.X, Coordinate.Y, ""), new GeoPoint(end.X, end.Y, "") })
            {
                Name = Layer.CreateFeatureName<LineFeature>("Line"),
                Text = "{Name}"
            };
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (DialogResult == DialogResult.OK)
                MapForm.Controller.Execute(new AddFeature(CreateLine(), Layer));
        }
    }
}
