/*
 * Declares the user32 calls that read and write a window's extended style, the style bits they
 * take, and two native structures laid out field by field for interop.
 */
using System;
using System.Runtime.InteropServices;

namespace TalsaTor.Controls
{
    /// <summary>
    /// user32 window style calls and the structures the scrolling calls use.
    /// </summary>
    internal static class NativeMethods
    {
        public enum GWL
        {
            /// <summary>
            /// -20 is the GWL_EXSTYLE index, which selects the extended window style.
            /// </summary>
            ExStyle = -20
        }

        public static class WS_EX
        {
            /// <summary>
            /// The same two bits are declared both as int constants and as a flags enum, so either
            /// form can be combined with the style value.
            /// </summary>
            public const int LAYERED = 0x00080000;
            public const int TRANSPARENT = 0x00000020;
        }

        [Flags]
        public enum WindowStylesEx : uint
        {
            WS_EX_TRANSPARENT = 0x00000020,
            WS_EX_LAYERED = 0x00080000
        }

        /// <summary>
        /// SetLastError lets callers read the Win32 error through Marshal.GetLastWin32Error after a
        /// failed call.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern int GetWindowLong(IntPtr hWnd, GWL nIndex);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern int SetWindowLong(IntPtr hWnd, GWL nIndex, int dwNewLong);

        [StructLayout(LayoutKind.Sequential)]
        public class SCROLLINFO
        {
            /// <summary>
            /// Filled with the marshalled size of the class itself, because the native side expects
            /// the structure to state its own size.
            /// </summary>
            public int cbSize = Marshal.SizeOf(typeof(SCROLLINFO));
            public int fMask;
            public int nMin;
            public int nMax;
            public int nPage;
            public int nPos;
            public int nTrackPos;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            /// <summary>
            /// Sequential layout keeps the native order left, top, right, bottom when marshalled.
            /// </summary>
            public int left;
            public int top;
            public int right;
            public int bottom;
        }
    }
}
