namespace TalsaTor.GPS.Controls
{
    partial class GPSLayerRibbonControl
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
            this.myToolStrip = new TalsaTor.Controls.TNToolStrip();
            this.myStartStopButton = new System.Windows.Forms.ToolStripButton();
            this.myRecordButton = new System.Windows.Forms.ToolStripButton();
            this.myCentreButton = new System.Windows.Forms.ToolStripButton();
            this.myMarkButton = new System.Windows.Forms.ToolStripButton();
            this.myConfigureButton = new System.Windows.Forms.ToolStripButton();
            this.gPSTrackingConfigBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.myPositionTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.myFixTextBox = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.myLinkQuality = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.numSatellitesTextBox = new System.Windows.Forms.TextBox();
            this.positionItemBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.myUTMTextBox = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.myContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myErrorTextBox = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.Label numSatellitesLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label5 = new System.Windows.Forms.Label();
            this.myToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gPSTrackingConfigBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.positionItemBindingSource)).BeginInit();
            this.myContextMenuStrip.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // numSatellitesLabel
            // 
            numSatellitesLabel.AutoSize = true;
            numSatellitesLabel.Dock = System.Windows.Forms.DockStyle.Right;
            numSatellitesLabel.Location = new System.Drawing.Point(308, 0);
            numSatellitesLabel.Name = "numSatellitesLabel";
            numSatellitesLabel.Size = new System.Drawing.Size(52, 26);
            numSatellitesLabel.TabIndex = 19;
            numSatellitesLabel.Text = "Satellites:";
            numSatellitesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Dock = System.Windows.Forms.DockStyle.Right;
            label5.Location = new System.Drawing.Point(328, 26);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(32, 26);
            label5.TabIndex = 23;
            label5.Text = "Error:";
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // myToolStrip
            // 
            this.myToolStrip.Dock = System.Windows.Forms.DockStyle.Left;
            this.myToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.myToolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.myToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.myStartStopButton,
            this.myRecordButton,
            this.myCentreButton,
            this.myMarkButton,
            this.myConfigureButton});
            this.myToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.myToolStrip.Location = new System.Drawing.Point(0, 0);
            this.myToolStrip.Name = "myToolStrip";
            this.myToolStrip.Size = new System.Drawing.Size(233, 55);
            this.myToolStrip.TabIndex = 0;
            // 
            // myStartStopButton
            // 
            this.myStartStopButton.Image = global::TalsaTor.GPS.Properties.Resources.control_play_blue;
            this.myStartStopButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.myStartStopButton.Name = "myStartStopButton";
            this.myStartStopButton.Size = new System.Drawing.Size(36, 51);
            this.myStartStopButton.Text = "Start";
            this.myStartStopButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.myStartStopButton.ToolTipText = "Start / Stop GPS";
            this.myStartStopButton.Click += new System.EventHandler(this.StartStopButton_Click);
            // 
            // myRecordButton
            // 
            this.myRecordButton.Image = global::TalsaTor.GPS.Properties.Resources.control_pause_record;
            this.myRecordButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.myRecordButton.Name = "myRecordButton";
            this.myRecordButton.Size = new System.Drawing.Size(48, 51);
            this.myRecordButton.Text = "Record";
            this.myRecordButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.myRecordButton.ToolTipText = "Start / Stop recording tracks";
            this.myRecordButton.Click += new System.EventHandler(this.RecordButton_Click);
            // 
            // myCentreButton
            // 
            this.myCentreButton.Image = global::TalsaTor.GPS.Properties.Resources.border_1_middle;
            this.myCentreButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.myCentreButton.Name = "myCentreButton";
            this.myCentreButton.Size = new System.Drawing.Size(46, 51);
            this.myCentreButton.Text = "Centre";
            this.myCentreButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.myCentreButton.ToolTipText = "Centre on GPS position";
            this.myCentreButton.Click += new System.EventHandler(this.CentreButton_Click);
            // 
            // myMarkButton
            // 
            this.myMarkButton.Enabled = false;
            this.myMarkButton.Image = global::TalsaTor.GPS.Properties.Resources.crosshair32;
            this.myMarkButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.myMarkButton.Name = "myMarkButton";
            this.myMarkButton.Size = new System.Drawing.Size(38, 51);
            this.myMarkButton.Text = "Mark";
            this.myMarkButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.myMarkButton.ToolTipText = "Mark your current position on the map";
            this.myMarkButton.Click += new System.EventHandler(this.MarkButton_Click);
            // 
            // myConfigureButton
            // 
            this.myConfigureButton.Image = global::TalsaTor.GPS.Properties.Resources.control_panel;
            this.myConfigureButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.myConfigureButton.Name = "myConfigureButton";
            this.myConfigureButton.Size = new System.Drawing.Size(64, 51);
            this.myConfigureButton.Text = "Configure";
            this.myConfigureButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.myConfigureButton.ToolTipText = "Configure Layer";
            this.myConfigureButton.Click += new System.EventHandler(this.ConfigureButton_Click);
            // 
            // gPSTrackingConfigBindingSource
            // 
            this.gPSTrackingConfigBindingSource.DataSource = typeof(GPSProfile);
            // 
            // myPositionTextBox
            // 
            this.myPositionTextBox.Location = new System.Drawing.Point(56, 3);
            this.myPositionTextBox.Name = "myPositionTextBox";
            this.myPositionTextBox.ReadOnly = true;
            this.myPositionTextBox.Size = new System.Drawing.Size(130, 20);
            this.myPositionTextBox.TabIndex = 14;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Right;
            this.label2.Location = new System.Drawing.Point(3, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 26);
            this.label2.TabIndex = 13;
            this.label2.Text = "Position:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // myFixTextBox
            // 
            this.myFixTextBox.Location = new System.Drawing.Point(240, 3);
            this.myFixTextBox.Name = "myFixTextBox";
            this.myFixTextBox.ReadOnly = true;
            this.myFixTextBox.Size = new System.Drawing.Size(62, 20);
            this.myFixTextBox.TabIndex = 16;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Right;
            this.label1.Location = new System.Drawing.Point(211, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(23, 26);
            this.label1.TabIndex = 15;
            this.label1.Text = "Fix:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // myLinkQuality
            // 
            this.myLinkQuality.Location = new System.Drawing.Point(240, 29);
            this.myLinkQuality.Name = "myLinkQuality";
            this.myLinkQuality.ReadOnly = true;
            this.myLinkQuality.Size = new System.Drawing.Size(62, 20);
            this.myLinkQuality.TabIndex = 18;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Right;
            this.label3.Location = new System.Drawing.Point(192, 26);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(42, 26);
            this.label3.TabIndex = 17;
            this.label3.Text = "Quality:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // numSatellitesTextBox
            // 
            this.numSatellitesTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.positionItemBindingSource, "NumSatellites", true));
            this.numSatellitesTextBox.Location = new System.Drawing.Point(366, 3);
            this.numSatellitesTextBox.Name = "numSatellitesTextBox";
            this.numSatellitesTextBox.ReadOnly = true;
            this.numSatellitesTextBox.Size = new System.Drawing.Size(42, 20);
            this.numSatellitesTextBox.TabIndex = 20;
            // 
            // positionItemBindingSource
            // 
            this.positionItemBindingSource.DataSource = typeof(PrideLix.NMEA.PositionItem);
            // 
            // myUTMTextBox
            // 
            this.myUTMTextBox.Location = new System.Drawing.Point(56, 29);
            this.myUTMTextBox.Name = "myUTMTextBox";
            this.myUTMTextBox.ReadOnly = true;
            this.myUTMTextBox.Size = new System.Drawing.Size(130, 20);
            this.myUTMTextBox.TabIndex = 21;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Right;
            this.label4.Location = new System.Drawing.Point(16, 26);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(34, 26);
            this.label4.TabIndex = 22;
            this.label4.Text = "UTM:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // myContextMenuStrip
            // 
            this.myContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.closeToolStripMenuItem});
            this.myContextMenuStrip.Name = "contextMenuStrip1";
            this.myContextMenuStrip.Size = new System.Drawing.Size(104, 26);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(103, 22);
            this.closeToolStripMenuItem.Text = "Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.CloseToolStripMenuItem_Click);
            // 
            // myErrorTextBox
            // 
            this.myErrorTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.positionItemBindingSource, "HError", true));
            this.myErrorTextBox.Location = new System.Drawing.Point(366, 29);
            this.myErrorTextBox.Name = "myErrorTextBox";
            this.myErrorTextBox.ReadOnly = true;
            this.myErrorTextBox.Size = new System.Drawing.Size(42, 20);
            this.myErrorTextBox.TabIndex = 24;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 6;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.myLinkQuality, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.myUTMTextBox, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.myFixTextBox, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.myErrorTextBox, 5, 1);
            this.tableLayoutPanel1.Controls.Add(label5, 4, 1);
            this.tableLayoutPanel1.Controls.Add(this.myPositionTextBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.numSatellitesTextBox, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.label3, 2, 1);
            this.tableLayoutPanel1.Controls.Add(numSatellitesLabel, 4, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(233, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(448, 55);
            this.tableLayoutPanel1.TabIndex = 25;
            // 
            // GPSLayerRibbonControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.ContextMenuStrip = this.myContextMenuStrip;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.myToolStrip);
            this.Name = "TrackingLayerControl";
            this.Size = new System.Drawing.Size(681, 55);
            this.myToolStrip.ResumeLayout(false);
            this.myToolStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gPSTrackingConfigBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.positionItemBindingSource)).EndInit();
            this.myContextMenuStrip.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private TalsaTor.Controls.TNToolStrip myToolStrip;
        private System.Windows.Forms.ToolStripButton myStartStopButton;
        private System.Windows.Forms.ToolStripButton myConfigureButton;
        private System.Windows.Forms.BindingSource gPSTrackingConfigBindingSource;
        private System.Windows.Forms.BindingSource positionItemBindingSource;
        private System.Windows.Forms.TextBox myPositionTextBox;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStripButton myMarkButton;
        private System.Windows.Forms.TextBox myFixTextBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox myLinkQuality;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox numSatellitesTextBox;
        private System.Windows.Forms.ToolStripButton myCentreButton;
        private System.Windows.Forms.TextBox myUTMTextBox;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ToolStripButton myRecordButton;
        private System.Windows.Forms.ContextMenuStrip myContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem closeToolStripMenuItem;
        private System.Windows.Forms.TextBox myErrorTextBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
