/*
 * Hosts a WPF map control, obtained from MapControlFactory, inside a Windows Forms ElementHost and
 * exposes it as a map view. WPF mouse, keyboard, context-menu and file-drop events from the inner
 * control are translated and passed to the current InputHandler. Down, move and up events first
 * convert the pointer position to projected and geographic coordinates. Layer and feature events
 * from the event broker cause a redraw or input setup only when they concern this control's map.
 * The inner control exists only outside design mode and only when a "Skia" creator has been
 * registered with the factory before construction.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PrideLix.EventBroker;
using PrideLix.Utility;
using TalsaTor.Core;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Projections;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.UI;
using TalsaTor.Controls.Input;
using WpfControls = System.Windows.Controls;
using WpfInput = System.Windows.Input;

namespace TalsaTor.Controls
{
    public partial class MapControl : UserControl, IControllable, IControl, ISynchronizeInvoke, IMapView, INotifyPropertyChanged, IHaveInput, IHasNavigator
    {
        /// <summary>
        /// Created by CreateMapControl; it stays null in design mode or when no usable control is
        /// registered, and Cursor, OnGotFocus and OnResize check for that.
        /// </summary>
        private IMapControl m_innerMapControl = null;
        private IMap m_map = null;
        /// <summary>
        /// Projected world position of the pointer as last computed by UpdateCurrentPosition;
        /// handlers that do not recompute it report this stored value.
        /// </summary>
        private Coordinate m_current_projected_pos;
        private string m_status;
        private System.Windows.Forms.Integration.ElementHost myElementHost;
        private System.ComponentModel.IContainer components = null;

        // Eventing to facilitate communications to controller without using events directly.
        [Category("Mapping"),
         Description("Called when the map status is updated"), EventPublication("event:Map/Status")]
        public event EventHandler<StringEventArgs> StatusUpdate;

        [Category("UI"), Description("Called after the viewport changes because of a pan or a zoom")]
        public event EventHandler ViewportChanged;

        [Description("Called when the mouse moves")]
        public event EventHandler<MapFormEventArgs> CurrentPositionChanged;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IInputHandler InputHandler { get; set; }

        [Category("Mapping"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IMap Map
        {
            get { return m_map; }
            set
            {
                // Reassigning the same map does nothing, not even a PropertyChanged notification.
                if (m_map == value) return;
                this.m_map = value;
                // Setting null skips this block, so the inner control keeps its current map and
                // only PropertyChanged is raised.
                if (m_map != null)
                {
                    Text = m_map.Name;
                    // Input for the map's active layer is set up before the inner control receives
                    // the map and redraws.
                    InitLayer(m_map.Layers.Active);
                    m_innerMapControl.Map = m_map;
                    m_innerMapControl.Refresh();
                }
                RaisePropertyChanged("Map");
            }
        }

        [Category("Mapping"),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IViewport Viewport
        {
            get { return m_innerMapControl.Viewport; }
            // Assigning a viewport does not replace the inner one; it only navigates the existing
            // viewport to the given extents.
            set { Navigator.NavigateTo(value.Extents); }
        }

        [Browsable(false)]
        public IMapRenderer Renderer 
        { 
            get { return m_innerMapControl.Renderer; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Status
        {
            get { return m_status; }
            set
            {
                m_status = value;
                // The event fires on every assignment, even when the text is unchanged.
                StatusUpdate?.Invoke(this, new StringEventArgs(m_status));
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PointF CurrentScreenPosition { get; private set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GeographicCoordinate CurrentPosition { get; internal set; }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Coordinate CurrentProjectedPosition {  get { return m_current_projected_pos; } }

        public new Cursor Cursor
        {
            get { return base.Cursor; }
            set
            {
                // Before the inner control exists the assignment is ignored entirely, so
                // base.Cursor is not changed either.
                if (m_innerMapControl == null)
                    return;

                base.Cursor = value;
                // The WPF form of the cursor is applied to the inner control through
                // InvokeIfRequired.
                this.InvokeIfRequired(x => m_innerMapControl.Cursor = value.ToWpf());
            }
        }

        public MapControl()
        {
            // Must run first because CreateMapControl puts the inner control into myElementHost,
            // which is created here.
            InitializeComponent();
            //Lowercase Name is necessary for WPF to find the template of the 
            //subcontrol to add to this container.
            if (this.DesignMode) return;
            // CreateMapControl also writes the field itself, but this assignment wins, so a
            // control the factory returned without a viewport ends up as null.
            m_innerMapControl = this.CreateMapControl();
            CurrentPosition = GeographicCoordinate.Empty;
            // Replaces the "MapControl2" name given by InitializeComponent with a unique one per
            // instance; IMapView.Name appends it after the map name.
            this.Name = Guid.NewGuid().ToString();
            InputHandler = new DefaultInputHandler(this);
        }

        private void InitLayer(ILayer layer)
        {
            // The type is compared exactly, so any handler other than a plain DefaultInputHandler,
            // including a subclass of it, is popped before the new layer takes over input.
            if (InputHandler.GetType() != typeof(DefaultInputHandler)) 
                this.PopInputHandler(null);
            ISupportInput isinput = layer as ISupportInput;
            // Layers without ISupportInput leave input as the pop left it.
            if (isinput == null) return;
            isinput.InitializeInput(this);
            // If the layer's initialisation left no handler, the default one is installed so input
            // events are still routed.
            if (InputHandler == null) 
                InputHandler = new DefaultInputHandler(this);
        }

        private void UpdateCurrentPosition(System.Windows.Point screenPoint, bool altitude = false)
        {
            //EXCEPTION IS WEIRD YOU CAN CLICK WITH THE RIGHT BUTTON BEFORE LOADING.
            if (!IsHandleCreated) return;
            // Skips the conversion while the viewport is not yet usable, leaving the previous
            // position in place.
            if (!Viewport.IsValid()) return;
            // Any exception in the conversion is swallowed, so the mouse handler that called this
            // continues with whatever position was last stored.
            try
            {
                m_current_projected_pos = Viewport.ScreenToWorld(screenPoint.X, screenPoint.Y);
                // Altitude is looked up from the map only on request, otherwise it is NaN; every
                // call in this class passes false.
                m_current_projected_pos.Altitude = altitude ? m_map.GetAltitude(m_current_projected_pos) : (Distance)double.NaN;
                CurrentScreenPosition = new System.Drawing.PointF((float)screenPoint.X, (float)screenPoint.Y);
                // If Unproject does not return a GeographicCoordinate the cast gives null, the
                // next line throws, and the catch ends the update before CurrentPositionChanged
                // fires.
                CurrentPosition = m_map.Projection.Unproject(m_current_projected_pos) as GeographicCoordinate;
                CurrentPosition.Altitude = m_current_projected_pos.Altitude;
                // Listeners receive the parent form as IMapForm, which is null when the parent
                // form does not implement it.
                CurrentPositionChanged?.Invoke(this, new TalsaTor.Interfaces.MapFormEventArgs(this.ParentForm as IMapForm));
            }
            catch { }
        }

        private IMapControl CreateMapControl()
        {
            //Important, this control cannot work in design mode.
            if (this.DesignMode) return null;
            // Looks up the creator registered under "Skia"; nothing is created if no such
            // registration exists.
            m_innerMapControl = MapControlFactory.Create("Skia");
            // Mapwindow on load is too Early, so DesignMode doesnt work at all, so we have to check to see if the mapcontrol is valid
            // When first viewed as a window.
            if (m_innerMapControl == null || m_innerMapControl.Viewport == null) return null;
            // Viewport changes from pans or zooms are raised again with this control as sender.
            m_innerMapControl.Viewport.ViewportChanged += (s, e) =>
            {
                ViewportChanged?.Invoke(this, EventArgs.Empty);
            };

            m_innerMapControl.MouseDoubleClick += MapControl_MouseDoubleClick;
            m_innerMapControl.MouseDown += MapControl_MouseDown;
            m_innerMapControl.MouseUp += MapControl_MouseUp;
            m_innerMapControl.MouseMove += MapControl_MouseMove;

            m_innerMapControl.MouseWheel += MapControl_MouseWheel;

            m_innerMapControl.MouseEnter += MapControl_MouseEnter;
            m_innerMapControl.MouseLeave += MapControl_MouseLeave;

            m_innerMapControl.KeyDown += MapControl_KeyDown;
            m_innerMapControl.KeyUp += MapControl_KeyUp;
            m_innerMapControl.ContextMenuOpening += MapControl_ContextMenuOpening;
            m_innerMapControl.ContextMenuClosing += MapControl_ContextMenuClosing;
            m_innerMapControl.HandleFileDrop += MapControl_HandleFileDrop;
            m_innerMapControl.Renderer = RenderFactory.Create("Skia");  //This has to be set in order to get anything to render
            // The inner control is hosted as a WPF UIElement; if it is not one, the cast yields
            // null and the host is left empty.
            myElementHost.Child = m_innerMapControl as System.Windows.UIElement;
            return m_innerMapControl;
        }

        private PointF GetDpi()
        {
            var result = new PointF();
            // The lambda writes the DPI into the captured local, which is returned after the call.
            this.InvokeIfRequired(x => result = m_innerMapControl.GetDpi().ToPointF(), true);
            return result;
        }

        private void MapControl_HandleFileDrop(object sender, StringArrayEventArgs @event)
        {
            // Dropped file paths are opened into the map's active container; nothing happens when
            // no controller has been set.
            Controller?.Execute<List<ILayer>>(new OpenFiles(@event.Array, Map.GetActiveContainer(), true));
        }

        private void MapControl_ContextMenuClosing(object sender, WpfControls.ContextMenuEventArgs e)
        {
            // Every closing is reported with FocusLost as the reason, whatever actually closed the
            // menu.
            var args = new MenuClosingEventArgs(MenuCloseReason.FocusLost);
            InputHandler?.OnMenuClosing(this, args);
            // A handler that sets Cancel marks the WPF event handled.
            e.Handled = args.Cancel;
        }

        private void MapControl_ContextMenuOpening(object sender, WpfControls.ContextMenuEventArgs e)
        {
            var args = new System.ComponentModel.CancelEventArgs();
            InputHandler?.OnMenuOpening(this, args);
            // A handler that cancels opening marks the WPF event handled; with no handler the menu
            // opens normally.
            e.Handled = args.Cancel;
        }

        private void MapControl_KeyUp(object sender, WpfInput.KeyEventArgs e)
        {
            InputHandler?.OnKeyUp(this, e.ToKeyEventArgs());
            // KeyPress is made up after every KeyUp from the key's virtual-key code, which is the
            // character for letters, digits, space and enter, not from typed text.
            var key = (char)WpfInput.KeyInterop.VirtualKeyFromKey(e.Key);
            InputHandler?.OnKeyPress(this, new KeyPressEventArgs(key)); ;
        }

        private void MapControl_KeyDown(object sender, WpfInput.KeyEventArgs e)
        {
            InputHandler?.OnKeyDown(this, e.ToKeyEventArgs());
        }

        private void MapControl_MouseLeave(object sender, WpfInput.MouseEventArgs e)
        {
            // Enter, leave, wheel and double-click do not recompute the position; they report the
            // value last stored by move, down or up.
            InputHandler?.OnMouseLeave(this, e.ToPointerEventArgs(this, m_current_projected_pos));
        }

        private void MapControl_MouseEnter(object sender, WpfInput.MouseEventArgs e)
        {
            InputHandler?.OnMouseEnter(this, e.ToPointerEventArgs(this, m_current_projected_pos));
        }

        private void MapControl_MouseWheel(object sender, WpfInput.MouseWheelEventArgs e)
        {
            InputHandler?.OnMouseWheel(this, e.ToPointerEventArgs(this, m_current_projected_pos));
        }

        private void MapControl_MouseDoubleClick(object sender, WpfInput.MouseButtonEventArgs e)
        {
            InputHandler?.OnMouseDoubleClick(this, e.ToPointerEventArgs(this, m_current_projected_pos));
        }

        private void MapControl_MouseMove(object sender, WpfInput.MouseEventArgs e)
        {
            // The position is refreshed before the handler runs, so it receives the point now
            // under the pointer.
            UpdateCurrentPosition(e.GetPosition(m_innerMapControl as System.Windows.IInputElement), false);
            InputHandler?.OnMouseMove(this, e.ToPointerEventArgs(this, m_current_projected_pos));
        }

        private void MapControl_MouseUp(object sender, WpfInput.MouseButtonEventArgs e)
        {
            // Focus moves to the host and then the inner control, so the key events that follow
            // reach the KeyDown and KeyUp handlers.
            myElementHost.Focus();
            m_innerMapControl.Focus();
            UpdateCurrentPosition(e.GetPosition(m_innerMapControl as System.Windows.IInputElement), false);
            var args = e.ToPointerEventArgs(this, m_current_projected_pos);
            // The same arguments go to OnMouseUp and then OnMouseClick, so every button release is
            // also reported as a click.
            InputHandler?.OnMouseUp(this, args);
            InputHandler?.OnMouseClick(this, args);
        }

        private void MapControl_MouseDown(object sender, WpfInput.MouseButtonEventArgs e)
        {
            UpdateCurrentPosition(e.GetPosition(m_innerMapControl as System.Windows.IInputElement), false);
            InputHandler?.OnMouseDown(this, e.ToPointerEventArgs(this, m_current_projected_pos));
        }

        #region Subscriptions from AppplicationController

        //this is where we handle changes to the feature

        [EventSubscription("event:Map/Layer/Changed", HandlerStrategy.UserInterface)]
        public void HandleLayerChanged(object sender, LayerEventArgs e)
        {
            //ok do I contain this layer?
            if (e.Layer.Map != Map) return;
            // Layers of other maps return above without a redraw; the maps are compared by
            // reference.
            m_innerMapControl.Refresh();
        }

        
        /// <summary>
        /// Like the other layer subscriptions this asks for the UserInterface strategy,
        /// so InitLayer and any handler it installs are marshalled to the UI thread here.
        /// </summary>
        [EventSubscription("event:Map/Layer/Active", HandlerStrategy.UserInterface)]
        public void HandleActiveLayerChanged(object sender, LayerEventArgs e)
        {
            // A null layer or one from another map is ignored.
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
            // Redraws only when some IFeatureContainer layer of this map holds the feature; events
            // for features in other maps are ignored.
            if (Map.Layers.OfType<IFeatureContainer>().Any(x => x.Contains(feature, true)))
                this.Refresh(feature);
        }

        private void RefreshLayer(ILayer layer)
        {
            // Redraws the whole map when the layer belongs to it, not just that layer.
            if (Map.Contains(layer, true)) m_innerMapControl.Refresh();
        }

        /// <summary>
        /// Unlike the other subscriptions this uses the Publisher strategy rather than
        /// UserInterface, and it opens the properties form for the feature just drawn.
        /// </summary>
        [EventSubscription("event:Window/MapWindow/DrawEnd", HandlerStrategy.Publisher)]
        public void DrawEnd(object sender, FeatureEventArgs e) => Controller.Execute<IForm>(new ShowFeatureProperties(e.Feature));

        #endregion

        #region IMapView Controls

        /// <summary>
        /// Maps the screen point to projected world through the viewport, then unprojects it to
        /// geographic coordinates.
        /// </summary>
        public GeographicCoordinate GetLocation(PointF point, bool projected = false) => (GeographicCoordinate)Projection.Unproject(Viewport.ScreenToWorld(point.X, point.Y));

        public Image Snapshot() => m_innerMapControl.Snapshot();

        #endregion

        #region Eventing

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Focus received by the Windows Forms control is passed through the host into the WPF
            // control.
            myElementHost.Focus();
            m_innerMapControl?.Focus();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (this.DesignMode) return;
            // Announces loading through StatusUpdate directly, without changing Status.
            StatusUpdate?.Invoke(this, new StringEventArgs("Map Loaded"));
        }

        protected override void OnResize(EventArgs e)
        {
            // When an inner control exists, its viewport takes this control's display rectangle
            // after every resize.
            base.OnResize(e);
            //Need to tell the innerMapControl to update it's viewport 
            //It doesn't seem to pass through the events.
            if (m_innerMapControl != null) m_innerMapControl.Viewport.Bounds = this.DisplayRectangle;
        }
        #endregion

        #region INotifyPropertyChanged

        public event PropertyChangedEventHandler PropertyChanged;
        private void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion
        #region IControllable
        public bool SetController(IController controller)
        {
            // Always accepts the controller, which file drops and DrawEnd then use.
            this.Controller = controller;
            return true;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IController Controller { get; internal set; }

        public void Close()
        {

        }
        #endregion
        #region IView - MapControl

        public void RefreshGraphics() => m_innerMapControl.Refresh();

        #endregion

        #region IMapView
        /// <summary>
        /// The view name joins map and control names, so a map "Roads" and a control named "x" give
        /// "Roads:x"; assigning it is ignored.
        /// </summary>
        string IMapView.Name { get => Map.Name + ":" + Name; set { } }
        public IProjection Projection { get => Map.Projection; }

        /// <summary>
        /// PixelSize is the world distance between screen points (0,0) and (0,1), one pixel down;
        /// at 2.5 projected units per pixel it returns 2.5.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double PixelSize => Viewport.ScreenToWorld(0, 0).Distance(Viewport.ScreenToWorld(0, 1));

        /// <summary>
        /// Reading the scale uses the horizontal DPI; setting it goes through SetScale.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Scale MapScale { get => this.GetScreenScale(Dpi.X); set => this.SetScale(value); }

        /// <summary>
        /// Each read goes through GetDpi and queries the inner control again.
        /// </summary>
        public PointF Dpi => GetDpi();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double Resolution { get => m_innerMapControl.Viewport.Resolution; }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IMapNavigator Navigator { get => m_innerMapControl.Navigator; }

        /// <summary>
        /// Geographic input is first projected with the map's projection, then mapped to screen by
        /// the viewport.
        /// </summary>
        public PointF WorldToImage(Coordinate world) => Viewport.WorldToScreen(Map.Projection.Project(world));

        public RectangleF WorldToImage(Extents world) => GeometryHelper.WorldToScreen(Viewport, ProjectionHelper.Project(Map.Projection, world));

        /// <summary>
        /// Reverses WorldToImage: screen to projected world, then unprojected; the cast through
        /// object turns the result into a Coordinate.
        /// </summary>
        public Coordinate ImageToWorld(PointF screen) => (Coordinate)(object)Map.Projection.Unproject(Viewport.ScreenToWorld(screen.X, screen.Y));

        public Extents ImageToWorld(RectangleF screen) => ProjectionHelper.Unproject(Map.Projection, GeometryHelper.ScreenToWorld(Viewport, screen));

        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the empty ElementHost and applies its layout from resources; CreateMapControl
        /// fills in its child later.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(MapControl));
            this.myElementHost = new System.Windows.Forms.Integration.ElementHost();
            this.SuspendLayout();
            resources.ApplyResources(this.myElementHost, "elementHost1");
            this.myElementHost.Name = "elementHost1";
            this.myElementHost.Child = null;
            this.AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.myElementHost);
            this.DoubleBuffered = true;
            this.Name = "MapControl2";
            this.ResumeLayout(false);
        }

        #endregion

        #region System.ComponentModel.ISynchronizeInvoke
        /// <summary>
        /// These explicit IControl members forward to the matching Control members.
        /// </summary>
        void IControl.Update() => Update();
        object IControl.Tag { get => Tag; set => Tag = value; }
        bool IControl.IsDisposed { get => IsDisposed; }
        bool IControl.Focus() => Focus();
        void IControl.Select() => Select();
        System.Drawing.Point IControl.PointToScreen(System.Drawing.Point p) => this.PointToScreen(p);
        Control IControl.Parent { get => Parent; set => Parent = value; }
        #endregion
    }

    /// <summary>
    /// Registry of inner map control creators keyed by name; a creator must be registered before a
    /// MapControl is constructed for that control to get an inner map.
    /// </summary>
    public static class MapControlFactory
    {
        private static readonly Dictionary<string, ICreateMapControl> s_mapControls = new Dictionary<string, ICreateMapControl>();
        public static void Register(ICreateMapControl instance)
        {
            // A second registration under an existing name is ignored, so the first one stays in
            // use.
            if (!s_mapControls.ContainsKey(instance.Name))
                s_mapControls.Add(instance.Name, instance);
        }
        /// <summary>
        /// An unknown name returns null, which MapControl treats as having no inner control;
        /// otherwise the registered creator's Create member supplies the control.
        /// </summary>
        public static IMapControl Create(string name) => s_mapControls.ContainsKey(name) ? s_mapControls[name].Create : null;
    }
}
