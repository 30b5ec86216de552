using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace PrideLix.Utility.Win32
{
    /// <summary>
    /// Window messages passed between instances of the program.
    /// </summary>
    public static class MessagePump
    {
        public const int WM_COPYDATA = 0x004A;

        /// <summary>
        /// Asks a running instance to show its main window (a registered message on Windows).
        /// </summary>
        public static readonly int WM_SHOWME = OS.IsRunningOnMono ? 0x8001 : RegisterWindowMessage("WM_SHOWME_PRIDELIX");

        [StructLayout(LayoutKind.Sequential)]
        private struct COPYDATASTRUCT
        {
            public IntPtr dwData;
            public int cbData;
            public IntPtr lpData;
        }

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern int RegisterWindowMessage(string message);

        [DllImport("user32.dll")]
        public static extern bool PostMessage(IntPtr hWnd, int msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wParam, ref COPYDATASTRUCT lParam);

        /// <summary>
        /// Sends a string to a window as WM_COPYDATA.
        /// </summary>
        public static void SendStringMessage(IntPtr hWnd, string message)
        {
            var data = new COPYDATASTRUCT { cbData = (message.Length + 1) * 2, lpData = Marshal.StringToHGlobalUni(message) };
            try
            {
                SendMessage(hWnd, WM_COPYDATA, IntPtr.Zero, ref data);
            }
            finally
            {
                Marshal.FreeHGlobal(data.lpData);
            }
        }

        /// <summary>
        /// The string carried by a WM_COPYDATA message sent with SendStringMessage.
        /// </summary>
        public static string RecieveStringMessage(ref Message m)
        {
            var data = (COPYDATASTRUCT)Marshal.PtrToStructure(m.LParam, typeof(COPYDATASTRUCT));
            return Marshal.PtrToStringUni(data.lpData);
        }
    }
}
