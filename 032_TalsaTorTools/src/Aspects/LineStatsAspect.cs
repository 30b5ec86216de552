using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TalsaTor.Controls;
using TalsaTor.Core;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Geographic.Projections;
using TalsaTor.Geometry;
using TalsaTor.Interfaces;

namespace TalsaTor.Tools.Aspects
{
    /// <summary>
    /// Shows the point count, length, duration and average speed of a route or track.
    /// </summary>
    public class LineStatsAspect : FeatureAspectBase
    {
        internal readonly Label Stats = new Label { Dock = DockStyle.Fill };

        public LineStatsAspect()
        {
            Text = "Line Stats";
            HelpKey = nameof(LineStatsAspect);
            Controls.Add(Stats);
        }

        public override IFeature Feature
        {
            get => base.Feature;
            set
            {
                base.Feature = value;
                var routes = value is TrackFeature track ? track.Routes : value is RouteFeature route ? new[] { route } : new RouteFeature[0];
                // The length on the ground: the points in degrees (unprojected by their map's
                // projection) along great circles.
                var projection = routes.Any() ? Controller?.Maps.FindMap(value)?.Projection : null;
                var length = routes.Sum(x => (double)BasicGeometry.GCLength(x.Waypoints.Select(w => projection.ToDegrees(w.Location))));
                var duration = routes.Aggregate(TimeSpan.Zero, (a, x) => a + x.Duration.GetValueOrDefault());
                Stats.Text = string.Format("Points: {0}\r\nLength: {1:0.00} km\r\nDuration: {2}\r\nAverage speed: {3}",
                    routes.Sum(x => x.Waypoints.Count), length / 1000, duration,
                    duration > TimeSpan.Zero ? string.Format("{0:0.0} km/h", length / 1000 / duration.TotalHours) : "-");
            }
        }

        /// <summary>The controller comes after the feature: the statistics again, in the feature's map.</summary>
        public override bool SetController(IController controller)
        {
            var result = base.SetController(controller);
            Feature = Feature;
            return result;
        }
    }
}
