using System;

namespace TalsaTor.Interfaces
{
  /// <summary>
  /// Feature editor. Unlike IFeatureAspectEdit, it receives the map when creating its control.
  /// </summary>
  public interface IFeatureEdit : IPlugin, IIDBase, IControllable, IPluginData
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
    IFeatureControl Create(IController controller, IMap map, IFeature item);
  }
}
