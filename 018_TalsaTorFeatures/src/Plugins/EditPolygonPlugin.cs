namespace TalsaTor.Features.Plugins
{
  using TalsaTor.Data.FeatureModel;
  using TalsaTor.Features.Input;
  using TalsaTor.Interfaces;

  /// <summary>
  /// Edit Polygon plugin that edits a polygon object.
  /// </summary>
  internal class EditPolygonPlugin : FeatureEditPlugin<PolygonFeature>
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="EditPolygonPlugin" /> class.
    /// </summary>
    public EditPolygonPlugin()
      : base("{18E18B1D-0588-409A-BEE9-863E939F7F42}", "Polygon Edit", "Edit a polygon feature")
    {
      // The edit plugin reuses the draw icon so both polygon actions look alike.
      Icon = Properties.Resources.draw_polygon;
    }

    /// <summary>
    /// Method that gets called to execute the plugin.
    /// </summary>
    /// <param name="view">View used to execute this plugin.</param>
    /// <param name="layer">Specified layer to draw the feature on.</param>
    /// <param name="feature">Specified feature to edit.</param>
    /// <returns>Returns true if executed successfully.</returns>
    public override bool Edit(IMapView view, ILayer layer, IFeature feature)
    {
      // The type test runs first, so no handler is built or pushed for a feature that is not a
      // polygon.
      return feature is PolygonFeature && view.PushInputHandler(new PolygonEditHandler(view, layer as FeaturesLayer));
    }
  }
}
