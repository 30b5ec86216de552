namespace TalsaTor.Interfaces
{
  /// <summary>
  /// A plugin listed in the main window's map drop-down; Execute runs it.
  /// </summary>
  public interface IMapPlugin : IPlugin, IExecutePlugin
  {
  }
}
