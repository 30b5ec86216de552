using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using PrideLix.Utility.Win32;

namespace PrideLix.Utility
{
    /// <summary>
    /// Facts about the operating system and runtime, and calls into it.
    /// </summary>
    public static class OS
    {
        private const int SM_TABLETPC = 86;

        [DllImport("user32.dll")]
        private static extern int GetSystemMetrics(int index);

        public static bool IsRunningOnMono { get; } = Type.GetType("Mono.Runtime") != null;

        public static bool IsWindows => Environment.OSVersion.Platform == PlatformID.Win32NT;

        /// <summary>
        /// Windows Vista (6.0) or an older Windows.
        /// </summary>
        public static bool IsVistaOrLess => IsWindows && Environment.OSVersion.Version < new Version(6, 1);

        public static bool IsTablet => IsWindows && !IsRunningOnMono && GetSystemMetrics(SM_TABLETPC) != 0;

        public static string CurrentDirectory => Environment.CurrentDirectory;

        /// <summary>
        /// Hands a command line to the other running instance of this program: brings its main
        /// window forward and sends it the arguments joined by '|'. Window messages do not cross
        /// processes on Mono, so there nothing is sent.
        /// </summary>
        public static void SendCommandLine(string[] args)
        {
            if (IsRunningOnMono) return;
            var current = Process.GetCurrentProcess();
            foreach (var process in Process.GetProcessesByName(current.ProcessName))
            {
                if (process.Id == current.Id || process.MainWindowHandle == IntPtr.Zero) continue;
                MessagePump.PostMessage(process.MainWindowHandle, MessagePump.WM_SHOWME, IntPtr.Zero, IntPtr.Zero);
                MessagePump.SendStringMessage(process.MainWindowHandle, string.Join("|", args));
            }
        }

        /// <summary>
        /// For AppDomain.AssemblyResolve: loads fileName from the program folder when the requested
        /// assembly name starts with partialName; otherwise null.
        /// </summary>
        public static Assembly LoadAssemblyRedirect(string requestedName, string partialName, string fileName)
        {
            if (!requestedName.StartsWith(partialName, StringComparison.OrdinalIgnoreCase)) return null;
            var path = Path.Combine(Paths.ApplicationDirectory, fileName);
            return File.Exists(path) ? Assembly.LoadFrom(path) : null;
        }
    }
}
