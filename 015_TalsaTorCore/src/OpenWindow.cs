using System;
using System.Diagnostics;
using System.Drawing;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.Plugin;
using PrideLix.Utility;

namespace TalsaTor.Core
{
  /// <summary>Open a custom control with certain properties.</summary>
  public partial class OpenWindow<T> : Command<IForm> where T : IPluginControl, new()
  {
    private readonly DockAreas m_dockAreas;
    private readonly DockState m_dockState;
    private readonly Icon      m_icon;
    private readonly IPlugin   m_plugin;
    private          IControl  m_control;

    /// <summary>Initializes a new instance of the <see cref="OpenWindow{T}"/> class.</summary>
    /// <param name="plugin">The plugin that owns the control.</param>
    /// <param name="icon">The icon for the window</param>
    /// <param name="dockAreas">The dock Areas allowed.</param>
    /// <param name="dockState">State of the dock.</param>
    [DebuggerStepThrough]
    public OpenWindow(IPlugin plugin, Icon icon = null, DockAreas dockAreas = DockAreas.All, DockState dockState = DockState.Document)
    {
      m_plugin   = plugin;
      Trace.Assert(m_plugin != null);
      // When no icon is passed, the plugin's own icon is used; the assert above must hold or this
      // dereference throws.
      m_icon       = icon ?? plugin.Icon;
      m_dockAreas  = dockAreas;
      m_dockState  = dockState;
    }

    /// <summary>Execute the owned command. </summary>
    /// <param name="controller">The app level controller.</param>
    /// <returns>The opened or activated form, or <c>null</c> otherwise.</returns>
    public override IForm Execute(IController controller)
    {
      try
      {
        // Only one window per control type is kept: an existing one is reused rather than a second
        // being created.
        var form = controller.UIManager.FindControl<T>();
        if (form != null)
        {
          form.Activate();
          form.BringToFront();
          // Remembers the control of the reused window so later calls see the same instance as
          // after a fresh open.
          m_control = form.Control;
          return form;
        }

        var mainForm = controller.MainForm;
        if (controller.MainForm == null) return null;
        // Creation must run on the interface thread; the result is captured through the closure
        // and read after the call returns.
        mainForm.InvokeIfRequired(x => { form = Open(controller); });
        return form;
      }
      catch (Exception ex)
      {
        // Any failure is logged and reported as null, so callers never see an exception from this
        // command.
        Trace.TraceError("OpenWindow.Execute: Error:\r\n{0}", ex);
        return null;
      }
    }

    /// <summary>
    /// Creates the controls and opens the window
    /// </summary>
    /// <param name="controller"></param>
    /// <returns></returns>
    private IForm Open(IController controller)
    {
      m_control = Create(controller);
      if (m_control == null)
      {
        Trace.TraceError("OpenWindow.Execute: Error creating control");
        return null;
      }

      // Tags the control with the plugin's type name.
      m_control.Tag = m_plugin?.GetType().ToString();
      return controller.OpenWindow(m_control, m_dockAreas, m_dockState, m_icon);
    }
  }
}
