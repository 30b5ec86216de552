namespace TalsaTor.Features.Controls
{
	partial class FeatureLayerToolbarControl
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
			if (disposing && (components != null)) {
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
			this.myFeatureToolStrip = new System.Windows.Forms.ToolStrip();
			this.myLayerSplitButton = new System.Windows.Forms.ToolStripSplitButton();
			this.myLayerPropertiesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.myShowAllLayersMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.myEditButton = new System.Windows.Forms.ToolStripButton();
			this.myShowButton = new System.Windows.Forms.ToolStripButton();
			this.myPropertiesSplitButton = new System.Windows.Forms.ToolStripSplitButton();
			this.myDrawToolStrip = new System.Windows.Forms.ToolStrip();
			this.myFormatControlPanel = new System.Windows.Forms.Panel();
			this.myAnnotationsToolStrip = new System.Windows.Forms.ToolStrip();
			this.myFeatureToolStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// myFeatureToolStrip
			// 
			this.myFeatureToolStrip.Dock = System.Windows.Forms.DockStyle.Left;
			this.myFeatureToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.myFeatureToolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
			this.myFeatureToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.myLayerSplitButton,
            this.myEditButton,
            this.myShowButton,
            this.myPropertiesSplitButton});
			this.myFeatureToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
			this.myFeatureToolStrip.Location = new System.Drawing.Point(0, 0);
			this.myFeatureToolStrip.Name = "myFeatureToolStrip";
			this.myFeatureToolStrip.Size = new System.Drawing.Size(284, 55);
			this.myFeatureToolStrip.TabIndex = 0;
			this.myFeatureToolStrip.Text = "Features";
			// 
			// myLayerSplitButton
			// 
			this.myLayerSplitButton.DropDownButtonWidth = 32;
			this.myLayerSplitButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.myShowAllLayersMenuItem,
            this.myLayerPropertiesMenuItem});
			this.myLayerSplitButton.Image = global::TalsaTor.Features.Properties.Resources.layers32;
			this.myLayerSplitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.myLayerSplitButton.Name = "myLayerSplitButton";
			this.myLayerSplitButton.Size = new System.Drawing.Size(77, 52);
			this.myLayerSplitButton.Text = "Layers";
			this.myLayerSplitButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.myLayerSplitButton.ButtonClick += new System.EventHandler(this.LayerButton_ItemActivated);
			// 
			// myLayerPropertiesMenuItem
			// 
			this.myLayerPropertiesMenuItem.Image = global::TalsaTor.Features.Properties.Resources.layer_properties;
			this.myLayerPropertiesMenuItem.Name = "myLayerPropertiesMenuItem";
			this.myLayerPropertiesMenuItem.Size = new System.Drawing.Size(196, 38);
			this.myLayerPropertiesMenuItem.Text = "Layer Properties";
			this.myLayerPropertiesMenuItem.Click += new System.EventHandler(this.ShowLayerButton_Click);
			// 
			// myShowAllLayersMenuItem
			// 
			this.myShowAllLayersMenuItem.Image = global::TalsaTor.Features.Properties.Resources.layers32;
			this.myShowAllLayersMenuItem.Name = "myShowAllLayersMenuItem";
			this.myShowAllLayersMenuItem.Size = new System.Drawing.Size(196, 38);
			this.myShowAllLayersMenuItem.Text = "Show Layers";
			this.myShowAllLayersMenuItem.Click += new System.EventHandler(this.ShowLayersButton_Click);
			// 
			// myEditButton
			// 
			this.myEditButton.Enabled = false;
			this.myEditButton.Image = global::TalsaTor.Features.Properties.Resources.shape_handles1;
			this.myEditButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.myEditButton.Name = "myEditButton";
			this.myEditButton.Size = new System.Drawing.Size(36, 52);
			this.myEditButton.Text = "Edit";
			this.myEditButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.myEditButton.ToolTipText = "Edit the currently \r\nselected feature";
			this.myEditButton.Click += new System.EventHandler(this.EditFeature_Click);
			// 
			// myShowButton
			// 
			this.myShowButton.Enabled = false;
			this.myShowButton.Image = global::TalsaTor.Features.Properties.Resources.shape_square_go1;
			this.myShowButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.myShowButton.Name = "myShowButton";
			this.myShowButton.Size = new System.Drawing.Size(40, 52);
			this.myShowButton.Text = "Show";
			this.myShowButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.myShowButton.Click += new System.EventHandler(this.ShowFeature_Click);
			// 
			// myPropertiesSplitButton
			// 
			this.myPropertiesSplitButton.DropDownButtonWidth = 32;
			this.myPropertiesSplitButton.Enabled = false;
			this.myPropertiesSplitButton.Image = global::TalsaTor.Features.Properties.Resources.shape_square_edit1;
			this.myPropertiesSplitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.myPropertiesSplitButton.Name = "myPropertiesSplitButton";
			this.myPropertiesSplitButton.Size = new System.Drawing.Size(97, 52);
			this.myPropertiesSplitButton.Text = "Properties";
			this.myPropertiesSplitButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
			this.myPropertiesSplitButton.ButtonClick += new System.EventHandler(this.EditPropertiesButton_Click);
			// 
			// myDrawToolStrip
			// 
			this.myDrawToolStrip.Dock = System.Windows.Forms.DockStyle.Left;
			this.myDrawToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.myDrawToolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
			this.myDrawToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			this.myDrawToolStrip.Location = new System.Drawing.Point(284, 0);
			this.myDrawToolStrip.Name = "myDrawToolStrip";
			this.myDrawToolStrip.Size = new System.Drawing.Size(1, 55);
			this.myDrawToolStrip.TabIndex = 2;
			this.myDrawToolStrip.Text = "Draw";
			// 
			// myFormatControlPanel
			// 
			this.myFormatControlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myFormatControlPanel.Location = new System.Drawing.Point(284, 0);
			this.myFormatControlPanel.Name = "myFormatControlPanel";
			this.myFormatControlPanel.Size = new System.Drawing.Size(287, 55);
			this.myFormatControlPanel.TabIndex = 3;
			// 
			// myAnnotationsToolStrip
			// 
			this.myAnnotationsToolStrip.Dock = System.Windows.Forms.DockStyle.Left;
			this.myAnnotationsToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.myAnnotationsToolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
			this.myAnnotationsToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			this.myAnnotationsToolStrip.Location = new System.Drawing.Point(285, 0);
			this.myAnnotationsToolStrip.Name = "myAnnotationsToolStrip";
			this.myAnnotationsToolStrip.Size = new System.Drawing.Size(1, 55);
			this.myAnnotationsToolStrip.TabIndex = 4;
			this.myAnnotationsToolStrip.Text = "Draw";
			// 
			// FeatureLayerToolbarControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.myAnnotationsToolStrip);
			this.Controls.Add(this.myDrawToolStrip);
			this.Controls.Add(this.myFormatControlPanel);
			this.Controls.Add(this.myFeatureToolStrip);
			this.Name = "FeatureLayerToolbarControl";
			this.Size = new System.Drawing.Size(571, 55);
			this.myFeatureToolStrip.ResumeLayout(false);
			this.myFeatureToolStrip.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.ToolStrip myFeatureToolStrip;
		private System.Windows.Forms.ToolStripSplitButton myLayerSplitButton;
		private System.Windows.Forms.ToolStripButton myEditButton;
		private System.Windows.Forms.ToolStripButton myShowButton;
		private System.Windows.Forms.ToolStripMenuItem myLayerPropertiesMenuItem;
		private System.Windows.Forms.ToolStripMenuItem myShowAllLayersMenuItem;
		private System.Windows.Forms.ToolStrip myDrawToolStrip;
		private System.Windows.Forms.Panel myFormatControlPanel;
		private System.Windows.Forms.ToolStrip myAnnotationsToolStrip;
		private System.Windows.Forms.ToolStripSplitButton myPropertiesSplitButton;
	}
}
