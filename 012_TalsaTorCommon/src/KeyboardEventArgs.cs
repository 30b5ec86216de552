using System.Windows.Forms;

namespace TalsaTor.Common
{
    /// <summary>
    /// Event data for a <see cref="KeyboardEventHandler"/>: the key pressed with its modifiers.
    /// </summary>
    public class KeyboardEventArgs : KeyEventArgs
    {
        public KeyboardEventArgs(Keys keyData) : base(keyData)
        {
        }
    }
}
