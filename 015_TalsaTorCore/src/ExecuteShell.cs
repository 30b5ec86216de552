using System;
using System.Diagnostics;
using System.Management;
using System.Text;
using PrideLix.Utility;

namespace TalsaTor.Core
{
    //------------------------------------------------------------//
    #region class ExecuteShell
    //------------------------------------------------------------//

    /// <summary>
    /// Lets you launch a process or just a console command.  You
    /// can choose to see the console window when it launches by 
    /// using the <see cref=" ExecuteShell.ShowWindow"/> property.
    /// </summary>
    public class ExecuteShell : IDisposable
    {
        //------------------------------------------------------------//
        #region Constructor
        //------------------------------------------------------------//

        public ExecuteShell()
        {
            ShowWindow = false;
        }

        #endregion
        //------------------------------------------------------------//
        #region Methods
        //------------------------------------------------------------//

        /// <summary>
        /// Execute the command
        /// </summary>
        /// <param name="command">command</param>
        /// <param name="parameters">parameters</param>
        public void Execute(string command, string parameters)
        {
            // If the command is empty, the program becomes cmd.exe. The parameters are still
            // passed as given.
            if (command.IsNullOrEmpty()) command = "cmd.exe";
            ExecuteInternal(new ProcessStartInfo(command, parameters));
        }

        /// <summary>
        /// Execute the command
        /// </summary>
        /// <param name="command">command</param>
        public void Execute(string command)
        {
            if (command.IsNullOrEmpty()) command = "cmd.exe";
            // Single-argument form: the program starts with no arguments.
            ExecuteInternal(new ProcessStartInfo(command));
        }

        /// <summary>
        /// Wait for the process to exit
        /// </summary>
        public void WaitForExit(int milliseconds=-1)
        {
            // Returns at once if Execute was never called or the process failed to start.
            if (m_cmd == null) return;
            if (m_cmd.HasExited) return;
            // Passing -1 waits with no timeout. The parameterless overload also waits until the
            // redirected streams reach end of file, which the timed overload does not do.
            if (milliseconds==-1) m_cmd.WaitForExit();
            else m_cmd.WaitForExit(milliseconds);
        }

        /// <summary>
        /// Cancel a running command
        /// </summary>
        public void Cancel()
        {
            // if not completed
            if (m_cmd != null && !m_cmd.HasExited) m_cmd.Kill();

            // wait for it to close
            if (m_cmd != null && !m_cmd.HasExited) m_cmd.WaitForExit();
        }

        /// <summary>
        /// Kill the process and all of its children
        /// </summary>
        public void Kill() => KillProcessAndChildren(m_cmd.Id);
        /// <summary>
        /// Kills children depth-first before the process itself, so every descendant is reached
        /// while its parent ID still links it in the WMI process table.
        /// </summary>
        private static void KillProcessAndChildren(int pid)
        {
            // A failed WMI query is swallowed so that the process itself is still killed below.
            try
            {
                // get the children
                var searcher = new ManagementObjectSearcher("Select * From Win32_Process Where ParentProcessID=" + pid);
                var moc = searcher.Get();

                // call recursively
                foreach (var mo in moc)
                    KillProcessAndChildren(Convert.ToInt32(mo["ProcessID"]));
            }
            catch
            {
                // ignored
            }

            // GetProcessById throws ArgumentException when no process has that ID, which covers a
            // process that has already exited.
            try
            {
                // get the process
                Process proc = Process.GetProcessById(pid);
                proc?.Kill();
            }
            catch (ArgumentException)
            {
                //ignored as already dead
            }
        }

        #endregion
        //------------------------------------------------------------//
        #region Internal Methods
        //------------------------------------------------------------//

        /// <summary>
        /// Execute the command
        /// </summary>
        /// <param name="cmdStartInfo"></param>
        private void ExecuteInternal(ProcessStartInfo cmdStartInfo)
        {
            // Set UseShellExecute to false for redirection.
            cmdStartInfo.CreateNoWindow = !ShowWindow;
            if (!ShowWindow) cmdStartInfo.WindowStyle = ProcessWindowStyle.Hidden;

            // write to std input
            cmdStartInfo.RedirectStandardInput = true;

            // Redirect the standard output of the command.  
            // This stream is read asynchronously using an event handler.
            cmdStartInfo.RedirectStandardOutput = true;
            cmdStartInfo.RedirectStandardError = true;
            // Redirecting standard input, output or error requires UseShellExecute to be false;
            // Start throws otherwise.
            cmdStartInfo.UseShellExecute = false;

            // Set our event handler to asynchronously read the output.
            m_cmd = new Process { StartInfo = cmdStartInfo, EnableRaisingEvents = true };
            // Exited is raised only because EnableRaisingEvents is set above. It runs on a
            // thread-pool thread, not the caller's thread.
            m_cmd.Exited += Exited;

            m_cmd.ErrorDataReceived += ErrorDataReceived;
            m_cmd.OutputDataReceived += OutputDataReceived;
            
            // do the command
            if (m_cmd.Start())
            {
                // Start the asynchronous read of the output streams.
                m_cmd.BeginOutputReadLine();
                // Line events start only after both Begin calls, on thread-pool threads, so Output
                // and Error can grow while the caller reads them.
                m_cmd.BeginErrorReadLine();
            }
            else
            {
                // error
                m_cmd = null;
            }
        }

        /// <summary>
        /// A null line marks end of stream. Empty lines are skipped too, so blank lines never reach
        /// Output or WriteLine.
        /// </summary>
        private void OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            // any more output
            if (e.Data.IsNullOrEmpty()) return;

            // read
            Output = e.Data;

            // pass on out writer
            WriteLine?.Invoke(e.Data);
        }

        /// <summary>
        /// Same rule as standard output: null and empty lines are dropped.
        /// </summary>
        private void ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            // any more output
            if (e.Data.IsNullOrEmpty()) return;

            // store data
            Error = e.Data;

            // pass on out writer
            WriteError?.Invoke(e.Data);
        }

        /// <summary>
        /// Unhooks all three handlers before raising Complete, so no further lines are passed on
        /// after this point.
        /// </summary>
        private void Exited(object sender, EventArgs e)
        {
            // let the asynchronous readers deliver their last lines
            m_cmd.WaitForExit();

            // stop
            m_cmd.ErrorDataReceived -= ErrorDataReceived;
            m_cmd.OutputDataReceived -= OutputDataReceived;
            m_cmd.Exited -= Exited;

            // notify completion
            Complete?.Invoke(this, EventArgs.Empty);
        }

        #endregion
        //------------------------------------------------------------//
        #region Properties
        //------------------------------------------------------------//

        /// <summary>
        /// Access to the ID of the process
        /// </summary>
        public int ID => m_cmd?.Id ?? -1;

        /// <summary>
        /// Accumulated standard output
        /// </summary>
        public string Output { get { return m_output.ToString(); } internal set { m_output.Append(value); } }

        /// <summary>
        /// Accumulated standard error
        /// </summary>
        public string Error { get { return m_error.ToString(); } internal set { m_error.Append(value); } }

        /// <summary>
        /// True to show the window
        /// </summary>
        public bool ShowWindow { get; set; }

        /// <summary>
        /// True if it has exited
        /// </summary>
        public bool HasExited => m_cmd == null || m_cmd.HasExited;

        /// <summary>
        /// True if any error output was received
        /// </summary>
        public bool HasError => (m_error.Length != 0);

        /// <summary>
        /// True if any standard output was received
        /// </summary>
        public bool HasOutput => (m_output.Length != 0);

        #endregion
        //------------------------------------------------------------//
        #region Events
        //------------------------------------------------------------//

        public event Action<string> WriteLine;
        public event Action<string> WriteError;
        public event EventHandler Complete;

        #endregion
        //------------------------------------------------------------//
        #region Variables
        //------------------------------------------------------------//

        private Process m_cmd;

        /// <summary>
        /// The Output and Error setters append to these rather than replace them, and lines are
        /// joined without a separator. For example, the lines "a" and "b" read back as "ab".
        /// </summary>
        private readonly StringBuilder m_output = new StringBuilder();
        private readonly StringBuilder m_error = new StringBuilder();

        #endregion
        //------------------------------------------------------------//
        #region IDisposable Members
        //------------------------------------------------------------//

        private bool m_disposed;

        /// <summary>
        /// Dispose of the class
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose of the class
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!m_disposed)
            {
                if (disposing)
                {
                    if (m_cmd != null)
                    {
                        try
                        {
                            m_cmd.Dispose();
                        }
                        finally
                        {
                            // Cleared even if Dispose throws, so afterwards ID returns -1 and
                            // HasExited returns true.
                            m_cmd = null;
                        }
                    }
                }

                m_disposed = true;
            }
        }

        ~ExecuteShell()
        {
            Dispose(true);
        }
        #endregion
    }
    #endregion
    //------------------------------------------------------------//
}
