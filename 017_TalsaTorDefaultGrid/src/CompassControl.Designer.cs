namespace TalsaTor.DefaultGrid
{
    partial class CompassControl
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
            this.compassRoseTypeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.colorComboBox1 = new TalsaTor.Controls.ColorComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.fontSelectorControl1 = new TalsaTor.Controls.FontSelectorControl();
            this.sizeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.enabledCheckBox = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            System.Windows.Forms.Label sizeLabel = new System.Windows.Forms.Label();
            // The data source is set before the binding source's BeginInit, which would hold it back
            // until EndInit: Mono resolves "Label.Font" when the binding is added below.
            this.compassRoseTypeBindingSource.DataSource = typeof(TalsaTor.DefaultGrid.Data.CompassRoseType);
            ((System.ComponentModel.ISupportInitialize)(this.compassRoseTypeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeNumericUpDown)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // sizeLabel
            // 
            sizeLabel.AutoSize = true;
            sizeLabel.Dock = System.Windows.Forms.DockStyle.Right;
            sizeLabel.Location = new System.Drawing.Point(9, 67);
            sizeLabel.Name = "sizeLabel";
            sizeLabel.Size = new System.Drawing.Size(37, 30);
            sizeLabel.TabIndex = 6;
            sizeLabel.Text = "Size:";
            sizeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Dock = System.Windows.Forms.DockStyle.Right;
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(43, 36);
            this.label1.TabIndex = 1;
            this.label1.Text = "Color:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // colorComboBox1
            // 
            this.colorComboBox1.DataBindings.Add(new System.Windows.Forms.Binding("SelectedColor", this.compassRoseTypeBindingSource, "Color", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.colorComboBox1.Extended = false;
            this.colorComboBox1.Location = new System.Drawing.Point(52, 4);
            this.colorComboBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.colorComboBox1.Name = "colorComboBox1";
            this.colorComboBox1.SelectedColor = System.Drawing.Color.Black;
            this.colorComboBox1.Size = new System.Drawing.Size(120, 28);
            this.colorComboBox1.TabIndex = 0;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Right;
            this.label2.Location = new System.Drawing.Point(8, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(38, 31);
            this.label2.TabIndex = 5;
            this.label2.Text = "Font:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // fontSelectorControl1
            // 
            this.fontSelectorControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.SetColumnSpan(this.fontSelectorControl1, 2);
            this.fontSelectorControl1.DataBindings.Add(new System.Windows.Forms.Binding("SelectedFont", this.compassRoseTypeBindingSource, "Label.Font", true));
            this.fontSelectorControl1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.fontSelectorControl1.Location = new System.Drawing.Point(52, 40);
            this.fontSelectorControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.fontSelectorControl1.Name = "fontSelectorControl1";
            this.fontSelectorControl1.Size = new System.Drawing.Size(206, 23);
            this.fontSelectorControl1.TabIndex = 6;
            // 
            // sizeNumericUpDown
            // 
            this.sizeNumericUpDown.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.compassRoseTypeBindingSource, "Size", true));
            this.sizeNumericUpDown.Location = new System.Drawing.Point(52, 70);
            this.sizeNumericUpDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.sizeNumericUpDown.Name = "sizeNumericUpDown";
            this.sizeNumericUpDown.Size = new System.Drawing.Size(75, 23);
            this.sizeNumericUpDown.TabIndex = 7;
            // 
            // enabledCheckBox
            // 
            this.enabledCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.enabledCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.compassRoseTypeBindingSource, "EnabledSet", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.enabledCheckBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.enabledCheckBox.Location = new System.Drawing.Point(178, 70);
            this.enabledCheckBox.Name = "enabledCheckBox";
            this.enabledCheckBox.Size = new System.Drawing.Size(80, 24);
            this.enabledCheckBox.TabIndex = 8;
            this.enabledCheckBox.Text = "Enabled:";
            this.enabledCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.enabledCheckBox.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.enabledCheckBox, 2, 2);
            this.tableLayoutPanel1.Controls.Add(this.colorComboBox1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.sizeNumericUpDown, 1, 2);
            this.tableLayoutPanel1.Controls.Add(sizeLabel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.fontSelectorControl1, 1, 1);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(260, 102);
            this.tableLayoutPanel1.TabIndex = 9;
            // 
            // CompassControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "CompassControl";
            this.Size = new System.Drawing.Size(266, 108);
            ((System.ComponentModel.ISupportInitialize)(this.compassRoseTypeBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.sizeNumericUpDown)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.BindingSource compassRoseTypeBindingSource;
        private TalsaTor.Controls.ColorComboBox colorComboBox1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private TalsaTor.Controls.FontSelectorControl fontSelectorControl1;
        private System.Windows.Forms.NumericUpDown sizeNumericUpDown;
        private System.Windows.Forms.CheckBox enabledCheckBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
