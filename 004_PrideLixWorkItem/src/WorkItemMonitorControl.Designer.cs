namespace PrideLix.WorkItem
{
    partial class WorkItemMonitorControl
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
            this.progressControl1 = new PrideLix.WorkItem.ProgressControl();
            this.SuspendLayout();
            // 
            // progressControl1
            // 
            this.progressControl1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.progressControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.progressControl1.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.progressControl1.Location = new System.Drawing.Point(0, 0);
            this.progressControl1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.progressControl1.Name = "progressControl1";
            this.progressControl1.Size = new System.Drawing.Size(502, 150);
            this.progressControl1.TabIndex = 0;
            this.progressControl1.WorkItem = null;
            // 
            // WorkItemMonitorControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.progressControl1);
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "WorkItemMonitorControl";
            this.Size = new System.Drawing.Size(502, 625);
            this.ResumeLayout(false);

        }

        #endregion

        private ProgressControl progressControl1;
    }
}
