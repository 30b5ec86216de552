/*
 * Passes a Windows message by ref, so any change a handler makes to it reaches the caller.
 */
using System.Windows.Forms;

namespace TalsaTor.Interfaces.Actions
{
    public interface IWndProcHandler
    {
        void WndProc(ref Message m);
    }
}
