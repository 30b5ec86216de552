/*
 * A command run against the controller that returns a result of type T.
 */
namespace TalsaTor.Interfaces
{
  public interface ICommand<T>
  {
    T Execute(IController controller);
  }
}
