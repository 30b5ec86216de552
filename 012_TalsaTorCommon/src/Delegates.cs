/*
 * Declares the handler signature for keyboard events: a sender plus KeyboardEventArgs.
 */
namespace TalsaTor.Common
{
    public delegate void KeyboardEventHandler(object sender, KeyboardEventArgs e);
}
