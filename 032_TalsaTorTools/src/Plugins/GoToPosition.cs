/*
 * Declares a GUI plugin built on GuiPluginBase over GoToPositionControl, giving its identifier,
 * name and description, priority and icon.
 */
namespace TalsaTor.Tools.Plugins
{
  using PrideLix.Utility;
  using CommonUI;
  using Core;
  using Controls;
  using Interfaces;
  using System.Diagnostics;
  using System.Windows.Forms;
  using Geographic;
  using Data;

  /// <summary>
  /// Opens the go to postition plugin
  /// </summary>
  [DebuggerDisplay("Plugin: {Name} ({ID})")]
  public class GoToPosition : GuiPluginBase<GoToPositionControl>
  {
    /// <summary>
    /// Default constructor
    /// </summary>
    public GoToPosition()
      : base("AF5B8DC0-169F-4737-8526-864B118AF90B", "Go To Position", "Move the map to the given position")
    {
      // The same priority, 800, as the URL, geo URI and overview plugins.
      Priority = 800;

      Icon = Properties.Resources.GoToMethod;
    }
  }
}
