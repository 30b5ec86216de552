/*
 * Reasons a menu closed, from app focus and clicks to keys and lost focus.
 */
namespace TalsaTor.Interfaces
{
    public enum MenuCloseReason
    {
        AppFocusChange,
        AppClicked,
        ItemClicked,
        Keyboard,
        CloseCalled,
        KeyboardEsc,
        FocusLost
    }
}
