/*
 * Shows an image's input size, lets the user pick a DPI from a fixed list, and shows the output
 * size that DPI gives relative to DEFAULT_DPI. A caller sets InputSize and DPI before showing the
 * dialog. OnLoad fills the input label, selects the matching list entry and computes the output.
 * Each later selection reparses DPI and recomputes OutputSize, which the caller reads afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TalsaTor.CommonUI;

namespace TalsaTor.Raster
{
    public class DPIDialog : BaseDialog
    {
        private Label label1;
        private Label label2;
        private Label myInputResolutionLabel;
        private Label label4;
        private Label label5;
        private Label myOutputResolutionLabel;
        private ComboBox myDPIComboBox;
        private TableLayoutPanel tableLayoutPanel1;
        private System.ComponentModel.IContainer components = null;

        public DPIDialog()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            myInputResolutionLabel.Text = string.Format("{0} x {1}", InputSize.Width, InputSize.Height);
            myDPIComboBox.SelectedItem = DPI.ToString();
            UpdateOutput();
            base.OnLoad(e);
        }

        private void UpdateOutput()
        {
            // Float division keeps fractional scales: DPI 300 over 75 gives 4, so 1000 x 500
            // becomes 4000 x 2000, and the int casts drop any fraction.
            float scale = (float)DPI / DEFAULT_DPI;
            this.OutputSize = new Size((int)(InputSize.Width * scale), (int)(InputSize.Height * scale));
            myOutputResolutionLabel.Text = string.Format("{0} x {1}", OutputSize.Width, OutputSize.Height);
        }

        public int DPI { get; internal set; }
        public Size InputSize { get; set; }
        public Size OutputSize { get; internal set; }

        private void DPIComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Falls back to 75 when the text is not an integer.
            this.DPI = int.TryParse(myDPIComboBox.Text, out int value) ? value : 75;
            UpdateOutput();
        }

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
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.myInputResolutionLabel = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.myOutputResolutionLabel = new System.Windows.Forms.Label();
            this.myDPIComboBox = new System.Windows.Forms.ComboBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.myBottomPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // myBottomPanel
            // 
            this.myBottomPanel.Location = new System.Drawing.Point(0, 105);
            this.myBottomPanel.Size = new System.Drawing.Size(287, 48);
            // 
            // myCancelButton
            // 
            this.myCancelButton.Location = new System.Drawing.Point(150, 10);
            this.myCancelButton.Margin = new System.Windows.Forms.Padding(3);
            // 
            // myOKButton
            // 
            this.myOKButton.Location = new System.Drawing.Point(60, 10);
            this.myOKButton.Margin = new System.Windows.Forms.Padding(3);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.label1, 2);
            this.label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Margin = new System.Windows.Forms.Padding(10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(131, 19);
            this.label1.TabIndex = 14;
            this.label1.Text = "Select resolution:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Dock = System.Windows.Forms.DockStyle.Right;
            this.label2.Location = new System.Drawing.Point(12, 39);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(105, 16);
            this.label2.TabIndex = 15;
            this.label2.Text = "Input Resolution:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // myInputResolutionLabel
            // 
            this.myInputResolutionLabel.AutoSize = true;
            this.myInputResolutionLabel.Location = new System.Drawing.Point(123, 39);
            this.myInputResolutionLabel.Name = "myInputResolutionLabel";
            this.myInputResolutionLabel.Size = new System.Drawing.Size(115, 16);
            this.myInputResolutionLabel.TabIndex = 16;
            this.myInputResolutionLabel.Text = "<resolution X x Y>";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Right;
            this.label4.Location = new System.Drawing.Point(40, 71);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(77, 30);
            this.label4.TabIndex = 17;
            this.label4.Text = "DPI Scaling:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Dock = System.Windows.Forms.DockStyle.Right;
            this.label5.Location = new System.Drawing.Point(3, 55);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(114, 16);
            this.label5.TabIndex = 18;
            this.label5.Text = "Output Resolution:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // myOutputResolutionLabel
            // 
            this.myOutputResolutionLabel.AutoSize = true;
            this.myOutputResolutionLabel.Location = new System.Drawing.Point(123, 55);
            this.myOutputResolutionLabel.Name = "myOutputResolutionLabel";
            this.myOutputResolutionLabel.Size = new System.Drawing.Size(115, 16);
            this.myOutputResolutionLabel.TabIndex = 19;
            this.myOutputResolutionLabel.Text = "<resolution X x Y>";
            // 
            // myDPIComboBox
            // 
            this.myDPIComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.myDPIComboBox.FormattingEnabled = true;
            this.myDPIComboBox.Items.AddRange(new object[] {
            "75",
            "150",
            "300",
            "400",
            "600"});
            this.myDPIComboBox.Location = new System.Drawing.Point(123, 74);
            this.myDPIComboBox.Name = "myDPIComboBox";
            this.myDPIComboBox.Size = new System.Drawing.Size(121, 24);
            this.myDPIComboBox.TabIndex = 20;
            this.myDPIComboBox.SelectedIndexChanged += new System.EventHandler(this.DPIComboBox_SelectedIndexChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.myDPIComboBox, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.myOutputResolutionLabel, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.label5, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.myInputResolutionLabel, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.label4, 0, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(287, 105);
            this.tableLayoutPanel1.TabIndex = 21;
            // 
            // DPIDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.ClientSize = new System.Drawing.Size(287, 153);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Margin = new System.Windows.Forms.Padding(658, 90, 658, 90);
            this.Name = "DPIDialog";
            this.Text = "Select Resolution";
            this.Controls.SetChildIndex(this.myBottomPanel, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.myBottomPanel.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        static public int DEFAULT_DPI = 75;
    }
}
