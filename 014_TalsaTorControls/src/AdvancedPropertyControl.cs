/*
 * Shows any object assigned to Object in a PropertyGrid that fills the control with its toolbar
 * hidden, so the object can be viewed and edited there; Object reads and writes the grid's
 * SelectedObject directly.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TalsaTor.Interfaces;

namespace TalsaTor.Controls
{
    public class AdvancedPropertyControl : InternalUserControl, IControl
    {
        private PropertyGrid myPropertyGrid;
        private IContainer components = null;

        public AdvancedPropertyControl()
        {
            InitializeComponent();
        }

        public object Object {
            get {
                return myPropertyGrid.SelectedObject;
            }
            set {
                myPropertyGrid.SelectedObject = value;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		private void InitializeComponent()
		{
            this.myPropertyGrid = new PropertyGrid();
            this.SuspendLayout();
            // 
            // myPropertyGrid
            // 
            this.myPropertyGrid.Dock = DockStyle.Fill;
            this.myPropertyGrid.Font = new Font("Tahoma", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.myPropertyGrid.Location = new Point(0, 0);
            this.myPropertyGrid.Name = "myPropertyGrid";
            this.myPropertyGrid.Size = new Size(264, 383);
            this.myPropertyGrid.TabIndex = 0;
            this.myPropertyGrid.ToolbarVisible = false;
            // 
            // PropertyControl
            // 
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.myPropertyGrid);
            this.Name = "PropertyControl";
            this.Size = new Size(264, 383);
            this.ResumeLayout(false);

        }
    }
}
