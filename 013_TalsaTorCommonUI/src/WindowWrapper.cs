using System;
using System.Windows.Forms;

namespace TalsaTor.CommonUI
{
    /// <summary>
    ///  Wrapper class that allows us to provide a owner to a modal dialog.
    /// </summary>
    public class WindowWrapper : IWin32Window
    {
        /// <summary>
        /// The handle is stored as given. It is not checked and is never released here.
        /// </summary>
        private readonly IntPtr m_hwnd;
        /// <summary>
        /// Constructor taking a win32 handle.
        /// </summary>
        /// <param name="handle">Raw window handle.</param>
        public WindowWrapper(IntPtr handle) => m_hwnd = handle;
        /// <summary>
        /// Original ptr accessor.
        /// </summary>
        public IntPtr Handle
        {
            get { return m_hwnd; }
        }
    }
}
