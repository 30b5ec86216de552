using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace PrideLix.Utility
{
    /// <summary>
    /// Traces the start and end (with duration) of an activity and keeps it on the logical
    /// operation stack of Trace.CorrelationManager meanwhile.
    /// </summary>
    public sealed class ActivityTracerScope : IDisposable
    {
        private readonly string m_name;
        private readonly Guid m_previousActivity;
        private readonly Stopwatch m_watch = Stopwatch.StartNew();

        public ActivityTracerScope(string name)
        {
            m_name = name;
            m_previousActivity = Trace.CorrelationManager.ActivityId;
            Trace.CorrelationManager.ActivityId = Guid.NewGuid();
            Trace.CorrelationManager.StartLogicalOperation(name);
            Trace.TraceInformation("Start: {0}", name);
        }

        public void Dispose()
        {
            Trace.TraceInformation("End: {0} ({1} ms)", m_name, m_watch.ElapsedMilliseconds);
            Trace.CorrelationManager.StopLogicalOperation();
            Trace.CorrelationManager.ActivityId = m_previousActivity;
        }
    }

    /// <summary>
    /// Program-wide switch: when Throw is set, errors are to be thrown rather than only logged.
    /// </summary>
    public static class ExceptionManager
    {
        public static bool Throw { get; set; }
    }

    /// <summary>
    /// Writes all trace output to a log file in the temporary folder.
    /// </summary>
    public static class DebugTraceListener
    {
        private static TraceListener s_listener;

        public static string FileName => Path.Combine(Path.GetTempPath(), Process.GetCurrentProcess().ProcessName + ".log");

        public static void Start()
        {
            if (s_listener != null) return;
            s_listener = new TextWriterTraceListener(FileName) { TraceOutputOptions = TraceOptions.DateTime | TraceOptions.ThreadId };
            System.Diagnostics.Trace.Listeners.Add(s_listener);
            System.Diagnostics.Trace.AutoFlush = true;
        }
    }

    /// <summary>
    /// Facts about the program and the machine it runs on.
    /// </summary>
    public static class Info
    {
        /// <summary>
        /// The version of the program (entry assembly).
        /// </summary>
        public static Version GetVersion() => (System.Reflection.Assembly.GetEntryAssembly() ?? typeof(Info).Assembly).GetName().Version;

        /// <summary>
        /// A multi-line description of the machine and runtime, for the log.
        /// </summary>
        public static string TraceMachineInfo()
        {
            var text = new StringBuilder("Machine information:");
            text.AppendFormat("\r\n  Machine: {0}, user: {1}", Environment.MachineName, Environment.UserName);
            text.AppendFormat("\r\n  OS: {0} ({1}-bit process, {2} processors)", Environment.OSVersion, General.Is64BitMode() ? 64 : 32, Environment.ProcessorCount);
            text.AppendFormat("\r\n  Runtime: {0}{1}", Environment.Version, OS.IsRunningOnMono ? " (Mono)" : "");
            text.AppendFormat("\r\n  Program: {0} {1}", Path.GetFileName(Process.GetCurrentProcess().MainModule?.FileName), GetVersion());
            text.AppendFormat("\r\n  Directory: {0}", Environment.CurrentDirectory);
            return text.ToString();
        }
    }
}
