using PrideLix.Utility;
namespace TalsaTor.Controls.StyleControls
{
    partial class LineStyleControl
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
            System.Windows.Forms.Label label1;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LineStyleControl));
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.myTransparencyControl = new System.Windows.Forms.NumericUpDown();
            this.myWidthNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.myColorComboBox = new ColorComboBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            label1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label aLabel1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label sizeLabel = new System.Windows.Forms.Label();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myTransparencyControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myWidthNumericUpDown)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            label1.Name = "label1";
            // 
            // aLabel1
            // 
            resources.ApplyResources(aLabel1, "aLabel1");
            aLabel1.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            aLabel1.Name = "aLabel1";
            // 
            // sizeLabel
            // 
            resources.ApplyResources(sizeLabel, "sizeLabel");
            sizeLabel.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            sizeLabel.Name = "sizeLabel";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.tableLayoutPanel1);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // myTransparencyControl
            // 
            resources.ApplyResources(this.myTransparencyControl, "myTransparencyControl");
            this.myTransparencyControl.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.myTransparencyControl.Name = "myTransparencyControl";
            this.toolTip1.SetToolTip(this.myTransparencyControl, resources.GetString("myTransparencyControl.ToolTip"));
            this.myTransparencyControl.ValueChanged += new System.EventHandler(this.ANumericUpDown2_ValueChanged);
            // 
            // myWidthNumericUpDown
            // 
            resources.ApplyResources(this.myWidthNumericUpDown, "myWidthNumericUpDown");
            this.myWidthNumericUpDown.Name = "myWidthNumericUpDown";
            this.toolTip1.SetToolTip(this.myWidthNumericUpDown, resources.GetString("myWidthNumericUpDown.ToolTip"));
            this.myWidthNumericUpDown.ValueChanged += new System.EventHandler(this.WidthNumericUpDown_ValueChanged);
            // 
            // myColorComboBox
            // 
            this.myColorComboBox.Extended = false;
            resources.ApplyResources(this.myColorComboBox, "myColorComboBox");
            this.myColorComboBox.Name = "myColorComboBox";
            this.myColorComboBox.SelectedColor = System.Drawing.Color.Black;
            this.toolTip1.SetToolTip(this.myColorComboBox, resources.GetString("myColorComboBox.ToolTip"));
            this.myColorComboBox.ColorChanged += new System.EventHandler<ColorEventArgs>(this.ColorComboBox_ColorChanged);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.myWidthNumericUpDown, 0, 0);
            this.tableLayoutPanel1.Controls.Add(label1, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.myColorComboBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(aLabel1, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.myTransparencyControl, 2, 0);
            this.tableLayoutPanel1.Controls.Add(sizeLabel, 0, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // LineStyleControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.groupBox3);
            this.Name = "LineStyleControl";
            resources.ApplyResources(this, "$this");
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.myTransparencyControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myWidthNumericUpDown)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.NumericUpDown myTransparencyControl;
        private System.Windows.Forms.NumericUpDown myWidthNumericUpDown;
        private ColorComboBox myColorComboBox;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
