namespace TalsaTor.Tools.Plugins
{
  using System;
  using System.Diagnostics;
  using System.Drawing;
  using Interfaces;
  using PluginLib;
  using Controls = Tools.Controls;

  /// <summary>
  /// Opens a docked overview map, or brings an existing one to the front.
  /// </summary>
  [DebuggerDisplay("Plugin: {Name} ({ID})")]
  public partial class Overview : PluginBase, IExecutePlugin, IToolPlugin
  {
    public Overview()
      : base("{85012660-E6D2-4573-936C-799F703DCBDC}", "Overview Map", "Show an overview map of the area aroud the current viewing area")
    {
      // defaults
      Priority = 800;

      Icon = Tools.Properties.Resources.ImageScale;
    }

    /// <summary>
    /// Execute the plugin
    /// </summary>
    /// <param name="controller"></param>
    /// <returns></returns>
    public bool Execute(IController controller)
    {
      try
      {
        // check if this window is active
        var existing = Controller.UIManager.FindControl<Controls.OverviewControl>();

        // check if this window is already open
        if (existing == null)
        {
          // create and configure the control
          var control = new Controls.OverviewControl();

          // get the map and make sure is has the correct aspect ratio
          var mapView = Controller.UIManager.FindWindow(Controller.Maps.Active);
          // The width is scaled by the map's aspect ratio so the overview matches the active view;
          // for example, a height of 100 with extents 4 wide and 2 high gives a width of 200.
          if (mapView != null)
          {
            // set width of the control
            int height = (int)(control.Height * (mapView.Viewport.Extents.Width / mapView.Viewport.Extents.Height));
            control.Size = new Size(height, control.Height);
          }
          // open the window
          existing = Controller.OpenWindow(control, DockAreas.AnyDockArea, DockState.DockTop, Icon);
        }
        else
          controller.UIManager.ShowWindow(existing);

        // Only one overview window is kept; a second execute shows the existing one.
        return true;
      }
      catch (Exception ex)
      {
        controller.UIManager.DisplayError(ex, "Error executing plugin");
        return false;
      }
    }
  }
}
