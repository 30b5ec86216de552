using System.Diagnostics;

namespace PrideLix
{
    /// <summary>
    /// Trace calls of the PrideLix and TalsaTor parts: System.Diagnostics.Trace plus TraceVerbose.
    /// A class named Trace in an enclosing namespace (PrideLix, TalsaTor, TalsaTor.Common) wins
    /// over "using System.Diagnostics", so every unqualified Trace call binds here.
    /// </summary>
    public abstract class Trace
    {
        public static CorrelationManager CorrelationManager => System.Diagnostics.Trace.CorrelationManager;

        public static void TraceError(string message) => System.Diagnostics.Trace.TraceError(message);
        public static void TraceWarning(string message) => System.Diagnostics.Trace.TraceWarning(message);
        public static void TraceInformation(string message) => System.Diagnostics.Trace.TraceInformation(message);
        public static void TraceError(string format, params object[] args) => System.Diagnostics.Trace.TraceError(format, args);
        public static void TraceWarning(string format, params object[] args) => System.Diagnostics.Trace.TraceWarning(format, args);
        public static void TraceInformation(string format, params object[] args) => System.Diagnostics.Trace.TraceInformation(format, args);

        public static void TraceVerbose(string format, params object[] args)
        {
            System.Diagnostics.Trace.WriteLine(args == null || args.Length == 0 ? format : string.Format(format, args), "Verbose");
        }

        public static void Assert(bool condition) => System.Diagnostics.Trace.Assert(condition);
        public static void Assert(bool condition, string message) => System.Diagnostics.Trace.Assert(condition, message);
        public static void WriteLine(string message) => System.Diagnostics.Trace.WriteLine(message);
        public static void WriteLine(object value) => System.Diagnostics.Trace.WriteLine(value);
    }
}
