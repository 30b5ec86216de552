/*
 * Handles two window messages received by the application's main window. A custom show-me message
 * restores the main form and raises it to the front. A WM_COPYDATA message carries a command line,
 * which is split on '|' and run through the controller. Both handlers trace their progress and log
 * any exception instead of letting it leave the window procedure.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Forms;
using PrideLix.Utility.Win32;
using TalsaTor.Controls;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.Actions;
using TalsaTor.PluginLib;

namespace TalsaTor.Tools.Actions.Startup
{
    /// <summary>
    /// Ensures that only one instance of the TalsaTor app runs
    /// </summary>
    class SingleInstance : PluginBase, IWndProcHandler
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SingleInstance"/> class.
        /// </summary>
        public SingleInstance() : base("{1FCC8A72-245D-405E-9469-4968A2CDF189}", "Single Instance", "Ensure only a single instance of TalsaTor runs") => Priority = 900;

        /// <summary>
        /// Handle certain window messages
        /// </summary>
        /// <param name="m"></param>
        /// <remarks>
        /// http://stackoverflow.com/questions/30476506/c-dotnet-how-to-display-window-in-foreground
        /// </remarks>
        public void WndProc(ref Message m)
        {
            // Messages other than these two pass through with no action.
            if (m.Msg == MessagePump.WM_SHOWME)
            {
                ShowMe();
            }
            else if (m.Msg == MessagePump.WM_COPYDATA)
            {
                CopyData(m);
            }
        }

        private void ShowMe()
        {
            try
            {
                System.Diagnostics.Trace.TraceInformation("SingleInstance.ShowMe");

                // The controller and main form may not be available yet, so each is checked and a
                // warning is traced before any form property is used.
                if (Controller == null)
                {
                    System.Diagnostics.Trace.TraceWarning("SingleInstance.ShowMe: controller is null");
                    return;
                }

                if (Controller.MainForm == null)
                {
                    System.Diagnostics.Trace.TraceWarning("SingleInstance.ShowMe: main form is null");
                    return;
                }

                // A minimized form is restored to normal first, so that raising it below makes it
                // visible.
                if (Controller.MainForm.WindowState == FormWindowState.Minimized)
                {
                    System.Diagnostics.Trace.TraceInformation("SingleInstance.ShowMe: setting window state to normal");
                    Controller.MainForm.WindowState = FormWindowState.Normal;
                }
                // Setting TopMost to true and then back to the saved value brings the form above
                // other windows while keeping its original TopMost setting.
                var top = Controller.MainForm.TopMost;
                Controller.MainForm.TopMost = true;
                Controller.MainForm.TopMost = top;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.TraceError("SingleInstance.ShowMe: Error passing command line to instance\r\n{0}", ex);
            }
        }

        private void CopyData(Message m)
        {
            try
            {
                System.Diagnostics.Trace.TraceInformation("SingleInstance.CopyData");
                var cmd = MessagePump.RecieveStringMessage(ref m);
                System.Diagnostics.Trace.TraceInformation("SingleInstance.CopyData: command line recieved \"{0}\"", cmd);

                // Arguments arrive joined by '|'. RemoveEmptyEntries drops empty pieces, so "a||b"
                // yields two arguments, "a" and "b", and an empty string yields none.
                var args = cmd.Split(new [] { '|'}, StringSplitOptions.RemoveEmptyEntries);
                Controller.Execute(new ProcessCommandLine(new ReadOnlyCollection<string>(args)));
            }
            catch (Exception ex)
            {
                // Errors from reading the message, splitting it or executing the command all end
                // here and are only traced.
                System.Diagnostics.Trace.TraceError("SingleInstance.CopyData: Error passing command line to instance\r\n{0}", ex);
            }
        }
    }
}
