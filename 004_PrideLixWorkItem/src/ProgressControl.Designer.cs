namespace PrideLix.WorkItem
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    
    partial class ProgressControl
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
            this.components = new Container();
            this.mySecondaryLabel = new Label();
            this.myMainLabel = new Label();
            this.myCancelButton = new Button();
            this.myProgressBar = new ProgressBar();
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.workItemToolStripMenuItem = new ToolStripMenuItem();
            this.cancelToolStripMenuItem = new ToolStripMenuItem();
            this.myTypeLabel = new Label();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.contextMenuStrip1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // mySecondaryLabel
            // 
            this.mySecondaryLabel.AutoSize = true;
            this.mySecondaryLabel.Location = new Point(168, 0);
            this.mySecondaryLabel.Name = "mySecondaryLabel";
            this.mySecondaryLabel.Size = new Size(84, 16);
            this.mySecondaryLabel.TabIndex = 7;
            this.mySecondaryLabel.Text = "<secondary>";
            // 
            // myMainLabel
            // 
            this.myMainLabel.AutoSize = true;
            this.myMainLabel.Location = new Point(3, 0);
            this.myMainLabel.Name = "myMainLabel";
            this.myMainLabel.Size = new Size(70, 16);
            this.myMainLabel.TabIndex = 6;
            this.myMainLabel.Text = "<primary>";
            // 
            // myCancelButton
            // 
            this.myCancelButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            this.myCancelButton.Location = new Point(335, 4);
            this.myCancelButton.Margin = new Padding(3, 4, 3, 4);
            this.myCancelButton.Name = "myCancelButton";
            this.myCancelButton.Size = new Size(87, 28);
            this.myCancelButton.TabIndex = 5;
            this.myCancelButton.Text = "Cancel";
            this.myCancelButton.UseVisualStyleBackColor = true;
            this.myCancelButton.Click += this.CancelButton_Click;
            // 
            // myProgressBar
            // 
            this.tableLayoutPanel1.SetColumnSpan(this.myProgressBar, 3);
            this.myProgressBar.Dock = DockStyle.Fill;
            this.myProgressBar.Location = new Point(3, 76);
            this.myProgressBar.Margin = new Padding(3, 4, 3, 4);
            this.myProgressBar.Name = "myProgressBar";
            this.myProgressBar.Size = new Size(419, 12);
            this.myProgressBar.TabIndex = 4;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] { this.workItemToolStripMenuItem, this.cancelToolStripMenuItem });
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(130, 48);
            // 
            // workItemToolStripMenuItem
            // 
            this.workItemToolStripMenuItem.Name = "workItemToolStripMenuItem";
            this.workItemToolStripMenuItem.Size = new Size(129, 22);
            this.workItemToolStripMenuItem.Text = "Work Item";
            this.workItemToolStripMenuItem.Click += this.WorkItemToolStripMenuItem_Click;
            // 
            // cancelToolStripMenuItem
            // 
            this.cancelToolStripMenuItem.Name = "cancelToolStripMenuItem";
            this.cancelToolStripMenuItem.Size = new Size(129, 22);
            this.cancelToolStripMenuItem.Text = "Cancel";
            // 
            // myTypeLabel
            // 
            this.myTypeLabel.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.myTypeLabel, 3);
            this.myTypeLabel.Location = new Point(3, 36);
            this.myTypeLabel.Name = "myTypeLabel";
            this.myTypeLabel.Size = new Size(50, 16);
            this.myTypeLabel.TabIndex = 8;
            this.myTypeLabel.Text = "<type>";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50.00001F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.myProgressBar, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.myMainLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.myCancelButton, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.mySecondaryLabel, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.myTypeLabel, 0, 1);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new Size(425, 92);
            this.tableLayoutPanel1.TabIndex = 9;
            // 
            // ProgressControl
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ProgressControl";
            this.Size = new Size(425, 92);
            this.Load += this.ProgressControl_Load;
            this.contextMenuStrip1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        private Label mySecondaryLabel;
        private Label myMainLabel;
        private Button myCancelButton;
        private ProgressBar myProgressBar;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem workItemToolStripMenuItem;
        private ToolStripMenuItem cancelToolStripMenuItem;
        private Label myTypeLabel;
        private TableLayoutPanel tableLayoutPanel1;
    }
}
