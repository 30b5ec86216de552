/*
 * Options panel for a GridLayer. The constructor stores the layer and controller, subscribes to
 * settings changes, and fills a scrolling panel with one collapsible group per overlay that
 * supplies an editor control. Any settings property change asks the controller to refresh the
 * layer, and the context menu's Properties item asks it to show the layer properties window.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TalsaTor.Interfaces;
using TalsaTor.DefaultGrid.Data;
using TalsaTor.Controls;
using System.Diagnostics;
using TalsaTor.Core;
using System.Drawing;

namespace TalsaTor.DefaultGrid
{
    public partial class OverlayOptionsControl : LayerPropertiesControlBase
    {
        public OverlayOptionsControl(GridLayer layer, IController controller)
        {
            this.InitializeComponent();

            if (this.DesignMode)
                return;

            Trace.Assert(layer != null);
            Trace.Assert(controller != null);

            // Layer must be set first, because the GridSettings property used in the loop below is
            // read through it.
            this.Layer = layer;

            // The controller is stored before subscribing, since the change handler calls it.
            this.SetController(controller);
            layer.GridSettings.PropertyChanged += new PropertyChangedEventHandler(this.GridSettings_PropertyChanged);

            // Clearing removes the two designer-placed group boxes, so only the groups built below
            // remain.
            this.myControlsPanel.Controls.Clear();

            this.myControlsPanel.SuspendLayout();

            foreach (OverlayType overlay in this.GridSettings.Overlays )
            {
                Control control = overlay.GetControl();
                
                // Overlays that return no control get no group at all.
                if (control == null)
                    continue;

                // Group height is the editor's height plus 23; for example, a 101-pixel editor
                // gets a 124-pixel group. Tag keeps the overlay so a group can be traced back to
                // it.
                CollapsibleGroupBox cGroup = new CollapsibleGroupBox()
                {
                    Dock = DockStyle.Top,
                    Location = new Point(0, 0),
                    Size = new Size(275, control.Height + 23),
                    TabStop = false,
                    Text = overlay.Name,
                    Tag = overlay,
                    Font = new Font("Tahoma", 12, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)))
                };
                
                control.Dock = DockStyle.Top;
                cGroup.Controls.Add(control);
                cGroup.Click += Cgb_Click;

                this.myControlsPanel.Controls.Add(cGroup);
            }

            this.myControlsPanel.ResumeLayout(true);
            
        }
        private GridLayer GridLayer
        {
            get { return this.Layer as GridLayer; }
        }

        private GridSettingsType GridSettings
        {
            get { return this.GridLayer.GridSettings;  }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override ILayer Layer
        {
            get
            {
                return base.Layer;
            }
            set
            {
                // Only non-null GridLayer values pass these asserts, and the GridLayer and
                // GridSettings properties depend on that.
                Trace.Assert(value != null);
                Trace.Assert(value is GridLayer);

                base.Layer = value;
            }
        }

        public override System.ComponentModel.IComponent LayerContextMenu
        {
            get { return this.myLayerContextMenuStrip; }
        }

        /// <summary>
        /// Any settings property, not just Enabled, triggers a refresh of the whole layer.
        /// </summary>
        private void GridSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.Controller.Execute<bool>( new RefreshLayer( this.Layer ) );
        }

        private void PropertiesMenuItem_Click(object sender, EventArgs e)
        {
            this.Controller.Execute<IForm>(new ShowLayerProperties(this.Layer ));
        }

        private void OverlayOptionsControl_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Attached to every generated group. It only checks that the sender is a
        /// CollapsibleGroupBox.
        /// </summary>
        private void Cgb_Click(object sender, EventArgs e)
        {
            CollapsibleGroupBox groupBox = sender as CollapsibleGroupBox;
            if (groupBox == null)
                return;
        }
    
    }
}
