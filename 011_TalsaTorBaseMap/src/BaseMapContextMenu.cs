/*
 * Builds a context menu whose single item is a bold title reading "BaseMap Layer"; Dispose
 * releases the designer component container when one exists, then disposes the base menu.
 */
namespace TalsaTor.BaseMap {
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class BaseMapContextMenu : ContextMenuStrip {
        private System.Windows.Forms.ToolStripMenuItem myTitleMenuItem;

        public BaseMapContextMenu()
            : base() {
            this.InitializeComponent();
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.myTitleMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SuspendLayout();
            this.myTitleMenuItem.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myTitleMenuItem.Name = "myTitleMenuItem";
            this.myTitleMenuItem.Size = new System.Drawing.Size(166, 24);
            this.myTitleMenuItem.Text = "BaseMap Layer";
            this.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.myTitleMenuItem});
            this.Size = new System.Drawing.Size(167, 28);
            this.ResumeLayout(false);
        }
    }
}
