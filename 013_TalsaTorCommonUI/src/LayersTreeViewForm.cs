/*
 * Modal dialog that shows a layer container's children in a tree and exposes the user's pick;
 * GetLayersForExport opens it and reads SelectedLayers after OK.
 */
using System.Windows.Forms;

using TalsaTor.Interfaces;

namespace TalsaTor.CommonUI
{
    public class LayersTreeViewForm : BaseDialog
    {
        private LayersTreeViewControl myLayerTreeViewControl;
        private System.ComponentModel.IContainer components = null;

        public LayersTreeViewForm(ILayerContainer container)
        {
            InitializeComponent();
            // The container is assigned after InitializeComponent, which creates the tree control.
            myLayerTreeViewControl.Layer = container;
        }

        public System.Collections.Generic.List<ILayer> SelectedLayers => myLayerTreeViewControl.SelectedLayers;


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.myLayerTreeViewControl = new TalsaTor.CommonUI.LayersTreeViewControl();
            myBottomPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // myBottomPanel
            // 
            myBottomPanel.Location = new System.Drawing.Point(0, 300);
            myBottomPanel.Size = new System.Drawing.Size(302, 48);
            // 
            // myCancelButton
            // 
            myCancelButton.Location = new System.Drawing.Point(155, 10);
            // 
            // myOKButton
            // 
            myOKButton.Location = new System.Drawing.Point(72, 10);
            // 
            // myLayerTreeViewControl
            // 
            this.myLayerTreeViewControl.Dock = System.Windows.Forms.DockStyle.Fill;            
            this.myLayerTreeViewControl.Location = new System.Drawing.Point(0, 0);
            this.myLayerTreeViewControl.Name = "myLayerTreeViewControl";
            this.myLayerTreeViewControl.Size = new System.Drawing.Size(302, 348);
            this.myLayerTreeViewControl.TabIndex = 0;
            // 
            // LayersTreeViewForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(302, 348);
            this.Controls.Add(this.myLayerTreeViewControl);
            this.Name = "LayersTreeViewForm";
            this.Text = "Select Layers to Export";
            this.Controls.SetChildIndex(this.myLayerTreeViewControl, 0);
            this.Controls.SetChildIndex(this.myBottomPanel, 0);
            myBottomPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
