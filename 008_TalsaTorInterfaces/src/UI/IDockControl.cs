/*
 * Forwards form shown, closing and closed events and dock state changes. FormClosingEventArgs
 * carries Cancel, so a closing handler can stop the close.
 */
using System;
using System.Windows.Forms;
using TalsaTor.Interfaces.UI;

namespace TalsaTor.Interfaces.UI
{
    public interface IDockControl
    {
        void RaiseShown(object sender, EventArgs e);

        void RaiseClosing(object sender, FormClosingEventArgs e);

        void RaiseClosed(object sender, FormClosedEventArgs e);

        void RaiseDockStateChanged(object sender, DockState state);
    }
}
