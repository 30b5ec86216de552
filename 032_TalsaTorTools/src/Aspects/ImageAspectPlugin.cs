using PrideLix.EventBroker;
using PrideLix.Utility;
using PrideLix.WorkItem;
using TalsaTor.Controls;
using TalsaTor.Core;
using TalsaTor.Interfaces;

namespace TalsaTor.Tools.Aspects
{
  /// <summary>The plugin instance for image aspects.</summary>
  class ImageAspectPlugin : AspectPluginBase<ImageAspect>
  {
    /// <summary>Creates a new instances of the plugin with the defined display attributes.</summary>
    public ImageAspectPlugin() : base("{ACB12151-A215-4666-8E2F-86DA01D30717}", "Image", "Image Aspect", 45, Properties.Resources.Image) { }

    /// <summary>Determines whether the aspect can be supported on the specified map item.</summary>
    /// <param name="item">The map item to check.</param>
    /// <returns>Returns true if the map item type is supported by this aspect.</returns>
    public override bool IsSupported(IFeature item) => item is Data.FeatureModel.WaypointFeature;
  }
}
