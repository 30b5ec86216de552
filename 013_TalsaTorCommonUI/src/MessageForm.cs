using System;
using System.Windows.Forms;

namespace TalsaTor.CommonUI
{
    /// <summary>
    /// Modal message box; its own older enums are nested here so they don't clash with
    /// TalsaTor.Interfaces.MessageFormIcons/MessageFormButtons, which callers use.
    /// </summary>
    public partial class MessageForm
    {
    /// <summary>
    /// The MessageFormIcons enum values match the System.Windows.Forms.MessageBoxIcon
    /// enumeration member names
    /// </summary>
    public enum MessageFormIcons
    {
        Error,
        Information,
        Warning,
        Question
    }

    [Flags]
    public enum MessageFormButtons
    {
        /// <summary>
        /// Zero means no bits set, so HasFlag(OKButton) is always true; test CancelButton instead.
        /// </summary>
        OKButton = 0x0000,
        CancelButton = 0x0001
    }
    }
}
