using System;

namespace TalsaTor.Interfaces
{
  /// <summary>
  /// Renderer registered by feature type.
  /// </summary>
  public interface IFeatureRenderer
  {
    // Query for the Type of IMapItem, this will use for registering.
    Type Type { get; }

    // Check if this renderer can handle the given IMapItem type.
    bool CanRender(IFeature mapItem);
  }

}
