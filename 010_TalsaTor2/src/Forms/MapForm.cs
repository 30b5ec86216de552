/*
 * Wraps one MapControl3 as a document or floating window and passes the IMapForm members through
 * to it. The form and its control are both registered with the controller while the window lives,
 * and both are unregistered when it closes. Activation sets the controller's active map before
 * MapActive is raised.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PrideLix.EventBroker;
using TalsaTor.Controls;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Projections;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.UI;
using WeifenLuo.WinFormsUI.Docking;

namespace TalsaTor2
{
    /// <summary>
    /// The document window of a map: hosts a <see cref="MapControl3"/> and publishes the map
    /// window events. Activating it makes its map the active one; closing the last window of a map
    /// closes the map.
    /// </summary>
    internal class MapForm : DockContent, IMapForm, IControllable
    {
        private readonly MapControl3 m_mapControl;

        public MapForm(IController controller, IMap map)
        {
            // Only Document and Float are allowed, so a map window cannot be docked to a side of
            // the panel.
            DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.Document | WeifenLuo.WinFormsUI.Docking.DockAreas.Float;
            m_mapControl = new MapControl3 { Dock = DockStyle.Fill };
            Controls.Add(m_mapControl);
            // The controller is dereferenced inside SetController, so a null controller throws
            // here before any map is assigned.
            SetController(controller);
            m_mapControl.Map = map;
            // The map is dereferenced for its name, so a null map throws here.
            Text = map.Name;
            // The control's viewport changes are raised again with this form as the sender and in
            // the event arguments.
            m_mapControl.ViewportChanged += (s, e) => ViewportChanged?.Invoke(this, new MapFormEventArgs(this));
        }

        [EventPublication("event:Window/MapWindow/Shown")]
        public event EventHandler<MapFormEventArgs> MapShown;

        [EventPublication("event:Window/MapWindow/Active")]
        public event EventHandler<MapFormEventArgs> MapActive;

        [EventPublication("event:Window/MapWindow/Closed")]
        public event EventHandler<MapFormEventArgs> MapClosed;

        [EventPublication("event:Window/MapWindow/ViewportChanged")]
        public event EventHandler<MapFormEventArgs> ViewportChanged;

        public IController Controller { get; private set; }

        public bool SetController(IController controller)
        {
            Controller = controller;
            m_mapControl.SetController(controller);
            controller.Register(m_mapControl);
            controller.Register(this);
            return true;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            MapShown?.Invoke(this, new MapFormEventArgs(this));
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            // The active map is set first, so handlers of MapActive already find this window's map
            // in Controller.Maps.Active.
            Controller.Maps.Active = Map;
            MapActive?.Invoke(this, new MapFormEventArgs(this));
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // MapClosed is raised while the form and its control are still registered with the
            // controller.
            MapClosed?.Invoke(this, new MapFormEventArgs(this));
            Controller.Unregister(m_mapControl);
            Controller.Unregister(this);
            // The closing window may still be among those found, so it is excluded. With two
            // windows on one map, closing the first keeps the map and closing the second removes
            // it.
            if (!Controller.UIManager.FindWindows(Map).Any(x => x != this))
                Controller.Maps.Remove(Map);
        }

        /// <summary>Map windows are not kept in the layout (maps open through ShowMap).</summary>
        protected override string GetPersistString() => "MapForm";

        #region IMapForm, delegated to the map control

        /// <summary>
        /// Every member in this region calls the map control. CurrentPositionChanged adds and
        /// removes handlers on the control's own event, so they get the sender the control passes.
        /// </summary>
        public IControl Control => m_mapControl;
        public Image Snapshot() => m_mapControl.Snapshot();

        public event EventHandler<MapFormEventArgs> CurrentPositionChanged
        {
            add => m_mapControl.CurrentPositionChanged += value;
            remove => m_mapControl.CurrentPositionChanged -= value;
        }

        public IMapNavigator Navigator => m_mapControl.Navigator;
        public IProjection Projection => m_mapControl.Projection;
        public IMapRenderer Renderer => m_mapControl.Renderer;
        public IViewport Viewport => m_mapControl.Viewport;
        /// <summary>
        /// Name goes through the explicit IMapView implementation on both sides, so it is reachable
        /// only through an IMapView reference.
        /// </summary>
        string IMapView.Name { get => ((IMapView)m_mapControl).Name; set => ((IMapView)m_mapControl).Name = value; }
        /// <summary>
        /// Status is write-only here; there is no getter to read it back.
        /// </summary>
        public string Status { set => m_mapControl.Status = value; }
        public Scale MapScale { get => m_mapControl.MapScale; set => m_mapControl.MapScale = value; }
        public PointF Dpi => m_mapControl.Dpi;
        public IMap Map => m_mapControl.Map;
        public Coordinate CurrentProjectedPosition => m_mapControl.CurrentProjectedPosition;
        public GeographicCoordinate CurrentPosition => m_mapControl.CurrentPosition;
        public PointF CurrentScreenPosition => m_mapControl.CurrentScreenPosition;
        public void RefreshGraphics() => m_mapControl.RefreshGraphics();
        public void Refresh(Extents extents, int size) => m_mapControl.Refresh(extents, size);
        public void Refresh(IFeature feature, int size) => m_mapControl.Refresh(feature, size);
        public PointF WorldToImage(Coordinate world) => m_mapControl.WorldToImage(world);
        public RectangleF WorldToImage(Extents world) => m_mapControl.WorldToImage(world);
        public Coordinate ImageToWorld(PointF screen) => m_mapControl.ImageToWorld(screen);
        public Extents ImageToWorld(RectangleF screen) => m_mapControl.ImageToWorld(screen);
        public GeographicCoordinate GetLocation(PointF p, bool projected = false) => m_mapControl.GetLocation(p, projected);

        #endregion
    }
}
