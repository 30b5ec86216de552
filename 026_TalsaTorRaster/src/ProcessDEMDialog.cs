/*
 * Presents a dialog where the user picks one DEM processing method from radio buttons grouped in a
 * panel. Method turns the checked button into its Tag string, and Options supplies a fixed
 * argument string whatever the choice.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace TalsaTor.Raster {
    public class ProcessDEMDialog : TalsaTor.CommonUI.BaseDialog {
        Label label1;
        Panel panel1;
        RadioButton myRoughnessRadioButton;
        RadioButton myPositionRadioButton;
        RadioButton myRoughnessIndexRadioButton;
        RadioButton myReliefRadioButton;
        RadioButton myAspectRadioButton;
        RadioButton mySlopeShadeRadioButton;
        RadioButton myHillShadeRadioButton;
        IContainer components = null;

        public ProcessDEMDialog() {
            InitializeComponent();
        }

        public string Method {
            get {
                var selected = this
                    .panel1
                    .Controls
                    .OfType<RadioButton>()
                    .FirstOrDefault(x => x.Checked);
                // With no button checked this falls back to "hillshade", the same tag the first
                // button carries. A checked button whose Tag is not a string yields null.
                return selected == null ? "hillshade" : selected.Tag as string;
            }
        }

        public string Options => "-z 5 -s 111120 -az 315";

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent() {
            this.label1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.myRoughnessRadioButton = new System.Windows.Forms.RadioButton();
            this.myPositionRadioButton = new System.Windows.Forms.RadioButton();
            this.myRoughnessIndexRadioButton = new System.Windows.Forms.RadioButton();
            this.myReliefRadioButton = new System.Windows.Forms.RadioButton();
            this.myAspectRadioButton = new System.Windows.Forms.RadioButton();
            this.mySlopeShadeRadioButton = new System.Windows.Forms.RadioButton();
            this.myHillShadeRadioButton = new System.Windows.Forms.RadioButton();
            this.myBottomPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // myBottomPanel
            // 
            this.myBottomPanel.Location = new System.Drawing.Point(0, 264);
            this.myBottomPanel.Size = new System.Drawing.Size(377, 48);
            // 
            // myCancelButton
            // 
            this.myCancelButton.Location = new System.Drawing.Point(192, 10);
            // 
            // myOKButton
            // 
            this.myOKButton.Location = new System.Drawing.Point(109, 10);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(338, 16);
            this.label1.TabIndex = 14;
            this.label1.Text = "Choose Digital Elevation Model (DEM) processing method:";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.myRoughnessRadioButton);
            this.panel1.Controls.Add(this.myPositionRadioButton);
            this.panel1.Controls.Add(this.myRoughnessIndexRadioButton);
            this.panel1.Controls.Add(this.myReliefRadioButton);
            this.panel1.Controls.Add(this.myAspectRadioButton);
            this.panel1.Controls.Add(this.mySlopeShadeRadioButton);
            this.panel1.Controls.Add(this.myHillShadeRadioButton);
            this.panel1.Location = new System.Drawing.Point(16, 45);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(343, 210);
            this.panel1.TabIndex = 15;
            // 
            // myRoughnessRadioButton
            // 
            this.myRoughnessRadioButton.AutoSize = true;
            this.myRoughnessRadioButton.Location = new System.Drawing.Point(22, 157);
            this.myRoughnessRadioButton.Name = "myRoughnessRadioButton";
            this.myRoughnessRadioButton.Size = new System.Drawing.Size(88, 20);
            this.myRoughnessRadioButton.TabIndex = 6;
            this.myRoughnessRadioButton.TabStop = true;
            this.myRoughnessRadioButton.Tag = "roughness";
            this.myRoughnessRadioButton.Text = "Roughness";
            this.myRoughnessRadioButton.UseVisualStyleBackColor = true;
            // 
            // myPositionRadioButton
            // 
            this.myPositionRadioButton.AutoSize = true;
            this.myPositionRadioButton.Location = new System.Drawing.Point(22, 133);
            this.myPositionRadioButton.Name = "myPositionRadioButton";
            this.myPositionRadioButton.Size = new System.Drawing.Size(180, 20);
            this.myPositionRadioButton.TabIndex = 5;
            this.myPositionRadioButton.TabStop = true;
            this.myPositionRadioButton.Tag = "TPI";
            this.myPositionRadioButton.Text = "Topographic Position Index";
            this.myPositionRadioButton.UseVisualStyleBackColor = true;
            // 
            // myRoughnessIndexRadioButton
            // 
            this.myRoughnessIndexRadioButton.AutoSize = true;
            this.myRoughnessIndexRadioButton.Location = new System.Drawing.Point(22, 109);
            this.myRoughnessIndexRadioButton.Name = "myRoughnessIndexRadioButton";
            this.myRoughnessIndexRadioButton.Size = new System.Drawing.Size(176, 20);
            this.myRoughnessIndexRadioButton.TabIndex = 4;
            this.myRoughnessIndexRadioButton.TabStop = true;
            this.myRoughnessIndexRadioButton.Tag = "TRI";
            this.myRoughnessIndexRadioButton.Text = "Terrain Ruggedness Index";
            this.myRoughnessIndexRadioButton.UseVisualStyleBackColor = true;
            // 
            // myReliefRadioButton
            // 
            this.myReliefRadioButton.AutoSize = true;
            this.myReliefRadioButton.Location = new System.Drawing.Point(22, 85);
            this.myReliefRadioButton.Name = "myReliefRadioButton";
            this.myReliefRadioButton.Size = new System.Drawing.Size(99, 20);
            this.myReliefRadioButton.TabIndex = 3;
            this.myReliefRadioButton.TabStop = true;
            this.myReliefRadioButton.Tag = "color-relief";
            this.myReliefRadioButton.Text = "Colour Relief";
            this.myReliefRadioButton.UseVisualStyleBackColor = true;
            // 
            // myAspectRadioButton
            // 
            this.myAspectRadioButton.AutoSize = true;
            this.myAspectRadioButton.Location = new System.Drawing.Point(22, 61);
            this.myAspectRadioButton.Name = "myAspectRadioButton";
            this.myAspectRadioButton.Size = new System.Drawing.Size(104, 20);
            this.myAspectRadioButton.TabIndex = 2;
            this.myAspectRadioButton.TabStop = true;
            this.myAspectRadioButton.Tag = "aspect";
            this.myAspectRadioButton.Text = "Aspect Shade";
            this.myAspectRadioButton.UseVisualStyleBackColor = true;
            // 
            // mySlopeShadeRadioButton
            // 
            this.mySlopeShadeRadioButton.AutoSize = true;
            this.mySlopeShadeRadioButton.Location = new System.Drawing.Point(22, 37);
            this.mySlopeShadeRadioButton.Name = "mySlopeShadeRadioButton";
            this.mySlopeShadeRadioButton.Size = new System.Drawing.Size(98, 20);
            this.mySlopeShadeRadioButton.TabIndex = 1;
            this.mySlopeShadeRadioButton.TabStop = true;
            this.mySlopeShadeRadioButton.Tag = "slope";
            this.mySlopeShadeRadioButton.Text = "Slope Shade";
            this.mySlopeShadeRadioButton.UseVisualStyleBackColor = true;
            // 
            // myHillShadeRadioButton
            // 
            this.myHillShadeRadioButton.AutoSize = true;
            this.myHillShadeRadioButton.Location = new System.Drawing.Point(22, 13);
            this.myHillShadeRadioButton.Name = "myHillShadeRadioButton";
            this.myHillShadeRadioButton.Size = new System.Drawing.Size(83, 20);
            this.myHillShadeRadioButton.TabIndex = 0;
            this.myHillShadeRadioButton.TabStop = true;
            this.myHillShadeRadioButton.Tag = "hillshade";
            this.myHillShadeRadioButton.Text = "Hill Shade";
            this.myHillShadeRadioButton.UseVisualStyleBackColor = true;
            // 
            // ProcessDEMDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.ClientSize = new System.Drawing.Size(377, 312);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label1);
            this.Name = "ProcessDEMDialog";
            this.Text = "Process DEM";
            this.Controls.SetChildIndex(this.myBottomPanel, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.myBottomPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
