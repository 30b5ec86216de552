using System.Drawing;
using System.Windows.Forms;

namespace TalsaTor.Controls.PopupControl
{
    /// <summary>
    /// Drop-down window hosting a control, shown under the control that opens it and closed when
    /// focus leaves it.
    /// </summary>
    public class Popup : ToolStripDropDown
    {
        private readonly ToolStripControlHost m_host;

        public Popup(Control content)
        {
            Content = content;
            AutoSize = false;
            Padding = Padding.Empty;
            m_host = new ToolStripControlHost(content) { AutoSize = false, Margin = Padding.Empty, Padding = Padding.Empty };
            Items.Add(m_host);
        }

        /// <summary>
        /// The hosted control.
        /// </summary>
        public Control Content { get; }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            if (m_host != null) m_host.Size = ClientSize;
        }

        /// <summary>
        /// Shows the popup just below the given control.
        /// </summary>
        public void Show(Control control) => Show(control, new Point(0, control.Height));
    }
}
