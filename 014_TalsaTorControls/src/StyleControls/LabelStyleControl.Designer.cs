using PrideLix.Utility;
namespace TalsaTor.Controls.StyleControls
{
    partial class LabelStyleControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.myWidthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.myColorComboBox = new ColorComboBox();
            this.myTransparencyControl = new System.Windows.Forms.NumericUpDown();
            this.visibleCheckBox = new System.Windows.Forms.CheckBox();
            System.Windows.Forms.Label visibleLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label aLabel1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label sizeLabel = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myWidthNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myTransparencyControl)).BeginInit();
            this.SuspendLayout();
            // 
            // visibleLabel
            // 
            visibleLabel.AutoSize = true;
            visibleLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            visibleLabel.Location = new System.Drawing.Point(191, 30);
            visibleLabel.Name = "visibleLabel";
            visibleLabel.Size = new System.Drawing.Size(37, 13);
            visibleLabel.TabIndex = 0;
            visibleLabel.Text = "Visible";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            label1.Location = new System.Drawing.Point(113, 30);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(72, 13);
            label1.TabIndex = 14;
            label1.Text = "Transparency";
            // 
            // aLabel1
            // 
            aLabel1.AutoSize = true;
            aLabel1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            aLabel1.Location = new System.Drawing.Point(61, 30);
            aLabel1.Name = "aLabel1";
            aLabel1.Size = new System.Drawing.Size(37, 13);
            aLabel1.TabIndex = 13;
            aLabel1.Text = "Colour";
            // 
            // sizeLabel
            // 
            sizeLabel.AutoSize = true;
            sizeLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            sizeLabel.Location = new System.Drawing.Point(3, 30);
            sizeLabel.Name = "sizeLabel";
            sizeLabel.Size = new System.Drawing.Size(27, 13);
            sizeLabel.TabIndex = 12;
            sizeLabel.Text = "Size";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(242, 66);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Label";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.myWidthNumericUpDown, 0, 0);
            this.tableLayoutPanel1.Controls.Add(visibleLabel, 3, 1);
            this.tableLayoutPanel1.Controls.Add(label1, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.myColorComboBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(aLabel1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.myTransparencyControl, 2, 0);
            this.tableLayoutPanel1.Controls.Add(sizeLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.visibleCheckBox, 3, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(236, 47);
            this.tableLayoutPanel1.TabIndex = 15;
            // 
            // myWidthNumericUpDown
            // 
            this.myWidthNumericUpDown.Dock = System.Windows.Forms.DockStyle.Left;
            this.myWidthNumericUpDown.Location = new System.Drawing.Point(3, 3);
            this.myWidthNumericUpDown.Name = "myWidthNumericUpDown";
            this.myWidthNumericUpDown.Size = new System.Drawing.Size(52, 20);
            this.myWidthNumericUpDown.TabIndex = 10;
            this.myWidthNumericUpDown.ValueChanged += new System.EventHandler(this.WidthNumericUpDown_ValueChanged);
            // 
            // myColorComboBox
            // 
            this.myColorComboBox.Extended = false;
            this.myColorComboBox.Location = new System.Drawing.Point(58, 0);
            this.myColorComboBox.Margin = new System.Windows.Forms.Padding(0);
            this.myColorComboBox.Name = "myColorComboBox";
            this.myColorComboBox.SelectedColor = System.Drawing.Color.Black;
            this.myColorComboBox.Size = new System.Drawing.Size(52, 23);
            this.myColorComboBox.TabIndex = 9;
            this.myColorComboBox.ColorChanged += new System.EventHandler<ColorEventArgs>(this.ColorComboBox_ColorChanged);
            // 
            // myTransparencyControl
            // 
            this.myTransparencyControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.myTransparencyControl.Location = new System.Drawing.Point(113, 3);
            this.myTransparencyControl.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.myTransparencyControl.Name = "myTransparencyControl";
            this.myTransparencyControl.Size = new System.Drawing.Size(52, 20);
            this.myTransparencyControl.TabIndex = 11;
            this.myTransparencyControl.ValueChanged += new System.EventHandler(this.TransparencyControl_ValueChanged);
            // 
            // visibleCheckBox
            // 
            this.visibleCheckBox.Location = new System.Drawing.Point(191, 3);
            this.visibleCheckBox.Name = "visibleCheckBox";
            this.visibleCheckBox.Size = new System.Drawing.Size(18, 24);
            this.visibleCheckBox.TabIndex = 1;
            this.visibleCheckBox.UseVisualStyleBackColor = true;
            this.visibleCheckBox.CheckedChanged += new System.EventHandler(this.VisibleCheckBox_CheckedChanged);
            // 
            // LabelStyleControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.groupBox1);
            this.Name = "LabelStyleControl";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(248, 72);
            this.groupBox1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myWidthNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myTransparencyControl)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox visibleCheckBox;
        private System.Windows.Forms.NumericUpDown myTransparencyControl;
        private System.Windows.Forms.NumericUpDown myWidthNumericUpDown;
        private ColorComboBox myColorComboBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
