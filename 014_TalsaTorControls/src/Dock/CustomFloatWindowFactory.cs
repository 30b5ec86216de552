/*
 * A float window factory for the docking library's extender. Both overloads build a
 * CustomFloatWindow, passing the panel, the pane and, when given, the bounds to its matching
 * constructor.
 */
using System.Drawing;
using WeifenLuo.WinFormsUI.Docking;

namespace TalsaTor.Controls.Dock
{
    public class CustomFloatWindowFactory : DockPanelExtender.IFloatWindowFactory
    {
        public FloatWindow CreateFloatWindow(DockPanel dockPanel, DockPane pane, Rectangle bounds)
        {
            return new CustomFloatWindow(dockPanel, pane, bounds);
        }

        public FloatWindow CreateFloatWindow(DockPanel dockPanel, DockPane pane)
        {
            return new CustomFloatWindow(dockPanel, pane);
        }
    }
}
