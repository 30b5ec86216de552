namespace TalsaTor.DefaultGrid.Controls
{
    partial class OverlayToolbarControl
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OverlayToolbarControl));
            this.myFeatureToolStrip = new System.Windows.Forms.ToolStrip();
            this.myEditButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.myDrawToolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.myFormatControlPanel = new System.Windows.Forms.Panel();
            this.myFeatureToolStrip.SuspendLayout();
            this.myDrawToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // myFeatureToolStrip
            // 
            this.myFeatureToolStrip.Dock = System.Windows.Forms.DockStyle.Left;
            this.myFeatureToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.myFeatureToolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.myFeatureToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.myEditButton,
            this.toolStripSeparator1});
            this.myFeatureToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.myFeatureToolStrip.Location = new System.Drawing.Point(0, 0);
            this.myFeatureToolStrip.Name = "myFeatureToolStrip";
            this.myFeatureToolStrip.Size = new System.Drawing.Size(45, 68);
            this.myFeatureToolStrip.TabIndex = 0;
            this.myFeatureToolStrip.Text = "Features";
            // 
            // myEditButton
            // 
            this.myEditButton.Image = global::TalsaTor.DefaultGrid.Properties.Resources.layer_edit;
            this.myEditButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.myEditButton.Name = "myEditButton";
            this.myEditButton.Size = new System.Drawing.Size(36, 65);
            this.myEditButton.Text = "Edit";
            this.myEditButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.myEditButton.ToolTipText = "Edit the currently \r\nselected feature";
            this.myEditButton.Click += new System.EventHandler(this.EditButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 68);
            // 
            // myDrawToolStrip
            // 
            this.myDrawToolStrip.Dock = System.Windows.Forms.DockStyle.Left;
            this.myDrawToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.myDrawToolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.myDrawToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton1});
            this.myDrawToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.myDrawToolStrip.Location = new System.Drawing.Point(45, 0);
            this.myDrawToolStrip.Name = "myDrawToolStrip";
            this.myDrawToolStrip.Size = new System.Drawing.Size(37, 68);
            this.myDrawToolStrip.TabIndex = 2;
            this.myDrawToolStrip.Text = "Draw";
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(36, 36);
            this.toolStripButton1.Text = "toolStripButton1";
            // 
            // myFormatControlPanel
            // 
            this.myFormatControlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myFormatControlPanel.Location = new System.Drawing.Point(82, 0);
            this.myFormatControlPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.myFormatControlPanel.Name = "myFormatControlPanel";
            this.myFormatControlPanel.Size = new System.Drawing.Size(584, 68);
            this.myFormatControlPanel.TabIndex = 3;
            // 
            // OverlayToolbarControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.myFormatControlPanel);
            this.Controls.Add(this.myDrawToolStrip);
            this.Controls.Add(this.myFeatureToolStrip);
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "OverlayToolbarControl";
            this.Size = new System.Drawing.Size(666, 68);
            this.myFeatureToolStrip.ResumeLayout(false);
            this.myFeatureToolStrip.PerformLayout();
            this.myDrawToolStrip.ResumeLayout(false);
            this.myDrawToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ToolStrip myFeatureToolStrip;
        private System.Windows.Forms.ToolStripButton myEditButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStrip myDrawToolStrip;
        private System.Windows.Forms.Panel myFormatControlPanel;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
    }
}
