namespace TalsaTor.GPS
{
 internal partial class GPSLayerPropertiesControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ToolTip myToolTip;
        private System.Windows.Forms.BindingSource positionItemBindingSource;
        private System.Windows.Forms.TextBox myPositionTextBox;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ToolStripMenuItem configureToolStripMenuItem;
        private System.Windows.Forms.Panel panel1;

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
            components = new System.ComponentModel.Container();
            myToolTip = new System.Windows.Forms.ToolTip(components);
            myPositionTextBox = new System.Windows.Forms.TextBox();
            positionItemBindingSource = new System.Windows.Forms.BindingSource(components);
            contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(components);
            configureToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            label2 = new System.Windows.Forms.Label();
            panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)positionItemBindingSource).BeginInit();
            contextMenuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // myPositionTextBox
            // 
            myPositionTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            myPositionTextBox.Location = new System.Drawing.Point(66, 47);
            myPositionTextBox.Name = "myPositionTextBox";
            myPositionTextBox.ReadOnly = true;
            myPositionTextBox.Size = new System.Drawing.Size(208, 23);
            myPositionTextBox.TabIndex = 12;
            myToolTip.SetToolTip(myPositionTextBox, "The latest position update");
            // 
            // positionItemBindingSource
            // 
            positionItemBindingSource.DataSource = typeof(PrideLix.NMEA.PositionItem);
            // 
            // contextMenuStrip1
            // 
            contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { configureToolStripMenuItem });
            contextMenuStrip1.Name = "contextMenuStrip1";
            contextMenuStrip1.Size = new System.Drawing.Size(128, 26);
            // 
            // configureToolStripMenuItem
            // 
            configureToolStripMenuItem.Name = "configureToolStripMenuItem";
            configureToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            configureToolStripMenuItem.Text = "Configure";
            configureToolStripMenuItem.Click += ConfigureToolStripMenuItem_Click;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(3, 50);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(57, 16);
            label2.TabIndex = 11;
            label2.Text = "Position:";
            // 
            // panel1
            // 
            panel1.Location = new System.Drawing.Point(0, 78);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(280, 375);
            panel1.TabIndex = 13;
            // 
            // GPSLayerPropertiesControl
            // 
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            ContextMenuStrip = contextMenuStrip1;
            Controls.Add(panel1);
            Controls.Add(myPositionTextBox);
            Controls.Add(label2);
            Name = "GPSLayerPropertiesControl";
            Size = new System.Drawing.Size(280, 456);
            Controls.SetChildIndex(label2, 0);
            Controls.SetChildIndex(myPositionTextBox, 0);
            Controls.SetChildIndex(panel1, 0);
            ((System.ComponentModel.ISupportInitialize)positionItemBindingSource).EndInit();
            contextMenuStrip1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();

        }

        #endregion
    }
}
