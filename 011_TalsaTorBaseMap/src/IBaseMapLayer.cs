using TalsaTor.Data.FeatureModel;
using TalsaTor.Interfaces;
using TalsaTor.Geographic;

namespace TalsaTor.BaseMap
{
  /// <summary>
  /// interface IBaseMapLayer
  /// Implements the <see cref="TalsaTor.Interfaces.ILayer" />
  /// </summary>
  /// <seealso cref="TalsaTor.Interfaces.ILayer" />
  public interface IBaseMapLayer : ILayer
  {
    /// <summary>
    /// Gets the base map configuration.
    /// </summary>
    BaseMapConfig BaseMapConfig { get; }
  }
}
