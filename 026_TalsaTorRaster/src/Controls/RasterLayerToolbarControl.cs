/*
 * A WinForms toolbar control for the active raster layer: two text boxes edit the Name and
 * Description of the layer's config through a binding source, and two buttons show layer info and
 * layer properties. Every change of the shown layer goes through the Layer property. Its setter
 * enables the tool strip only for a writable layer and rebinds the text boxes. Handlers marked for
 * map and layer broker topics reassign Layer, and Instance hands out one shared control that is
 * created on its first call.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using PrideLix.EventBroker;
using TalsaTor.Interfaces;
using TalsaTor.CommonUI;
using TalsaTor.Core;

namespace TalsaTor.Raster.Controls
{
    public class RasterLayerToolbarControl : UserControl, IControllable
    {
        /// <summary>
        /// InitializeComponent runs first because the Layer setter, used later, writes to the tool
        /// strip and binding source that it creates.
        /// </summary>
        public RasterLayerToolbarControl(IController controller)
        {
            this.InitializeComponent();
            this.SetController(controller);
            this.InitForm();
        }

        void InitForm()
        {
            this.SuspendLayout();
            
            this.ResumeLayout(true);
        }

        private static RasterLayerToolbarControl s_control;

        /// <summary>
        /// After the first call the cached control is returned and the controller argument is
        /// ignored; on the first call Layer may be set to null if no raster layer is active.
        /// </summary>
        public static RasterLayerToolbarControl Instance(IController controller)
        {
            if (s_control != null) return s_control;

            s_control = new RasterLayerToolbarControl(controller);
            s_control.Layer = controller.GetActiveLayer<RasterLayer>();
            return s_control;
        }

        private RasterLayer m_layer;        // our inner layer object

        // encapsulate the layer so it automatically grabs the active layer if necessary
        internal RasterLayer Layer
        {
            get 
            {
                // Lazy fetch: if the lookup throws, m_layer stays null, so the next read tries
                // again.
                if (m_layer == null)
                { 
                    try
                    {
                        m_layer = this.Controller.GetActiveLayer<RasterLayer>();
                    }
                    catch ( Exception )
                    {
                    } // don't care if this fails
                }
                return m_layer;
            }
            set
            {
                m_layer = value;

                // The tool strip is enabled only for a non-null, writable layer; a read-only layer
                // or a null layer disables it.
                myFeatureToolStrip.Enabled = (m_layer == null || m_layer.IsReadOnly == true ? false : true);
                // With no layer, the source gets the config type instead, so the bindings keep
                // their member names but show no data.
                this.rasterLayerConfigBindingSource.DataSource = ((m_layer == null) ? typeof(RasterLayerConfig) : m_layer.Config);
            }
        }

        #region EventBroker / IObserver implementation

        [EventSubscription("event:Map/Active", HandlerStrategy.Synchronous | HandlerStrategy.Publisher)]
        public void ActiveMapChanged(object sender, MapEventArgs e)
        {
            // A missing map, a missing layer list, or an active layer that is not a RasterLayer
            // all give null, which disables the toolbar.
            Layer = e.Map?.Layers?.Active as RasterLayer;
        }

        [EventSubscription("event:Map/Layer/Changed", HandlerStrategy.Synchronous | HandlerStrategy.Publisher)]
        public void LayerChanged(object sender, LayerEventArgs e)
        {
            // Only changes to the layer already shown are handled; assigning the same reference
            // again reapplies the read-only check and rebinds its config.
            if (m_layer == null || !ReferenceEquals(e.Layer, m_layer)) return;
            Layer = e.Layer as RasterLayer;
        }

        [EventSubscription("event:Map/Layer/ReadOnly", HandlerStrategy.Synchronous | HandlerStrategy.Publisher)]
        public void LayerReadOnly(object sender, LayerEventArgs e)
        {
        }

        [EventSubscription("event:Map/Layer/Active", HandlerStrategy.Asynchronous | HandlerStrategy.Publisher)]
        public void ActiveLayerChanged(object sender, LayerEventArgs e)
        {
            // This topic is delivered asynchronously, so the call is posted back to the UI thread
            // and re-entered there before touching controls.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action(() => ActiveLayerChanged(sender, e)));
                return;
            }
            Layer = e.Layer as RasterLayer;
        }

        #endregion

        #region Controllable implementation

        public IController Controller { get; internal set; }

        public bool SetController(IController controller)
        {
            this.Controller = controller;
            this.Controller.Register(this);
            return true;
        }

        #endregion

        private void LayerInfoButton_Click(object sender, EventArgs e)
        {
            OutputWindow win = new OutputWindow("Raster Information", true);
            // Shows the config's Info text in a modal output window owned by this control.
            win.WriteLine(this.Layer.Config.Info);
            win.ShowDialog(this);
        }

        private void LayerPropertiesButton_Click(object sender, EventArgs e)
        {
            // The current layer is handed to the controller as a ShowLayerProperties command
            // rather than being handled here.
            this.Controller.Execute(new TalsaTor.Controls.ShowLayerProperties(this.Layer));
        }

        #region Windows Form Designer generated code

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
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ToolStrip myFeatureToolStrip;
        private System.Windows.Forms.ToolStripButton myLayerPropertiesButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Panel myFormatControlPanel;
        private System.Windows.Forms.ToolStripButton myLayerInfoButton;
        private System.Windows.Forms.TextBox descriptionTextBox;
        private System.Windows.Forms.BindingSource rasterLayerConfigBindingSource;
        private System.Windows.Forms.TextBox nameTextBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        
        /// <summary>
        /// The text boxes bind Text to the config's Name and Description through
        /// rasterLayerConfigBindingSource, and the table sits in a panel that fills the space to
        /// the right of the left-docked tool strip.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label nameLabel;
            System.Windows.Forms.Label descriptionLabel;
            this.myFeatureToolStrip = new System.Windows.Forms.ToolStrip();
            this.myLayerPropertiesButton = new System.Windows.Forms.ToolStripButton();
            this.myLayerInfoButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.myFormatControlPanel = new System.Windows.Forms.Panel();
            this.descriptionTextBox = new System.Windows.Forms.TextBox();
            this.rasterLayerConfigBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            nameLabel = new System.Windows.Forms.Label();
            descriptionLabel = new System.Windows.Forms.Label();
            this.myFeatureToolStrip.SuspendLayout();
            this.myFormatControlPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.rasterLayerConfigBindingSource)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // nameLabel
            // 
            nameLabel.AutoSize = true;
            nameLabel.Dock = System.Windows.Forms.DockStyle.Right;
            nameLabel.Location = new System.Drawing.Point(28, 0);
            nameLabel.Name = "nameLabel";
            nameLabel.Size = new System.Drawing.Size(38, 26);
            nameLabel.TabIndex = 0;
            nameLabel.Text = "Name:";
            nameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // descriptionLabel
            // 
            descriptionLabel.AutoSize = true;
            descriptionLabel.Dock = System.Windows.Forms.DockStyle.Right;
            descriptionLabel.Location = new System.Drawing.Point(3, 26);
            descriptionLabel.Name = "descriptionLabel";
            descriptionLabel.Size = new System.Drawing.Size(63, 26);
            descriptionLabel.TabIndex = 2;
            descriptionLabel.Text = "Description:";
            descriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // myFeatureToolStrip
            // 
            this.myFeatureToolStrip.Dock = System.Windows.Forms.DockStyle.Left;
            this.myFeatureToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.myFeatureToolStrip.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.myFeatureToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.myLayerPropertiesButton,
            this.myLayerInfoButton,
            this.toolStripSeparator1});
            this.myFeatureToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.myFeatureToolStrip.Location = new System.Drawing.Point(0, 0);
            this.myFeatureToolStrip.Name = "myFeatureToolStrip";
            this.myFeatureToolStrip.Size = new System.Drawing.Size(109, 55);
            this.myFeatureToolStrip.TabIndex = 0;
            this.myFeatureToolStrip.Text = "Features";
            // 
            // myLayerPropertiesButton
            // 
            this.myLayerPropertiesButton.Image = global::TalsaTor.Raster.Properties.Resources.layer_edit;
            this.myLayerPropertiesButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.myLayerPropertiesButton.Name = "myLayerPropertiesButton";
            this.myLayerPropertiesButton.Size = new System.Drawing.Size(64, 52);
            this.myLayerPropertiesButton.Text = "Properties";
            this.myLayerPropertiesButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.myLayerPropertiesButton.Click += new System.EventHandler(this.LayerPropertiesButton_Click);
            // 
            // myLayerInfoButton
            // 
            this.myLayerInfoButton.Image = global::TalsaTor.Raster.Properties.Resources.layer_raster1;
            this.myLayerInfoButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.myLayerInfoButton.Name = "myLayerInfoButton";
            this.myLayerInfoButton.Size = new System.Drawing.Size(36, 52);
            this.myLayerInfoButton.Text = "Info";
            this.myLayerInfoButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.myLayerInfoButton.Click += new System.EventHandler(this.LayerInfoButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 55);
            // 
            // myFormatControlPanel
            // 
            this.myFormatControlPanel.Controls.Add(this.tableLayoutPanel1);
            this.myFormatControlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myFormatControlPanel.Location = new System.Drawing.Point(109, 0);
            this.myFormatControlPanel.Name = "myFormatControlPanel";
            this.myFormatControlPanel.Size = new System.Drawing.Size(462, 55);
            this.myFormatControlPanel.TabIndex = 3;
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.rasterLayerConfigBindingSource, "Description", true));
            this.descriptionTextBox.Location = new System.Drawing.Point(72, 29);
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.Size = new System.Drawing.Size(128, 20);
            this.descriptionTextBox.TabIndex = 3;
            // 
            // rasterLayerConfigBindingSource
            // 
            this.rasterLayerConfigBindingSource.DataSource = typeof(TalsaTor.Raster.RasterLayerConfig);
            // 
            // nameTextBox
            // 
            this.nameTextBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.rasterLayerConfigBindingSource, "Name", true));
            this.nameTextBox.Location = new System.Drawing.Point(72, 3);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size(128, 20);
            this.nameTextBox.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(nameLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.descriptionTextBox, 1, 1);
            this.tableLayoutPanel1.Controls.Add(descriptionLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.nameTextBox, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(200, 55);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // RasterLayerToolbarControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.myFormatControlPanel);
            this.Controls.Add(this.myFeatureToolStrip);
            this.Name = "RasterLayerToolbarControl";
            this.Size = new System.Drawing.Size(571, 55);
            this.myFeatureToolStrip.ResumeLayout(false);
            this.myFeatureToolStrip.PerformLayout();
            this.myFormatControlPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.rasterLayerConfigBindingSource)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
