/*
 * Keeps one toolbar shared across grid layers. Instance creates the control once, then rebinds it
 * to whichever layer is passed in. Setting Layer rebuilds the draw strip with one toggle button
 * per overlay in that layer's grid settings. Clicking one of those buttons flips its overlay
 * between enabled and disabled, and the Edit button asks the controller to show the current
 * layer's properties. The constructor registers the control with the controller it is given before
 * any layer is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TalsaTor.Controls;
using TalsaTor.DefaultGrid.Data;
using TalsaTor.Interfaces;

namespace TalsaTor.DefaultGrid.Controls
{
    public partial class OverlayToolbarControl : UserControl, IControllable
    {
        /// <summary>
        /// Shared by every call to Instance; after the first call, later calls reuse it, swap only
        /// the layer and ignore their controller argument.
        /// </summary>
        private static OverlayToolbarControl s_control = null;

        private GridLayer m_gridLayer = null;

        #region constructors
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="controller"></param>
        public OverlayToolbarControl(IController controller)
        {
            InitializeComponent();
            SetController(controller);
        }
        #endregion

        #region methods
        /// <summary>
        /// Initialize the tool bar buttons
        /// </summary>
        private void InitForm()
        {
            // Clears first so that rebinding to another layer, or to null, leaves no buttons from
            // the previous layer.
            myDrawToolStrip.Items.Clear();
            if (Layer == null) return;

            this.SuspendLayout();
            myDrawToolStrip.SuspendLayout();

            // Each button keeps its overlay in Tag so the click handler can find it again, and it
            // starts checked when the overlay is already enabled.
            foreach (OverlayType overlay in Layer.GridSettings.Overlays)
            {
                ToolStripButton button = new ToolStripButton()
                {
                    Text = overlay.Name,
                    ToolTipText = overlay.Description,
                    Image = overlay.Icon.ToBitmap(),
                    TextImageRelation = TextImageRelation.ImageAboveText,
                    Tag = overlay,
                    Checked = overlay.Enabled
                };
                button.Click += new EventHandler(ExecutePlugin);
                myDrawToolStrip.Items.Add(button);
            }

            myDrawToolStrip.ResumeLayout();
            myDrawToolStrip.PerformLayout();
            this.ResumeLayout(true);
        }

        /// <summary>
        /// Execute the plugin for the tool button currently pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ExecutePlugin(object sender, EventArgs e)
        {
            var button = sender as ToolStripButton;
            if (button == null) return;

            var overlay = button.Tag as OverlayType;
            if (overlay == null) return;

            // The check state is computed from the state before toggling, so it matches the
            // overlay's new state: an enabled overlay is unchecked and then disabled.
            button.Checked = !overlay.Enabled;
            if (overlay.Enabled)
                overlay.Disable();
            else
                overlay.Enable();
        }

        public static OverlayToolbarControl Instance(IController controller, GridLayer layer)
        {
            if (s_control == null)
                s_control = new OverlayToolbarControl(controller);

            // Assigning Layer runs InitForm, so the buttons are rebuilt on every call, even when
            // the same layer is passed again.
            s_control.Layer = layer;

            return s_control;
        }

        #endregion

        #region properties
        internal GridLayer Layer
        {
            get { return m_gridLayer; }
            set {
                m_gridLayer = value;
                InitForm();
            }
        }

        #endregion

        #region IControllable
        public IController Controller { get; internal set; }

        public bool SetController(IController controller)
        {
            Controller = controller;
            Controller.Register(this);
            return true;
        }
        #endregion

        #region EventHandlers
        private void EditButton_Click(object sender, EventArgs e)
        {
            // Passes the current Layer, which is null if no layer has been set.
            Controller.Execute(new ShowLayerProperties(Layer));
        }
        #endregion
    }
}
