namespace TalsaTor.Features.Plugins
{
  using TalsaTor.Core.Rendering;
  using TalsaTor.Data.FeatureModel;
  using TalsaTor.Features.Input;
  using TalsaTor.Interfaces;

  /// <summary>
  /// Draw Circle plugin that creates a circle command.
  /// </summary>
  internal class DrawCirclePlugin : FeaturePluginBase
  {
    /// <summary>
    /// Initializes a new instance of the <see cref="DrawCirclePlugin" /> class.
    /// </summary>
    public DrawCirclePlugin()
      : base("{867F2FCF-9D36-4948-95D1-34C08D213264}", "Circle", "Draw a circle")
    {
      Priority = 303;
      Icon = Properties.Resources.draw_ellipse;
      // The category groups this plugin apart from the polygon plugin in the feature menus.
      Category = "Feature2";
    }

    /// <summary>
    /// Sets the controller for this plugin.
    /// </summary>
    /// <param name="controller">Controller object.</param>
    /// <returns>Returns true if controller is set.</returns>
    public override bool SetController(IController controller)
    {
      // Returning early keeps the Radius and Diameter formatters from being added a second time
      // when the controller is set again.
      if (Controller != null)
      {
        return true;
      }

      // These formatters let circle labels show the radius and diameter properties by name.
      LabelFormatter.LabelFormatters.Add(new PropertyFormatter("Radius", "{Radius}"));
      LabelFormatter.LabelFormatters.Add(new PropertyFormatter("Diameter", "{Diameter}"));

      // The base call runs only on the first setup, after the formatters are registered.
      return base.SetController(controller);
    }

    /// <summary>
    /// Method that gets called to execute the plugin.
    /// </summary>
    /// <param name="view">View that is used to execute the plugin.</param>
    /// <param name="layer">Specified layer to draw the circle on.</param>
    /// <returns>Returns true if executed successfully.</returns>
    public override bool Execute(IMapView view, ILayer layer)
    {
      // A non-FeaturesLayer layer becomes null here and the handler constructor throws.
      return view.PushInputHandler(new CircleDrawHandler(view, layer as FeaturesLayer));
    }
  }
}
