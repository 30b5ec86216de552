namespace PrideLix.WorkItem
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    
    partial class WorkItemProgressForm
    {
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(WorkItemProgressForm));
            this.myWorkItemMonitorControl = new WorkItemMonitorControl();
            this.myCloseButton = new Button();
            this.label1 = new Label();
            this.myTasksTextBox = new TextBox();
            this.SuspendLayout();
            // 
            // myWorkItemMonitorControl
            // 
            this.myWorkItemMonitorControl.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.myWorkItemMonitorControl.AutoScroll = true;
            this.myWorkItemMonitorControl.BorderStyle = BorderStyle.FixedSingle;
            this.myWorkItemMonitorControl.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.myWorkItemMonitorControl.Location = new Point(12, 32);
            this.myWorkItemMonitorControl.Name = "myWorkItemMonitorControl";
            this.myWorkItemMonitorControl.Size = new Size(422, 617);
            this.myWorkItemMonitorControl.TabIndex = 0;
            // 
            // myCloseButton
            // 
            this.myCloseButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom)));
            this.myCloseButton.DialogResult = DialogResult.OK;
            this.myCloseButton.Location = new Point(186, 655);
            this.myCloseButton.Name = "myCloseButton";
            this.myCloseButton.Size = new Size(75, 23);
            this.myCloseButton.TabIndex = 1;
            this.myCloseButton.Text = "Close";
            this.myCloseButton.UseVisualStyleBackColor = true;
            this.myCloseButton.Click += this.CloseButton_Click;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(16, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(39, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Tasks:";
            // 
            // myTasksTextBox
            // 
            this.myTasksTextBox.Location = new Point(76, 6);
            this.myTasksTextBox.Name = "myTasksTextBox";
            this.myTasksTextBox.ReadOnly = true;
            this.myTasksTextBox.Size = new Size(100, 20);
            this.myTasksTextBox.TabIndex = 3;
            // 
            // WorkItemProgressForm
            // 
            this.AcceptButton = this.myCloseButton;
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.CancelButton = this.myCloseButton;
            this.ClientSize = new Size(446, 690);
            this.Controls.Add(this.myTasksTextBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.myCloseButton);
            this.Controls.Add(this.myWorkItemMonitorControl);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Margin = new Padding(48, 22, 48, 22);
            this.Name = "WorkItemProgressForm";
            this.Text = "Work Item Monitor";
            this.FormClosing += this.WorkItemProgressForm_FormClosing;
            this.Load += this.WorkItemProgressForm_Load;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private WorkItemMonitorControl myWorkItemMonitorControl;
        private Button myCloseButton;
        private Label label1;
        private TextBox myTasksTextBox;
    }
}
