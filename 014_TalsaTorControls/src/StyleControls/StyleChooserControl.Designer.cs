namespace TalsaTor.Controls.StyleControls
{
    partial class StyleChooserControl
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
            this.myStylesPreviewControl = new StylesPreviewControl();
            this.myPrevButton = new System.Windows.Forms.Button();
            this.myNextButton = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.myGroupLabel = new System.Windows.Forms.Label();
            this.myCollectionLabel = new System.Windows.Forms.Label();
            this.myBottomPanel = new System.Windows.Forms.Panel();
            this.myCloseButton = new System.Windows.Forms.Button();
            this.myApplyButton = new System.Windows.Forms.Button();
            this.myCustomStylePanel = new System.Windows.Forms.Panel();
            this.myStylePreviewControl = new StylePreviewControl();
            this.myStylePreviewLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.myBottomPanel.SuspendLayout();
            this.myCustomStylePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // myStylesPreviewControl
            // 
            this.myStylesPreviewControl.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.myStylesPreviewControl.CausesValidation = false;
            this.myStylesPreviewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myStylesPreviewControl.FeatureType = default(TalsaTor.Interfaces.FeatureType);
            this.myStylesPreviewControl.Location = new System.Drawing.Point(0, 196);
            this.myStylesPreviewControl.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.myStylesPreviewControl.Name = "myStylesPreviewControl";
            this.myStylesPreviewControl.PreviewAutoSize = false;
            this.myStylesPreviewControl.PreviewHeight = 0;
            this.myStylesPreviewControl.PreviewWidth = 0;
            this.myStylesPreviewControl.Size = new System.Drawing.Size(410, 446);
            this.myStylesPreviewControl.TabIndex = 0;
            this.myStylesPreviewControl.SelectionChanged += new System.EventHandler<System.EventArgs>(this.StylesPreviewControl_SelectionChanged);
            // 
            // myPrevButton
            // 
            this.myPrevButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myPrevButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myPrevButton.Location = new System.Drawing.Point(3, 4);
            this.myPrevButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.myPrevButton.Name = "myPrevButton";
            this.myPrevButton.Size = new System.Drawing.Size(130, 49);
            this.myPrevButton.TabIndex = 1;
            this.myPrevButton.Text = "Previous\r\n{0}";
            this.myPrevButton.UseVisualStyleBackColor = true;
            this.myPrevButton.Click += new System.EventHandler(this.PrevButton_Click);
            // 
            // myNextButton
            // 
            this.myNextButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNextButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myNextButton.Location = new System.Drawing.Point(275, 4);
            this.myNextButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.myNextButton.Name = "myNextButton";
            this.myNextButton.Size = new System.Drawing.Size(132, 49);
            this.myNextButton.TabIndex = 3;
            this.myNextButton.Text = "Next\r\n{0}";
            this.myNextButton.UseVisualStyleBackColor = true;
            this.myNextButton.Click += new System.EventHandler(this.NextButton_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.Controls.Add(this.myNextButton, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.myPrevButton, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.myGroupLabel, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 39);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(410, 57);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // myGroupLabel
            // 
            this.myGroupLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.myGroupLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myGroupLabel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myGroupLabel.Location = new System.Drawing.Point(139, 0);
            this.myGroupLabel.Name = "myGroupLabel";
            this.myGroupLabel.Size = new System.Drawing.Size(130, 57);
            this.myGroupLabel.TabIndex = 6;
            this.myGroupLabel.Text = "Group \r\n{0}";
            this.myGroupLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // myCollectionLabel
            // 
            this.myCollectionLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.myCollectionLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.myCollectionLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myCollectionLabel.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myCollectionLabel.Location = new System.Drawing.Point(0, 0);
            this.myCollectionLabel.Name = "myCollectionLabel";
            this.myCollectionLabel.Size = new System.Drawing.Size(410, 39);
            this.myCollectionLabel.TabIndex = 5;
            this.myCollectionLabel.Text = "Collection: {0}";
            this.myCollectionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.myCollectionLabel.Visible = false;
            // 
            // myBottomPanel
            // 
            this.myBottomPanel.Controls.Add(this.myCloseButton);
            this.myBottomPanel.Controls.Add(this.myApplyButton);
            this.myBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.myBottomPanel.Location = new System.Drawing.Point(0, 642);
            this.myBottomPanel.Name = "myBottomPanel";
            this.myBottomPanel.Size = new System.Drawing.Size(410, 50);
            this.myBottomPanel.TabIndex = 7;
            // 
            // myCloseButton
            // 
            this.myCloseButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.myCloseButton.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myCloseButton.Location = new System.Drawing.Point(208, 5);
            this.myCloseButton.Name = "myCloseButton";
            this.myCloseButton.Size = new System.Drawing.Size(75, 42);
            this.myCloseButton.TabIndex = 1;
            this.myCloseButton.Text = "Close";
            this.myCloseButton.UseVisualStyleBackColor = true;
            this.myCloseButton.Click += new System.EventHandler(this.CloseButton_Click);
            // 
            // myApplyButton
            // 
            this.myApplyButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.myApplyButton.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myApplyButton.Location = new System.Drawing.Point(127, 5);
            this.myApplyButton.Name = "myApplyButton";
            this.myApplyButton.Size = new System.Drawing.Size(75, 42);
            this.myApplyButton.TabIndex = 0;
            this.myApplyButton.Text = "Apply";
            this.myApplyButton.UseVisualStyleBackColor = true;
            this.myApplyButton.Click += new System.EventHandler(this.ApplyButton_Click);
            // 
            // myCustomStylePanel
            // 
            this.myCustomStylePanel.Controls.Add(this.myStylePreviewControl);
            this.myCustomStylePanel.Controls.Add(this.myStylePreviewLabel);
            this.myCustomStylePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.myCustomStylePanel.Location = new System.Drawing.Point(0, 96);
            this.myCustomStylePanel.Name = "myCustomStylePanel";
            this.myCustomStylePanel.Size = new System.Drawing.Size(410, 100);
            this.myCustomStylePanel.TabIndex = 8;
            // 
            // myStylePreviewControl
            // 
            this.myStylePreviewControl.AutoScroll = true;
            this.myStylePreviewControl.AutoValidate = System.Windows.Forms.AutoValidate.EnableAllowFocusChange;
            this.myStylePreviewControl.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.myStylePreviewControl.CausesValidation = false;
            this.myStylePreviewControl.Cursor = System.Windows.Forms.Cursors.Hand;
            this.myStylePreviewControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myStylePreviewControl.Location = new System.Drawing.Point(133, 0);
            this.myStylePreviewControl.Name = "myStylePreviewControl";
            this.myStylePreviewControl.Size = new System.Drawing.Size(277, 100);
            this.myStylePreviewControl.TabIndex = 0;
            // 
            // myStylePreviewLabel
            // 
            this.myStylePreviewLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.myStylePreviewLabel.Dock = System.Windows.Forms.DockStyle.Left;
            this.myStylePreviewLabel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.myStylePreviewLabel.Font = new System.Drawing.Font("Tahoma", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myStylePreviewLabel.Location = new System.Drawing.Point(0, 0);
            this.myStylePreviewLabel.Name = "myStylePreviewLabel";
            this.myStylePreviewLabel.Size = new System.Drawing.Size(133, 100);
            this.myStylePreviewLabel.TabIndex = 7;
            this.myStylePreviewLabel.Text = "Custom Style:";
            this.myStylePreviewLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // StyleChooserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myStylesPreviewControl);
            this.Controls.Add(this.myBottomPanel);
            this.Controls.Add(this.myCustomStylePanel);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.myCollectionLabel);
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "StyleChooserControl";
            this.Size = new System.Drawing.Size(410, 692);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.myBottomPanel.ResumeLayout(false);
            this.myCustomStylePanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private StylesPreviewControl myStylesPreviewControl;
        private System.Windows.Forms.Button myPrevButton;
        private System.Windows.Forms.Button myNextButton;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label myCollectionLabel;
        private System.Windows.Forms.Label myGroupLabel;
        private System.Windows.Forms.Panel myBottomPanel;
        private System.Windows.Forms.Button myCloseButton;
        private System.Windows.Forms.Button myApplyButton;
        private System.Windows.Forms.Panel myCustomStylePanel;
        private StylePreviewControl myStylePreviewControl;
        private System.Windows.Forms.Label myStylePreviewLabel;
    }
}
