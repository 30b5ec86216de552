using PrideLix.WorkItem;
using System;
using TalsaTor.Controls;
using TalsaTor.Interfaces;

namespace TalsaTor.Tools.Aspects
{
  /// <summary>The plugin instance for line stats aspects.</summary>
  class LineStatsAspectPlugin : AspectPluginBase<LineStatsAspect>
  {
    /// <summary>Creates a new instances of the plugin with the defined display attributes.</summary>
    public LineStatsAspectPlugin() : base("{8044E790-6BED-41E1-9040-6D566802DEBF}", "Line Stats", "Line Stats aspect")
    {
      // This constructor takes no index or icon, so both are set here. Index 30 places it before
      // Image at 45 and Attachment at 70, if a lower index sorts first.
      base.Index = 30;
      // The icon comes from the plugin's resources.
      base.Icon = Properties.Resources.PieChart;
    }

    /// <summary>Determines whether the aspect can be supported on the specified map item.</summary>
    /// <param name="item">The map item to check.</param>
    /// <returns>Returns true if the map item type is supported by this aspect.</returns>
    public override bool IsSupported(IFeature item) => item is Data.FeatureModel.RouteFeature || item is Data.FeatureModel.TrackFeature;
  }
}
