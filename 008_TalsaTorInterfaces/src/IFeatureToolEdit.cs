namespace TalsaTor.Interfaces
{
  /// <summary>
  /// Editing tool that acts directly and creates no control.
  /// </summary>
  public interface IFeatureToolEdit : IPlugin, IIDBase, IControllable, IPluginData
  {
    /// <summary>
    /// Check if this editor can edit the given IFeature type.
    /// </summary>
    bool IsSupported(IFeature item);

    /// <summary>
    /// Execute the editing operations.
    /// </summary>
    void Execute(IController controller, ILayer layer, IFeature item);
  }
}
