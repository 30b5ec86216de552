using System.ComponentModel;

namespace TalsaTor.Interfaces
{
  /// <summary>
  /// All Layer Controls implement this interface to communicate with their aspect and themes, etc.
  /// </summary>
  public interface ILayerControl : IComponent, IControllable, IControl
  {
    /// <summary>
    /// Control bound to a layer through SetLayer.
    /// </summary>
    void SetLayer(ILayer layer);

    ILayer Layer { get; }
  }
}
