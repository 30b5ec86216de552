/*
 * Creates and returns a form for the given controller.
 */
namespace TalsaTor.Interfaces
{
  public interface ILoadForm
  {
    IForm Load(IController controller);
  }
}
