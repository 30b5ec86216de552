using System.Windows.Forms;
namespace TalsaTor.Controls
{
    partial class PrintPreviewForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrintPreviewForm));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.myPrintersDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.myZoomComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.myPageSizeDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.myPageOrientationDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem17 = new System.Windows.Forms.ToolStripMenuItem();
            this.myPrintDocument = new System.Drawing.Printing.PrintDocument();
            this.panel1 = new System.Windows.Forms.Panel();
            this.myCancelButton = new System.Windows.Forms.Button();
            this.myOKButton = new System.Windows.Forms.Button();
            this.myPrintPreviewControl = new PrintPreviewControl();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.myPrintersDropDownButton,
            this.toolStripLabel2,
            this.myZoomComboBox,
            this.myPageSizeDropDownButton,
            this.myPageOrientationDropDownButton});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(1037, 55);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // myPrintersDropDownButton
            // 
            this.myPrintersDropDownButton.AutoSize = false;
            this.myPrintersDropDownButton.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myPrintersDropDownButton.Image = global::TalsaTor.Controls.Properties.Resources.PrintDirect_32x;
            this.myPrintersDropDownButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.myPrintersDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.myPrintersDropDownButton.Name = "myPrintersDropDownButton";
            this.myPrintersDropDownButton.Size = new System.Drawing.Size(120, 51);
            this.myPrintersDropDownButton.Text = "Printer";
            this.myPrintersDropDownButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.myPrintersDropDownButton.ToolTipText = "Select Printer";
            this.myPrintersDropDownButton.Visible = false;
            this.myPrintersDropDownButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.PrintersDropDownButton_DropDownItemClicked);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripLabel2.Image = global::TalsaTor.Controls.Properties.Resources.Scale_32x;
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Padding = new System.Windows.Forms.Padding(0, 10, 0, 10);
            this.toolStripLabel2.Size = new System.Drawing.Size(97, 52);
            this.toolStripLabel2.Text = "Zoom:";
            // 
            // myZoomComboBox
            // 
            this.myZoomComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.myZoomComboBox.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myZoomComboBox.Name = "myZoomComboBox";
            this.myZoomComboBox.Size = new System.Drawing.Size(160, 55);
            this.myZoomComboBox.SelectedIndexChanged += new System.EventHandler(this.ZoomComboBox_SelectedIndexChanged);
            // 
            // myPageSizeDropDownButton
            // 
            this.myPageSizeDropDownButton.AutoSize = false;
            this.myPageSizeDropDownButton.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myPageSizeDropDownButton.Image = global::TalsaTor.Controls.Properties.Resources.page_size;
            this.myPageSizeDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.myPageSizeDropDownButton.Name = "myPageSizeDropDownButton";
            this.myPageSizeDropDownButton.Size = new System.Drawing.Size(150, 51);
            this.myPageSizeDropDownButton.Text = "Size";
            this.myPageSizeDropDownButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.myPageSizeDropDownButton.ToolTipText = "Page Size";
            this.myPageSizeDropDownButton.Visible = false;
            this.myPageSizeDropDownButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.PageSizeDropDownButton_DropDownItemClicked);
            // 
            // myPageOrientationDropDownButton
            // 
            this.myPageOrientationDropDownButton.AutoSize = false;
            this.myPageOrientationDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem8,
            this.toolStripMenuItem17});
            this.myPageOrientationDropDownButton.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myPageOrientationDropDownButton.Image = global::TalsaTor.Controls.Properties.Resources.page_orientation;
            this.myPageOrientationDropDownButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.myPageOrientationDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.myPageOrientationDropDownButton.Name = "myPageOrientationDropDownButton";
            this.myPageOrientationDropDownButton.Size = new System.Drawing.Size(165, 51);
            this.myPageOrientationDropDownButton.Text = "Orientation";
            this.myPageOrientationDropDownButton.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.myPageOrientationDropDownButton.ToolTipText = "Page Orientation";
            this.myPageOrientationDropDownButton.Visible = false;
            this.myPageOrientationDropDownButton.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.PageOrientationDropDownButton_DropDownItemClicked);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Image = global::TalsaTor.Controls.Properties.Resources.page_white_horizontal;
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(173, 30);
            this.toolStripMenuItem8.Tag = "Landscape";
            this.toolStripMenuItem8.Text = "Landscape";
            // 
            // toolStripMenuItem17
            // 
            this.toolStripMenuItem17.Image = global::TalsaTor.Controls.Properties.Resources.page_white;
            this.toolStripMenuItem17.Name = "toolStripMenuItem17";
            this.toolStripMenuItem17.Size = new System.Drawing.Size(173, 30);
            this.toolStripMenuItem17.Text = "Portrait";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.myCancelButton);
            this.panel1.Controls.Add(this.myOKButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 497);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1037, 62);
            this.panel1.TabIndex = 4;
            // 
            // myCancelButton
            // 
            this.myCancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.myCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.myCancelButton.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myCancelButton.Location = new System.Drawing.Point(521, 10);
            this.myCancelButton.Name = "myCancelButton";
            this.myCancelButton.Size = new System.Drawing.Size(75, 40);
            this.myCancelButton.TabIndex = 1;
            this.myCancelButton.Text = "Cancel";
            this.myCancelButton.UseVisualStyleBackColor = true;
            // 
            // myOKButton
            // 
            this.myOKButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.myOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.myOKButton.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myOKButton.Location = new System.Drawing.Point(440, 10);
            this.myOKButton.Name = "myOKButton";
            this.myOKButton.Size = new System.Drawing.Size(75, 40);
            this.myOKButton.TabIndex = 0;
            this.myOKButton.Text = "OK";
            this.myOKButton.UseVisualStyleBackColor = true;
            // 
            // myPrintPreviewControl
            // 
            this.myPrintPreviewControl.AutoZoom = false;
            this.myPrintPreviewControl.BackColor = System.Drawing.SystemColors.AppWorkspace;
            this.myPrintPreviewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myPrintPreviewControl.Document = this.myPrintDocument;
            this.myPrintPreviewControl.ForeColor = System.Drawing.Color.White;
            this.myPrintPreviewControl.Location = new System.Drawing.Point(0, 55);
            this.myPrintPreviewControl.Name = "myPrintPreviewControl";
            this.myPrintPreviewControl.Size = new System.Drawing.Size(1037, 442);
            this.myPrintPreviewControl.TabIndex = 3;
            this.myPrintPreviewControl.UseAntiAlias = true;
            this.myPrintPreviewControl.Zoom = 0.3790909090909091D;
            this.myPrintPreviewControl.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.PrintPreviewControl_PreviewKeyDown);
            // 
            // PrintPreviewForm
            // 
            this.AcceptButton = this.myOKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.CancelButton = this.myCancelButton;
            this.ClientSize = new System.Drawing.Size(1037, 559);
            this.Controls.Add(this.myPrintPreviewControl);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.panel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(658, 103, 658, 103);
            this.MinimizeBox = false;
            this.Name = "PrintPreviewForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "Print/Default";
            this.Text = "Print Preview";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton myPrintersDropDownButton;
        private System.Windows.Forms.ToolStripDropDownButton myPageSizeDropDownButton;
        private System.Windows.Forms.ToolStripDropDownButton myPageOrientationDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem17;
        private PrintPreviewControl myPrintPreviewControl;
        private System.Drawing.Printing.PrintDocument myPrintDocument;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripComboBox myZoomComboBox;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button myCancelButton;
        private System.Windows.Forms.Button myOKButton;
    }
}
