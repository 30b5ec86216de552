/*
 * Context menu callbacks; the CancelEventArgs passed on opening lets a handler stop the menu from
 * opening.
 */
using System.ComponentModel;

namespace TalsaTor.Interfaces.UI
{
    public interface IMenuHandler
    {
        void OnMenuOpening(object sender, CancelEventArgs e);

        void OnItemClicked(object sender, ItemClickedEventArgs e);

        void OnMenuClosing(object sender, MenuClosingEventArgs e);
    }
}
