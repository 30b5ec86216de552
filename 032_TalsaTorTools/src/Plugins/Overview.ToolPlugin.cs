namespace TalsaTor.Tools.Plugins
{
  using Interfaces;

  /// <summary>
  /// The tool plugin members, which give the overview its button on the Tools tab.
  /// </summary>
  public partial class Overview
  {
    /// <summary>Null puts the button on the "System" strip.</summary>
    public string Category => null;

    /// <summary>Creates the overview window when the saved layout is restored.</summary>
    public IForm Load(IController controller) => controller.CreateWindow(new Controls.OverviewControl(), DockAreas.AnyDockArea, DockState.DockTop, Icon);
  }
}
