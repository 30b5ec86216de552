namespace TalsaTor.Features.Plugins
{
  using TalsaTor.Data.FeatureModel;
  using TalsaTor.Features.Input;
  using TalsaTor.Interfaces;

  /// <summary>
  /// Draw Polygon plugin that creates a polygon command.
  /// </summary>
  internal class DrawPolygonPlugin : FeaturePluginBase
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="DrawPolygonPlugin" /> class.
    /// </summary>
    public DrawPolygonPlugin()
      : base("{6A753B55-14E9-40E8-9A7E-648CCB8A3CF7}", "Polygon", "Draw a polygon")
    {
      // Priority orders this plugin relative to the circle plugin at 303 and the circle edit
      // plugin at 300.
      Priority = 302;
      Icon = Properties.Resources.draw_polygon;
    }

    /// <summary>
    /// Method that gets called to execute the plugin.
    /// </summary>
    /// <param name="view">View used to execute this plugin.</param>
    /// <param name="layer">Specified layer to draw the polygon on.</param>
    /// <returns>Returns true if executed successfully.</returns>
    public override bool Execute(IMapView view, ILayer layer)
    {
      // A layer that is not a FeaturesLayer becomes null here, and the handler base constructor
      // then throws ArgumentNullException.
      return view.PushInputHandler(new PolygonDrawHandler(view, layer as FeaturesLayer));
    }
  }
}
