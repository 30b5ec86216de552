namespace TalsaTor.Features.Plugins
{
  using TalsaTor.Data.FeatureModel;
  using TalsaTor.Features.Input;
  using TalsaTor.Interfaces;

  /// <summary>
  /// Edit Circle plugin that edits a circle object.
  /// </summary>
  internal class EditCirclePlugin : FeatureEditPlugin<CircleFeature>
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="EditCirclePlugin" /> class.
    /// </summary>
    public EditCirclePlugin()
      : base("{D64E92B3-1AB6-49D3-B189-07B63CB1B285}", "Circle Edit", "Edit a polygon feature")
    {
      // Priority orders this plugin against the draw plugins at 302 and 303.
      Priority = 300;
      Icon = Properties.Resources.draw_ellipse;
    }

    /// <summary>
    /// Method that gets called to execute the plugin.
    /// </summary>
    /// <param name="view">View that is used to execute the plugin.</param>
    /// <param name="layer">Specified layer to draw the feature on.</param>
    /// <param name="feature">Specified feature to edit.</param>
    /// <returns>Returns true if executed successfully.</returns>
    public override bool Edit(IMapView view, ILayer layer, IFeature feature)
    {
      // The type test runs first, so non-circle features push no handler and return false.
      return feature is CircleFeature && view.PushInputHandler(new CircleEditHandler(view, layer as FeaturesLayer));
    }
  }
}
