using System.ComponentModel;
using System.Windows.Forms.Integration;

namespace TalsaTor.Controls
{
    partial class MapControl3
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private ElementHost myElementHost;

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
            ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MapControl3));
            this.myElementHost = new System.Windows.Forms.Integration.ElementHost();
            this.SuspendLayout();
            // 
            // elementHost1
            // 
            resources.ApplyResources(this.myElementHost, "elementHost1");
            this.myElementHost.Name = "elementHost1";
            this.myElementHost.Child = null;
            // 
            // MapControl2
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.myElementHost);
            this.DoubleBuffered = true;
            this.Name = "MapControl2";
            this.ResumeLayout(false);
        }

#endregion
    }
 
}
