namespace TalsaTor.DefaultGrid
{
    partial class GridControl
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
            this.collapsibleGroupBox1 = new System.Windows.Forms.GroupBox();
            this.myMajorIntervalControl = new TalsaTor.DefaultGrid.IntervalControl();
            this.collapsibleGroupBox2 = new System.Windows.Forms.GroupBox();
            this.myMinorIntervalControl = new TalsaTor.DefaultGrid.IntervalControl();
            this.collapsibleGroupBox1.SuspendLayout();
            this.collapsibleGroupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // collapsibleGroupBox1
            // 
            this.collapsibleGroupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.collapsibleGroupBox1.Controls.Add(this.myMajorIntervalControl);
            this.collapsibleGroupBox1.Location = new System.Drawing.Point(0, 0);
            this.collapsibleGroupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.collapsibleGroupBox1.Name = "collapsibleGroupBox1";
            this.collapsibleGroupBox1.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.collapsibleGroupBox1.Size = new System.Drawing.Size(335, 125);
            this.collapsibleGroupBox1.TabIndex = 1;
            this.collapsibleGroupBox1.TabStop = false;
            this.collapsibleGroupBox1.Text = "Major Interval";
            // 
            // myMajorIntervalControl
            // 
            this.myMajorIntervalControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myMajorIntervalControl.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myMajorIntervalControl.Location = new System.Drawing.Point(3, 20);
            this.myMajorIntervalControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.myMajorIntervalControl.Name = "myMajorIntervalControl";
            this.myMajorIntervalControl.Size = new System.Drawing.Size(329, 101);
            this.myMajorIntervalControl.TabIndex = 0;
            // 
            // collapsibleGroupBox2
            // 
            this.collapsibleGroupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.collapsibleGroupBox2.Controls.Add(this.myMinorIntervalControl);
            this.collapsibleGroupBox2.Location = new System.Drawing.Point(3, 133);
            this.collapsibleGroupBox2.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.collapsibleGroupBox2.Name = "collapsibleGroupBox2";
            this.collapsibleGroupBox2.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.collapsibleGroupBox2.Size = new System.Drawing.Size(329, 127);
            this.collapsibleGroupBox2.TabIndex = 2;
            this.collapsibleGroupBox2.TabStop = false;
            this.collapsibleGroupBox2.Text = "Minor Interval";
            // 
            // myMinorIntervalControl
            // 
            this.myMinorIntervalControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myMinorIntervalControl.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myMinorIntervalControl.Location = new System.Drawing.Point(3, 20);
            this.myMinorIntervalControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.myMinorIntervalControl.Name = "myMinorIntervalControl";
            this.myMinorIntervalControl.Size = new System.Drawing.Size(323, 103);
            this.myMinorIntervalControl.TabIndex = 0;
            // 
            // GridControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.Controls.Add(this.collapsibleGroupBox2);
            this.Controls.Add(this.collapsibleGroupBox1);
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "GridControl";
            this.Size = new System.Drawing.Size(338, 264);
            this.collapsibleGroupBox1.ResumeLayout(false);
            this.collapsibleGroupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private IntervalControl myMajorIntervalControl;
        private System.Windows.Forms.GroupBox collapsibleGroupBox1;
        private System.Windows.Forms.GroupBox collapsibleGroupBox2;
        private IntervalControl myMinorIntervalControl;
    }
}
