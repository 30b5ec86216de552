/*
 * Shows and edits a raster layer's properties in a panel whose child controls all bind through one
 * BindingSource. The constructor binds the controller's active raster layer. Later, the
 * layer-active and layer-changed events reassign Layer, which casts the layer and repoints the
 * binding source. Name, description, alpha, extents, history, fields and info then refresh
 * together. A layer that is not a raster layer leaves the previous binding in place.
 */
using PrideLix.EventBroker;
using System.Diagnostics;
using System.Windows.Forms;
using TalsaTor.Controls;
using TalsaTor.Core;
using TalsaTor.Interfaces;

namespace TalsaTor.Raster
{
    /// <summary>   The raster layer's properties control. </summary>
    public class RasterLayerControl : LayerPropertiesControlBase
    {
        /// <summary>
        /// The layer currently bound. It is set only through RasterLayer, whose equality check
        /// skips redundant rebinding.
        /// </summary>
        private RasterLayer m_rasterLayer;

        /// <summary>
        /// The single source every child control binds to, so replacing its DataSource rebinds all
        /// of them at once.
        /// </summary>
        private System.Windows.Forms.BindingSource rasterLayerBindingSource;
        private System.Windows.Forms.TextBox nameTextBox;
        private TalsaTor.Controls.CollapsibleGroupBox extentsCollapsibleGroupBox;
        private System.Windows.Forms.Panel panel1;
        private TalsaTor.Controls.CollapsibleGroupBox historyCollapsibleGroupBox;
        private TalsaTor.Controls.CollapsibleGroupBox fieldsCollapsibleGroupBox;
        private TalsaTor.Controls.FieldsControl fieldsControl1;
        private System.Windows.Forms.SplitContainer mySplitContainer;
        private System.Windows.Forms.TextBox descriptionTextBox;
        private TalsaTor.Controls.CollapsibleGroupBox infoCollapsibleGroupBox;
        private System.Windows.Forms.TextBox infoTextBox;
        private System.Windows.Forms.ToolTip myToolTip;
        private TalsaTor.Controls.ExtentsControl extentsControl1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private TalsaTor.Controls.HistoryControl historyControl1;
        /// <summary>
        /// Ranges from 0 to 255 (Maximum is set in InitializeComponent, Minimum keeps its default)
        /// and is two-way bound to the layer's Alpha; label2 shows the same value.
        /// </summary>
        private System.Windows.Forms.TrackBar myAlphaTrackBar;
        private System.Windows.Forms.Label label2;

        /// <summary>   Required designer variable. </summary>
        private System.ComponentModel.IContainer components = null;

        #region Construction

        /// <summary>   Constructor. </summary>
        /// <param name="controller">   The controller. </param>
        public RasterLayerControl(IController controller)
        {
            InitializeComponent();

            // In the designer no controller is supplied, so setup stops once the controls are
            // built.
            if (DesignMode)
                return;

            Trace.Assert(controller != null);
            SetController(controller);

            // Binds the panel to whichever raster layer is active when the panel is created.
            Layer = controller.GetActiveLayer<RasterLayer>();
        }

        #endregion

        #region Properties

        /// <summary>   Gets or sets the layer. </summary>
        /// <value> The layer. </value>
        public override ILayer Layer
        {
            get => base.Layer;
            set
            {
                base.Layer = value;
                // The as cast yields null for a non-raster layer, and the setter then returns
                // early without touching the binding.
                RasterLayer = value as RasterLayer;
            }
        }

        /// <summary>   Gets or sets the raster layer. </summary>
        /// <value> The raster layer. </value>
        internal RasterLayer RasterLayer
        {
            get => m_rasterLayer;
            set
            {
                // The same layer again skips resetting DataSource, which would otherwise rebind
                // every control.
                if (value == m_rasterLayer)
                    return;

                m_rasterLayer = value;
                if (m_rasterLayer == null)
                    return;
                try
                {
                    // Assigning the instance in place of the design-time type makes each binding
                    // read this layer's values; any exception from rebinding is discarded here.
                    rasterLayerBindingSource.DataSource = m_rasterLayer;
                }
                catch { }
            }
        }

        #endregion

        #region Event subscription

        /// <summary>   Receives notification of the active layer changing. </summary>
        /// <param name="sender">   Source of the event. </param>
        /// <param name="e">        Layer event information. </param>
        [EventSubscription("event:Map/Layer/Active", HandlerStrategy.UserInterface)]
        [EventSubscription("event:Map/Layer/Changed", HandlerStrategy.UserInterface)]
        public void ActiveLayerChanged(object sender, LayerEventArgs e)
        {
            // Both subscribed events arrive here under the UserInterface strategy; going through
            // Layer keeps the base and raster references in step.
            Layer = e.Layer;
        }


        #endregion

        #region Events

        /// <summary>   Clean up any resources being used. </summary>
        /// <param name="disposing">    true if managed resources should be disposed; otherwise false. </param>
        protected override void Dispose(bool disposing)
        {
            // components owns the binding source and tooltip created with it, so disposing it
            // releases them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        /// <summary>   Required method for Designer support. </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.rasterLayerBindingSource = new System.Windows.Forms.BindingSource(this.components);
            // Set before the bindings below: Mono resolves a binding's member path when it is added.
            this.rasterLayerBindingSource.DataSource = typeof(TalsaTor.Raster.RasterLayer);
            this.extentsCollapsibleGroupBox = new TalsaTor.Controls.CollapsibleGroupBox();
            this.extentsControl1 = new TalsaTor.Controls.ExtentsControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.descriptionTextBox = new System.Windows.Forms.TextBox();
            this.historyCollapsibleGroupBox = new TalsaTor.Controls.CollapsibleGroupBox();
            this.historyControl1 = new TalsaTor.Controls.HistoryControl();
            this.fieldsCollapsibleGroupBox = new TalsaTor.Controls.CollapsibleGroupBox();
            this.fieldsControl1 = new TalsaTor.Controls.FieldsControl();
            this.mySplitContainer = new System.Windows.Forms.SplitContainer();
            this.infoCollapsibleGroupBox = new TalsaTor.Controls.CollapsibleGroupBox();
            this.myAlphaTrackBar = new System.Windows.Forms.TrackBar();
            this.infoTextBox = new System.Windows.Forms.TextBox();
            this.myToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.label2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label nameLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label descriptionLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label infoLabel = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.rasterLayerBindingSource)).BeginInit();
            this.extentsCollapsibleGroupBox.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.historyCollapsibleGroupBox.SuspendLayout();
            this.fieldsCollapsibleGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mySplitContainer)).BeginInit();
            this.mySplitContainer.Panel1.SuspendLayout();
            this.mySplitContainer.Panel2.SuspendLayout();
            this.mySplitContainer.SuspendLayout();
            this.infoCollapsibleGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myAlphaTrackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // nameLabel
            // 
            nameLabel.AutoSize = true;
            nameLabel.Dock = System.Windows.Forms.DockStyle.Right;
            nameLabel.Location = new System.Drawing.Point(28, 0);
            nameLabel.Name = "nameLabel";
            nameLabel.Size = new System.Drawing.Size(38, 30);
            nameLabel.TabIndex = 3;
            nameLabel.Text = "Name:";
            nameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // descriptionLabel
            // 
            descriptionLabel.AutoSize = true;
            descriptionLabel.Dock = System.Windows.Forms.DockStyle.Right;
            descriptionLabel.Location = new System.Drawing.Point(3, 30);
            descriptionLabel.Name = "descriptionLabel";
            descriptionLabel.Size = new System.Drawing.Size(63, 92);
            descriptionLabel.TabIndex = 3;
            descriptionLabel.Text = "Description:";
            descriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // infoLabel
            // 
            infoLabel.AutoSize = true;
            infoLabel.Location = new System.Drawing.Point(6, 69);
            infoLabel.Name = "infoLabel";
            infoLabel.Size = new System.Drawing.Size(28, 13);
            infoLabel.TabIndex = 0;
            infoLabel.Text = "Info:";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(5, 27);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(37, 13);
            label1.TabIndex = 2;
            label1.Text = "Alpha:";
            // 
            // nameTextBox
            // 
            this.nameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.rasterLayerBindingSource, "Config.Name", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.nameTextBox.Location = new System.Drawing.Point(72, 5);
            this.nameTextBox.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(287, 20);
            this.nameTextBox.TabIndex = 0;
            // 
            // extentsCollapsibleGroupBox
            // 
            this.extentsCollapsibleGroupBox.AutoSize = true;
            this.extentsCollapsibleGroupBox.Controls.Add(this.extentsControl1);
            this.extentsCollapsibleGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.extentsCollapsibleGroupBox.Location = new System.Drawing.Point(0, 337);
            this.extentsCollapsibleGroupBox.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.extentsCollapsibleGroupBox.Name = "extentsCollapsibleGroupBox";
            this.extentsCollapsibleGroupBox.Padding = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.extentsCollapsibleGroupBox.Size = new System.Drawing.Size(260, 201);
            this.extentsCollapsibleGroupBox.SizeToFitContents = false;
            this.extentsCollapsibleGroupBox.TabIndex = 6;
            this.extentsCollapsibleGroupBox.TabStop = false;
            this.extentsCollapsibleGroupBox.Text = "Extents";
            // 
            // extentsControl1
            // 
            this.extentsControl1.AutoSize = true;
            this.extentsControl1.DataBindings.Add(new System.Windows.Forms.Binding("Extents", this.rasterLayerBindingSource, "Extents", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.extentsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.extentsControl1.Extents = null;
            this.extentsControl1.Location = new System.Drawing.Point(3, 18);
            this.extentsControl1.Name = "extentsControl1";
            this.extentsControl1.Size = new System.Drawing.Size(254, 178);
            this.extentsControl1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.tableLayoutPanel1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(260, 122);
            this.panel1.TabIndex = 7;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.nameTextBox, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.descriptionTextBox, 1, 1);
            this.tableLayoutPanel1.Controls.Add(descriptionLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(nameLabel, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(260, 122);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.descriptionTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.rasterLayerBindingSource, "Config.Description", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.descriptionTextBox.Location = new System.Drawing.Point(72, 34);
            this.descriptionTextBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.descriptionTextBox.Multiline = true;
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.Size = new System.Drawing.Size(287, 84);
            this.descriptionTextBox.TabIndex = 4;
            // 
            // historyCollapsibleGroupBox
            // 
            this.historyCollapsibleGroupBox.AutoSize = true;
            this.historyCollapsibleGroupBox.Controls.Add(this.historyControl1);
            this.historyCollapsibleGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.historyCollapsibleGroupBox.Location = new System.Drawing.Point(0, 158);
            this.historyCollapsibleGroupBox.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.historyCollapsibleGroupBox.Name = "historyCollapsibleGroupBox";
            this.historyCollapsibleGroupBox.Padding = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.historyCollapsibleGroupBox.Size = new System.Drawing.Size(260, 179);
            this.historyCollapsibleGroupBox.SizeToFitContents = false;
            this.historyCollapsibleGroupBox.TabIndex = 8;
            this.historyCollapsibleGroupBox.TabStop = false;
            this.historyCollapsibleGroupBox.Text = "History";
            // 
            // historyControl1
            // 
            this.historyControl1.AutoSize = true;
            this.historyControl1.DataBindings.Add(new System.Windows.Forms.Binding("History", this.rasterLayerBindingSource, "Config", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.historyControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.historyControl1.History = null;
            this.historyControl1.Location = new System.Drawing.Point(3, 18);
            this.historyControl1.Name = "historyControl1";
            this.historyControl1.Size = new System.Drawing.Size(254, 156);
            this.historyControl1.TabIndex = 0;
            // 
            // fieldsCollapsibleGroupBox
            // 
            this.fieldsCollapsibleGroupBox.Controls.Add(this.fieldsControl1);
            this.fieldsCollapsibleGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.fieldsCollapsibleGroupBox.Location = new System.Drawing.Point(0, 538);
            this.fieldsCollapsibleGroupBox.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.fieldsCollapsibleGroupBox.Name = "fieldsCollapsibleGroupBox";
            this.fieldsCollapsibleGroupBox.Padding = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.fieldsCollapsibleGroupBox.Size = new System.Drawing.Size(260, 208);
            this.fieldsCollapsibleGroupBox.SizeToFitContents = false;
            this.fieldsCollapsibleGroupBox.TabIndex = 9;
            this.fieldsCollapsibleGroupBox.TabStop = false;
            this.fieldsCollapsibleGroupBox.Text = "Fields";
            // 
            // fieldsControl1
            // 
            this.fieldsControl1.DataBindings.Add(new System.Windows.Forms.Binding("Fields", this.rasterLayerBindingSource, "Fields", true));
            this.fieldsControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fieldsControl1.Location = new System.Drawing.Point(3, 18);
            this.fieldsControl1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.fieldsControl1.Name = "fieldsControl1";
            this.fieldsControl1.Size = new System.Drawing.Size(254, 185);
            this.fieldsControl1.TabIndex = 0;
            this.myToolTip.SetToolTip(this.fieldsControl1, "Metadata associated with this layer");
            // 
            // mySplitContainer
            // 
            this.mySplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mySplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.mySplitContainer.Location = new System.Drawing.Point(0, 31);
            this.mySplitContainer.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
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
            this.mySplitContainer.Panel2.Controls.Add(this.infoCollapsibleGroupBox);
            this.mySplitContainer.Size = new System.Drawing.Size(260, 1066);
            this.mySplitContainer.SplitterDistance = 122;
            this.mySplitContainer.SplitterWidth = 6;
            this.mySplitContainer.TabIndex = 6;
            // 
            // infoCollapsibleGroupBox
            // 
            this.infoCollapsibleGroupBox.Controls.Add(this.label2);
            this.infoCollapsibleGroupBox.Controls.Add(this.myAlphaTrackBar);
            this.infoCollapsibleGroupBox.Controls.Add(label1);
            this.infoCollapsibleGroupBox.Controls.Add(infoLabel);
            this.infoCollapsibleGroupBox.Controls.Add(this.infoTextBox);
            this.infoCollapsibleGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.infoCollapsibleGroupBox.Location = new System.Drawing.Point(0, 0);
            this.infoCollapsibleGroupBox.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.infoCollapsibleGroupBox.Name = "infoCollapsibleGroupBox";
            this.infoCollapsibleGroupBox.Padding = new System.Windows.Forms.Padding(3, 5, 3, 5);
            this.infoCollapsibleGroupBox.Size = new System.Drawing.Size(260, 158);
            this.infoCollapsibleGroupBox.SizeToFitContents = false;
            this.infoCollapsibleGroupBox.TabIndex = 10;
            this.infoCollapsibleGroupBox.TabStop = false;
            this.infoCollapsibleGroupBox.Text = "Raster Information";
            // 
            // myAlphaTrackBar
            // 
            this.myAlphaTrackBar.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.myAlphaTrackBar.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.rasterLayerBindingSource, "Alpha", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.myAlphaTrackBar.Location = new System.Drawing.Point(40, 17);
            this.myAlphaTrackBar.Maximum = 255;
            this.myAlphaTrackBar.Name = "myAlphaTrackBar";
            this.myAlphaTrackBar.Size = new System.Drawing.Size(212, 45);
            this.myAlphaTrackBar.TabIndex = 3;
            this.myAlphaTrackBar.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
            // 
            // infoTextBox
            // 
            this.infoTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.infoTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.rasterLayerBindingSource, "Config.Info", true));
            this.infoTextBox.Font = new System.Drawing.Font("Consolas", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.infoTextBox.Location = new System.Drawing.Point(40, 69);
            this.infoTextBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.infoTextBox.Multiline = true;
            this.infoTextBox.Name = "infoTextBox";
            this.infoTextBox.ReadOnly = true;
            this.infoTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.infoTextBox.Size = new System.Drawing.Size(212, 79);
            this.infoTextBox.TabIndex = 1;
            this.myToolTip.SetToolTip(this.infoTextBox, "Detailed information about this raster layer");
            this.infoTextBox.WordWrap = false;
            // 
            // label2
            // 
            this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label2.AutoSize = true;
            this.label2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.rasterLayerBindingSource, "Alpha", true));
            this.label2.Location = new System.Drawing.Point(129, 47);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(13, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "0";
            // 
            // RasterLayerControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoScroll = true;
            this.Controls.Add(this.mySplitContainer);
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "RasterLayerControl";
            this.Size = new System.Drawing.Size(260, 1097);
            this.Controls.SetChildIndex(this.mySplitContainer, 0);
            ((System.ComponentModel.ISupportInitialize)(this.rasterLayerBindingSource)).EndInit();
            this.extentsCollapsibleGroupBox.ResumeLayout(false);
            this.extentsCollapsibleGroupBox.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.historyCollapsibleGroupBox.ResumeLayout(false);
            this.historyCollapsibleGroupBox.PerformLayout();
            this.fieldsCollapsibleGroupBox.ResumeLayout(false);
            this.mySplitContainer.Panel1.ResumeLayout(false);
            this.mySplitContainer.Panel2.ResumeLayout(false);
            this.mySplitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mySplitContainer)).EndInit();
            this.mySplitContainer.ResumeLayout(false);
            this.infoCollapsibleGroupBox.ResumeLayout(false);
            this.infoCollapsibleGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myAlphaTrackBar)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

    }
}
