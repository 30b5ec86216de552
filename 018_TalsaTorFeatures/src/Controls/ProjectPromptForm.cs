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
        private readonly NumericUpDown myBearing = new NumericUpDown { Maximum = 360, DecimalPlaces = 1, Dock = DockStyle.Top };
        private readonly NumericUpDown myDistance = new NumericUpDown { Maximum = 1000000, DecimalPlaces = 1, Dock = DockStyle.Top, Value = 1000 };

        public ProjectPromptForm(FeaturesLayer layer, IMapForm mapForm) : base(layer, mapForm)
        {
            Text = "Project Line";
            Controls.Add(myDistance);
            Controls.Add(new Label { Text = "Distance (m)", Dock = DockStyle.Top });
            Controls.Add(myBearing);
            Controls.Add(new Label { Text = "Bearing (degrees)", Dock = DockStyle.Top });
            Height += 100;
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
