using System;

namespace TalsaTor.Interfaces
{
  /// <summary>
  /// Aspect editor plugin; the control it creates receives only the controller and the feature, not
  /// a map.
  /// </summary>
  public interface IFeatureAspectEdit : IPlugin, IIDBase, IControllable, IPluginData
  {
    /// <summary>
    /// Check if this editor can edit the given IFeature type.
    /// </summary>
    bool IsSupported(IFeature item);

    /// <summary>
    /// Gets the control's Type (without creating the control).
    /// </summary>
    /// <returns></returns>
    Type GetControlType();

    /// <summary>
    /// Create the control used for editing this item.
    /// </summary>
    IFeatureControl Create(IController controller, IFeature item);
  }
}
