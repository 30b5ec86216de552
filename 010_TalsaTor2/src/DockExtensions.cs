using WeifenLuo.WinFormsUI.Docking;

namespace TalsaTor2
{
    internal static class DockExtensions
    {
        /// <summary>
        /// Shows the content in the dock panel when it is not in it or hidden, else activates it.
        /// </summary>
        internal static void DoActivate(this DockContent content, DockPanel dockPanel)
        {
            if (content.DockPanel == null || content.IsHidden)
                content.Show(dockPanel);
            else
                content.Activate();
        }
    }
}
