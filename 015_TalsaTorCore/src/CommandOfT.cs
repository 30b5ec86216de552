using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
  /// <summary>
  /// Base command class
  /// </summary>
  public class Command<T> : ICommand<T>
  {
    /// <summary>Construtor</summary>
    public Command()
    { }

    /// <summary>Executes command
    /// </summary>
    /// <param name="controller"></param>
    /// <returns>Returns the object created</returns>
    public virtual T Execute(IController controller)
    {
      // The base reports no result: null for reference types, default for value types.
      return default(T);
    }
  }
}
