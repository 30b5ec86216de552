/*
 * Drives the WinForms application lifecycle: the constructor hooks process-wide exception, exit,
 * idle and assembly-load handlers, then Run builds the main form, loads plugins through its
 * controller and blocks in the message loop. Startup and shutdown are announced as broker events
 * in a fixed order: Starting, main window Created, Started once the form is shown and the command
 * line handled, Ending when the form begins closing, and Ended after the loop returns. The form is
 * held in a static property set only by Run.
 */
using PrideLix.EventBroker;
using System;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using TalsaTor.Controls;
using TalsaTor.Core;
using TalsaTor.Data;
using TalsaTor.Interfaces;
using TalsaTor2.Properties;


namespace TalsaTor2
{
    class ApplicationClass
    {
        // ### ------------------------------------------------------------------------
        // ### Constructor
        // ### ------------------------------------------------------------------------

        public ApplicationClass()
        {
            // Handlers are attached here, before Run, so failures and exits during startup are
            // already traced.
            Application.ThreadException += Application_ThreadException;
            Application.ThreadExit += Application_ThreadExit;
            Application.ApplicationExit += Application_ApplicationExit;
            Application.Idle += Application_Idle;
            AppDomain.CurrentDomain.AssemblyLoad += CurrentDomain_AssemblyLoad;
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;
#pragma warning disable SYSLIB0014
            System.Net.ServicePointManager.DefaultConnectionLimit = 32;
#pragma warning restore SYSLIB0014
        }

        // ### ------------------------------------------------------------------------
        // ### Methods
        // ### ------------------------------------------------------------------------

        [EventPublication("event:Application/Instance")]
        public event EventHandler Instance;
        /// <summary>
        /// Raises the Instance topic with empty arguments; with no subscribers the null-conditional
        /// call does nothing.
        /// </summary>
        public void NewInstance()
        {
            Instance?.Invoke(this, EventArgs.Empty);
        }

        // ### ------------------------------------------------------------------------
        // ### Fields
        // ### ------------------------------------------------------------------------
        static MainForm MainForm { get; set; }
 
        // ### ------------------------------------------------------------------------
        // ### Events
        // ### ------------------------------------------------------------------------

        [EventPublication("event:Application/Starting")]
        public event EventHandler ApplicationStarting;

        [EventPublication("event:Application/Started")]
        public event EventHandler ApplicationStarted;

        [EventPublication("event:Application/Ending")]
        public event EventHandler ApplicationEnding;

        [EventPublication("event:Application/Terminated")]
        public event EventHandler ApplicationEnded;

        
 
        // ### ------------------------------------------------------------------------
        // ### Main Thread
        // ### ------------------------------------------------------------------------
        
        public void Run()
        {
            // Raised before the main form is constructed.
            ApplicationStarting?.Invoke(this, System.EventArgs.Empty);                
            SplashScreen.Update("Show main form...", 1);
            MainForm = new MainForm();
            MainWindowCreated?.Invoke(this, EventArgs.Empty);
            SplashScreen.Update("Loading plugins...", 1);
            // Plugins load before the Shown handler is attached and before the message loop
            // starts, so they are in place when the command line is processed.
            MainForm.Controller.Execute(new LoadPlugins(Configuration.Current.Plugins));
            MainForm.Shown += Form_Shown;           
            MainForm.FormClosing += Form_FormClosing;
            SplashScreen.Ensure();
            // Blocks until the main form closes; only then is ApplicationEnded raised, after
            // ApplicationEnding from the closing handler.
            Application.Run(MainForm);
            ApplicationEnded?.Invoke(this, EventArgs.Empty);
        }

        private void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            ApplicationEnding?.Invoke(this, EventArgs.Empty);
        }
    
        

        private void Form_Shown(object sender, EventArgs e)
        {
            try
            {
                SplashScreen.Update("Handle command line...", 1);
                // A command-line failure reported by the controller is traced as a warning, and
                // startup continues.
                if (!MainForm.Controller.Execute(new ProcessCommandLine(TalsaTor.Core.CommandLine.Args)))
                    Trace.TraceWarning("ApplicationClass.Form_Shown: Error handling command line");
                SplashScreen.CloseForm();
                MainForm.Activate();
                ApplicationStarted?.Invoke(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                // The exception is caught so a startup error is traced and shown to the user
                // instead of leaving the Shown event; if it comes before the last step,
                // ApplicationStarted is not raised.
                Trace.TraceError("ApplicationClass.Form_Shown: Error:\r\n{0}", ex);
                MessageBox.Show("Error on MainForm_Shown:\r\n" + ex.Message, Resources.Caption_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        [EventPublication("event:Window/MainWindow/Created")]
        public event EventHandler MainWindowCreated;

        private void Application_Idle(object sender, EventArgs e)
        {
            // The handler is attached in the constructor, before Run assigns the form, so both the
            // form and its controller are checked first.
            if (MainForm == null || MainForm.Controller == null) return;
            if (!MainForm.Controller.RestartScheduled) return;
            // Restarts only when a restart is scheduled and the controller's Exit reports success;
            // otherwise the check repeats on the next idle.
            if (MainForm.Controller.Exit()) Application.Restart();
        }

        #region Diagnostics

        private static void CurrentDomain_AssemblyLoad(object sender, AssemblyLoadEventArgs args)
        {
            try
            {
                if (args == null || args.LoadedAssembly == null) return;
                // Looks for a type named after the loaded assembly's simple name plus ".Trace",
                // e.g. assembly "Foo" gives "Foo.Trace", and returns quietly when the type or its
                // public static CorrelationManager property is absent.
                var type_name = args.LoadedAssembly.GetName().Name + ".Trace";
                var type = args.LoadedAssembly.GetType(type_name);
                if (type == null) return;
                var prop = type.GetProperty("CorrelationManager", BindingFlags.Public | BindingFlags.Static);
                if (prop == null) return;
                var mgr = prop.GetValue(type_name, null);
                if (mgr == null) return;
            }
            catch (Exception ex)
            {
                // The failure is traced and not rethrown, so it does not propagate out of the
                // assembly-load event.
                Trace.TraceError("Program.CurrentDomain_AssemblyLoad: Error retriving Trace class from assembly \"{0}\":\r\n{1}", args.LoadedAssembly.GetName().Name, ex);
            }
        }

        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Trace.TraceError("Program.CurrentDomain_UnhandledException: \r\n{0}", e.ExceptionObject.ToString());
        }

        private static void Application_ApplicationExit(object sender, System.EventArgs e)
        {
            Trace.TraceInformation("Program.Application_ApplicationExit");
        }

        private static void Application_ThreadExit(object sender, System.EventArgs e)
        {
            Trace.TraceInformation("Program.Application_ThreadExit");
        }

        private static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            Trace.TraceError("Program.Application_ThreadException: \r\n{0}", e.Exception.ToString());
        }

        #endregion
    }
}
