using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TalsaTor.Controls;
using TalsaTor.Data.FeatureModel;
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
                var length = routes.Sum(x => (double)x.Length);
                var duration = routes.Aggregate(TimeSpan.Zero, (a, x) => a + x.Duration.GetValueOrDefault());
                Stats.Text = string.Format("Points: {0}\r\nLength: {1:0.00} km\r\nDuration: {2}\r\nAverage speed: {3}",
                    routes.Sum(x => x.Waypoints.Count), length / 1000, duration,
                    duration > TimeSpan.Zero ? string.Format("{0:0.0} km/h", length / 1000 / duration.TotalHours) : "-");
            }
        }
    }
}
