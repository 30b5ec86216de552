namespace TalsaTor.Interfaces
{
  /// <summary>
  /// Drawing plugin started against a specific view and layer.
  /// </summary>
  public interface IFeatureDrawPlugin : IPlugin, IIDBase, IControllable, IPluginData, IFeaturePlugin
  {
    /// <summary>
    /// The execution routine, generally constructs an InputHandler and assigns it to the MapViews.
    /// </summary>
    bool Execute(IMapView view, ILayer layer);

    /// <summary>
    /// The drawing plugin category, Features, Themes, etc.
    /// </summary>
    string Category { get; }

  }
}
