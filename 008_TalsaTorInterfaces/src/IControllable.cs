using System.ComponentModel;

namespace TalsaTor.Interfaces
{
  /// <summary>
  /// Object that receives a controller. SetController returns whether the controller was set.
  /// </summary>
  public interface IControllable
  {
    /// <summary>
    /// Sets the RTK.Controller for the IControllable object and calls its Initialize if necessary.
    /// </summary>
    /// <param name="controller">The controller to set for the object.</param>
    bool SetController(IController controller);

    [Browsable(false)]
    IController Controller { get; }
  }
}
