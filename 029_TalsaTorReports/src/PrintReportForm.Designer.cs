namespace TalsaTor.Reports
{
    internal partial class PrintReportForm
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
            System.Windows.Forms.Label reportNameLabel;
            System.Windows.Forms.Label descriptionLabel;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintReportForm));
            this.ReportTypeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.myToolStrip = new System.Windows.Forms.ToolStrip();
            this.myPrintersDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.myReportsComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.myScaleComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.myNumCopiesTextBox = new System.Windows.Forms.ToolStripTextBox();
            this.myMapControl = new TalsaTor.Controls.MapControl3();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.myContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.loadReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printQueueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.configureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printerPropertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.reportNameTextBox = new System.Windows.Forms.TextBox();
            this.descriptionTextBox = new System.Windows.Forms.TextBox();
            this.myCloseButton = new System.Windows.Forms.Button();
            this.myPreviewButton = new System.Windows.Forms.Button();
            this.myPrintButton = new System.Windows.Forms.Button();
            reportNameLabel = new System.Windows.Forms.Label();
            descriptionLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ReportTypeBindingSource)).BeginInit();
            this.myToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.myContextMenuStrip.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // reportNameLabel
            // 
            reportNameLabel.AutoSize = true;
            reportNameLabel.Dock = System.Windows.Forms.DockStyle.Left;
            reportNameLabel.Location = new System.Drawing.Point(3, 0);
            reportNameLabel.Name = "reportNameLabel";
            reportNameLabel.Size = new System.Drawing.Size(40, 18);
            reportNameLabel.TabIndex = 0;
            reportNameLabel.Text = "Title:";
            reportNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // descriptionLabel
            // 
            descriptionLabel.AutoSize = true;
            descriptionLabel.Dock = System.Windows.Forms.DockStyle.Left;
            descriptionLabel.Location = new System.Drawing.Point(3, 50);
            descriptionLabel.Name = "descriptionLabel";
            descriptionLabel.Size = new System.Drawing.Size(83, 20);
            descriptionLabel.TabIndex = 2;
            descriptionLabel.Text = "Description:";
            descriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ReportTypeBindingSource
            // 
            this.ReportTypeBindingSource.DataSource = typeof(TalsaTor.Reports.ReportType);
            // 
            // myToolStrip
            // 
            this.myToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.myToolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.myToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.myPrintersDropDownButton,
            this.toolStripSeparator1,
            this.toolStripLabel1,
            this.myReportsComboBox,
            this.toolStripSeparator4,
            this.toolStripLabel2,
            this.myScaleComboBox,
            this.toolStripSeparator3,
            this.toolStripLabel3,
            this.myNumCopiesTextBox});
            this.myToolStrip.Location = new System.Drawing.Point(0, 0);
            this.myToolStrip.Name = "myToolStrip";
            this.myToolStrip.Size = new System.Drawing.Size(1143, 54);
            this.myToolStrip.TabIndex = 2;
            this.myToolStrip.Text = "toolStrip1";
            // 
            // myPrintersDropDownButton
            // 
            this.myPrintersDropDownButton.AutoSize = false;
            this.myPrintersDropDownButton.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myPrintersDropDownButton.Image = global::TalsaTor.Reports.Properties.Resources.print32;
            this.myPrintersDropDownButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.myPrintersDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.myPrintersDropDownButton.Name = "myPrintersDropDownButton";
            this.myPrintersDropDownButton.Size = new System.Drawing.Size(120, 51);
            this.myPrintersDropDownButton.Text = "Printer";
            this.myPrintersDropDownButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.myPrintersDropDownButton.ToolTipText = "Select Printer";
            this.myPrintersDropDownButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.PrintersDropDownButton_DropDownItemClicked);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 54);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripLabel1.Image = global::TalsaTor.Reports.Properties.Resources.map;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(103, 51);
            this.toolStripLabel1.Text = "Report:";
            this.toolStripLabel1.ToolTipText = "Select Report";
            // 
            // myReportsComboBox
            // 
            this.myReportsComboBox.AutoSize = false;
            this.myReportsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.myReportsComboBox.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myReportsComboBox.Name = "myReportsComboBox";
            this.myReportsComboBox.Size = new System.Drawing.Size(300, 33);
            this.myReportsComboBox.ToolTipText = "Pre-defined reports\r\nThese reports include the paper size and orientation\r\nfor commonly used map printing. Reports can be customized\r\non request.";
            this.myReportsComboBox.SelectedIndexChanged += new System.EventHandler(this.ReportsComboBox_SelectedIndexChanged);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 54);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripLabel2.Image = global::TalsaTor.Reports.Properties.Resources.transform_scale;
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(92, 51);
            this.toolStripLabel2.Text = "Scale:";
            this.toolStripLabel2.ToolTipText = "Choose Map Scale";
            // 
            // myScaleComboBox
            // 
            this.myScaleComboBox.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myScaleComboBox.Name = "myScaleComboBox";
            this.myScaleComboBox.Size = new System.Drawing.Size(168, 54);
            this.myScaleComboBox.ToolTipText = "Choose Map Scale";
            this.myScaleComboBox.SelectedIndexChanged += new System.EventHandler(this.ScaleComboBox_SelectedIndexChanged);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 54);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(73, 51);
            this.toolStripLabel3.Text = "Copies:";
            this.toolStripLabel3.ToolTipText = "Number of copies to print";
            // 
            // myNumCopiesTextBox
            // 
            this.myNumCopiesTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.myNumCopiesTextBox.Font = new System.Drawing.Font("Segoe UI", 18F);
            this.myNumCopiesTextBox.Name = "myNumCopiesTextBox";
            this.myNumCopiesTextBox.Size = new System.Drawing.Size(41, 54);
            this.myNumCopiesTextBox.Text = "1";
            this.myNumCopiesTextBox.ToolTipText = "Number of copies to print";
            // 
            // myMapControl
            // 
            this.myMapControl.AutoScroll = true;
            this.myMapControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myMapControl.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.myMapControl.Location = new System.Drawing.Point(0, 0);
            this.myMapControl.Margin = new System.Windows.Forms.Padding(0);
            this.myMapControl.Name = "myMapControl";
            this.myMapControl.Size = new System.Drawing.Size(939, 477);
            this.myMapControl.TabIndex = 0;
            this.myMapControl.ViewportChanged += new System.EventHandler(this.MapControl_ViewportChanged);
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
            this.splitContainer1.Panel1.ContextMenuStrip = this.myContextMenuStrip;
            this.splitContainer1.Panel1.Controls.Add(this.groupBox1);
            this.splitContainer1.Panel1.Controls.Add(this.myCloseButton);
            this.splitContainer1.Panel1.Controls.Add(this.myPreviewButton);
            this.splitContainer1.Panel1.Controls.Add(this.myPrintButton);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.myMapControl);
            this.splitContainer1.Size = new System.Drawing.Size(1143, 477);
            this.splitContainer1.SplitterDistance = 200;
            this.splitContainer1.TabIndex = 3;
            // 
            // myContextMenuStrip
            // 
            this.myContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadReportToolStripMenuItem,
            this.saveReportToolStripMenuItem,
            this.toolStripSeparator2,
            this.configureToolStripMenuItem,
            this.printerPropertiesToolStripMenuItem,
            this.printQueueToolStripMenuItem});
            this.myContextMenuStrip.Name = "contextMenuStrip1";
            this.myContextMenuStrip.Size = new System.Drawing.Size(166, 120);
            // 
            // loadReportToolStripMenuItem
            // 
            this.loadReportToolStripMenuItem.Image = global::TalsaTor.Reports.Properties.Resources.OpenFolder_16x;
            this.loadReportToolStripMenuItem.Name = "loadReportToolStripMenuItem";
            this.loadReportToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.loadReportToolStripMenuItem.Text = "Load Report";
            this.loadReportToolStripMenuItem.Click += new System.EventHandler(this.LoadReportToolStripMenuItem_Click);
            // 
            // saveReportToolStripMenuItem
            // 
            this.saveReportToolStripMenuItem.Image = global::TalsaTor.Reports.Properties.Resources.Save_16x;
            this.saveReportToolStripMenuItem.Name = "saveReportToolStripMenuItem";
            this.saveReportToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.saveReportToolStripMenuItem.Text = "Save Report";
            this.saveReportToolStripMenuItem.Click += new System.EventHandler(this.SaveReportToolStripMenuItem_Click);
            // 
            // printQueueToolStripMenuItem
            // 
            this.printQueueToolStripMenuItem.Image = global::TalsaTor.Reports.Properties.Resources.Deploy_16x;
            this.printQueueToolStripMenuItem.Name = "printQueueToolStripMenuItem";
            this.printQueueToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.printQueueToolStripMenuItem.Text = "Print Jobs";
            this.printQueueToolStripMenuItem.Click += new System.EventHandler(this.PrintQueueToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(162, 6);
            // 
            // configureToolStripMenuItem
            // 
            this.configureToolStripMenuItem.Image = global::TalsaTor.Reports.Properties.Resources.ConfigurationEditor_16x;
            this.configureToolStripMenuItem.Name = "configureToolStripMenuItem";
            this.configureToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.configureToolStripMenuItem.Text = "Configure";
            this.configureToolStripMenuItem.Click += new System.EventHandler(this.ConfigureToolStripMenuItem_Click);
            // 
            // printerPropertiesToolStripMenuItem
            // 
            this.printerPropertiesToolStripMenuItem.Image = global::TalsaTor.Reports.Properties.Resources.Print_16x;
            this.printerPropertiesToolStripMenuItem.Name = "printerPropertiesToolStripMenuItem";
            this.printerPropertiesToolStripMenuItem.Size = new System.Drawing.Size(165, 22);
            this.printerPropertiesToolStripMenuItem.Text = "Printer Properties";
            this.printerPropertiesToolStripMenuItem.Click += new System.EventHandler(this.PrintSetupButton_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(0, 147);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(200, 223);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Report Details";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Controls.Add(reportNameLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.reportNameTextBox, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.descriptionTextBox, 0, 3);
            this.tableLayoutPanel1.Controls.Add(descriptionLabel, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 22);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(194, 198);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // reportNameTextBox
            // 
            this.reportNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.reportNameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ReportTypeBindingSource, "ReportName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.reportNameTextBox.Location = new System.Drawing.Point(3, 21);
            this.reportNameTextBox.Name = "reportNameTextBox";
            this.reportNameTextBox.Size = new System.Drawing.Size(188, 26);
            this.reportNameTextBox.TabIndex = 1;
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.ReportTypeBindingSource, "Description", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.descriptionTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.descriptionTextBox.Location = new System.Drawing.Point(3, 73);
            this.descriptionTextBox.Multiline = true;
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.Size = new System.Drawing.Size(188, 122);
            this.descriptionTextBox.TabIndex = 3;
            // 
            // myCloseButton
            // 
            this.myCloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.myCloseButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.myCloseButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.myCloseButton.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myCloseButton.Image = global::TalsaTor.Reports.Properties.Resources.cancel;
            this.myCloseButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.myCloseButton.Location = new System.Drawing.Point(0, 98);
            this.myCloseButton.Name = "myCloseButton";
            this.myCloseButton.Size = new System.Drawing.Size(200, 49);
            this.myCloseButton.TabIndex = 2;
            this.myCloseButton.Text = "Close";
            this.myCloseButton.UseVisualStyleBackColor = true;
            // 
            // myPreviewButton
            // 
            this.myPreviewButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.myPreviewButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.myPreviewButton.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myPreviewButton.Image = global::TalsaTor.Reports.Properties.Resources.PrintPreviewHH;
            this.myPreviewButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.myPreviewButton.Location = new System.Drawing.Point(0, 49);
            this.myPreviewButton.Name = "myPreviewButton";
            this.myPreviewButton.Size = new System.Drawing.Size(200, 49);
            this.myPreviewButton.TabIndex = 3;
            this.myPreviewButton.Text = "P&review";
            this.myPreviewButton.UseVisualStyleBackColor = true;
            this.myPreviewButton.Click += new System.EventHandler(this.PreviewButton_Click);
            // 
            // myPrintButton
            // 
            this.myPrintButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.myPrintButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.myPrintButton.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myPrintButton.Image = global::TalsaTor.Reports.Properties.Resources.printer;
            this.myPrintButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.myPrintButton.Location = new System.Drawing.Point(0, 0);
            this.myPrintButton.Name = "myPrintButton";
            this.myPrintButton.Size = new System.Drawing.Size(200, 49);
            this.myPrintButton.TabIndex = 4;
            this.myPrintButton.Text = "&Print";
            this.myPrintButton.UseVisualStyleBackColor = true;
            this.myPrintButton.Click += new System.EventHandler(this.PrintButton_Click);
            // 
            // PrintReportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.CancelButton = this.myCloseButton;
            this.ClientSize = new System.Drawing.Size(1143, 531);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.myToolStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(987, 132, 987, 132);
            this.MinimizeBox = false;
            this.Name = "PrintReportForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configure Report";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            ((System.ComponentModel.ISupportInitialize)(this.ReportTypeBindingSource)).EndInit();
            this.myToolStrip.ResumeLayout(false);
            this.myToolStrip.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.myContextMenuStrip.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private TalsaTor.Controls.MapControl3 myMapControl;
        private System.Windows.Forms.ToolStrip myToolStrip;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripComboBox myScaleComboBox;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox myReportsComboBox;
        private System.Windows.Forms.ToolStripDropDownButton myPrintersDropDownButton;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripTextBox myNumCopiesTextBox;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.BindingSource ReportTypeBindingSource;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TextBox reportNameTextBox;
        private System.Windows.Forms.TextBox descriptionTextBox;
        private System.Windows.Forms.Button myCloseButton;
        private System.Windows.Forms.Button myPreviewButton;
        private System.Windows.Forms.Button myPrintButton;
        private System.Windows.Forms.ContextMenuStrip myContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem configureToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printQueueToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem printerPropertiesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    }
}
