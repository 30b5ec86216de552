namespace TalsaTor.Raster.Tile
{
    partial class TileParametersForm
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
            System.Windows.Forms.Label outputDirectoryLabel;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TileParametersForm));
            this.myOKButton = new System.Windows.Forms.Button();
            this.myCancelButton = new System.Windows.Forms.Button();
            this.outputDirectoryTextBox = new System.Windows.Forms.TextBox();
            this.tileSettingsBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.minZoomNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.maxZoomNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.resamplingMethodComboBox = new System.Windows.Forms.ComboBox();
            this.myChooseFolderButton = new System.Windows.Forms.Button();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            outputDirectoryLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label minZoomLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label maxZoomLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label resamplingMethodLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.tileSettingsBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.minZoomNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxZoomNumericUpDown)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // outputDirectoryLabel
            // 
            resources.ApplyResources(outputDirectoryLabel, "outputDirectoryLabel");
            outputDirectoryLabel.Name = "outputDirectoryLabel";
            // 
            // minZoomLabel
            // 
            resources.ApplyResources(minZoomLabel, "minZoomLabel");
            minZoomLabel.Name = "minZoomLabel";
            // 
            // maxZoomLabel
            // 
            resources.ApplyResources(maxZoomLabel, "maxZoomLabel");
            maxZoomLabel.Name = "maxZoomLabel";
            // 
            // resamplingMethodLabel
            // 
            resources.ApplyResources(resamplingMethodLabel, "resamplingMethodLabel");
            resamplingMethodLabel.Name = "resamplingMethodLabel";
            // 
            // myOKButton
            // 
            resources.ApplyResources(this.myOKButton, "myOKButton");
            this.myOKButton.Name = "myOKButton";
            this.myOKButton.UseVisualStyleBackColor = true;
            this.myOKButton.Click += new System.EventHandler(this.OKButton_Click);
            // 
            // myCancelButton
            // 
            resources.ApplyResources(this.myCancelButton, "myCancelButton");
            this.myCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.myCancelButton.Name = "myCancelButton";
            this.myCancelButton.UseVisualStyleBackColor = true;
            // 
            // outputDirectoryTextBox
            // 
            resources.ApplyResources(this.outputDirectoryTextBox, "outputDirectoryTextBox");
            this.outputDirectoryTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.tileSettingsBindingSource, "OutputDirectory", true));
            this.outputDirectoryTextBox.Name = "outputDirectoryTextBox";
            // 
            // tileSettingsBindingSource
            // 
            this.tileSettingsBindingSource.DataSource = typeof(TalsaTor.Raster.Tile.TileSettings);
            // 
            // minZoomNumericUpDown
            // 
            this.minZoomNumericUpDown.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.tileSettingsBindingSource, "MinZoom", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.minZoomNumericUpDown, "minZoomNumericUpDown");
            this.minZoomNumericUpDown.Maximum = new decimal(new int[] {
            18,
            0,
            0,
            0});
            this.minZoomNumericUpDown.Name = "minZoomNumericUpDown";
            this.minZoomNumericUpDown.ValueChanged += new System.EventHandler(this.MinZoomNumericUpDown_ValueChanged);
            // 
            // maxZoomNumericUpDown
            // 
            this.maxZoomNumericUpDown.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.tileSettingsBindingSource, "MaxZoom", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.maxZoomNumericUpDown, "maxZoomNumericUpDown");
            this.maxZoomNumericUpDown.Maximum = new decimal(new int[] {
            19,
            0,
            0,
            0});
            this.maxZoomNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.maxZoomNumericUpDown.Name = "maxZoomNumericUpDown";
            this.maxZoomNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.maxZoomNumericUpDown.ValueChanged += new System.EventHandler(this.MaxZoomNumericUpDown_ValueChanged);
            // 
            // resamplingMethodComboBox
            // 
            this.resamplingMethodComboBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.tileSettingsBindingSource, "ResamplingMethod", true));
            this.resamplingMethodComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.resamplingMethodComboBox.FormattingEnabled = true;
            resources.ApplyResources(this.resamplingMethodComboBox, "resamplingMethodComboBox");
            this.resamplingMethodComboBox.Name = "resamplingMethodComboBox";
            // 
            // myChooseFolderButton
            // 
            resources.ApplyResources(this.myChooseFolderButton, "myChooseFolderButton");
            this.myChooseFolderButton.Name = "myChooseFolderButton";
            this.myChooseFolderButton.UseVisualStyleBackColor = true;
            this.myChooseFolderButton.Click += new System.EventHandler(this.ChooseFolderButton_Click);
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(outputDirectoryLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.myChooseFolderButton, 2, 0);
            this.tableLayoutPanel1.Controls.Add(minZoomLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.outputDirectoryTextBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.minZoomNumericUpDown, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.maxZoomNumericUpDown, 1, 2);
            this.tableLayoutPanel1.Controls.Add(resamplingMethodLabel, 0, 3);
            this.tableLayoutPanel1.Controls.Add(maxZoomLabel, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.resamplingMethodComboBox, 1, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // TileParametersForm
            // 
            this.AcceptButton = this.myOKButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.myCancelButton;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.myCancelButton);
            this.Controls.Add(this.myOKButton);
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TileParametersForm";
            this.Load += new System.EventHandler(this.TileParametersForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.tileSettingsBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.minZoomNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.maxZoomNumericUpDown)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button myOKButton;
        private System.Windows.Forms.Button myCancelButton;
        private System.Windows.Forms.BindingSource tileSettingsBindingSource;
        private System.Windows.Forms.TextBox outputDirectoryTextBox;
        private System.Windows.Forms.NumericUpDown minZoomNumericUpDown;
        private System.Windows.Forms.NumericUpDown maxZoomNumericUpDown;
        private System.Windows.Forms.ComboBox resamplingMethodComboBox;
        private System.Windows.Forms.Button myChooseFolderButton;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
