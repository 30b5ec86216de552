/*
 * Shows the properties of a map: a header with its 64-pixel image and name, plus collapsible
 * History, Fields and Layers sections. All three sections are data-bound through one
 * BindingSource, so pointing that source at a map in SetMap refreshes them together.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using TalsaTor.Common;
using TalsaTor.Interfaces;
using TalsaTor.CommonUI;

namespace TalsaTor.Controls
{
    public class MapPropertyControl : InternalUserControl
    {
        private IMap m_map;

        public MapPropertyControl()
        {
            InitializeComponent();
        }

        public void SetMap(IMap map)
        {
            if (IsDisposed) return;
            // Selecting the same map again returns early, so the bindings are not reset.
            if (map == m_map) return;
            m_map = map;

            myIconPictureBox.Image = map == null ? null : Helpers.GetImage(map, 64);
            myMapLabel.Text = map == null ? null : map.Name;

            // A null map clears the binding source so the sections stop showing the previous map;
            // otherwise the map itself becomes the bound data source.
            if (m_map == null) iMapBindingSource.Clear();
            else iMapBindingSource.DataSource = m_map;
        }

        #region [Designer]

        /// <summary>
        /// The designer binds layerCollectionControl.Layers to the map's Layers,
        /// fieldsControl.Fields to Fields, and historyControl.History to the map's MetaData.
        /// </summary>
        private BindingSource iMapBindingSource;
        private CollapsibleGroupBox layersGroupBox;
        private FieldsControl fieldsControl;
        private CollapsibleGroupBox fieldsGroupBox;
        private HistoryControl historyControl;
        private CollapsibleGroupBox historyGroupBox;
        private ToolStripMenuItem advancedToolStripMenuItem;
        private ContextMenuStrip contextMenuStrip;
        private Panel topPanel;
        private LayerCollectionControl layerCollectionControl;
        private Label myMapLabel;
        private PictureBox myIconPictureBox;

        /// <summary> Required designer variable. </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> Clean up any resources being used. </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer generated code

        /// <summary> Required method for Designer support - do not modify the contents of this method with the code editor. </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.iMapBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.layersGroupBox = new CollapsibleGroupBox();
            this.layerCollectionControl = new LayerCollectionControl();
            this.fieldsControl = new FieldsControl();
            this.fieldsGroupBox = new CollapsibleGroupBox();
            this.historyControl = new HistoryControl();
            this.historyGroupBox = new CollapsibleGroupBox();
            this.advancedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.topPanel = new System.Windows.Forms.Panel();
            this.myMapLabel = new System.Windows.Forms.Label();
            this.myIconPictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize) (this.iMapBindingSource)).BeginInit();
            this.layersGroupBox.SuspendLayout();
            this.fieldsGroupBox.SuspendLayout();
            this.historyGroupBox.SuspendLayout();
            this.contextMenuStrip.SuspendLayout();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.myIconPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // iMapBindingSource
            // 
            this.iMapBindingSource.DataSource = typeof(TalsaTor.Interfaces.IMap);
            // 
            // layersGroupBox
            // 
            this.layersGroupBox.AutoSize = true;
            this.layersGroupBox.Controls.Add(this.layerCollectionControl);
            this.layersGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.layersGroupBox.Location = new System.Drawing.Point(0, 368);
            this.layersGroupBox.MaximumSize = new System.Drawing.Size(0, 600);
            this.layersGroupBox.MinimumSize = new System.Drawing.Size(0, 100);
            this.layersGroupBox.Name = "layersGroupBox";
            this.layersGroupBox.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.layersGroupBox.Size = new System.Drawing.Size(281, 100);
            this.layersGroupBox.SizeToFitContents = false;
            this.layersGroupBox.TabIndex = 14;
            this.layersGroupBox.TabStop = false;
            this.layersGroupBox.Text = "Layers";
            // 
            // layerCollectionControl
            // 
            this.layerCollectionControl.AutoSize = true;
            this.layerCollectionControl.DataBindings.Add(new System.Windows.Forms.Binding("Layers", this.iMapBindingSource, "Layers", true));
            this.layerCollectionControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layerCollectionControl.Location = new System.Drawing.Point(3, 20);
            this.layerCollectionControl.Name = "layerCollectionControl";
            this.layerCollectionControl.Size = new System.Drawing.Size(275, 76);
            this.layerCollectionControl.TabIndex = 0;
            // 
            // fieldsControl
            // 
            this.fieldsControl.AutoSize = true;
            this.fieldsControl.DataBindings.Add(new System.Windows.Forms.Binding("Fields", this.iMapBindingSource, "Fields", true));
            this.fieldsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.fieldsControl.Location = new System.Drawing.Point(3, 20);
            this.fieldsControl.Name = "fieldsControl";
            this.fieldsControl.Size = new System.Drawing.Size(275, 76);
            this.fieldsControl.TabIndex = 0;
            // 
            // fieldsGroupBox
            // 
            this.fieldsGroupBox.AutoSize = true;
            this.fieldsGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.fieldsGroupBox.Controls.Add(this.fieldsControl);
            this.fieldsGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.fieldsGroupBox.Location = new System.Drawing.Point(0, 268);
            this.fieldsGroupBox.MaximumSize = new System.Drawing.Size(0, 600);
            this.fieldsGroupBox.MinimumSize = new System.Drawing.Size(0, 100);
            this.fieldsGroupBox.Name = "fieldsGroupBox";
            this.fieldsGroupBox.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.fieldsGroupBox.Size = new System.Drawing.Size(281, 100);
            this.fieldsGroupBox.SizeToFitContents = false;
            this.fieldsGroupBox.TabIndex = 13;
            this.fieldsGroupBox.TabStop = false;
            this.fieldsGroupBox.Text = "Fields";
            // 
            // historyControl
            // 
            this.historyControl.AutoSize = true;
            this.historyControl.DataBindings.Add(new System.Windows.Forms.Binding("History", this.iMapBindingSource, "MetaData", true));
            this.historyControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.historyControl.Location = new System.Drawing.Point(3, 20);
            this.historyControl.Name = "historyControl";
            this.historyControl.Size = new System.Drawing.Size(275, 174);
            this.historyControl.TabIndex = 0;
            // 
            // historyGroupBox
            // 
            this.historyGroupBox.AutoSize = true;
            this.historyGroupBox.Controls.Add(this.historyControl);
            this.historyGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.historyGroupBox.Location = new System.Drawing.Point(0, 70);
            this.historyGroupBox.Name = "historyGroupBox";
            this.historyGroupBox.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.historyGroupBox.Size = new System.Drawing.Size(281, 198);
            this.historyGroupBox.SizeToFitContents = false;
            this.historyGroupBox.TabIndex = 12;
            this.historyGroupBox.TabStop = false;
            this.historyGroupBox.Text = "History";
            // 
            // advancedToolStripMenuItem
            // 
            this.advancedToolStripMenuItem.Name = "advancedToolStripMenuItem";
            this.advancedToolStripMenuItem.Size = new System.Drawing.Size(127, 22);
            this.advancedToolStripMenuItem.Text = "Advanced";
            // 
            // contextMenuStrip
            // 
            this.contextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.advancedToolStripMenuItem});
            this.contextMenuStrip.Name = "contextMenuStrip1";
            this.contextMenuStrip.Size = new System.Drawing.Size(128, 26);
            // 
            // topPanel
            // 
            this.topPanel.ContextMenuStrip = this.contextMenuStrip;
            this.topPanel.Controls.Add(this.myMapLabel);
            this.topPanel.Controls.Add(this.myIconPictureBox);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(281, 70);
            this.topPanel.TabIndex = 11;
            // 
            // myMapLabel
            // 
            this.myMapLabel.AutoSize = true;
            this.myMapLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.myMapLabel.Location = new System.Drawing.Point(73, 3);
            this.myMapLabel.Name = "myMapLabel";
            this.myMapLabel.Size = new System.Drawing.Size(136, 25);
            this.myMapLabel.TabIndex = 3;
            this.myMapLabel.Text = "<map name>";
            // 
            // myIconPictureBox
            // 
            this.myIconPictureBox.Location = new System.Drawing.Point(3, 3);
            this.myIconPictureBox.Name = "myIconPictureBox";
            this.myIconPictureBox.Size = new System.Drawing.Size(64, 64);
            this.myIconPictureBox.TabIndex = 2;
            this.myIconPictureBox.TabStop = false;
            // 
            // MapPropertyControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.layersGroupBox);
            this.Controls.Add(this.fieldsGroupBox);
            this.Controls.Add(this.historyGroupBox);
            this.Controls.Add(this.topPanel);
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "MapPropertyControl";
            this.Size = new System.Drawing.Size(281, 901);
            ((System.ComponentModel.ISupportInitialize) (this.iMapBindingSource)).EndInit();
            this.layersGroupBox.ResumeLayout(false);
            this.layersGroupBox.PerformLayout();
            this.fieldsGroupBox.ResumeLayout(false);
            this.fieldsGroupBox.PerformLayout();
            this.historyGroupBox.ResumeLayout(false);
            this.historyGroupBox.PerformLayout();
            this.contextMenuStrip.ResumeLayout(false);
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.myIconPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #endregion
    }
}
