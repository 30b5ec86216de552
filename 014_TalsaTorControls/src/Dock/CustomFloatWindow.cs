using System.Drawing;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using TalsaTor.Interfaces;
using TalsaTor.Controls.Properties;

namespace TalsaTor.Controls.Dock
{
    /// <summary>
    /// This class allows a program to assign an icon to the floating window
    /// produced by a dock pane.
    /// </summary>
    public class CustomFloatWindow : FloatWindow
    {
        private const int WS_SYSMENU = 0x80000;
        private const int WS_CAPTION = 0xc00000;

        /// <summary>
        /// Creates a resizable floating window that shows the icon of the pane's active content.
        /// </summary>
        public CustomFloatWindow(DockPanel dockPanel, DockPane pane) : base(dockPanel, pane)
        {
            // A sizable border and the control box make the floating window behave like an
            // ordinary top-level window.
            FormBorderStyle = FormBorderStyle.Sizable;

            // Content that is not an IForm falls back to the library's rose icon.
            Icon = pane.ActiveContent is IForm ? ((IForm)pane.ActiveContent).Icon : Resources.rose;
            ShowIcon = true;
            ControlBox = true;
            MaximizeBox = true;
            MinimizeBox = true;
        }

        /// <summary>
        /// Same setup as the other constructor, but keeps the bounds the dock panel asks for.
        /// </summary>
        public CustomFloatWindow(DockPanel dockPanel, DockPane pane, Rectangle bounds) : base(dockPanel, pane, bounds)
        {
            FormBorderStyle = FormBorderStyle.Sizable;

            Icon = pane.ActiveContent is IForm ? ((IForm)pane.ActiveContent).Icon : Resources.rose;
            ShowIcon = true;
            ControlBox = true;

            MaximizeBox = true;
            MinimizeBox = true;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams parameters = base.CreateParams;
                // The two style bits do not overlap, so adding them is the same as OR-ing them.
                // This forces a caption and a system menu whatever base style the dock library
                // chose.
                parameters.Style |= WS_SYSMENU + WS_CAPTION;
                return parameters;
            }
        }        
    }
}
