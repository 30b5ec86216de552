/*
 * Simulates pressing and releasing the down or up arrow key through the Win32 keybd_event call, so
 * the focused window receives them as keystrokes.
 */
using System.Runtime.InteropServices;

static public class Keyboard
{
    [DllImport("user32.dll")]
    private static extern uint keybd_event(byte bVk, byte bScan, int dwFlags,
       int dwExtraInfo);
    const byte VK_UP = 0x26;
    const byte VK_DOWN = 0x28;
    const int KEYEVENTF_EXTENDEDKEY = 0x1;
    const int KEYEVENTF_KEYUP = 0x2;
    /// <summary>
    /// Sends the key-down with the extended-key flag, then the key-up, as one press.
    /// </summary>
    static public void KeyDown()
    {
        // KeyDown
        keybd_event(VK_DOWN, 0, KEYEVENTF_EXTENDEDKEY, 0);
        keybd_event(VK_DOWN, 0, KEYEVENTF_KEYUP, 0);
    }
    static public void KeyUp()
    {
        // KeyUp
        keybd_event(VK_UP, 0, KEYEVENTF_EXTENDEDKEY, 0);
        keybd_event(VK_UP, 0, KEYEVENTF_KEYUP, 0);
    }
}
