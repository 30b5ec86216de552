using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
  /// <summary>
  /// Base command class
  /// </summary>
  public class Command : ICommand<bool>
  {
    /// <summary>Constructor</summary>
    public Command()
    { }

    /// <summary>Execute the command</summary>
    /// <param name="controller"></param>
    /// <returns>success</returns>
    public virtual bool Execute(IController controller)
    {
      // The base does nothing and reports failure, so subclasses have to override Execute.
      return false;
    }
  }
}
