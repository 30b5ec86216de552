/*
 * Shows the state of the current process's main window button on the Windows taskbar through the
 * shell's ITaskbarList3 COM interface. On the first supported call SetState creates the COM
 * object, calls HrInit on it and keeps it in a static field for later calls. On any system other
 * than Windows 6.1 or later, or under Mono, SetState does nothing.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace PrideLix.Utility
{
    /// <summary>
    /// The progress shown on the program's taskbar button (Windows 7 and later; nothing elsewhere).
    /// </summary>
    public static class TaskBar
    {
        /// <summary>
        /// Each value is passed unchanged to SetProgressState as the shell's progress flag.
        /// </summary>
        public enum State
        {
            NoProgress = 0,
            Indeterminate = 1,
            Normal = 2,
            Error = 4,
            Paused = 8
        }

        /// <summary>
        /// COM calls these methods by their order in the interface, so the unused ones are declared
        /// only to keep SetProgressValue and SetProgressState in their right slots.
        /// </summary>
        [ComImport, Guid("ea1afb91-9e28-4b86-90e9-9e9f8a5eefaf"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        private interface ITaskbarList3
        {
            void HrInit();
            void AddTab(IntPtr hwnd);
            void DeleteTab(IntPtr hwnd);
            void ActivateTab(IntPtr hwnd);
            void SetActiveAlt(IntPtr hwnd);
            void MarkFullscreenWindow(IntPtr hwnd, [MarshalAs(UnmanagedType.Bool)] bool fullscreen);
            void SetProgressValue(IntPtr hwnd, ulong completed, ulong total);
            void SetProgressState(IntPtr hwnd, State state);
        }

        [ComImport, Guid("56fdf344-fd6d-11d0-958a-006097c9a090"), ClassInterface(ClassInterfaceType.None)]
        private class TaskbarList { }

        private static ITaskbarList3 s_taskbar;

        private static bool IsSupported => OS.IsWindows && !OS.IsRunningOnMono && Environment.OSVersion.Version >= new Version(6, 1);

        public static void SetState(State state)
        {
            if (!IsSupported) return;
            if (s_taskbar == null)
            {
                s_taskbar = (ITaskbarList3)new TaskbarList();
                s_taskbar.HrInit();
            }
            s_taskbar.SetProgressState(Process.GetCurrentProcess().MainWindowHandle, state);
        }
    }
}
