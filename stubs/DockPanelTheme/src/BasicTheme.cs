// Small stand-in theme for DockPanelSuite 3.1.1: the VS themes (ThemeVS20xx packages) are not served here.
// It sets every factory the DockPanelExtender needs and paints with plain rectangles and text.
using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace TalsaTor.DockPanelTheme
{
    /// <summary>
    /// The smallest working DockPanel theme: documents as tabs, dock windows with captions, plain painting.
    /// Use: <c>dockPanel.Theme = new BasicTheme();</c> before the panel shows.
    /// </summary>
    public class BasicTheme : ThemeBase
    {
        public BasicTheme()
        {
            // Only the skin and the factories are set; ColorPalette, ImageService and
            // PaintingService, which the VS themes fill in, keep whatever ThemeBase gives them.
            Skin = new DockPanelSkin();
            Extender.AutoHideStripFactory = new Factory();
            Extender.AutoHideWindowFactory = new Factory();
            Extender.DockIndicatorFactory = new Factory();
            Extender.DockOutlineFactory = new Factory();
            Extender.DockPaneCaptionFactory = new Factory();
            Extender.DockPaneSplitterControlFactory = new Factory();
            Extender.DockPaneStripFactory = new Factory();
            Extender.DockWindowFactory = new Factory();
            Extender.PaneIndicatorFactory = new Factory();
            Extender.PanelIndicatorFactory = new Factory();
            Extender.WindowSplitterControlFactory = new Factory();
        }

        /// <summary>
        /// One class serves every factory interface of the extender.
        /// </summary>
        private class Factory : DockPanelExtender.IAutoHideStripFactory, DockPanelExtender.IAutoHideWindowFactory,
            DockPanelExtender.IDockIndicatorFactory, DockPanelExtender.IDockOutlineFactory, DockPanelExtender.IDockPaneCaptionFactory,
            DockPanelExtender.IDockPaneSplitterControlFactory, DockPanelExtender.IDockPaneStripFactory, DockPanelExtender.IDockWindowFactory,
            DockPanelExtender.IPaneIndicatorFactory, DockPanelExtender.IPanelIndicatorFactory, DockPanelExtender.IWindowSplitterControlFactory
        {
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) => new BasicAutoHideStrip(panel);
            public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) => new DockPanel.AutoHideWindowControl(panel);
            public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler dockDragHandler) => new DockPanel.DockDragHandler.DockIndicator(dockDragHandler);
            public DockOutlineBase CreateDockOutline() => new BasicDockOutline();
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) => new BasicDockPaneCaption(pane);
            public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) => new DockPane.SplitterControlBase(pane) { BackColor = SystemColors.Control };
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane) => new BasicDockPaneStrip(pane);
            public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState) => new BasicDockWindow(dockPanel, dockState);
            public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) => new BasicPaneIndicator();
            public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) => new BasicPanelIndicator(style);
            public SplitterBase CreateSplitterControl(ISplitterHost host) => new BasicWindowSplitter(host);
        }

        private class BasicDockWindow : DockWindow
        {
            public BasicDockWindow(DockPanel dockPanel, DockState dockState) : base(dockPanel, dockState) { }
        }
    }
}
