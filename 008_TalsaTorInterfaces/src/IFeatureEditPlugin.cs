namespace TalsaTor.Interfaces
{
  /// <summary>
  /// Editing plugin for an existing feature in a given layer and view.
  /// </summary>
  public interface IFeatureEditPlugin : IPlugin, IIDBase, IControllable, IPluginData, IFeaturePlugin
  {
    /// <summary>
    /// The execution routine, generally constructs an InputHandler and assigns it to the MapViews.
    /// </summary>
    bool Edit(IMapView view, ILayer layer, IFeature feature);

    /// <summary>
    /// The editing plugin assigns an edit type it can handle to help with filtering the list.
    /// </summary>
    string EditType { get; }


  }
}
