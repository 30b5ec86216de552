namespace TalsaTor.Interfaces
{
  /// <summary>
  /// Common base of the plugins that draw or edit features.
  /// </summary>
  public interface IFeaturePlugin : IPlugin
  {
  }
}
