/*
 * Applies decoration to a control, with access to the controller.
 */
namespace TalsaTor.Interfaces
{
  public interface IFormDecorator
  {
    void Decorate(IController controller, IControl control);
  }
}
