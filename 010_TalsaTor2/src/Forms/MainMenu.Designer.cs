namespace TalsaTor2.Forms
{
	partial class MainMenu
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#region Windows Form Designer generated code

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

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.myMainToolStrip = new System.Windows.Forms.ToolStrip();
			this.myNewButton = new System.Windows.Forms.ToolStripSplitButton();
			this.newMapMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.newFromTemplateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.newFromExistingMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.newBlankMapMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.myOpenButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.mySaveButton = new System.Windows.Forms.ToolStripSplitButton();
			this.saveMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveAsToolItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveAsTemplateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.myImportButton = new System.Windows.Forms.ToolStripSplitButton();
			this.myExportButton = new System.Windows.Forms.ToolStripSplitButton();
			this.myPrintButton = new System.Windows.Forms.ToolStripSplitButton();
			this.myImportMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.myBottomToolStrip = new System.Windows.Forms.ToolStrip();
			this.myExitButton = new System.Windows.Forms.ToolStripButton();
			this.myConfigureButton = new System.Windows.Forms.ToolStripButton();
			this.myTopToolStrip = new System.Windows.Forms.ToolStrip();
			this.myTalsaTorToolStripLabel = new System.Windows.Forms.ToolStripLabel();
			this.myMainPanel = new System.Windows.Forms.Panel();
			this.myMRUControl = new TalsaTor2.Controls.MRUControl();
			this.myMainToolStrip.SuspendLayout();
			this.myBottomToolStrip.SuspendLayout();
			this.myTopToolStrip.SuspendLayout();
			this.myMainPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// myMainToolStrip
			// 
			this.myMainToolStrip.AutoSize = false;
			this.myMainToolStrip.Dock = System.Windows.Forms.DockStyle.Left;
			this.myMainToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.myMainToolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
			this.myMainToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.myNewButton,
            this.myOpenButton,
            this.mySaveButton,
            this.myImportButton,
            this.myExportButton,
            this.myPrintButton});
			this.myMainToolStrip.Location = new System.Drawing.Point(0, 25);
			this.myMainToolStrip.Name = "myMainToolStrip";
			this.myMainToolStrip.Size = new System.Drawing.Size(127, 239);
			this.myMainToolStrip.TabIndex = 8;
			// 
			// myNewButton
			// 
			this.myNewButton.DropDownButtonWidth = 35;
			this.myNewButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newMapMenuItem,
            this.newFromTemplateMenuItem,
            this.newFromExistingMenuItem,
            this.newBlankMapMenuItem});
			this.myNewButton.Image = global::TalsaTor2.Properties.Resources.MapAdd_32x;
			this.myNewButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.myNewButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.myNewButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.myNewButton.Name = "myNewButton";
			this.myNewButton.Size = new System.Drawing.Size(125, 36);
			this.myNewButton.Text = "&New";
			this.myNewButton.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
			this.myNewButton.ToolTipText = "Create new maps";
			this.myNewButton.ButtonClick += new System.EventHandler(this.NewMapMenuItem_Click);
			this.myNewButton.DropDownClosed += new System.EventHandler(this.ToolStrip_DropDownClosed);
			this.myNewButton.DropDownOpening += new System.EventHandler(this.ToolStrip_DropDownOpening);
			this.myNewButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ToolStrip_DropDownItemClicked);
			// 
			// newMapMenuItem
			// 
			this.newMapMenuItem.Image = global::TalsaTor2.Properties.Resources.MapNew_32x;
			this.newMapMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.newMapMenuItem.Name = "newMapMenuItem";
			this.newMapMenuItem.Size = new System.Drawing.Size(214, 38);
			this.newMapMenuItem.Text = "New Map";
			this.newMapMenuItem.ToolTipText = "New Map from default template";
			this.newMapMenuItem.Click += new System.EventHandler(this.NewMapMenuItem_Click);
			// 
			// newFromTemplateMenuItem
			// 
			this.newFromTemplateMenuItem.Image = global::TalsaTor2.Properties.Resources.MapAdd_32x;
			this.newFromTemplateMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.newFromTemplateMenuItem.Name = "newFromTemplateMenuItem";
			this.newFromTemplateMenuItem.Size = new System.Drawing.Size(214, 38);
			this.newFromTemplateMenuItem.Text = "New from template";
			this.newFromTemplateMenuItem.Click += new System.EventHandler(this.NewFromTemplateMenuItem_Click);
			// 
			// newFromExistingMenuItem
			// 
			this.newFromExistingMenuItem.Image = global::TalsaTor2.Properties.Resources.MapNew_32x;
			this.newFromExistingMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.newFromExistingMenuItem.Name = "newFromExistingMenuItem";
			this.newFromExistingMenuItem.Size = new System.Drawing.Size(214, 38);
			this.newFromExistingMenuItem.Text = "New from existing map";
			this.newFromExistingMenuItem.Click += new System.EventHandler(this.NewFromExistingMenuItem_Click);
			// 
			// newBlankMapMenuItem
			// 
			this.newBlankMapMenuItem.Image = global::TalsaTor2.Properties.Resources.MapNew_32x;
			this.newBlankMapMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.newBlankMapMenuItem.Name = "newBlankMapMeniItem";
			this.newBlankMapMenuItem.Size = new System.Drawing.Size(214, 38);
			this.newBlankMapMenuItem.Text = "New Blank Map";
			this.newBlankMapMenuItem.Click += new System.EventHandler(this.NewBlankMapMenuItem_Click);
			// 
			// myOpenButton
			// 
			this.myOpenButton.Image = global::TalsaTor2.Properties.Resources.OpenFolder_32x;
			this.myOpenButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.myOpenButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.myOpenButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.myOpenButton.Name = "myOpenButton";
			this.myOpenButton.Size = new System.Drawing.Size(125, 36);
			this.myOpenButton.Text = "&Open";
			this.myOpenButton.ToolTipText = "Open Maps";
			this.myOpenButton.DropDownOpening += new System.EventHandler(this.ToolStrip_DropDownOpening);
			this.myOpenButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ToolStrip_DropDownItemClicked);
			this.myOpenButton.Click += new System.EventHandler(this.OpenButton_Click);
			// 
			// mySaveButton
			// 
			this.mySaveButton.DropDownButtonWidth = 35;
			this.mySaveButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.saveMenuItem,
            this.saveAllMenuItem,
            this.saveAsToolItem,
            this.saveAsTemplateMenuItem});
			this.mySaveButton.Image = global::TalsaTor2.Properties.Resources.Save_32x;
			this.mySaveButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.mySaveButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.mySaveButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.mySaveButton.Name = "mySaveButton";
			this.mySaveButton.Size = new System.Drawing.Size(125, 36);
			this.mySaveButton.Text = "&Save";
			this.mySaveButton.ToolTipText = "Save Maps";
			this.mySaveButton.ButtonClick += new System.EventHandler(this.SaveMenuItem_Click);
			this.mySaveButton.DropDownClosed += new System.EventHandler(this.ToolStrip_DropDownClosed);
			this.mySaveButton.DropDownOpening += new System.EventHandler(this.ToolStrip_DropDownOpening);
			this.mySaveButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ToolStrip_DropDownItemClicked);
			// 
			// saveMenuItem
			// 
			this.saveMenuItem.Image = global::TalsaTor2.Properties.Resources.Save_32x;
			this.saveMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.saveMenuItem.Name = "saveMenuItem";
			this.saveMenuItem.Size = new System.Drawing.Size(181, 38);
			this.saveMenuItem.Text = "Save";
			this.saveMenuItem.Click += new System.EventHandler(this.SaveMenuItem_Click);
			// 
			// saveAllMenuItem
			// 
			this.saveAllMenuItem.Image = global::TalsaTor2.Properties.Resources.SaveAll_32x;
			this.saveAllMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.saveAllMenuItem.Name = "saveAllMenuItem";
			this.saveAllMenuItem.Size = new System.Drawing.Size(181, 38);
			this.saveAllMenuItem.Text = "Save All";
			this.saveAllMenuItem.Click += new System.EventHandler(this.SaveAllMenuItem_Click);
			// 
			// saveAsToolItem
			// 
			this.saveAsToolItem.Image = global::TalsaTor2.Properties.Resources.SaveAs_32x;
			this.saveAsToolItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.saveAsToolItem.Name = "saveAsToolItem";
			this.saveAsToolItem.Size = new System.Drawing.Size(181, 38);
			this.saveAsToolItem.Text = "Save As";
			this.saveAsToolItem.Click += new System.EventHandler(this.SaveAsMenuItem_Click);
			// 
			// saveAsTemplateMenuItem
			// 
			this.saveAsTemplateMenuItem.Image = global::TalsaTor2.Properties.Resources.LayerSave_32x;
			this.saveAsTemplateMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.saveAsTemplateMenuItem.Name = "saveAsTemplateMenuItem";
			this.saveAsTemplateMenuItem.Size = new System.Drawing.Size(181, 38);
			this.saveAsTemplateMenuItem.Text = "Save As Template";
			this.saveAsTemplateMenuItem.Click += new System.EventHandler(this.SaveAsTemplateMenuItem_Click);
			// 
			// myImportButton
			// 
			this.myImportButton.DropDownButtonWidth = 35;
			this.myImportButton.Image = global::TalsaTor2.Properties.Resources.LayerImport_32x;
			this.myImportButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.myImportButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.myImportButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.myImportButton.Name = "myImportButton";
			this.myImportButton.Size = new System.Drawing.Size(125, 36);
			this.myImportButton.Text = "&Import";
			this.myImportButton.ToolTipText = "Import data";
			this.myImportButton.ButtonClick += new System.EventHandler(this.ImportButton_ButtonClick);
			this.myImportButton.DropDownClosed += new System.EventHandler(this.ToolStrip_DropDownClosed);
			this.myImportButton.DropDownOpening += new System.EventHandler(this.ToolStrip_DropDownOpening);
			this.myImportButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ToolStrip_DropDownItemClicked);
			//
			// myExportButton
			//
			this.myExportButton.DropDownButtonWidth = 35;
			this.myExportButton.Image = global::TalsaTor2.Properties.Resources.LayerExport_32x;
			this.myExportButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.myExportButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.myExportButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.myExportButton.Name = "myExportButton";
			this.myExportButton.Size = new System.Drawing.Size(125, 36);
			this.myExportButton.Text = "&Export";
			this.myExportButton.ToolTipText = "Export data";
			this.myExportButton.ButtonClick += new System.EventHandler(this.ExportButton_ButtonClick);
			this.myExportButton.DropDownClosed += new System.EventHandler(this.ToolStrip_DropDownClosed);
			this.myExportButton.DropDownOpening += new System.EventHandler(this.ToolStrip_DropDownOpening);
			this.myExportButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ToolStrip_DropDownItemClicked);
			//
			// myPrintButton
			//
			this.myPrintButton.DropDownButtonWidth = 35;
			this.myPrintButton.Image = global::TalsaTor2.Properties.Resources.Print_32x;
			this.myPrintButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.myPrintButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.myPrintButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.myPrintButton.Name = "myPrintButton";
			this.myPrintButton.Size = new System.Drawing.Size(104, 36);
			this.myPrintButton.Text = "&Print";
			this.myPrintButton.ToolTipText = "Print maps";
			this.myPrintButton.ButtonClick += new System.EventHandler(this.PrintButton_ButtonClick);
			this.myPrintButton.DropDownClosed += new System.EventHandler(this.ToolStrip_DropDownClosed);
			this.myPrintButton.DropDownOpening += new System.EventHandler(this.ToolStrip_DropDownOpening);
			this.myPrintButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ToolStrip_DropDownItemClicked);
			//
			// myImportMenu
			//
			this.myImportMenu.AutoSize = false;
			this.myImportMenu.ImageScalingSize = new System.Drawing.Size(32, 32);
			this.myImportMenu.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
			this.myImportMenu.Name = "myImportMenu";
			this.myImportMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.myImportMenu.Size = new System.Drawing.Size(175, 550);
			this.myImportMenu.Closed += new System.Windows.Forms.ToolStripDropDownClosedEventHandler(this.ImportMenu_Closed);
			this.myImportMenu.Opening += new System.ComponentModel.CancelEventHandler(this.ImportMenu_Opening);
			this.myImportMenu.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ImportMenu_ItemClicked);
			//
			// myBottomToolStrip
			//
			this.myBottomToolStrip.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.myBottomToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.myBottomToolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
			this.myBottomToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.myExitButton,
            this.myConfigureButton});
			this.myBottomToolStrip.Location = new System.Drawing.Point(0, 264);
			this.myBottomToolStrip.Name = "myBottomToolStrip";
			this.myBottomToolStrip.Size = new System.Drawing.Size(488, 39);
			this.myBottomToolStrip.TabIndex = 9;
			this.myBottomToolStrip.Text = "toolStrip";
			// 
			// myExitButton
			// 
			this.myExitButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.myExitButton.Image = global::TalsaTor2.Properties.Resources.Exit_32x;
			this.myExitButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.myExitButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.myExitButton.Name = "myExitButton";
			this.myExitButton.Size = new System.Drawing.Size(62, 36);
			this.myExitButton.Text = "E&xit";
			this.myExitButton.Click += new System.EventHandler(this.ExitButton_Click);
			// 
			// myConfigureButton
			// 
			this.myConfigureButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.myConfigureButton.Image = global::TalsaTor2.Properties.Resources.Process_32x;
			this.myConfigureButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
			this.myConfigureButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.myConfigureButton.Name = "myConfigureButton";
			this.myConfigureButton.Size = new System.Drawing.Size(117, 36);
			this.myConfigureButton.Text = "&Configuration";
			this.myConfigureButton.Click += new System.EventHandler(this.ConfigureButton_Click);
			// 
			// myTopToolStrip
			// 
			this.myTopToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.myTopToolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
			this.myTopToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.myTalsaTorToolStripLabel});
			this.myTopToolStrip.Location = new System.Drawing.Point(0, 0);
			this.myTopToolStrip.Name = "myTopToolStrip";
			this.myTopToolStrip.Size = new System.Drawing.Size(488, 25);
			this.myTopToolStrip.TabIndex = 10;
			this.myTopToolStrip.Text = "toolStrip1";
			// 
			// myTalsaTorToolStripLabel
			// 
			this.myTalsaTorToolStripLabel.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
			this.myTalsaTorToolStripLabel.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.myTalsaTorToolStripLabel.Name = "myTalsaTorToolStripLabel";
			this.myTalsaTorToolStripLabel.Size = new System.Drawing.Size(126, 22);
			this.myTalsaTorToolStripLabel.Text = "TalsaTor Geospatial";
			// 
			// myMainPanel
			// 
			this.myMainPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.myMainPanel.Controls.Add(this.myMRUControl);
			this.myMainPanel.Controls.Add(this.myMainToolStrip);
			this.myMainPanel.Controls.Add(this.myTopToolStrip);
			this.myMainPanel.Controls.Add(this.myBottomToolStrip);
			this.myMainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myMainPanel.Location = new System.Drawing.Point(0, 0);
			this.myMainPanel.Name = "myMainPanel";
			this.myMainPanel.Size = new System.Drawing.Size(490, 305);
			this.myMainPanel.TabIndex = 11;
			// 
			// myMRUControl
			// 
			this.myMRUControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myMRUControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.myMRUControl.Location = new System.Drawing.Point(127, 25);
			this.myMRUControl.Name = "myMRUControl";
			this.myMRUControl.Size = new System.Drawing.Size(361, 239);
			this.myMRUControl.TabIndex = 11;
			this.myMRUControl.DocumentSelected += new System.EventHandler(this.MRUControl_DocumentSelected);
			// 
			// MainMenu
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(490, 305);
			this.ControlBox = false;
			this.Controls.Add(this.myMainPanel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MainMenu";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Tag = "Concepts/Menu.md";
			this.Text = "MainMenuForm";
			this.TopMost = true;
			this.myMainToolStrip.ResumeLayout(false);
			this.myMainToolStrip.PerformLayout();
			this.myBottomToolStrip.ResumeLayout(false);
			this.myBottomToolStrip.PerformLayout();
			this.myTopToolStrip.ResumeLayout(false);
			this.myTopToolStrip.PerformLayout();
			this.myMainPanel.ResumeLayout(false);
			this.myMainPanel.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.ToolStrip myMainToolStrip;
		private System.Windows.Forms.ToolStripDropDownButton myOpenButton;
		private System.Windows.Forms.ToolStripSplitButton myImportButton;
		private System.Windows.Forms.ToolStripSplitButton myExportButton;
		private System.Windows.Forms.ToolStrip myBottomToolStrip;
		private System.Windows.Forms.ToolStripButton myExitButton;
		private System.Windows.Forms.ToolStripButton myConfigureButton;
		private System.Windows.Forms.ToolStrip myTopToolStrip;
		private System.Windows.Forms.ToolStripLabel myTalsaTorToolStripLabel;
		private System.Windows.Forms.Panel myMainPanel;
		private System.Windows.Forms.ToolStripSplitButton myNewButton;
		private System.Windows.Forms.ToolStripMenuItem newMapMenuItem;
		private System.Windows.Forms.ToolStripMenuItem newFromTemplateMenuItem;
		private System.Windows.Forms.ToolStripMenuItem newFromExistingMenuItem;
		private System.Windows.Forms.ToolStripMenuItem newBlankMapMenuItem;
		private System.Windows.Forms.ToolStripSplitButton mySaveButton;
		private System.Windows.Forms.ToolStripMenuItem saveMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveAllMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveAsToolItem;
		private System.Windows.Forms.ToolStripMenuItem saveAsTemplateMenuItem;
		private System.Windows.Forms.ToolStripSplitButton myPrintButton;
		private TalsaTor2.Controls.MRUControl myMRUControl;
		private System.Windows.Forms.ContextMenuStrip myImportMenu;
	}
}
