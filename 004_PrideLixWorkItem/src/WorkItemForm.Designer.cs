namespace PrideLix.WorkItem
{
    using System.Drawing;
    using System.Windows.Forms;

    partial class WorkItemForm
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
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.myNameTextBox = new TextBox();
            this.myTypeTextBox = new TextBox();
            this.myStateTextBox = new TextBox();
            this.myProgressBar = new ProgressBar();
            this.myMessageLabel = new Label();
            this.myCancelButton = new Button();
            this.myCloseButton = new Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Name:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(12, 41);
            this.label2.Name = "label2";
            this.label2.Text = "Type:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new Point(12, 67);
            this.label3.Name = "label3";
            this.label3.Text = "State:";
            // 
            // myNameTextBox
            // 
            this.myNameTextBox.Location = new Point(60, 12);
            this.myNameTextBox.Name = "myNameTextBox";
            this.myNameTextBox.ReadOnly = true;
            this.myNameTextBox.Size = new Size(292, 20);
            this.myNameTextBox.TabIndex = 0;
            // 
            // myTypeTextBox
            // 
            this.myTypeTextBox.Location = new Point(60, 38);
            this.myTypeTextBox.Name = "myTypeTextBox";
            this.myTypeTextBox.ReadOnly = true;
            this.myTypeTextBox.Size = new Size(292, 20);
            this.myTypeTextBox.TabIndex = 1;
            // 
            // myStateTextBox
            // 
            this.myStateTextBox.Location = new Point(60, 64);
            this.myStateTextBox.Name = "myStateTextBox";
            this.myStateTextBox.ReadOnly = true;
            this.myStateTextBox.Size = new Size(292, 20);
            this.myStateTextBox.TabIndex = 2;
            // 
            // myProgressBar
            // 
            this.myProgressBar.Location = new Point(12, 94);
            this.myProgressBar.Name = "myProgressBar";
            this.myProgressBar.Size = new Size(340, 20);
            this.myProgressBar.TabIndex = 3;
            // 
            // myMessageLabel
            // 
            this.myMessageLabel.AutoEllipsis = true;
            this.myMessageLabel.Location = new Point(12, 120);
            this.myMessageLabel.Name = "myMessageLabel";
            this.myMessageLabel.Size = new Size(340, 16);
            // 
            // myCancelButton
            // 
            this.myCancelButton.Location = new Point(196, 144);
            this.myCancelButton.Name = "myCancelButton";
            this.myCancelButton.Size = new Size(75, 23);
            this.myCancelButton.TabIndex = 4;
            this.myCancelButton.Text = "Cancel";
            this.myCancelButton.UseVisualStyleBackColor = true;
            this.myCancelButton.Click += this.CancelButton_Click;
            // 
            // myCloseButton
            // 
            this.myCloseButton.DialogResult = DialogResult.OK;
            this.myCloseButton.Location = new Point(277, 144);
            this.myCloseButton.Name = "myCloseButton";
            this.myCloseButton.Size = new Size(75, 23);
            this.myCloseButton.TabIndex = 5;
            this.myCloseButton.Text = "Close";
            this.myCloseButton.UseVisualStyleBackColor = true;
            this.myCloseButton.Click += this.CloseButton_Click;
            // 
            // WorkItemForm
            // 
            this.AcceptButton = this.myCloseButton;
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.CancelButton = this.myCloseButton;
            this.ClientSize = new Size(364, 179);
            this.Controls.Add(this.myCloseButton);
            this.Controls.Add(this.myCancelButton);
            this.Controls.Add(this.myMessageLabel);
            this.Controls.Add(this.myProgressBar);
            this.Controls.Add(this.myStateTextBox);
            this.Controls.Add(this.myTypeTextBox);
            this.Controls.Add(this.myNameTextBox);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WorkItemForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Work Item";
            this.FormClosing += this.WorkItemForm_FormClosing;
            this.Load += this.WorkItemForm_Load;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Label label1;
        private Label label2;
        private Label label3;
        private TextBox myNameTextBox;
        private TextBox myTypeTextBox;
        private TextBox myStateTextBox;
        private ProgressBar myProgressBar;
        private Label myMessageLabel;
        private Button myCancelButton;
        private Button myCloseButton;
    }
}
