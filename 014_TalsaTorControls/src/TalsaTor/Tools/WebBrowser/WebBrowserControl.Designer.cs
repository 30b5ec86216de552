namespace TalsaTor.Tools.WebBrowser
{
    partial class WebBrowserControl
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
            this.myContainerPanel = new System.Windows.Forms.Panel();
            this.myTopPanel = new System.Windows.Forms.Panel();
            this.myGoButton = new System.Windows.Forms.Button();
            this.myAddressTextBox = new System.Windows.Forms.TextBox();
            this.myContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.myShowAddressBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myTopPanel.SuspendLayout();
            this.myContextMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // myContainerPanel
            // 
            this.myContainerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myContainerPanel.Location = new System.Drawing.Point(0, 20);
            this.myContainerPanel.Name = "myContainerPanel";
            this.myContainerPanel.Size = new System.Drawing.Size(748, 427);
            this.myContainerPanel.TabIndex = 0;
            // 
            // myTopPanel
            // 
            this.myTopPanel.Controls.Add(this.myGoButton);
            this.myTopPanel.Controls.Add(this.myAddressTextBox);
            this.myTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.myTopPanel.Location = new System.Drawing.Point(0, 0);
            this.myTopPanel.Name = "myTopPanel";
            this.myTopPanel.Size = new System.Drawing.Size(748, 20);
            this.myTopPanel.TabIndex = 1;
            // 
            // myGoButton
            // 
            this.myGoButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myGoButton.Location = new System.Drawing.Point(696, 0);
            this.myGoButton.Name = "myGoButton";
            this.myGoButton.Size = new System.Drawing.Size(52, 20);
            this.myGoButton.TabIndex = 1;
            this.myGoButton.Text = "Go";
            this.myGoButton.UseVisualStyleBackColor = true;
            this.myGoButton.Click += new System.EventHandler(this.GoButton_Click);
            // 
            // myAddressTextBox
            // 
            this.myAddressTextBox.Dock = System.Windows.Forms.DockStyle.Left;
            this.myAddressTextBox.Location = new System.Drawing.Point(0, 0);
            this.myAddressTextBox.Name = "myAddressTextBox";
            this.myAddressTextBox.Size = new System.Drawing.Size(696, 21);
            this.myAddressTextBox.TabIndex = 0;
            this.myAddressTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.AddressTextBox_KeyUp);
            // 
            // myContextMenuStrip
            // 
            this.myContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.myShowAddressBarToolStripMenuItem});
            this.myContextMenuStrip.Name = "myContextMenuStrip";
            this.myContextMenuStrip.Size = new System.Drawing.Size(169, 26);
            this.myContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.ContextMenuStrip_Opening);
            // 
            // myShowAddressBarToolStripMenuItem
            // 
            this.myShowAddressBarToolStripMenuItem.CheckOnClick = true;
            this.myShowAddressBarToolStripMenuItem.Name = "myShowAddressBarToolStripMenuItem";
            this.myShowAddressBarToolStripMenuItem.Size = new System.Drawing.Size(168, 22);
            this.myShowAddressBarToolStripMenuItem.Text = "Show Address Bar";
            this.myShowAddressBarToolStripMenuItem.Click += new System.EventHandler(this.ShowAddressBarToolStripMenuItem_Click);
            // 
            // WebBrowserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.myContainerPanel);
            this.Controls.Add(this.myTopPanel);
            this.Name = "WebBrowserControl";
            this.Size = new System.Drawing.Size(748, 447);
            this.myTopPanel.ResumeLayout(false);
            this.myTopPanel.PerformLayout();
            this.myContextMenuStrip.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel myContainerPanel;
        private System.Windows.Forms.Panel myTopPanel;
        private System.Windows.Forms.TextBox myAddressTextBox;
        private System.Windows.Forms.ContextMenuStrip myContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem myShowAddressBarToolStripMenuItem;
        private System.Windows.Forms.Button myGoButton;
    }
}
