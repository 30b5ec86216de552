/*
 * Implements the docking extender's window factory so that every dock window it is asked for is
 * built as a new CustomDockWindow.
 */
using WeifenLuo.WinFormsUI.Docking;
using Aga.Controls.Tree;

namespace TalsaTor.Controls.Dock
{
    internal class CustomDockWindowFactory : DockPanelExtender.IDockWindowFactory
    {        
        public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState)
        {           
            return new CustomDockWindow(dockPanel, dockState);
		}
	}
}
