/*
 * Platform-invoke declarations for user32 scroll-bar and window-scrolling calls and for gdi32
 * GetDeviceCaps, split over two static classes. Window and device handles pass as HandleRef, which
 * keeps the wrapping object alive for the call. SCROLLINFO and RECT come from NativeMethods.
 */
using System.Runtime.InteropServices;

namespace TalsaTor.Controls
{
    internal static class SafeNativeMethods
    {
        /// <summary>
        /// GetScrollInfo writes into the SCROLLINFO it receives, hence the [In, Out] on that class
        /// parameter.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern bool GetScrollInfo(HandleRef hWnd, int fnBar, [In, Out] NativeMethods.SCROLLINFO si);

        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern bool ScrollWindow(HandleRef hWnd, int nXAmount, int nYAmount,
            ref NativeMethods.RECT rectScrollRegion,
            ref NativeMethods.RECT rectClip);
    }                                                                                                         

    internal static class UnsafeNativeMethods
    {
        /// <summary>
        /// With SetLastError set, Marshal.GetLastWin32Error reports the failure reason after
        /// GetDeviceCaps or SetScrollPos.
        /// </summary>
        [DllImport("gdi32.dll", CharSet = CharSet.Auto, ExactSpelling = true, SetLastError = true)]
        public static extern int GetDeviceCaps(HandleRef hDC, int nIndex);

        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true, SetLastError = true)]
        public static extern int SetScrollPos(HandleRef hWnd, int nBar, int nPos, bool bRedraw);


        [DllImport("user32.dll", CharSet = CharSet.Auto, ExactSpelling = true)]
        public static extern int SetScrollInfo(
            HandleRef hWnd,
            int fnBar,
            NativeMethods.SCROLLINFO si,
            bool redraw);
    }
}
