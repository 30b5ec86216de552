namespace TalsaTor.Print
{
	partial class PrintMapForm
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintMapForm));
			this.myToolStrip = new System.Windows.Forms.ToolStrip();
			this.myPrintersDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
			this.myScaleComboBox = new System.Windows.Forms.ToolStripComboBox();
			this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
			this.myPageSizeDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
			this.myPageOrientationDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
			this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem17 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
			this.myNumCopiesTextBox = new System.Windows.Forms.ToolStripTextBox();
			this.myMapControl = new TalsaTor.Controls.MapControl3();
			this.myConfigContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.configureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.printerPropertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.printJobsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.myCloseButton = new System.Windows.Forms.Button();
			this.myPreviewButton = new System.Windows.Forms.Button();
			this.myPDFButton = new System.Windows.Forms.Button();
			this.myPrintButton = new System.Windows.Forms.Button();
			this.myToolStrip.SuspendLayout();
			this.myConfigContextMenuStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// myToolStrip
			// 
			this.myToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.myToolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
			this.myToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.myPrintersDropDownButton,
            this.toolStripSeparator2,
            this.toolStripLabel2,
            this.myScaleComboBox,
            this.toolStripSeparator5,
            this.myPageSizeDropDownButton,
            this.toolStripSeparator4,
            this.myPageOrientationDropDownButton,
            this.toolStripSeparator3,
            this.toolStripLabel1,
            this.myNumCopiesTextBox});
			this.myToolStrip.Location = new System.Drawing.Point(0, 0);
			this.myToolStrip.Name = "myToolStrip";
			this.myToolStrip.Size = new System.Drawing.Size(980, 54);
			this.myToolStrip.TabIndex = 2;
			this.myToolStrip.Text = "toolStrip1";
			// 
			// myPrintersDropDownButton
			// 
			this.myPrintersDropDownButton.AutoSize = false;
			this.myPrintersDropDownButton.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.myPrintersDropDownButton.Image = global::TalsaTor.Print.Properties.Resources.print321;
			this.myPrintersDropDownButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.myPrintersDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.myPrintersDropDownButton.Name = "myPrintersDropDownButton";
			this.myPrintersDropDownButton.Size = new System.Drawing.Size(120, 51);
			this.myPrintersDropDownButton.Text = "Printer";
			this.myPrintersDropDownButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.myPrintersDropDownButton.ToolTipText = "Select Printer";
			this.myPrintersDropDownButton.DropDownItemClicked += PrintersDropDownButton_DropDownItemClicked;
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(6, 54);
			// 
			// toolStripLabel2
			// 
			this.toolStripLabel2.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.toolStripLabel2.Image = global::TalsaTor.Print.Properties.Resources.transform_scale;
			this.toolStripLabel2.Name = "toolStripLabel2";
			this.toolStripLabel2.Size = new System.Drawing.Size(92, 51);
			this.toolStripLabel2.Text = "Scale:";
			// 
			// myScaleComboBox
			// 
			this.myScaleComboBox.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.myScaleComboBox.Name = "myScaleComboBox";
			this.myScaleComboBox.Size = new System.Drawing.Size(160, 54);
			this.myScaleComboBox.SelectedIndexChanged += ScaleComboBox_SelectedIndexChanged;
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(6, 54);
			// 
			// myPageSizeDropDownButton
			// 
			this.myPageSizeDropDownButton.AutoSize = false;
			this.myPageSizeDropDownButton.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.myPageSizeDropDownButton.Image = global::TalsaTor.Print.Properties.Resources.page_size;
			this.myPageSizeDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.myPageSizeDropDownButton.Name = "myPageSizeDropDownButton";
			this.myPageSizeDropDownButton.Size = new System.Drawing.Size(150, 51);
			this.myPageSizeDropDownButton.Text = "Size";
			this.myPageSizeDropDownButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.myPageSizeDropDownButton.ToolTipText = "Page Size";
			this.myPageSizeDropDownButton.DropDownItemClicked += PageSizeDropDownButton_DropDownItemClicked;
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(6, 54);
			// 
			// myPageOrientationDropDownButton
			// 
			this.myPageOrientationDropDownButton.AutoSize = false;
			this.myPageOrientationDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem8,
            this.toolStripMenuItem17});
			this.myPageOrientationDropDownButton.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.myPageOrientationDropDownButton.Image = global::TalsaTor.Print.Properties.Resources.page_orientation;
			this.myPageOrientationDropDownButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.myPageOrientationDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.myPageOrientationDropDownButton.Name = "myPageOrientationDropDownButton";
			this.myPageOrientationDropDownButton.Size = new System.Drawing.Size(165, 51);
			this.myPageOrientationDropDownButton.Text = "Orientation";
			this.myPageOrientationDropDownButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.myPageOrientationDropDownButton.ToolTipText = "Page Orientation";
			this.myPageOrientationDropDownButton.DropDownItemClicked += PageOrientationDropDownButton_DropDownItemClicked;
			// 
			// toolStripMenuItem8
			// 
			this.toolStripMenuItem8.Image = global::TalsaTor.Print.Properties.Resources.page_white_horizontal1;
			this.toolStripMenuItem8.Name = "toolStripMenuItem8";
			this.toolStripMenuItem8.Size = new System.Drawing.Size(196, 38);
			this.toolStripMenuItem8.Tag = "Landscape";
			this.toolStripMenuItem8.Text = "Landscape";
			// 
			// toolStripMenuItem17
			// 
			this.toolStripMenuItem17.Image = global::TalsaTor.Print.Properties.Resources.page_white1;
			this.toolStripMenuItem17.Name = "toolStripMenuItem17";
			this.toolStripMenuItem17.Size = new System.Drawing.Size(196, 38);
			this.toolStripMenuItem17.Text = "Portrait";
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(6, 54);
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new System.Drawing.Size(73, 51);
			this.toolStripLabel1.Text = "Copies:";
			this.toolStripLabel1.ToolTipText = "Number of copies to print";
			// 
			// myNumCopiesTextBox
			// 
			this.myNumCopiesTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.myNumCopiesTextBox.Font = new System.Drawing.Font("Segoe UI", 18F);
			this.myNumCopiesTextBox.Name = "myNumCopiesTextBox";
			this.myNumCopiesTextBox.Size = new System.Drawing.Size(60, 54);
			this.myNumCopiesTextBox.ToolTipText = "Number of copies to print";
			this.myNumCopiesTextBox.KeyPress += NumCopiesTextBox_KeyPress;
			// 
			// myMapControl
			// 
			this.myMapControl.AutoScroll = true;
			this.myMapControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myMapControl.Font = new System.Drawing.Font("Tahoma", 8.25F);
			this.myMapControl.Location = new System.Drawing.Point(0, 0);
			this.myMapControl.Margin = new System.Windows.Forms.Padding(0);
			this.myMapControl.Name = "myMapControl";
			this.myMapControl.Size = new System.Drawing.Size(776, 483);
			this.myMapControl.TabIndex = 0;
			this.myMapControl.ViewportChanged += MapControl_ViewportChanged;
			// 
			// myConfigContextMenuStrip
			// 
			this.myConfigContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.configureToolStripMenuItem,
            this.printerPropertiesToolStripMenuItem,
            this.printJobsToolStripMenuItem});
			this.myConfigContextMenuStrip.Name = "contextMenuStrip1";
			this.myConfigContextMenuStrip.Size = new System.Drawing.Size(166, 70);
			// 
			// configureToolStripMenuItem
			// 
			this.configureToolStripMenuItem.Image = global::TalsaTor.Print.Properties.Resources.ConfigurationEditor_16x;
			this.configureToolStripMenuItem.Name = "configureToolStripMenuItem";
			this.configureToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
			this.configureToolStripMenuItem.Text = "Configure";
			this.configureToolStripMenuItem.Click += ConfigureToolStripMenuItem_Click;
			// 
			// printerPropertiesToolStripMenuItem
			// 
			this.printerPropertiesToolStripMenuItem.Image = global::TalsaTor.Print.Properties.Resources.Print_16x;
			this.printerPropertiesToolStripMenuItem.Name = "printerPropertiesToolStripMenuItem";
			this.printerPropertiesToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
			this.printerPropertiesToolStripMenuItem.Text = "Printer Properties";
			this.printerPropertiesToolStripMenuItem.Click += PrinterPropertiesToolStripMenuItem_Click;
			// 
			// printJobsToolStripMenuItem
			// 
			this.printJobsToolStripMenuItem.Image = global::TalsaTor.Print.Properties.Resources.Deploy_16x;
			this.printJobsToolStripMenuItem.Name = "printJobsToolStripMenuItem";
			this.printJobsToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
			this.printJobsToolStripMenuItem.Text = "Print Jobs";
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.IsSplitterFixed = true;
			this.splitContainer1.Location = new System.Drawing.Point(0, 54);
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.ContextMenuStrip = this.myConfigContextMenuStrip;
			this.splitContainer1.Panel1.Controls.Add(this.myCloseButton);
			this.splitContainer1.Panel1.Controls.Add(this.myPreviewButton);
			this.splitContainer1.Panel1.Controls.Add(this.myPDFButton);
			this.splitContainer1.Panel1.Controls.Add(this.myPrintButton);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.myMapControl);
			this.splitContainer1.Size = new System.Drawing.Size(980, 483);
			this.splitContainer1.SplitterDistance = 200;
			this.splitContainer1.TabIndex = 4;
			// 
			// myCloseButton
			// 
			this.myCloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.myCloseButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.myCloseButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.myCloseButton.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.myCloseButton.Image = global::TalsaTor.Print.Properties.Resources.cancel;
			this.myCloseButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.myCloseButton.Location = new System.Drawing.Point(0, 147);
			this.myCloseButton.Name = "myCloseButton";
			this.myCloseButton.Size = new System.Drawing.Size(200, 49);
			this.myCloseButton.TabIndex = 5;
			this.myCloseButton.Text = "Close";
			this.myCloseButton.UseVisualStyleBackColor = true;
			// 
			// myPreviewButton
			// 
			this.myPreviewButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.myPreviewButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.myPreviewButton.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.myPreviewButton.Image = global::TalsaTor.Print.Properties.Resources.PrintPreviewHH;
			this.myPreviewButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.myPreviewButton.Location = new System.Drawing.Point(0, 98);
			this.myPreviewButton.Name = "myPreviewButton";
			this.myPreviewButton.Size = new System.Drawing.Size(200, 49);
			this.myPreviewButton.TabIndex = 6;
			this.myPreviewButton.Text = "P&review";
			this.myPreviewButton.UseVisualStyleBackColor = true;
			this.myPreviewButton.Click += PrintPreviewButton_Click;
			// 
			// myPDFButton
			// 
			this.myPDFButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.myPDFButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.myPDFButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.myPDFButton.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.myPDFButton.Image = global::TalsaTor.Print.Properties.Resources.page_size;
			this.myPDFButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.myPDFButton.Location = new System.Drawing.Point(0, 49);
			this.myPDFButton.Name = "myPDFButton";
			this.myPDFButton.Size = new System.Drawing.Size(200, 49);
			this.myPDFButton.TabIndex = 8;
			this.myPDFButton.Text = "PDF";
			this.myPDFButton.UseVisualStyleBackColor = true;
			this.myPDFButton.Click += PDFButton_Click;
			// 
			// myPrintButton
			// 
			this.myPrintButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.myPrintButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.myPrintButton.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.myPrintButton.Image = global::TalsaTor.Print.Properties.Resources.printer1;
			this.myPrintButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.myPrintButton.Location = new System.Drawing.Point(0, 0);
			this.myPrintButton.Name = "myPrintButton";
			this.myPrintButton.Size = new System.Drawing.Size(200, 49);
			this.myPrintButton.TabIndex = 7;
			this.myPrintButton.Text = "&Print";
			this.myPrintButton.UseVisualStyleBackColor = true;
			this.myPrintButton.Click += PrintToolStripButton_Click;
			// 
			// PrintMapForm
			// 
			this.AcceptButton = this.myPrintButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.CancelButton = this.myCloseButton;
			this.ClientSize = new System.Drawing.Size(980, 537);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.myToolStrip);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.Margin = new System.Windows.Forms.Padding(658, 90, 658, 90);
			this.MinimizeBox = false;
			this.Name = "PrintMapForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Tag = "Print/Default";
			this.Text = "Configure Print";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.myToolStrip.ResumeLayout(false);
			this.myToolStrip.PerformLayout();
			this.myConfigContextMenuStrip.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private Controls.MapControl3 myMapControl;
		private System.Windows.Forms.ToolStrip myToolStrip;
        private System.Windows.Forms.ToolStripDropDownButton myPrintersDropDownButton;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.ToolStripTextBox myNumCopiesTextBox;
		private System.Windows.Forms.ToolStripDropDownButton myPageSizeDropDownButton;
		private System.Windows.Forms.ToolStripDropDownButton myPageOrientationDropDownButton;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem17;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripLabel toolStripLabel2;
		private System.Windows.Forms.ToolStripComboBox myScaleComboBox;
		private System.Windows.Forms.ContextMenuStrip myConfigContextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem configureToolStripMenuItem;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.Button myCloseButton;
		private System.Windows.Forms.Button myPreviewButton;
		private System.Windows.Forms.Button myPrintButton;
		private System.Windows.Forms.ToolStripMenuItem printerPropertiesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem printJobsToolStripMenuItem;
		private System.Windows.Forms.Button myPDFButton;
	}
}
