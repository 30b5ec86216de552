using TalsaTor.Interfaces;

namespace TalsaTor.Core
{
  public partial class OpenWindow<T>
  {
    /// <summary>Creates the plugin's control, bound to the plugin and the controller.</summary>
    private IControl Create(IController controller)
    {
      var control = new T { Plugin = m_plugin };
      (control as IControllable)?.SetController(controller);
      return control;
    }
  }
}
