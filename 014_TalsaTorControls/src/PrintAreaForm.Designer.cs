namespace TalsaTor.Controls
{
    partial class PrintAreaForm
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
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.mySizeComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.myPageOrientationDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem17 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.myScaleComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripLabel3 = new System.Windows.Forms.ToolStripLabel();
            this.myResolutionComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.myMapControl = new TalsaTor.Controls.MapControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.myCloseButton = new System.Windows.Forms.Button();
            this.myOKButton = new System.Windows.Forms.Button();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.mySizeComboBox,
            this.myPageOrientationDropDownButton,
            this.toolStripSeparator4,
            this.toolStripLabel2,
            this.myScaleComboBox,
            this.toolStripSeparator2,
            this.toolStripLabel3,
            this.myResolutionComboBox});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(0, 0, 14, 0);
            this.toolStrip1.Size = new System.Drawing.Size(1068, 54);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Image = global::TalsaTor.Controls.Properties.Resources.Scale_32x;
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(62, 51);
            this.toolStripLabel1.Text = "Size:";
            this.toolStripLabel1.ToolTipText = "Select Report";
            // 
            // mySizeComboBox
            // 
            this.mySizeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.mySizeComboBox.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.mySizeComboBox.Name = "mySizeComboBox";
            this.mySizeComboBox.Size = new System.Drawing.Size(100, 54);
            this.mySizeComboBox.ToolTipText = "Pre-defined sizes";
            this.mySizeComboBox.SelectedIndexChanged += new System.EventHandler(this.SizeComboBox_SelectedIndexChanged);
            // 
            // myPageOrientationDropDownButton
            // 
            this.myPageOrientationDropDownButton.AutoSize = false;
            this.myPageOrientationDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem8,
            this.toolStripMenuItem17});
            this.myPageOrientationDropDownButton.Image = global::TalsaTor.Controls.Properties.Resources.page_orientation;
            this.myPageOrientationDropDownButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.myPageOrientationDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.myPageOrientationDropDownButton.Name = "myPageOrientationDropDownButton";
            this.myPageOrientationDropDownButton.Size = new System.Drawing.Size(125, 51);
            this.myPageOrientationDropDownButton.Text = "Orientation";
            this.myPageOrientationDropDownButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.myPageOrientationDropDownButton.ToolTipText = "Page Orientation";
            this.myPageOrientationDropDownButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.PageOrientationDropDownButton_DropDownItemClicked);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Image = global::TalsaTor.Controls.Properties.Resources.page_white_horizontal;
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(130, 22);
            this.toolStripMenuItem8.Tag = "Landscape";
            this.toolStripMenuItem8.Text = "Landscape";
            // 
            // toolStripMenuItem17
            // 
            this.toolStripMenuItem17.Image = global::TalsaTor.Controls.Properties.Resources.page_white;
            this.toolStripMenuItem17.Name = "toolStripMenuItem17";
            this.toolStripMenuItem17.Size = new System.Drawing.Size(130, 22);
            this.toolStripMenuItem17.Text = "Portrait";
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 54);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Image = global::TalsaTor.Controls.Properties.Resources.Scale_32x;
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(69, 51);
            this.toolStripLabel2.Text = "Scale:";
            this.toolStripLabel2.ToolTipText = "Choose Map Scale";
            // 
            // myScaleComboBox
            // 
            this.myScaleComboBox.DropDownWidth = 60;
            this.myScaleComboBox.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myScaleComboBox.Name = "myScaleComboBox";
            this.myScaleComboBox.Size = new System.Drawing.Size(100, 54);
            this.myScaleComboBox.ToolTipText = "Choose Map Resolution";
            this.myScaleComboBox.SelectedIndexChanged += new System.EventHandler(this.ScaleComboBox_SelectedIndexChanged);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 54);
            // 
            // toolStripLabel3
            // 
            this.toolStripLabel3.Image = global::TalsaTor.Controls.Properties.Resources.Scale_32x;
            this.toolStripLabel3.Name = "toolStripLabel3";
            this.toolStripLabel3.Size = new System.Drawing.Size(98, 51);
            this.toolStripLabel3.Text = "Resolution:";
            this.toolStripLabel3.ToolTipText = "Choose output resolution";
            // 
            // myResolutionComboBox
            // 
            this.myResolutionComboBox.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myResolutionComboBox.Items.AddRange(new object[] {
            "0.25",
            "0.5",
            "1",
            "2",
            "3",
            "4",
            "5"});
            this.myResolutionComboBox.Name = "myResolutionComboBox";
            this.myResolutionComboBox.Size = new System.Drawing.Size(178, 54);
            this.myResolutionComboBox.ToolTipText = "Choose output resolution";
            // 
            // myMapControl
            // 
            this.myMapControl.AutoScroll = true;
            this.myMapControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myMapControl.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.myMapControl.Location = new System.Drawing.Point(140, 54);
            this.myMapControl.Margin = new System.Windows.Forms.Padding(0);
            this.myMapControl.Name = "myMapControl";
            this.myMapControl.Size = new System.Drawing.Size(928, 486);
            this.myMapControl.TabIndex = 0;
            this.myMapControl.ViewportChanged += new System.EventHandler(this.MapControl_ViewportChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.myCloseButton);
            this.panel1.Controls.Add(this.myOKButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(0, 54);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(140, 486);
            this.panel1.TabIndex = 4;
            // 
            // myCloseButton
            // 
            this.myCloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.myCloseButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.myCloseButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.myCloseButton.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myCloseButton.Image = global::TalsaTor.Controls.Properties.Resources.Cancel_32x;
            this.myCloseButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.myCloseButton.Location = new System.Drawing.Point(0, 49);
            this.myCloseButton.Name = "myCloseButton";
            this.myCloseButton.Size = new System.Drawing.Size(140, 49);
            this.myCloseButton.TabIndex = 8;
            this.myCloseButton.Text = "Cancel";
            this.myCloseButton.UseVisualStyleBackColor = true;
            // 
            // myOKButton
            // 
            this.myOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.myOKButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.myOKButton.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.myOKButton.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myOKButton.Image = global::TalsaTor.Controls.Properties.Resources.OK_32x;
            this.myOKButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.myOKButton.Location = new System.Drawing.Point(0, 0);
            this.myOKButton.Name = "myOKButton";
            this.myOKButton.Size = new System.Drawing.Size(140, 49);
            this.myOKButton.TabIndex = 9;
            this.myOKButton.Text = "OK";
            this.myOKButton.UseVisualStyleBackColor = true;
            // 
            // PrintAreaForm
            // 
            this.AcceptButton = this.myOKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.CancelButton = this.myCloseButton;
            this.ClientSize = new System.Drawing.Size(1068, 540);
            this.Controls.Add(this.myMapControl);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(658, 103, 658, 103);
            this.MinimizeBox = false;
            this.Name = "PrintAreaForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Map Area";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private MapControl myMapControl;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripComboBox myScaleComboBox;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripComboBox mySizeComboBox;
        private System.Windows.Forms.ToolStripLabel toolStripLabel3;
        private System.Windows.Forms.ToolStripComboBox myResolutionComboBox;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripDropDownButton myPageOrientationDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem17;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button myCloseButton;
        private System.Windows.Forms.Button myOKButton;
    }
}
