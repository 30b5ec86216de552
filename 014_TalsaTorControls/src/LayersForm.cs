/*
 * Hosts the layers tree in a dock window that can float or dock left or right, and ties the tree
 * to the application controller. SetController keeps only the first controller, hands it to the
 * tree and registers the tree with it; closing the form unregisters the tree, so the registration
 * lasts while the window is open. The IForm and IControl members pass each call to the inherited
 * Form member of the same name.
 */
using System.Drawing;
using System.Windows.Forms;
using TalsaTor.Common;
using TalsaTor.Interfaces;
using WeifenLuo.WinFormsUI.Docking;
using DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas;
using DockState = WeifenLuo.WinFormsUI.Docking.DockState;

namespace TalsaTor.Controls
{
    /// <summary>
    /// Dock window around the layers tree (maps, layers and features).
    /// </summary>
    public class LayersForm : DockContent, IControllable, IForm, IControl
    {
        private readonly LayersControl m_layersControl;

        public LayersForm()
        {
            m_layersControl = new LayersControl { Dock = DockStyle.Fill, Name = "layersControl" };
            Controls.Add(m_layersControl);
            DockAreas = DockAreas.Float | DockAreas.DockLeft | DockAreas.DockRight;
            ShowHint = DockState.DockLeft;
            Icon = Common.Properties.Resources.Layers;
            Name = "LayersForm";
            Text = "Layers";
            this.SetCommonProperties(9.75f);
        }

        /// <summary>
        /// The hosted tree control.
        /// </summary>
        public LayersControl LayersControl => m_layersControl;

        public IController Controller { get; private set; }

        /// <summary>
        /// No single hosted IControl; the tree is reached through LayersControl.
        /// </summary>
        public IControl Control => null;

        /// <summary>
        /// Only the first controller is kept; the tree is registered with it for the map events.
        /// </summary>
        public bool SetController(IController controller)
        {
            // Later calls return true without change, so the tree is never registered twice.
            if (Controller != null) return true;
            Controller = controller;
            // If the tree refuses the controller, false is returned without registering, but the
            // controller stays stored, so any later call returns true at once.
            if (!m_layersControl.SetController(controller)) return false;
            controller.Register(m_layersControl);
            return true;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Null-conditional so a form closed before any controller was set still closes;
            // Unregister runs before the base class raises FormClosing.
            Controller?.Unregister(m_layersControl);
            base.OnFormClosing(e);
        }

        #region [IControl implementation]

        Icon IForm.Icon { get => Icon; set => Icon = value; }
        void IForm.BringToFront() => BringToFront();
        void IForm.Activate() => Activate();
        bool IForm.TopMost { get => TopMost; set => TopMost = value; }
        FormWindowState IForm.WindowState { get => WindowState; set => WindowState = value; }
        void IControl.Update() => Update();
        void IControl.Close() => Close();
        object IControl.Tag { get => Tag; set => Tag = value; }
        bool IControl.IsDisposed => IsDisposed;
        bool IControl.Focus() => Focus();
        void IControl.Select() => Select();
        Point IControl.PointToScreen(Point p) => PointToScreen(p);
        Control IControl.Parent { get => Parent; set => Parent = value; }

        #endregion
    }
}
