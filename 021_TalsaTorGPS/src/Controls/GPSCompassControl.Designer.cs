namespace TalsaTor.GPS.Controls
{
    partial class GPSCompassControl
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
            this.myCompassControl = new PrideLix.GPSControl.CompassControl2();
            this.SuspendLayout();
            // 
            // myCompassControl
            // 
            this.myCompassControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myCompassControl.Location = new System.Drawing.Point(0, 0);
            this.myCompassControl.Margin = new System.Windows.Forms.Padding(6);
            this.myCompassControl.MaximumSize = new System.Drawing.Size(262, 333);
            this.myCompassControl.MinimumSize = new System.Drawing.Size(262, 333);
            this.myCompassControl.Name = "myCompassControl";
            this.myCompassControl.Size = new System.Drawing.Size(262, 333);
            this.myCompassControl.TabIndex = 0;
            // 
            // GPSCompassControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.Controls.Add(this.myCompassControl);
            this.Name = "GPSCompassControl";
            this.Size = new System.Drawing.Size(269, 339);
            this.ResumeLayout(false);

        }


        #endregion


        private PrideLix.GPSControl.CompassControl2 myCompassControl;



    }
}
