namespace TalsaTor.Interfaces
{
  /// <summary>
  /// Plugin with a single entry point that receives the controller.
  /// </summary>
  public interface IExecutePlugin
  {
    /// <summary>
    /// Execute this process, probably the Main method.
    /// </summary>
    bool Execute(IController map);
  }
}
