/*
 * Map layer that draws grid overlays. It holds a GridSettingsType whose Overlays list is drawn,
 * toggled and saved with the layer. Layer visibility is pushed down to each overlay's Enabled
 * flag, and Draw renders only enabled overlays unless the render context carries a "NoGrid" field.
 * Settings are saved in two ways: as an XML element through Any, and through the serialization
 * constructor and GetObjectData pair under the "GridSettings" key. When settings report an Enabled
 * change, the controller given through SetController refreshes the window, and Properties hands
 * out one cached OverlayOptionsControl until that control is closed or disposed.
 */
using System;
using System.Xml;
using System.Linq;
using System.Diagnostics;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.Serialization;
using PrideLix.Utility;
using TalsaTor.Core;
using TalsaTor.Data;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.UI;
using TalsaTor.PluginLib;
using TalsaTor.DefaultGrid.Properties;
using TalsaTor.Controls;
using TalsaTor.DefaultGrid.Data;
using TalsaTor.DefaultGrid.Controls;

namespace TalsaTor.DefaultGrid
{
    [Serializable]
    public class GridLayer : Layer, ILayerUI, IImplementRibbon, IOverlay, IControllable
    {
        #region constructors
        /// <summary>
        /// Both constructors set Index 100, the layer icon and Persist true. This one starts from a
        /// new GridSettingsType.
        /// </summary>
        public GridLayer() : base(Guid.NewGuid(), "Grid Layer")
        {
            this.Index = 100;
            this.GridSettings = new GridSettingsType();
            this.Icon = Resources.layer_grid;
            this.Persist = true;
        }

        /// <summary>
        /// Uses the given settings as they are. Unlike FromXmlElement, it attaches no
        /// PropertyChanged handler to them.
        /// </summary>
        public GridLayer(GridSettingsType settings) : base(Guid.NewGuid(), "Grid Layer")
        {
            this.Index = 100;
            this.GridSettings = settings;
            this.Icon = Resources.layer_grid;
            this.Persist = true;
        }
        #endregion

        #region properties

        /// <summary>
        /// Group is fixed to the overlays group, and the setter ignores any value.
        /// </summary>
        public override string Group
        {
            get { return LayerGroups.OVERLAYS; }
            set {  }
        }

        public override bool Visible
        {
            get { return base.Visible; }
            set
            {
                base.Visible = value;
                // Every overlay follows the layer. Hiding the layer disables each overlay, and
                // showing it enables all of them again, including ones that were off before.
                this.GridSettings.Overlays.ForEach((OverlayType o) => o.Enabled = value);
            }
        }
        
        public override string TypeDisplayName
        {
            get {return "Overlay Layer"; }
        }
        /// <summary>
        /// display options
        /// </summary>
        [Category("Data")]
        [DisplayName("Configuration")]
        [Description("Grid Layer configuration")]
        public GridSettingsType GridSettings { get; internal set; }

        #region serialization members
        /// <summary>
        /// Reading Any turns the current settings into an element. Writing it replaces the settings
        /// with whatever FromXmlElement produces.
        /// </summary>
        public override XmlElement Any
        {
            get { return GridSettings.ToElement(); }
            set { this.GridSettings = FromXmlElement(value); }

        }

        /// <summary>
        /// A null element gives a new GridSettingsType. A parse exception is traced and replaced by
        /// new GridSettingsType().CreateSettings(). Either way, the result gets this layer's
        /// PropertyChanged handler before it is returned.
        /// </summary>
        private GridSettingsType FromXmlElement(XmlElement value)
        {
            GridSettingsType type;

            try
            {
                type = (value == null) 
                    ? new GridSettingsType()
                    : Serializable<GridSettingsType>.FromElement(value);
            }
            catch (Exception e)
            {
                Trace.TraceError("GridLayer.FromXmlElement: Error: \r\n{0}", e);
                type = new GridSettingsType().CreateSettings();
            }

            type.PropertyChanged += this.GridSettings_PropertyChanged;
            return type;
        }

        /// <summary>
        /// Only a change to "Enabled" asks for a window refresh. If no controller has been set, the
        /// null-conditional call does nothing.
        /// </summary>
        private void GridSettings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Enabled")
                this.Controller?.Execute<bool>(new RefreshWindow(this));
        }
        #endregion
        #endregion

        #region serialization
        /// <summary>
        /// This constructor and GetObjectData must use the same "GridSettings" key, or saved layers
        /// lose their settings on load.
        /// </summary>
        protected GridLayer(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            this.GridSettings = (GridSettingsType)info.GetValue("GridSettings", typeof(GridSettingsType));
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("GridSettings", this.GridSettings);
        }
        #endregion

        #region methods
        public System.Windows.Forms.Control GetToolbarControl(IController controller)
        {
            return OverlayToolbarControl.Instance(controller, this);
        }

        #region input
        /// <summary>
        /// Optional: Grid has no input.
        /// </summary>
        /// <param name="view"></param>
        public virtual void InitializeInput(IMapView view)
        {
        }

        [Browsable(false)]
        public IController Controller { get; internal set; }

        /// <summary>
        /// Always accepts the controller and returns true. The stored controller is what the
        /// settings handler and the options control use.
        /// </summary>
        public bool SetController(IController controller)
        {
            this.Controller = controller;
            return true;
        }
        /// <summary>
        /// Base termination runs first, and then the settings are disposed if there are any.
        /// </summary>
        public override void Terminate()
        {
            base.Terminate();
            GridSettings?.Dispose();
        }
        #endregion

 
        public void Draw(IRenderContext context)
        {
            if (this.GridSettings == null)
                return;

            // A render context whose Fields contain "NoGrid" suppresses all grid drawing for that
            // pass.
            if (context.Fields.Contains("NoGrid"))
                return;

            // Overlays are drawn in list order, and any overlay whose Enabled is false is skipped.
            foreach (OverlayType overlay in this.GridSettings.Overlays.Where((OverlayType s) => s.Enabled))
                overlay.Draw(context);
        }

        /// <summary>
        /// Cached options control. It is marked NonSerialized so it is not written out with the
        /// layer.
        /// </summary>
        [NonSerialized]
        OverlayOptionsControl m_gridControl;
        /// <summary>
        /// Builds the control on the first call, or after the cached one was disposed. The Closed
        /// handler clears the cache, so the next call after closing builds a fresh control with the
        /// current controller.
        /// </summary>
        public ILayerControl Properties(ILayer layer)
        {
            if (m_gridControl == null || m_gridControl.IsDisposed)
            {
                m_gridControl = new OverlayOptionsControl(layer as GridLayer, this.Controller);

                m_gridControl.Closed += delegate(object x, FormClosedEventArgs y)
                {
                    this.m_gridControl = null;
                };
            }
            return m_gridControl;
        }

        #endregion
    }
}
