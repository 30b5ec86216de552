/*
 * Shows the properties of one layer: a header with the layer's 64-pixel image and name, and below
 * it a property control that the layer's UI supplies. SetLayer swaps that lower control whenever a
 * different layer is given. It finds the UI either on the layer itself or among the controller's
 * plugins.
 */
using System.CodeDom.Compiler;
using System.Drawing;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.UI;
using TalsaTor.CommonUI;

namespace TalsaTor.Controls
{
    public class LayerPropertyControl : InternalUserControl
    {
        /// <summary>
        /// Property control currently hosted in controlPanel; it is removed before the next one is
        /// added.
        /// </summary>
        private ILayerControl m_control;
        private ILayer m_layer;

        public LayerPropertyControl()
        {
            InitializeComponent();
        }

        public void SetLayer(ILayer layer)
        {
            if (IsDisposed) return;
            // Passing the same layer again, including null twice in a row, leaves the view
            // untouched.
            if (m_layer == layer) return;
            m_layer = layer;

            myIconPictureBox.Image = layer == null ? null : Helpers.GetImage(layer, 64);
            myLayerLabel.Text = layer == null ? null : layer.Name;

            // The old control is removed first, so a layer with no UI, or whose UI returns no
            // control, leaves the panel empty.
            controlPanel.RemoveControl(m_control as Control);

			var ui = GetLayerUI(m_layer);
            if (ui == null) return;

            m_control = ui.Properties(m_layer);
            if (m_control == null) return;
            
            controlPanel.AddControl(m_control as Control);
        }

        private ILayerUI GetLayerUI(ILayer layer)
        {
            if (layer == null) return null;
            if (layer is ILayerUI ui) return ui;

			// The lookup compares the layer's full runtime type name, for example "A.B.MyLayer",
			// with each ILayerPlugin's CreatesType. The first matching plugin wins, and no match
			// gives null.
			var type = layer.GetType().ToString();
			return Controller.Plugins.OfType<ILayerUI>().FirstOrDefault(x => x is ILayerPlugin lp && lp.CreatesType == type);
        }

        #region [Designer]

        private Panel myTopPanel;
        private Label myLayerLabel;
        private PictureBox myIconPictureBox;
        private PanelNoAutoScroll controlPanel;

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
            this.myTopPanel = new System.Windows.Forms.Panel();
            this.myLayerLabel = new System.Windows.Forms.Label();
            this.myIconPictureBox = new System.Windows.Forms.PictureBox();
            this.controlPanel = new PanelNoAutoScroll();
            this.myTopPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize) (this.myIconPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // myTopPanel
            // 
            this.myTopPanel.Controls.Add(this.myLayerLabel);
            this.myTopPanel.Controls.Add(this.myIconPictureBox);
            this.myTopPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.myTopPanel.Location = new System.Drawing.Point(0, 0);
            this.myTopPanel.Name = "myTopPanel";
            this.myTopPanel.Size = new System.Drawing.Size(281, 70);
            this.myTopPanel.TabIndex = 13;
            // 
            // myLayerLabel
            // 
            this.myLayerLabel.AutoSize = true;
            this.myLayerLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.myLayerLabel.Location = new System.Drawing.Point(73, 3);
            this.myLayerLabel.Name = "myLayerLabel";
            this.myLayerLabel.Size = new System.Drawing.Size(142, 25);
            this.myLayerLabel.TabIndex = 1;
            this.myLayerLabel.Text = "<layer name>";
            // 
            // myIconPictureBox
            // 
            this.myIconPictureBox.Location = new System.Drawing.Point(3, 3);
            this.myIconPictureBox.Name = "myIconPictureBox";
            this.myIconPictureBox.Size = new System.Drawing.Size(64, 64);
            this.myIconPictureBox.TabIndex = 0;
            this.myIconPictureBox.TabStop = false;
            // 
            // controlPanel
            // 
            this.controlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controlPanel.Location = new System.Drawing.Point(0, 70);
            this.controlPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.controlPanel.Name = "controlPanel";
            this.controlPanel.Size = new System.Drawing.Size(281, 548);
            this.controlPanel.TabIndex = 14;
            // 
            // LayerPropertyControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.controlPanel);
            this.Controls.Add(this.myTopPanel);
            this.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "LayerPropertyControl";
            this.Size = new System.Drawing.Size(281, 618);
            this.myTopPanel.ResumeLayout(false);
            this.myTopPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize) (this.myIconPictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #endregion
    }
}
