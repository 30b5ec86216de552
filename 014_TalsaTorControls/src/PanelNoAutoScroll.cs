namespace TalsaTor.Controls
{
    /// <summary>
    /// A panel which never auto-scrolls.
    /// </summary>
    public class PanelNoAutoScroll : System.Windows.Forms.Panel
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The container made here is never given components, so Dispose only releases an empty
        /// container.
        /// </summary>
        public PanelNoAutoScroll() => InitializeComponent();

        /// <summary>
        /// Overriden to prevent automatic scrolling when the panel has a child control that either has focus or the mouse is hovering over.
        /// </summary>
        protected override System.Drawing.Point ScrollToControl(System.Windows.Forms.Control activeControl) => DisplayRectangle.Location;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Runs even when disposing is false, so base panel cleanup always happens.
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
