/*
 * Closes the open plugin window whose control is of type T. Execute needs a main form, then runs
 * Close through the form's InvokeIfRequired. Close looks the control up through the UI manager and
 * closes it, logging and returning false when none is found or an exception is thrown.
 */
using System;
using PrideLix.Utility;
using TalsaTor.Common;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.Plugin;

namespace TalsaTor.Core
{
  /// <summary>
  /// Closes the plugin window of the given control type
  /// </summary>
  public class CloseWindow<T> : Command where T:IPluginControl,new()
  {
    /// <summary> Constructor</summary>
    public CloseWindow()
    {
    }

    /// <summary>
    /// Execute the command
    /// </summary>
    /// <param name="controller">the command controller</param>
    public override bool Execute(IController controller)
    {
      try
      {
        // Without a main form there is nothing to invoke on, so no window lookup is tried.
        if (controller.MainForm == null) return false;
        controller.MainForm.InvokeIfRequired(x => Close(controller));

        return true;
      }
      catch (Exception ex)
      {
        Trace.TraceError("CloseWindow.Execute: Error:\r\n{0}",ex);
        return false;
      }
    }

    private bool Close(IController controller)
    {
      try
      {
        IForm f = controller.UIManager.FindControl<T>();
        if (f == null)
        {
          Trace.TraceError("CloseWindow.Close: could not find control type {0}", typeof(T));
          return false;
        }

        f.Close();

        return true;
      }
      catch (Exception ex)
      {
        Trace.TraceError("CloseWindow.Close:\r\n{0}", ex);
        return false;
      }
    }
  }
}
