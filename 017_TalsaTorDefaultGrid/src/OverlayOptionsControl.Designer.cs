namespace TalsaTor.DefaultGrid
{
    partial class OverlayOptionsControl
    {

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.myLayerContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.myGridLayerMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myPropertiesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.collapsibleGroupBox1 = new TalsaTor.Controls.CollapsibleGroupBox();
            this.collapsibleGroupBox2 = new TalsaTor.Controls.CollapsibleGroupBox();
            this.myControlsPanel = new System.Windows.Forms.Panel();
            this.myLayerContextMenuStrip.SuspendLayout();
            this.myControlsPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // myLayerContextMenuStrip
            // 
            this.myLayerContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.myGridLayerMenuItem,
            this.myPropertiesMenuItem});
            this.myLayerContextMenuStrip.Name = "myContextMenuStrip";
            this.myLayerContextMenuStrip.Size = new System.Drawing.Size(133, 48);
            // 
            // myGridLayerMenuItem
            // 
            this.myGridLayerMenuItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myGridLayerMenuItem.Name = "myGridLayerMenuItem";
            this.myGridLayerMenuItem.Size = new System.Drawing.Size(132, 22);
            this.myGridLayerMenuItem.Text = "Grid Layer";
            // 
            // myPropertiesMenuItem
            // 
            this.myPropertiesMenuItem.Name = "myPropertiesMenuItem";
            this.myPropertiesMenuItem.Size = new System.Drawing.Size(132, 22);
            this.myPropertiesMenuItem.Text = "Properties";
            this.myPropertiesMenuItem.Click += new System.EventHandler(this.PropertiesMenuItem_Click);
            // 
            // collapsibleGroupBox1
            // 
            this.collapsibleGroupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.collapsibleGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.collapsibleGroupBox1.Name = "collapsibleGroupBox1";
            this.collapsibleGroupBox1.Size = new System.Drawing.Size(304, 330);
            this.collapsibleGroupBox1.TabIndex = 3;
            this.collapsibleGroupBox1.TabStop = false;
            this.collapsibleGroupBox1.Text = "UTM Grid";
            // 
            // collapsibleGroupBox2
            // 
            this.collapsibleGroupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.collapsibleGroupBox2.Location = new System.Drawing.Point(0, 330);
            this.collapsibleGroupBox2.Name = "collapsibleGroupBox2";
            this.collapsibleGroupBox2.Size = new System.Drawing.Size(304, 284);
            this.collapsibleGroupBox2.TabIndex = 4;
            this.collapsibleGroupBox2.TabStop = false;
            this.collapsibleGroupBox2.Text = "Geographic Grid";
            // 
            // myControlsPanel
            // 
            this.myControlsPanel.AutoScroll = true;
            this.myControlsPanel.Controls.Add(this.collapsibleGroupBox2);
            this.myControlsPanel.Controls.Add(this.collapsibleGroupBox1);
            this.myControlsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myControlsPanel.Location = new System.Drawing.Point(0, 31);
            this.myControlsPanel.Name = "myControlsPanel";
            this.myControlsPanel.Size = new System.Drawing.Size(321, 611);
            this.myControlsPanel.TabIndex = 1;
            // 
            // OverlayOptionsControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.myControlsPanel);
            this.Name = "OverlayOptionsControl";
            this.Size = new System.Drawing.Size(321, 642);
            this.Load += new System.EventHandler(this.OverlayOptionsControl_Load);
            this.Controls.SetChildIndex(this.myControlsPanel, 0);
            this.myLayerContextMenuStrip.ResumeLayout(false);
            this.myControlsPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ContextMenuStrip myLayerContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem myGridLayerMenuItem;
        private System.Windows.Forms.ToolStripMenuItem myPropertiesMenuItem;
        private TalsaTor.Controls.CollapsibleGroupBox collapsibleGroupBox1;
        private TalsaTor.Controls.CollapsibleGroupBox collapsibleGroupBox2;
        private System.Windows.Forms.Panel myControlsPanel;

    }
}
