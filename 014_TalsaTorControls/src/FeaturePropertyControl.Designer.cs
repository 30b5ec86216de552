namespace TalsaTor.Controls
{
    partial class FeaturePropertyControl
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
            this.myTopPanel = new System.Windows.Forms.Panel();
            this.myFeatureLabel = new System.Windows.Forms.Label();
            this.myIconPictureBox = new System.Windows.Forms.PictureBox();
            this.myAspectsPanel = new PanelNoAutoScroll();
            this.myTopPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myIconPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // myTopPanel
            // 
            this.myTopPanel.Controls.Add(this.myFeatureLabel);
            this.myTopPanel.Controls.Add(this.myIconPictureBox);
            this.myTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.myTopPanel.Location = new System.Drawing.Point(0, 0);
            this.myTopPanel.Name = "myTopPanel";
            this.myTopPanel.Size = new System.Drawing.Size(281, 70);
            this.myTopPanel.TabIndex = 12;
            //
            // myFeatureLabel
            //
            this.myFeatureLabel.AutoSize = true;
            this.myFeatureLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myFeatureLabel.Location = new System.Drawing.Point(73, 3);
            this.myFeatureLabel.Name = "myFeatureLabel";
            this.myFeatureLabel.Size = new System.Drawing.Size(162, 25);
            this.myFeatureLabel.TabIndex = 1;
            this.myFeatureLabel.Text = "<feature name>";
            // 
            // myIconPictureBox
            // 
            this.myIconPictureBox.Location = new System.Drawing.Point(3, 3);
            this.myIconPictureBox.Name = "myIconPictureBox";
            this.myIconPictureBox.Size = new System.Drawing.Size(64, 64);
            this.myIconPictureBox.TabIndex = 0;
            this.myIconPictureBox.TabStop = false;
            // 
            // myAspectsPanel
            // 
            this.myAspectsPanel.AutoScroll = true;
            this.myAspectsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myAspectsPanel.Location = new System.Drawing.Point(0, 70);
            this.myAspectsPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.myAspectsPanel.Name = "myAspectsPanel";
            this.myAspectsPanel.Size = new System.Drawing.Size(281, 548);
            this.myAspectsPanel.TabIndex = 13;
            // 
            // FeaturePropertyControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myAspectsPanel);
            this.Controls.Add(this.myTopPanel);
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "FeaturePropertyControl";
            this.Size = new System.Drawing.Size(281, 618);
            this.myTopPanel.ResumeLayout(false);
            this.myTopPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myIconPictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel myTopPanel;
        private PanelNoAutoScroll myAspectsPanel;
        private System.Windows.Forms.PictureBox myIconPictureBox;
        private System.Windows.Forms.Label myFeatureLabel;
    }
}
