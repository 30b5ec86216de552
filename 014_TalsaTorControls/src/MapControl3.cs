/*
 * Hosts a WPF map control, created by factory name "Skia" with a "Skia" renderer, inside a Windows
 * Forms user control and presents it as a map view. The first non-null Map assignment creates the
 * inner control, wires its viewport, mouse, keyboard, context-menu and file-drop events to this
 * class, and attaches the map. Pointer handlers first convert the pointer to screen, projected and
 * geographic positions, then forward the event to the current InputHandler, which the active layer
 * can replace. Broker subscriptions redraw the view when layers or features of this map change.
 * Members that read Viewport, Renderer or Navigator need Map to have been set first, since the
 * inner control does not exist before that.
 */
using PrideLix.EventBroker;
using PrideLix.Utility;
using System;
using TalsaTor.Core;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.UI;
using TalsaTor.CommonUI;
using System.Windows.Input;
using System.Windows.Controls;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Projections;
using System.ComponentModel;
using System.Drawing;
using TalsaTor.Data.GeometryModel;
using System.Windows.Forms.Integration;
using System.Windows;
using System.Linq;
using TalsaTor.Controls.Input;
using TalsaTor.Geographic.Interfaces;
using Point = System.Windows.Point;
using KeyEventArgs = System.Windows.Input.KeyEventArgs;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;
using TalsaTor.Common;
using Extensions = TalsaTor.Interfaces.Extensions;

namespace TalsaTor.Controls
{
    public partial class MapControl3 : System.Windows.Forms.UserControl, IControllable, IControl, IMapView, INotifyPropertyChanged, IHaveInput, IHasNavigator
    {
        /// <summary>
        /// Null until Map is first set to a non-null map; after that the same control is kept and
        /// given each later map.
        /// </summary>
        private IMapControl m_wpfMapControl;
        private IMap m_map;
        /// <summary>
        /// Last pointer position in the viewport's world coordinates, before unprojection; every
        /// forwarded pointer event carries it.
        /// </summary>
        private TalsaTor.Geographic.Coordinate m_current_projected_pos;
        private string m_status;

        public MapControl3()
        {
            // The element host starts with no child; CreateMapControl attaches the WPF control
            // later.
            InitializeComponent();

            CurrentPosition = GeographicCoordinate.Empty;
            // Each instance gets a distinct GUID name, which IMapView.Name joins to the map name.
            Name = Guid.NewGuid().ToString();

            // A default handler is in place before any layer can install its own.
            InputHandler = new DefaultInputHandler(this);
        }

        [System.ComponentModel.Category("Mapping")]
        [Description("Called when the map status is updated")]
        [EventPublication("event:Map/Status")]
        public event EventHandler<StringEventArgs> StatusUpdate;

        [System.ComponentModel.Category("UI")]
        [Description("Called after the viewport changes because of a pan or a zoom")]
        public event EventHandler ViewportChanged;

        [Description("Called when the mouse moves")]
        public event EventHandler<MapFormEventArgs> CurrentPositionChanged;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IInputHandler InputHandler { get; set; }

        [System.ComponentModel.Category("Mapping")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IMap Map
        {
            get => m_map;
            set
            {
                // Assigning the same map again does nothing and raises no PropertyChanged.
                if (m_map == value) return;
                m_map = value;
                // For a null value only the field changes and PropertyChanged is raised; the inner
                // control is left as it is.
                if (m_map != null)
                {
                    Text = m_map.Name;
                    // The active layer's input setup runs before the inner control is created or
                    // given the new map.
                    InitLayer(m_map.Layers.Active);
                    if (m_wpfMapControl == null) m_wpfMapControl = CreateMapControl();
                    m_wpfMapControl.Map = m_map;

                    m_wpfMapControl.Refresh();
                }

                RaisePropertyChanged("Map");
            }
        }
        #region IMapView Implementation
        [System.ComponentModel.Category("Mapping")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IViewport Viewport
        {
            get => m_wpfMapControl.Viewport;
            // Setting does not replace the viewport object; it navigates to the given viewport's
            // extents.
            set => Navigator.NavigateTo(value.Extents);
        }

        public IMapRenderer Renderer => m_wpfMapControl.Renderer;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Status
        {
            get => m_status;
            set
            {
                m_status = value;
                // Raised on every assignment, even when the text is unchanged.
                StatusUpdate?.Invoke(this, new StringEventArgs(m_status));
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PointF CurrentScreenPosition { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GeographicCoordinate CurrentPosition { get; internal set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Coordinate CurrentProjectedPosition => m_current_projected_pos;

        public new System.Windows.Forms.Cursor Cursor
        {
            get => base.Cursor;
            set
            {
                // Until the inner control exists the assignment is dropped entirely, including the
                // base cursor.
                if (m_wpfMapControl == null) return;
                base.Cursor = value;
                this.InvokeIfRequired(x => m_wpfMapControl.Cursor = value.ToWpf());
            }
        }
        #endregion

        #region Events

        private void InitLayer(ILayer layer)
        {
            // A handler installed by the previous layer is popped first, so it does not outlive a
            // layer switch.
            if (InputHandler.GetType() != typeof(DefaultInputHandler)) this.PopInputHandler();

            // Only layers implementing ISupportInput install input; for other layers the handler
            // stays as the pop left it.
            if (!(layer is ISupportInput input)) return;
            input.InitializeInput(this);
            // If the layer's setup leaves no handler, a default one is restored.
            if (InputHandler == null) InputHandler = new DefaultInputHandler(this);
        }

        /// <summary>
        /// Skipped before the window handle exists or while the viewport is invalid, leaving the
        /// previous positions in place. Any exception is swallowed, so the fields set before the
        /// failing step keep their new values and the event is not raised. All callers here pass
        /// altitude as false, so Altitude ends up NaN.
        /// </summary>
        private void UpdateCurrentPosition(Point screenPoint, bool altitude = false)
        {
            if (!IsHandleCreated) return;
            if (!ViewportHelpers.IsValid(Viewport)) return;
            try
            {
                m_current_projected_pos = Viewport.ScreenToWorld(screenPoint.X, screenPoint.Y);
                m_current_projected_pos.Altitude = altitude ? m_map.GetAltitude(m_current_projected_pos) : double.NaN;
                CurrentScreenPosition = new PointF((float)screenPoint.X, (float)screenPoint.Y);
                // If Unproject returns another type, CurrentPosition becomes null and the next
                // line throws into the catch.
                CurrentPosition = m_map.Projection.Unproject(m_current_projected_pos) as GeographicCoordinate;
                CurrentPosition.Altitude = m_current_projected_pos.Altitude;
                // The event args hold the parent form when it implements IMapForm, otherwise null.
                CurrentPositionChanged?.Invoke(this, new MapFormEventArgs(ParentForm as IMapForm));
            }
            catch
            {
                // ignored
            }
        }

        /// <summary>
        /// Stores the new control in the field itself and also returns it; the Map setter assigns
        /// the same instance again.
        /// </summary>
        private IMapControl CreateMapControl()
        {
            m_wpfMapControl = MapControlFactory.Create("Skia"); // Create control
            // Viewport changes are re-raised as this control's ViewportChanged, with this control
            // as sender.
            m_wpfMapControl.Viewport.ViewportChanged +=
                (s, e) =>
                {
                    ViewportChanged?.Invoke(this, EventArgs.Empty);
                }; // Broadcast viewport changed event

            m_wpfMapControl.MouseDoubleClick += MapControl_MouseDoubleClick;
            m_wpfMapControl.MouseDown += MapControl_MouseDown;
            m_wpfMapControl.MouseUp += MapControl_MouseUp;
            m_wpfMapControl.MouseMove += MapControl_MouseMove;
            m_wpfMapControl.MouseWheel += MapControl_MouseWheel;
            m_wpfMapControl.MouseEnter += MapControl_MouseEnter;
            m_wpfMapControl.MouseLeave += MapControl_MouseLeave;

            m_wpfMapControl.KeyDown += MapControl_KeyDown;
            m_wpfMapControl.KeyUp += MapControl_KeyUp;

            m_wpfMapControl.ContextMenuOpening += MapControl_ContextMenuOpening;
            m_wpfMapControl.ContextMenuClosing += MapControl_ContextMenuClosing;

            m_wpfMapControl.HandleFileDrop += MapControl_HandleFileDrop;

            m_wpfMapControl.Renderer = RenderFactory.Create("Skia");

            // Attached with an as cast, so a control that is not a UIElement leaves the host
            // empty.
            myElementHost.Child = m_wpfMapControl as UIElement;
            return m_wpfMapControl;
        }

        private void MapControl_HandleFileDrop(object sender, StringArrayEventArgs @event)
        {
            // Dropped file paths are opened into the map's active container; without a controller
            // nothing happens.
            Controller?.Execute(new OpenFiles(@event.Array, Map.GetActiveContainer(), true));
        }

        private PointF GetDpi()
        {
            PointF dpi = default;
            this.InvokeIfRequired(x =>
            {
                // The DPI is copied out of the lambda into the local and returned after
                // InvokeIfRequired.
                dpi = m_wpfMapControl.GetDpi().ToPointF();
            }, true);

            return dpi;
        }

        private void MapControl_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            CancelEventArgs args = new CancelEventArgs();
            InputHandler?.OnMenuOpening(this, args);
            // A handler that sets Cancel marks the WPF event handled, which keeps the context menu
            // from opening.
            e.Handled = args.Cancel;
        }

        private void MapControl_ContextMenuClosing(object sender, ContextMenuEventArgs e)
        {
            // The close reason is always reported as KeyboardEsc, whatever closed the menu.
            MenuClosingEventArgs args = new MenuClosingEventArgs(MenuCloseReason.KeyboardEsc);
            InputHandler?.OnMenuClosing(this, args);
            e.Handled = args.Cancel;
        }

        private void MapControl_KeyUp(object sender, KeyEventArgs e)
        {
            InputHandler?.OnKeyUp(this, e.ToKeyEventArgs());
            // A key press is synthesized after each key up from the key's virtual-key code, which
            // is the character for letters, digits, space and enter.
            InputHandler?.OnKeyPress(this, new System.Windows.Forms.KeyPressEventArgs((char)KeyInterop.VirtualKeyFromKey(e.Key)));
        }

        private void MapControl_KeyDown(object sender, KeyEventArgs e)
        {
            InputHandler?.OnKeyDown(this, e.ToKeyEventArgs());
        }

        private void MapControl_MouseLeave(object sender, MouseEventArgs e)
        {
            // Enter, leave, wheel and double-click do not update the position; they pass the last
            // projected position.
            InputHandler?.OnMouseLeave(this, e.ToPointerEventArgs(this, m_current_projected_pos));
        }

        private void MapControl_MouseEnter(object sender, MouseEventArgs e)
        {
            InputHandler?.OnMouseEnter(this, e.ToPointerEventArgs(this, m_current_projected_pos));
        }

        private void MapControl_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            InputHandler?.OnMouseWheel(this, e.ToPointerEventArgs(this, m_current_projected_pos));
        }

        private void MapControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            InputHandler?.OnMouseDoubleClick(this, e.ToPointerEventArgs(this, m_current_projected_pos));
        }

        private void MapControl_MouseMove(object sender, MouseEventArgs e)
        {
            // The position is updated before forwarding, so the handler sees the pointer's new
            // world position.
            UpdateCurrentPosition(e.GetPosition(m_wpfMapControl as IInputElement), false); // The wpf control 
            InputHandler?.OnMouseMove(this, e.ToPointerEventArgs(this, m_current_projected_pos));
        }

        private void MapControl_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Focus moves to the host and then the WPF control, so later key events reach
            // MapControl_KeyDown and MapControl_KeyUp.
            myElementHost.Focus();
            m_wpfMapControl.Focus();

            UpdateCurrentPosition(e.GetPosition(m_wpfMapControl as IInputElement), false);
            var args = e.ToPointerEventArgs(this, m_current_projected_pos);
            // One args object serves both calls, so every mouse up also produces a click, however
            // far the pointer moved since mouse down.
            InputHandler?.OnMouseUp(this, args);
            InputHandler?.OnMouseClick(this, args);
        }

        private void MapControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            UpdateCurrentPosition(e.GetPosition(m_wpfMapControl as IInputElement), false);
            InputHandler?.OnMouseDown(this, e.ToPointerEventArgs(this, m_current_projected_pos));
        }
        #endregion

        #region Subscriptions

        [EventSubscription("event:Map/Layer/Changed", HandlerStrategy.UserInterface)]
        public void HandleLayerChanged(object sender, LayerEventArgs e)
        {
            // Changes to layers of other maps are ignored; for this map the whole view is redrawn.
            if (e.Layer.Map != Map) return;

            m_wpfMapControl.Refresh();
        }

        /// <summary>
        /// Like the other subscriptions, this one runs on the UI thread, where InitLayer installs
        /// the layer's input handler.
        /// </summary>
        [EventSubscription("event:Map/Layer/Active", HandlerStrategy.UserInterface | HandlerStrategy.Asynchronous)]
        public void HandleActiveLayerChanged(object sender, LayerEventArgs e)
        {
            // A null layer is ignored here, so InitLayer always gets a layer of this map.
            if (e.Layer == null || e.Layer.Map != Map) return;
            InitLayer(e.Layer);
        }

        [EventSubscription("event:Map/Layer/Visible", HandlerStrategy.UserInterface)]
        public void HandleLayerVisibleChanged(object sender, LayerEventArgs e) => RefreshLayer(e.Layer);


        [EventSubscription("event:Map/Layer/Feature/Removed", HandlerStrategy.UserInterface)]
        public void HandleFeatureRemoved(object sender, FeatureLayerEventArgs e) => RefreshFeature(e.Feature);

        [EventSubscription("event:Map/Layer/Feature/Changed", HandlerStrategy.UserInterface)]
        public void HandleFeatureChanged(object sender, FeatureLayerEventArgs e) => RefreshFeature(e.Feature);

        [EventSubscription("event:Map/Layer/Feature/Added", HandlerStrategy.UserInterface)]
        public void HandleFeatureAdded(object sender, FeatureLayerEventArgs e) => RefreshFeature(e.Feature);

        [EventSubscription("event:Map/Layer/Feature/SelectionChanged", HandlerStrategy.UserInterface)]
        public void HandleFeatureSelectionChanged(object sender, FeatureLayerEventArgs e) => RefreshFeature(e.Feature);

        private void RefreshFeature(IFeature feature)
        {
            if (feature == null) return;
            // Refreshes only when some feature layer of this map contains the feature; features of
            // other maps are ignored.
            if (Map.Layers.OfType<IHasFeatures>().Any(x => x.Contains(feature, true))) this.Refresh(feature);
        }

        private void RefreshLayer(ILayer layer)
        {
            if (layer == null) return;
            // Redraws the whole view, but only for layers this map contains.
            if (Map.Contains(layer, true)) m_wpfMapControl.Refresh();
        }

        [EventSubscription("event:Window/MapWindow/DrawEnd", HandlerStrategy.Asynchronous)]
        public void DrawEnd(object sender, FeatureEventArgs e) => Controller.Execute(new ShowFeatureProperties(e.Feature));
        #endregion

        #region Utilities
        /// <summary>
        /// Converts the screen point to viewport world coordinates, then unprojects; the cast
        /// throws if the result is not a GeographicCoordinate.
        /// </summary>
        public GeographicCoordinate GetLocation(PointF point, bool projected = false) => (GeographicCoordinate)Projection.Unproject(Viewport.ScreenToWorld(point.X, point.Y));

        public System.Drawing.Image Snapshot() => m_wpfMapControl.Snapshot();

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            myElementHost.Focus();
            // The inner control may not exist yet, hence the null check; the host still takes
            // focus.
            m_wpfMapControl?.Focus();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (DesignMode) return;
            // Raised directly, so Status and its field keep their previous value.
            StatusUpdate?.Invoke(this, new StringEventArgs("Map Loaded"));
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Keeps the viewport bounds equal to the client area; resizes before the inner control
            // exists are not applied.
            if (m_wpfMapControl != null) m_wpfMapControl.Viewport.Bounds = DisplayRectangle;
        }
        #endregion


        #region Implementation of INotifyPropertyChanged
        public event PropertyChangedEventHandler PropertyChanged;

        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Implementation of IControllable

        public bool SetController(IController controller)
        {
            // Any controller, including null, is accepted and true is always returned.
            Controller = controller;
            return true;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IController Controller { get; internal set; }

        public void Close()
        {
        }

        public void RefreshGraphics() => m_wpfMapControl.Refresh();


        #endregion

        #region Delegated

        string IMapView.Name
        {
            // For map "Roads" and a control named by GUID g this gives "Roads:g"; assignments are
            // discarded.
            get => $"{Map.Name}:{Name}";
            set
            {
            }
        }

        public IProjection Projection => Map.Projection;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double PixelSize => Viewport.ScreenToWorld(0, 0).Distance(Viewport.ScreenToWorld(0, 1));

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Scale MapScale
        {
            // Reading uses only the horizontal DPI, which is fetched again from the inner control
            // on each read.
            get => this.GetScreenScale(Dpi.X); set => this.SetScale(value);
        }

        public PointF Dpi => GetDpi();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double Resolution => m_wpfMapControl.Viewport.Resolution;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IMapNavigator Navigator => m_wpfMapControl.Navigator;

        /// <summary>
        /// Geographic input is projected into the map projection first, then mapped to screen by
        /// the viewport; ImageToWorld runs the same steps in reverse.
        /// </summary>
        public PointF WorldToImage(Coordinate world) => Viewport.WorldToScreen(Map.Projection.Project(world));
        public RectangleF WorldToImage(Extents world) => Viewport.WorldToScreen(Map.Projection.Project(world));
        public Coordinate ImageToWorld(PointF screen) => (Coordinate)Map.Projection.Unproject(Viewport.ScreenToWorld(screen.X, screen.Y));
        public Extents ImageToWorld(RectangleF screen) => Map.Projection.Unproject(Viewport.ScreenToWorld(screen));

        #endregion
    }
}
