/*
 * Subclasses DockWindow without adding behaviour; its constructor only forwards the panel and dock
 * state to the base constructor.
 */
using WeifenLuo.WinFormsUI.Docking;

namespace TalsaTor.Controls.Dock
{
    public class CustomDockWindow : DockWindow
    {
        public CustomDockWindow(WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel, WeifenLuo.WinFormsUI.Docking.DockState dockState)
            : base(dockPanel, dockState)
        {

        }        
    }
}
