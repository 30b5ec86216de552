namespace TalsaTor.Features
{
  partial class FeaturesLayerControl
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
            this.myLayerContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.myLayerNameMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myCutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myCopyMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myPasteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myDeleteMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.myEditFeatureMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.layerPropertiesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.myFeatureContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.showOnMapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.featuresLayerBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.extentsCollapsibleGroupBox = new TalsaTor.Controls.CollapsibleGroupBox();
            this.extentsControl1 = new TalsaTor.Controls.ExtentsControl();
            System.Windows.Forms.Label nameLabel;
            System.Windows.Forms.Label descriptionLabel;
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.descriptionTextBox = new System.Windows.Forms.TextBox();
            this.historyCollapsibleGroupBox = new TalsaTor.Controls.CollapsibleGroupBox();
            this.historyControl1 = new TalsaTor.Controls.HistoryControl();
            this.fieldsCollapsibleGroupBox = new TalsaTor.Controls.CollapsibleGroupBox();
            this.myFieldsControl = new TalsaTor.Controls.FieldsControl();
            this.mySplitContainer = new System.Windows.Forms.SplitContainer();
            nameLabel = new System.Windows.Forms.Label();
            descriptionLabel = new System.Windows.Forms.Label();
            this.myLayerContextMenuStrip.SuspendLayout();
            this.myFeatureContextMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.featuresLayerBindingSource)).BeginInit();
            this.extentsCollapsibleGroupBox.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.historyCollapsibleGroupBox.SuspendLayout();
            this.fieldsCollapsibleGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mySplitContainer)).BeginInit();
            this.mySplitContainer.Panel1.SuspendLayout();
            this.mySplitContainer.Panel2.SuspendLayout();
            this.mySplitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // myLayerContextMenuStrip
            // 
            this.myLayerContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.myLayerNameMenuItem,
            this.myCutMenuItem,
            this.myCopyMenuItem,
            this.myPasteMenuItem,
            this.myDeleteMenuItem,
            this.toolStripSeparator1,
            this.myEditFeatureMenuItem,
            this.layerPropertiesToolStripMenuItem});
            this.myLayerContextMenuStrip.Name = "myMapContextMenuStrip";
            this.myLayerContextMenuStrip.Size = new System.Drawing.Size(187, 164);
            this.myLayerContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.LayerContextMenuStrip_Opening);
            // 
            // myLayerNameMenuItem
            // 
            this.myLayerNameMenuItem.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.myLayerNameMenuItem.Image = global::TalsaTor.Features.Properties.Resources.Vector16;
            this.myLayerNameMenuItem.Name = "myLayerNameMenuItem";
            this.myLayerNameMenuItem.Size = new System.Drawing.Size(186, 22);
            this.myLayerNameMenuItem.Text = "Features Layer: {0}";
            // 
            // myCutMenuItem
            // 
            this.myCutMenuItem.Image = global::TalsaTor.Features.Properties.Resources.CutHS;
            this.myCutMenuItem.Name = "myCutMenuItem";
            this.myCutMenuItem.Size = new System.Drawing.Size(186, 22);
            this.myCutMenuItem.Text = "Cut";
            this.myCutMenuItem.Click += new System.EventHandler(this.CutToolStripMenuItem_Click);
            // 
            // myCopyMenuItem
            // 
            this.myCopyMenuItem.Image = global::TalsaTor.Features.Properties.Resources.CopyHS;
            this.myCopyMenuItem.Name = "myCopyMenuItem";
            this.myCopyMenuItem.Size = new System.Drawing.Size(186, 22);
            this.myCopyMenuItem.Text = "Copy";
            this.myCopyMenuItem.Click += new System.EventHandler(this.CopyToolStripMenuItem_Click);
            // 
            // myPasteMenuItem
            // 
            this.myPasteMenuItem.Image = global::TalsaTor.Features.Properties.Resources.PasteHS;
            this.myPasteMenuItem.Name = "myPasteMenuItem";
            this.myPasteMenuItem.Size = new System.Drawing.Size(186, 22);
            this.myPasteMenuItem.Text = "Paste";
            this.myPasteMenuItem.Click += new System.EventHandler(this.PasteToolStripMenuItem_Click);
            // 
            // myDeleteMenuItem
            // 
            this.myDeleteMenuItem.Image = global::TalsaTor.Features.Properties.Resources.DeleteHS;
            this.myDeleteMenuItem.Name = "myDeleteMenuItem";
            this.myDeleteMenuItem.Size = new System.Drawing.Size(186, 22);
            this.myDeleteMenuItem.Text = "Delete";
            this.myDeleteMenuItem.Click += new System.EventHandler(this.DeleteToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(183, 6);
            // 
            // myEditFeatureMenuItem
            // 
            this.myEditFeatureMenuItem.Image = global::TalsaTor.Features.Properties.Resources.marker__pencil;
            this.myEditFeatureMenuItem.Name = "myEditFeatureMenuItem";
            this.myEditFeatureMenuItem.Size = new System.Drawing.Size(186, 22);
            this.myEditFeatureMenuItem.Text = "Edit Feature";
            this.myEditFeatureMenuItem.Click += new System.EventHandler(this.EditFeature_Click);
            // 
            // layerPropertiesToolStripMenuItem
            // 
            this.layerPropertiesToolStripMenuItem.Image = global::TalsaTor.Features.Properties.Resources.layer__arrow;
            this.layerPropertiesToolStripMenuItem.Name = "layerPropertiesToolStripMenuItem";
            this.layerPropertiesToolStripMenuItem.Size = new System.Drawing.Size(186, 22);
            this.layerPropertiesToolStripMenuItem.Text = "Layer Properties";
            this.layerPropertiesToolStripMenuItem.Click += new System.EventHandler(this.PropertiesMenuItem_Click);
            // 
            // myFeatureContextMenuStrip
            // 
            this.myFeatureContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.deleteToolStripMenuItem,
            this.toolStripSeparator2,
            this.showOnMapToolStripMenuItem,
            this.editToolStripMenuItem});
            this.myFeatureContextMenuStrip.Name = "myFeatureContextMenuStrip";
            this.myFeatureContextMenuStrip.Size = new System.Drawing.Size(150, 142);
            this.myFeatureContextMenuStrip.Opening += new System.ComponentModel.CancelEventHandler(this.FeatureContextMenuStrip_Opening);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Image = global::TalsaTor.Features.Properties.Resources.CutHS;
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.cutToolStripMenuItem.Text = "Cut";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.CutToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Image = global::TalsaTor.Features.Properties.Resources.CopyHS;
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.CopyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Image = global::TalsaTor.Features.Properties.Resources.PasteHS;
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.pasteToolStripMenuItem.Text = "Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.PasteToolStripMenuItem_Click);
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Image = global::TalsaTor.Features.Properties.Resources.DeleteHS;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.deleteToolStripMenuItem.Text = "Delete";
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.DeleteToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(146, 6);
            // 
            // showOnMapToolStripMenuItem
            // 
            this.showOnMapToolStripMenuItem.Image = global::TalsaTor.Features.Properties.Resources.marker__arrow;
            this.showOnMapToolStripMenuItem.Name = "showOnMapToolStripMenuItem";
            this.showOnMapToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.showOnMapToolStripMenuItem.Text = "Show On Map";
            this.showOnMapToolStripMenuItem.Click += new System.EventHandler(this.ShowOnMap_Click);
            // 
            // editToolStripMenuItem
            // 
            this.editToolStripMenuItem.Image = global::TalsaTor.Features.Properties.Resources.marker__pencil;
            this.editToolStripMenuItem.Name = "editToolStripMenuItem";
            this.editToolStripMenuItem.Size = new System.Drawing.Size(149, 22);
            this.editToolStripMenuItem.Text = "Edit Feature";
            this.editToolStripMenuItem.Click += new System.EventHandler(this.EditFeature_Click);
            // 
            // nameLabel
            // 
            nameLabel.AutoSize = true;
            nameLabel.Dock = System.Windows.Forms.DockStyle.Right;
            nameLabel.Location = new System.Drawing.Point(28, 0);
            nameLabel.Name = "nameLabel";
            nameLabel.Size = new System.Drawing.Size(38, 26);
            nameLabel.TabIndex = 3;
            nameLabel.Text = "Name:";
            nameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // nameTextBox
            // 
            this.nameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.featuresLayerBindingSource, "Name", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.nameTextBox.Location = new System.Drawing.Point(72, 3);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(193, 20);
            this.nameTextBox.TabIndex = 0;
            // 
            // featuresLayerBindingSource
            // 
            this.featuresLayerBindingSource.DataSource = typeof(TalsaTor.Features.FeaturesLayer);
            // 
            // descriptionLabel
            // 
            descriptionLabel.AutoSize = true;
            descriptionLabel.Dock = System.Windows.Forms.DockStyle.Right;
            descriptionLabel.Location = new System.Drawing.Point(3, 26);
            descriptionLabel.Name = "descriptionLabel";
            descriptionLabel.Size = new System.Drawing.Size(63, 77);
            descriptionLabel.TabIndex = 3;
            descriptionLabel.Text = "Description:";
            descriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // extentsCollapsibleGroupBox
            // 
            this.extentsCollapsibleGroupBox.AutoSize = true;
            this.extentsCollapsibleGroupBox.Controls.Add(this.extentsControl1);
            this.extentsCollapsibleGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.extentsCollapsibleGroupBox.Location = new System.Drawing.Point(0, 175);
            this.extentsCollapsibleGroupBox.Name = "extentsCollapsibleGroupBox";
            this.extentsCollapsibleGroupBox.Size = new System.Drawing.Size(268, 197);
            this.extentsCollapsibleGroupBox.SizeToFitContents = true;
            this.extentsCollapsibleGroupBox.TabIndex = 6;
            this.extentsCollapsibleGroupBox.TabStop = false;
            this.extentsCollapsibleGroupBox.Text = "Extents";
            // 
            // extentsControl1
            // 
            this.extentsControl1.AutoSize = true;
            this.extentsControl1.DataBindings.Add(new System.Windows.Forms.Binding("Extents", this.featuresLayerBindingSource, "Extents", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.extentsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extentsControl1.Extents = null;
            this.extentsControl1.Location = new System.Drawing.Point(3, 16);
            this.extentsControl1.Name = "extentsControl1";
            this.extentsControl1.Size = new System.Drawing.Size(262, 178);
            this.extentsControl1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.tableLayoutPanel4);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(268, 105);
            this.panel1.TabIndex = 7;
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.Controls.Add(nameLabel, 0, 0);
            this.tableLayoutPanel4.Controls.Add(descriptionLabel, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.nameTextBox, 1, 0);
            this.tableLayoutPanel4.Controls.Add(this.descriptionTextBox, 1, 1);
            this.tableLayoutPanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 3;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.Size = new System.Drawing.Size(268, 105);
            this.tableLayoutPanel4.TabIndex = 5;
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.featuresLayerBindingSource, "Description", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.descriptionTextBox.Location = new System.Drawing.Point(72, 29);
            this.descriptionTextBox.Multiline = true;
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.Size = new System.Drawing.Size(193, 71);
            this.descriptionTextBox.TabIndex = 4;
            // 
            // historyCollapsibleGroupBox
            // 
            this.historyCollapsibleGroupBox.AutoSize = true;
            this.historyCollapsibleGroupBox.Controls.Add(this.historyControl1);
            this.historyCollapsibleGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.historyCollapsibleGroupBox.Location = new System.Drawing.Point(0, 0);
            this.historyCollapsibleGroupBox.Name = "historyCollapsibleGroupBox";
            this.historyCollapsibleGroupBox.Size = new System.Drawing.Size(268, 175);
            this.historyCollapsibleGroupBox.SizeToFitContents = true;
            this.historyCollapsibleGroupBox.TabIndex = 8;
            this.historyCollapsibleGroupBox.TabStop = false;
            this.historyCollapsibleGroupBox.Text = "History";
            // 
            // historyControl1
            // 
            this.historyControl1.AutoSize = true;
            this.historyControl1.DataBindings.Add(new System.Windows.Forms.Binding("History", this.featuresLayerBindingSource, "Data", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.historyControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.historyControl1.History = null;
            this.historyControl1.Location = new System.Drawing.Point(3, 16);
            this.historyControl1.Name = "historyControl1";
            this.historyControl1.Size = new System.Drawing.Size(262, 156);
            this.historyControl1.TabIndex = 0;
            // 
            // fieldsCollapsibleGroupBox
            // 
            this.fieldsCollapsibleGroupBox.Controls.Add(this.myFieldsControl);
            this.fieldsCollapsibleGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.fieldsCollapsibleGroupBox.Location = new System.Drawing.Point(0, 372);
            this.fieldsCollapsibleGroupBox.Name = "fieldsCollapsibleGroupBox";
            this.fieldsCollapsibleGroupBox.Size = new System.Drawing.Size(268, 140);
            this.fieldsCollapsibleGroupBox.SizeToFitContents = false;
            this.fieldsCollapsibleGroupBox.TabIndex = 9;
            this.fieldsCollapsibleGroupBox.TabStop = false;
            this.fieldsCollapsibleGroupBox.Text = "Fields";
            // 
            // myFieldsControl
            // 
            this.myFieldsControl.DataBindings.Add(new System.Windows.Forms.Binding("Fields", this.featuresLayerBindingSource, "Fields", true));
            this.myFieldsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myFieldsControl.Location = new System.Drawing.Point(3, 16);
            this.myFieldsControl.Name = "myFieldsControl";
            this.myFieldsControl.Size = new System.Drawing.Size(262, 121);
            this.myFieldsControl.TabIndex = 0;
            // 
            // mySplitContainer
            // 
            this.mySplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mySplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.mySplitContainer.Location = new System.Drawing.Point(0, 31);
            this.mySplitContainer.Name = "mySplitContainer";
            this.mySplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // mySplitContainer.Panel1
            // 
            this.mySplitContainer.Panel1.Controls.Add(this.panel1);
            // 
            // mySplitContainer.Panel2
            // 
            this.mySplitContainer.Panel2.AutoScroll = true;
            this.mySplitContainer.Panel2.Controls.Add(this.fieldsCollapsibleGroupBox);
            this.mySplitContainer.Panel2.Controls.Add(this.extentsCollapsibleGroupBox);
            this.mySplitContainer.Panel2.Controls.Add(this.historyCollapsibleGroupBox);
            this.mySplitContainer.Size = new System.Drawing.Size(268, 667);
            this.mySplitContainer.SplitterDistance = 105;
            this.mySplitContainer.SplitterWidth = 7;
            this.mySplitContainer.TabIndex = 6;
            // 
            // FeaturesLayerControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.Controls.Add(this.mySplitContainer);
            this.Name = "FeaturesLayerControl";
            this.Size = new System.Drawing.Size(268, 698);
            this.Load += new System.EventHandler(this.FeaturesLayerControl_Load);
            this.Controls.SetChildIndex(this.mySplitContainer, 0);
            this.myLayerContextMenuStrip.ResumeLayout(false);
            this.myFeatureContextMenuStrip.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.featuresLayerBindingSource)).EndInit();
            this.extentsCollapsibleGroupBox.ResumeLayout(false);
            this.extentsCollapsibleGroupBox.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.historyCollapsibleGroupBox.ResumeLayout(false);
            this.historyCollapsibleGroupBox.PerformLayout();
            this.fieldsCollapsibleGroupBox.ResumeLayout(false);
            this.mySplitContainer.Panel1.ResumeLayout(false);
            this.mySplitContainer.Panel2.ResumeLayout(false);
            this.mySplitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mySplitContainer)).EndInit();
            this.mySplitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.ContextMenuStrip myLayerContextMenuStrip;
    private System.Windows.Forms.ToolStripMenuItem myLayerNameMenuItem;
    private System.Windows.Forms.ToolStripMenuItem myEditFeatureMenuItem;
    private System.Windows.Forms.ToolStripMenuItem myCutMenuItem;
    private System.Windows.Forms.ToolStripMenuItem myCopyMenuItem;
    private System.Windows.Forms.ToolStripMenuItem myPasteMenuItem;
    private System.Windows.Forms.ToolStripMenuItem myDeleteMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ContextMenuStrip myFeatureContextMenuStrip;
    private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem showOnMapToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem editToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripMenuItem layerPropertiesToolStripMenuItem;
    private System.Windows.Forms.BindingSource featuresLayerBindingSource;
    private System.Windows.Forms.TextBox nameTextBox;
    private TalsaTor.Controls.CollapsibleGroupBox extentsCollapsibleGroupBox;
    private System.Windows.Forms.Panel panel1;
    private TalsaTor.Controls.CollapsibleGroupBox historyCollapsibleGroupBox;
    private TalsaTor.Controls.CollapsibleGroupBox fieldsCollapsibleGroupBox;
    private TalsaTor.Controls.FieldsControl myFieldsControl;
    private System.Windows.Forms.SplitContainer mySplitContainer;
    private System.Windows.Forms.TextBox descriptionTextBox;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
    private TalsaTor.Controls.ExtentsControl extentsControl1;
    private TalsaTor.Controls.HistoryControl historyControl1;
  }
}
