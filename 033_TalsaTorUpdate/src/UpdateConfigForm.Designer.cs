using TalsaTor.Common;

namespace TalsaTor.Update
{
	partial class UpdateConfigForm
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label manualLabel;
            System.Windows.Forms.Label lastUpdateCheckLabel;
            System.Windows.Forms.Label updateFreqLabel;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UpdateConfigForm));
            this.myChannelsComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.updateConfigBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.manualCheckBox = new System.Windows.Forms.CheckBox();
            this.lastUpdateCheckDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.channelTypeBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.myOKButton = new System.Windows.Forms.Button();
            this.updateFreqNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            manualLabel = new System.Windows.Forms.Label();
            lastUpdateCheckLabel = new System.Windows.Forms.Label();
            updateFreqLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.updateConfigBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.channelTypeBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updateFreqNumericUpDown)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // myChannelsComboBox
            // 
            this.myChannelsComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.myChannelsComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.myChannelsComboBox.FormattingEnabled = true;
            this.myChannelsComboBox.Location = new System.Drawing.Point(196, 3);
            this.myChannelsComboBox.Name = "myChannelsComboBox";
            this.myChannelsComboBox.Size = new System.Drawing.Size(283, 31);
            this.myChannelsComboBox.TabIndex = 0;
            this.toolTip1.SetToolTip(this.myChannelsComboBox, "The current update channel.");
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(39, 7);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(151, 23);
            this.label1.TabIndex = 1;
            this.label1.Text = "Update Channel:";
            // 
            // updateConfigBindingSource
            // 
            this.updateConfigBindingSource.DataSource = typeof(TalsaTor.Update.UpdateConfig);
            // 
            // manualCheckBox
            // 
            this.manualCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this.updateConfigBindingSource, "Manual", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation));
            this.manualCheckBox.Location = new System.Drawing.Point(196, 76);
            this.manualCheckBox.Name = "manualCheckBox";
            this.manualCheckBox.Size = new System.Drawing.Size(104, 24);
            this.manualCheckBox.TabIndex = 4;
            this.toolTip1.SetToolTip(this.manualCheckBox, "If checked indicates TalsaTor will only \r\nupdate manually (when the user request" +
        "s it)");
            this.manualCheckBox.UseVisualStyleBackColor = true;
            this.manualCheckBox.CheckedChanged += new System.EventHandler(this.ManualCheckBox_CheckedChanged);
            // 
            // lastUpdateCheckDateTimePicker
            // 
            this.lastUpdateCheckDateTimePicker.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.channelTypeBindingSource, "LastUpdateCheck", true));
            this.lastUpdateCheckDateTimePicker.Enabled = false;
            this.lastUpdateCheckDateTimePicker.Location = new System.Drawing.Point(196, 40);
            this.lastUpdateCheckDateTimePicker.Name = "lastUpdateCheckDateTimePicker";
            this.lastUpdateCheckDateTimePicker.Size = new System.Drawing.Size(283, 30);
            this.lastUpdateCheckDateTimePicker.TabIndex = 7;
            this.toolTip1.SetToolTip(this.lastUpdateCheckDateTimePicker, "Last time this channel was checked for updates.");
            // 
            // channelTypeBindingSource
            // 
            this.channelTypeBindingSource.DataSource = typeof(TalsaTor.Update.ChannelType);
            // 
            // myOKButton
            // 
            this.myOKButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.myOKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.myOKButton.Location = new System.Drawing.Point(204, 181);
            this.myOKButton.Name = "myOKButton";
            this.myOKButton.Size = new System.Drawing.Size(97, 36);
            this.myOKButton.TabIndex = 6;
            this.myOKButton.Text = "OK";
            this.myOKButton.UseVisualStyleBackColor = true;
            // 
            // updateFreqNumericUpDown
            // 
            this.updateFreqNumericUpDown.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.updateConfigBindingSource, "UpdateDays", true));
            this.updateFreqNumericUpDown.Location = new System.Drawing.Point(196, 106);
            this.updateFreqNumericUpDown.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.updateFreqNumericUpDown.Name = "updateFreqNumericUpDown";
            this.updateFreqNumericUpDown.Size = new System.Drawing.Size(81, 30);
            this.updateFreqNumericUpDown.TabIndex = 7;
            this.toolTip1.SetToolTip(this.updateFreqNumericUpDown, "Number of days between each check for updates.\r\nSetting this to zero means TrueN" +
        "orth will check for\r\nupdates every launch. Maximum number of days\r\nis 30.");
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(updateFreqLabel, 0, 3);
            this.tableLayoutPanel1.Controls.Add(lastUpdateCheckLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.updateFreqNumericUpDown, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.lastUpdateCheckDateTimePicker, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.myChannelsComboBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(manualLabel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.manualCheckBox, 1, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(12, 12);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 5;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(482, 163);
            this.tableLayoutPanel1.TabIndex = 8;
            // 
            // manualLabel
            // 
            manualLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            manualLabel.AutoSize = true;
            manualLabel.Location = new System.Drawing.Point(3, 76);
            manualLabel.Name = "manualLabel";
            manualLabel.Size = new System.Drawing.Size(187, 23);
            manualLabel.TabIndex = 3;
            manualLabel.Text = "Manual Update Only:";
            // 
            // lastUpdateCheckLabel
            // 
            lastUpdateCheckLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            lastUpdateCheckLabel.AutoSize = true;
            lastUpdateCheckLabel.Location = new System.Drawing.Point(18, 43);
            lastUpdateCheckLabel.Name = "lastUpdateCheckLabel";
            lastUpdateCheckLabel.Size = new System.Drawing.Size(172, 23);
            lastUpdateCheckLabel.TabIndex = 6;
            lastUpdateCheckLabel.Text = "Last Update Check:";
            // 
            // updateFreqLabel
            // 
            updateFreqLabel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            updateFreqLabel.AutoSize = true;
            updateFreqLabel.Location = new System.Drawing.Point(19, 109);
            updateFreqLabel.Name = "updateFreqLabel";
            updateFreqLabel.Size = new System.Drawing.Size(171, 23);
            updateFreqLabel.TabIndex = 6;
            updateFreqLabel.Text = "Update Frequency:";
            // 
            // UpdateConfigForm
            // 
            this.AcceptButton = this.myOKButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(505, 229);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.myOKButton);
            this.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(768, 111, 768, 111);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UpdateConfigForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Configure Update Plugin";
            ((System.ComponentModel.ISupportInitialize)(this.updateConfigBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.channelTypeBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updateFreqNumericUpDown)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.ComboBox myChannelsComboBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.BindingSource updateConfigBindingSource;
		private System.Windows.Forms.CheckBox manualCheckBox;
		private System.Windows.Forms.Button myOKButton;
		private System.Windows.Forms.DateTimePicker lastUpdateCheckDateTimePicker;
		private System.Windows.Forms.BindingSource channelTypeBindingSource;
		private System.Windows.Forms.NumericUpDown updateFreqNumericUpDown;
		private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
