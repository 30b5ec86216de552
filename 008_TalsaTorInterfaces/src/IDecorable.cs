/*
 * A controllable object that can be passed an IFormDecorator through Decorate.
 */
namespace TalsaTor.Interfaces
{
  public interface IDecorable : IControllable
  {
    void Decorate(IFormDecorator decorator);
  }
}
