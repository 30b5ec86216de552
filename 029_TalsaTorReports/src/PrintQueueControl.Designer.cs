namespace TalsaTor.Reports
{
    partial class PrintQueueControl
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

        private void InitializeComponent()
        {
            this.myWorkItemMonitorControl = new PrideLix.WorkItem.WorkItemMonitorControl();
            this.SuspendLayout();
            // 
            // myWorkItemMonitorControl
            // 
            this.myWorkItemMonitorControl.AutoScroll = true;
            this.myWorkItemMonitorControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myWorkItemMonitorControl.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myWorkItemMonitorControl.Location = new System.Drawing.Point(0, 0);
            this.myWorkItemMonitorControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.myWorkItemMonitorControl.Name = "myWorkItemMonitorControl";
            this.myWorkItemMonitorControl.Size = new System.Drawing.Size(413, 327);
            this.myWorkItemMonitorControl.TabIndex = 1;
            // 
            // PrintQueueControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myWorkItemMonitorControl);
            this.Name = "PrintQueueControl";
            this.Size = new System.Drawing.Size(413, 327);
            this.ResumeLayout(false);

        }

        #endregion

        private PrideLix.WorkItem.WorkItemMonitorControl myWorkItemMonitorControl;
    }
}
