/*
 * Wraps a LayerCollectionControl in a dockable window, with the control filling the whole form.
 * The Layers property reads and writes straight through to that inner control. As an
 * IControllable, the form stores whatever controller it is given. Its explicit IForm and IControl
 * members forward to the base Form and Control implementations, so callers that hold only those
 * interfaces drive the real window.
 */
#region Using Directives

using System.Windows.Forms;
using System.Drawing;

using WeifenLuo.WinFormsUI.Docking;
using DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas;
using DockState = WeifenLuo.WinFormsUI.Docking.DockState;

using TalsaTor.Interfaces;

#endregion

namespace TalsaTor.Controls
{
    /// <summary>
    /// The windows form class for layer collection control.
    /// </summary>
    public class LayerCollectionForm : DockContent, IControllable, IForm, IControl
    {
        private LayerCollectionControl layerCollectionControl;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Intializes the form.
        /// </summary>
        public LayerCollectionForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Gets the controller for the form.
        /// </summary>
        public IController Controller { get; private set; }

        /// <summary>
        /// Always returns null.
        /// </summary>
        public IControl Control
        {
            get { return null; }
        }

        #region "Properties"

        /// <summary>
        /// Gets or sets the layers in this control.
        /// </summary>
        public ILayerCollection Layers
        {
            // The inner control is created in InitializeComponent, so Layers can be used as soon
            // as the constructor returns.
            get { return layerCollectionControl.Layers; }
            set { layerCollectionControl.Layers = value; }
        }

        #endregion

        #region "IControllable Members"

        /// <summary>
        /// Sets the controller.
        /// </summary>
        /// <param name="controller">controller that controls this layer collection.</param>
        /// <returns>success</returns>
        public bool SetController(IController controller)
        {
            // Any value is accepted, including null, and it replaces the earlier controller. The
            // result is therefore always true.
            Controller = controller;
            return true;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docking is limited to floating, the bottom edge or the document area, and ShowHint makes
        /// the bottom edge the initial spot. The icon comes from the form's resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LayerCollectionForm));
            layerCollectionControl = new LayerCollectionControl();
            SuspendLayout();
            // 
            // layerCollectionControl
            // 
            layerCollectionControl.Dock = DockStyle.Fill;
            layerCollectionControl.Location = new Point(0, 0);
            layerCollectionControl.Margin = new Padding(5, 5, 5, 5);
            layerCollectionControl.Name = "layerCollectionControl";
            layerCollectionControl.Size = new Size(633, 247);
            layerCollectionControl.TabIndex = 0;
            // 
            // LayerCollectionForm
            // 
            AutoScaleDimensions = new SizeF(10F, 23F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(633, 247);
            Controls.Add(layerCollectionControl);
            DockAreas = DockAreas.Float | DockAreas.DockBottom | DockAreas.Document;
            Font = new Font("Tahoma", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Margin = new Padding(5, 5, 5, 5);
            Name = "LayerCollectionForm";
            ShowHint = DockState.DockBottom;
            Text = "Layers";
            ResumeLayout(false);
        }

        /// <summary>
        /// Explicit interface implementations that forward to the form.
        /// </summary>
        Icon IForm.Icon
        {
            // Each interface member calls the matching base member explicitly, so code that holds
            // only IForm or IControl gets the form's own behaviour.
            get { return base.Icon; }
            set { base.Icon = value; }
        }
        void IForm.BringToFront() { base.BringToFront(); }
        void IForm.Activate() { base.Activate(); }
        bool IForm.TopMost
        {
            get { return base.TopMost; }
            set { base.TopMost = value; }
        }
        FormWindowState IForm.WindowState
        {
            get { return base.WindowState; }
            set { base.WindowState = value; }
        }
        void IControl.Update() { base.Update(); }
        void IControl.Close() { base.Close(); }
        object IControl.Tag
        {
            get { return base.Tag; }
            set { base.Tag = value; }
        }
        bool IControl.IsDisposed
        {
            get { return base.IsDisposed; }
        }
        bool IControl.Focus() { return base.Focus(); }
        void IControl.Select() { base.Select(); }
        Point IControl.PointToScreen(Point p) { return base.PointToScreen(p); }
        /// <summary>
        /// Setting Parent through the interface reparents the form itself.
        /// </summary>
        System.Windows.Forms.Control IControl.Parent { get { return base.Parent; } set { base.Parent = value; } }
    }
}
