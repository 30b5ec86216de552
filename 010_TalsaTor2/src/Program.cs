/*
 * Starts the application once per id: a named mutex keeps a single running process, and a second
 * launch hands its command line to the first and quits. In the first process, Main opens the
 * splash, registers the application object with the event broker, and loads and updates the
 * configuration. It then checks the licence key, which can prompt the user and save the key back,
 * and runs the application. Timing and tracing helpers are DEBUG-only, and the finally block
 * always hands back the mutex through SingleInstance.Exit.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using PrideLix.EventBroker;
using PrideLix.Utility;

using TalsaTor.Core;
using TalsaTor.CommonUI;
using TalsaTor.Data;
using TalsaTor.Common;
using TalsaTor.Management;
using TalsaTor.Interfaces;

namespace TalsaTor2
{
    internal static class Program
    {
        #region Fields
        /// <summary>
        /// Created once per process; it is registered with EventBroker before NewInstance and Run
        /// are called on it.
        /// </summary>
        private static readonly ApplicationClass ApplicationClass = new ApplicationClass();
        /// <summary>
        /// Internal so that other types in this assembly can reach the one process-wide broker.
        /// </summary>
        internal static readonly Broker EventBroker = new Broker();
        #endregion

        #region Startup

        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                StartupTimer();

                DebuggerInit();

                // A second launch forwards its arguments and leaves here; the finally block still
                // runs but finds no mutex to release.
                if (!SingleInstance.Start(args, Properties.Settings.Default.EyeDee))
                    return;

                // Stored only after the single-instance check, so a forwarding launch never keeps
                // its arguments here.
                CommandLine.Args = new ReadOnlyCollection<string>(args);

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);                

                if (!CommandLine.NoSplash)
                    SplashScreen.OpenForm();

                // create event object
                EventBroker.Register(ApplicationClass);
                ApplicationClass.NewInstance();

                // load config
                SplashScreen.Update("Loading configuration...", 1);
                // A configuration named on the command line takes precedence over the file name
                // from application settings, which is trimmed of surrounding whitespace.
                Configuration.LoadConfig(CommandLine.HasConfiguration
                    ? CommandLine.GetConfiguration()
                    : Properties.Settings.Default.ConfigFileName.Trim());

                // licence check
                if (!ValidateKey())
                    throw new InvalidKeyException();

                Trace.TraceInformation("Program.Main: Licence: {0}", Configuration.Current.Key);

                // update configuration
                Configuration.Update();

                SplashScreen.Edition(Extensions.GetEdition());

                Configuration.RegisterPaths();

                EndStatupTimer();

                // start program
                ApplicationClass.Run();

                DebuggerTerminate();

                Trace.TraceInformation("Program.Main: Exited main.");
            }
            catch (InvalidKeyException)
            {
                // A refused or cancelled key ends the program quietly, without the fatal error
                // dialog.
                SplashScreen.CloseForm();
            }
            catch (Exception error)
            {
                SplashScreen.CloseForm();
                MessageForm.Show(null, "TalsaTor Fatal Error", "Error executing TalsaTor: program terminated", error, SystemIcons.Error, MessageFormButtons.OK);
                Trace.TraceError("Program.Main: Error starting program:\r\nP{0}", error);
            }
            finally
            {
                SingleInstance.Exit();
            }
        }

        /// <summary>
        /// Returns false only when the user dismisses a key prompt; any exception is logged, shown
        /// in a message box and rethrown, so Main's general handler reports it as well.
        /// </summary>
        private static bool ValidateKey()
        {
            try
            {
                // On Vista or older, and on Mono below, the key only has to be present; its
                // content is not checked.
                if (OS.IsVistaOrLess)
                {
                    // prompt the user to enter a key only when the key string is empty
                    if (StringHelper.IsNullOrEmpty(Configuration.Current.Key))
                    {
                        var form = new PromptForKeyForm
                        {
                            Image = Extensions.GetMainLogo(false)
                        };

                        // show the key prompt form
                        if (form.ShowDialog() != DialogResult.OK)
                            return false;

                        // copy the key string, save the configuration
                        Configuration.Current.Key = form.Key;
                        Configuration.SaveConfig();
                    }

                    return true;
                }

                // on Mono, we do the same
                if (OS.IsRunningOnMono)
                {
                    if (StringHelper.IsNullOrEmpty(Configuration.Current.Key))
                    {
                        var form = new PromptForKeyForm
                        {
                            Image = Extensions.GetMainLogo(false)
                        };

                        // show the key prompt form
                        if (form.ShowDialog() != DialogResult.OK)
                            return false;

                        // copy the key string, save the configuration
                        Configuration.Current.Key = form.Key;
                        Configuration.SaveConfig();
                    }

                    return true;
                }

                // Otherwise the key must be both valid and unexpired, or the user is offered a new
                // or edited key, which is saved only when accepted.
                var key = new KeyManager(Configuration.Current.Key);
                if (key.IsValid && !key.HasExpired)
                    return true;

                // get new/edit key form
                if (!Util.GetNewKey(key, Extensions.GetMainLogo(false)))
                    return false;

                // copy the key string, save the configuration
                Configuration.Current.Key = key.Key;
                Configuration.SaveConfig();

                return true;
            }
            catch (Exception error)
            {
                Trace.TraceError("Program.ValidateKey: Error validating licence key:\r\n{0}", error);

                MessageBox.Show(null, string.Format("Error validating licence key:\r\n{0}", error), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);

                throw error;
            }
        }

        /// <summary>
        /// Calls to this and the other DEBUG-conditional methods are dropped unless DEBUG is
        /// defined, so release builds do no startup timing or debug tracing.
        /// </summary>
        [Conditional("DEBUG")]
        private static void DebuggerInit()
        {
            // debug object
            DebugTraceListener.Start();

            // machine information.
            Trace.TraceInformation(Info.TraceMachineInfo());

            // Throwing on every exception is turned on only while a debugger is attached.
            if (!Debugger.IsAttached)
                return;

            Trace.TraceInformation("Program.Main: Debugger attached", Application.ProductName);

            // throw on every exception (for debugging)
            ExceptionManager.Throw = true;
        }

        [Conditional("DEBUG")]
        private static void StartupTimer()
        {
            // The STARTUP label must match the one passed to Stop in EndStatupTimer for the
            // elapsed milliseconds to be reported.
            Singleton<TimeEvent>.Instance.Start("STARTUP");
        }

        [Conditional("DEBUG")]
        private static void EndStatupTimer()
        {
            Trace.TraceInformation("Program.Main: Startup time {0} ms",
                Singleton<TimeEvent>.Instance.Stop("STARTUP"));
        }

        [Conditional("DEBUG")]
        private static void DebuggerTerminate()
        {
            Trace.TraceInformation("Timed Events:\r\n{0}", Singleton<TimeEvent>.Instance.Report());
        }

        #endregion
    }

    /// <summary>
    /// Holds a named system mutex for the life of the process so that only one instance runs per
    /// id.
    /// </summary>
    internal static class SingleInstance
    {
        #region Fields
        private static Mutex s_mutex;
        #endregion

        #region Public
        /// <summary>
        /// Every copy using the same id competes for the same mutex; WaitOne with a zero timeout
        /// tests ownership without blocking.
        /// </summary>
        public static bool Start(string[] args, string id)
        {
            // Store ref in static var so we can release it when the process ends.
            if (s_mutex == null)
                // create mutex
                s_mutex = new Mutex(true, id);

            // attempt to grab ownership
            if (s_mutex.WaitOne(TimeSpan.Zero, true))
            {
                // This is the current instance
                Trace.TraceInformation("SingleInstance: mutext obtained");
                return true;
            }

            // already in use:
            Trace.TraceWarning("SingleInstance: mutext failed");
            // Cleared so Exit does not release a mutex this process never acquired, which would
            // throw.
            s_mutex = null;

            // The pause below gives the receiving instance time to take the forwarded arguments
            // before this process returns false.
            OS.SendCommandLine(args);

            // give the process a chance to start up
            System.Threading.Thread.Sleep(2000);

            return false;
        }

        /// <summary>
        /// Called from Main's finally block on every exit path; it leaves the mutex alone when
        /// Start failed.
        /// </summary>
        public static void Exit()
        {
            if (s_mutex != null)
                s_mutex.ReleaseMutex();

            Trace.TraceInformation("SingleInstance: mutext released");

            s_mutex = null;
        }
        #endregion
    }
}
