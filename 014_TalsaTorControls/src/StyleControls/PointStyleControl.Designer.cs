using PrideLix.Utility;
namespace TalsaTor.Controls.StyleControls
{
    partial class PointStyleControl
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
            this.components = new System.ComponentModel.Container();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.myTransparencyControl = new System.Windows.Forms.NumericUpDown();
            this.myColorComboBox = new ColorComboBox();
            this.sizeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.Label aLabel1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label sizeLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myTransparencyControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeNumericUpDown)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // aLabel1
            // 
            aLabel1.AutoSize = true;
            aLabel1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            aLabel1.Location = new System.Drawing.Point(61, 26);
            aLabel1.Name = "aLabel1";
            aLabel1.Size = new System.Drawing.Size(37, 13);
            aLabel1.TabIndex = 3;
            aLabel1.Text = "Colour";
            // 
            // sizeLabel
            // 
            sizeLabel.AutoSize = true;
            sizeLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            sizeLabel.Location = new System.Drawing.Point(3, 26);
            sizeLabel.Name = "sizeLabel";
            sizeLabel.Size = new System.Drawing.Size(27, 13);
            sizeLabel.TabIndex = 0;
            sizeLabel.Text = "Size";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            label1.Location = new System.Drawing.Point(113, 26);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(72, 13);
            label1.TabIndex = 5;
            label1.Text = "Transparency";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.tableLayoutPanel1);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox2.Location = new System.Drawing.Point(3, 3);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(191, 61);
            this.groupBox2.TabIndex = 11;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Point";
            // 
            // myTransparencyControl
            // 
            this.myTransparencyControl.Location = new System.Drawing.Point(113, 3);
            this.myTransparencyControl.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.myTransparencyControl.Name = "myTransparencyControl";
            this.myTransparencyControl.Size = new System.Drawing.Size(52, 20);
            this.myTransparencyControl.TabIndex = 4;
            this.toolTip1.SetToolTip(this.myTransparencyControl, "Transparency");
            this.myTransparencyControl.ValueChanged += new System.EventHandler(this.TransparencyControl_ValueChanged);
            // 
            // myColorComboBox
            // 
            this.myColorComboBox.Extended = false;
            this.myColorComboBox.Location = new System.Drawing.Point(58, 0);
            this.myColorComboBox.Margin = new System.Windows.Forms.Padding(0);
            this.myColorComboBox.Name = "myColorComboBox";
            this.myColorComboBox.SelectedColor = System.Drawing.Color.Black;
            this.myColorComboBox.Size = new System.Drawing.Size(52, 23);
            this.myColorComboBox.TabIndex = 2;
            this.toolTip1.SetToolTip(this.myColorComboBox, "Point Colour");
            this.myColorComboBox.ColorChanged += new System.EventHandler<ColorEventArgs>(this.ColorComboBox_ColorChanged);
            // 
            // sizeNumericUpDown
            // 
            this.sizeNumericUpDown.Location = new System.Drawing.Point(3, 3);
            this.sizeNumericUpDown.Name = "sizeNumericUpDown";
            this.sizeNumericUpDown.Size = new System.Drawing.Size(52, 20);
            this.sizeNumericUpDown.TabIndex = 1;
            this.toolTip1.SetToolTip(this.sizeNumericUpDown, "Point Size");
            this.sizeNumericUpDown.ValueChanged += new System.EventHandler(this.SizeNumericUpDown_ValueChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.sizeNumericUpDown, 0, 0);
            this.tableLayoutPanel1.Controls.Add(label1, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.myColorComboBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(aLabel1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.myTransparencyControl, 2, 0);
            this.tableLayoutPanel1.Controls.Add(sizeLabel, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 16);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(185, 42);
            this.tableLayoutPanel1.TabIndex = 6;
            // 
            // PointStyleControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.groupBox2);
            this.Name = "PointStyleControl";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(197, 67);
            this.groupBox2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myTransparencyControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeNumericUpDown)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.NumericUpDown myTransparencyControl;
        private ColorComboBox myColorComboBox;
        private System.Windows.Forms.NumericUpDown sizeNumericUpDown;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
