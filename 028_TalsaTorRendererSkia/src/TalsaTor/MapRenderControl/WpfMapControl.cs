/*
 * Hosts a SkiaSharp drawing element inside a WPF Grid and paints the current map through an
 * IMapRenderer. Any change to the viewport, and calls to Refresh or Clear, invalidate the element
 * on the UI thread. WPF then raises PaintSurface, which clears the canvas and hands it to the
 * renderer with the viewport and map. The viewport's size follows the control's actual size on
 * load and on every resize, and assigning a map creates a MapNavigator over that map and the
 * shared viewport. Mouse, drop and touch-manipulation events are wired up in the constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using TalsaTor.Core;
using TalsaTor.Core.Rendering;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.UI;
using Point = System.Windows.Point;

namespace TalsaTor.MapRenderControl
{
	public class WpfMapControl : Grid, INotifyPropertyChanged, TalsaTor.Controls.IMapControl
	{
		#region Constructor
		public WpfMapControl()
		{
			// Field initializers for SkiaCanvas and m_viewport run before this body, so both exist
			// when they are added and subscribed to here.
			Children.Add(SkiaCanvas);

			// The canvas is sized in WPF units rather than device pixels, matching the viewport
			// size taken from ActualWidth and ActualHeight.
			SkiaCanvas.IgnorePixelScaling = true;
			SkiaCanvas.PaintSurface += SKElementOnPaintSurface;

			Loaded += MapControlLoaded;

			MouseLeftButtonDown += MapControlMouseLeftButtonDown;
			MouseLeftButtonUp += MapControlMouseLeftButtonUp;
			MouseLeave += MapControlMouseLeave;
			MouseDown += MapControlMouseDown;
			SizeChanged += MapControlSizeChanged;
			ManipulationCompleted += OnManipulationCompleted;
			ManipulationInertiaStarting += OnManipulationInertiaStarting;
			Drop += MapControlDrop;

			AllowDrop = true;

			IsManipulationEnabled = true;

			m_viewport.ViewportChanged += (s, e) => RefreshGraphics();
		}
		#endregion Constructor

		#region Properties

		public IMapNavigator Navigator { get; set; }
		#endregion Properties

		#region Public methods



		public void RefreshGraphics()
		{
			RunOnUIThread(InvalidateCanvas);
		}
		#endregion Public methods

		#region Dependency Properties

		private static readonly DependencyProperty ResolutionProperty = DependencyProperty.Register("Resolution",
			typeof (double), typeof (WpfMapControl),
			new PropertyMetadata(OnResolutionChanged));
		#endregion Dependency Properties

		private SkiaSharp.Views.WPF.SKElement SkiaCanvas { get; } = CreateSkiaRenderElement();

		private static SkiaSharp.Views.WPF.SKElement CreateSkiaRenderElement()
		{
			return new SkiaSharp.Views.WPF.SKElement
			{
				VerticalAlignment = VerticalAlignment.Stretch,
				HorizontalAlignment = HorizontalAlignment.Stretch
			};
		}

		private static void OnResolutionChanged(DependencyObject dependencyObject,
			DependencyPropertyChangedEventArgs e)
		{

		}

		private void MapControlDrop(object sender, DragEventArgs e)
		{
			// Only file drops are forwarded, as the array of dropped paths.
			if (e.Data.GetDataPresent(DataFormats.FileDrop)) HandleFileDrop?.Invoke(this, new StringArrayEventArgs((string[])e.Data.GetData(DataFormats.FileDrop)));
		}

		private void MapControlMouseDown(object sender, MouseButtonEventArgs e)
		{
			// The second press of a double click raises MouseDoubleClick with the original sender
			// and arguments.
			if (e.ClickCount == 2) MouseDoubleClick?.Invoke(sender, e);
		}

		internal void InvalidateCanvas()
		{
			SkiaCanvas.InvalidateVisual();
		}

		private void MapControlLoaded(object sender, RoutedEventArgs e)
		{
			SetViewportSize();

			// So that the child controls can get events.
			Focusable = true;
		}

		private void MapControlSizeChanged(object sender, SizeChangedEventArgs e)
		{
			// Clip to the new bounds so drawing does not spill outside the control.
			Clip = new RectangleGeometry { Rect = new Rect(0, 0, ActualWidth, ActualHeight) };
			SetViewportSize();
		}

		private void MapControlMouseLeave(object sender, MouseEventArgs e)
		{
			ReleaseMouseCapture();
		}

		private void MapControlMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			// Capturing on press keeps mouse events coming to the control while dragging outside
			// it, until the button is released or the mouse leaves.
			CaptureMouse();
		}

		private void MapControlMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
		{
			RefreshData();
			ReleaseMouseCapture();
		}

		private void RunOnUIThread(Action action)
		{
			// Calls from other threads are queued on the dispatcher and run later; calls on the UI
			// thread run at once.
			if (!Dispatcher.CheckAccess())
				Dispatcher.BeginInvoke(action);
			else
				action();
		}

		private float ViewportWidth => (float) ActualWidth;
		private float ViewportHeight => (float) ActualHeight;

		private static void OnManipulationInertiaStarting(object sender,
			ManipulationInertiaStartingEventArgs e)
		{
			// WPF measures this in device-independent units per millisecond squared, so inertial
			// panning slows by 0.0024 per ms².
			e.TranslationBehavior.DesiredDeceleration = 24 / 10000d;
		}

		private void OnManipulationCompleted(object sender, ManipulationCompletedEventArgs e)
		{
			Refresh();
		}

		/// <summary>
		///     Let's draw stuff!
		/// </summary>
		private void SKElementOnPaintSurface(object sender,
			SkiaSharp.Views.Desktop.SKPaintSurfaceEventArgs args)
		{
			// Nothing is drawn until both a renderer and a map are set.
			if (Renderer == null || Map == null)
				return;

			var renderArea = args;

			// The renderer's DPI is replaced with the screen's horizontal DPI only when it already
			// holds a nonzero value.
			if (Renderer.Flags.DPI != 0) Renderer.Flags.DPI = (float) GetDpi().X;
			// The canvas is cleared to WhiteSmoke before each render, and that colour becomes the
			// background wherever the renderer draws nothing.
			renderArea.Surface.Canvas.Clear(SkiaSharp.SKColors.WhiteSmoke);
			Renderer.Render(renderArea.Surface.Canvas, Viewport, Map);
		}

		/// <summary>
		///     Return a snapshot of the current state.
		/// </summary>
		/// <returns></returns>
		public System.Drawing.Image Snapshot()
		{
			// Renders through RenderHelper with the same renderer, viewport and map as the
			// on-screen view.
			return RenderHelper.RenderToImage(Renderer, Viewport, Map);
		}

		#region INotifyPropertyChanged property

		/// <summary>
		///     Let's you know that we've changed
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		///     Raised when a property on this object has a new value.
		/// </summary>
		protected void OnPropertyChanged([CallerMemberName] string propertyName = "")
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		#endregion

		#region Public Properties

		public double UnSnapRotationDegrees
		{
			get { return m_unSnapRotationDegrees; }
			set
			{
				// PropertyChanged is raised only when the value actually differs.
				if (m_unSnapRotationDegrees != value)
				{
					m_unSnapRotationDegrees = value;
					OnPropertyChanged();
				}
			}
		}

		public double ReSnapRotationDegrees
		{
			get { return m_reSnapRotationDegrees; }
			set
			{
				if (m_reSnapRotationDegrees != value)
				{
					m_reSnapRotationDegrees = value;
					OnPropertyChanged();
				}
			}
		}

		public IMapRenderer Renderer
		{
			get { return m_renderer; }
			set
			{
				// Assigning the same instance is ignored and raises no event.
				if(ReferenceEquals(m_renderer, value))
					return;

				m_renderer = value;
				OnPropertyChanged();
			}
		}

		public IViewport Viewport => m_viewport;

		public IMap Map
		{
			get { return m_map; }
			set
			{
				if (m_map!=null)
				{
					m_map = null;
				}
				m_map = value;
				// Each non-null map gets a new navigator; assigning null keeps the previous
				// Navigator.
				if (m_map != null)
				{
					Navigator = new MapNavigator(m_map, m_viewport);
				}
				Refresh();
				OnPropertyChanged();
			}
		}
		#endregion

		public event System.Windows.Input.MouseButtonEventHandler MouseDoubleClick;
		private IMap m_map;
		private double m_unSnapRotationDegrees;
		private double m_reSnapRotationDegrees;
		private IMapRenderer m_renderer;

		public event EventHandler<StringArrayEventArgs> HandleFileDrop;

		/// <summary>
		/// Redraws the current view with any new data.
		/// </summary>
		public void Refresh()
		{
			RefreshData();
			RefreshGraphics();
		}

		public void RefreshData()
		{
		}

		public void Clear()
		{
			RefreshGraphics();
		}

		private void SetViewportSize()
		{
			m_viewport.SetSize(ViewportWidth, ViewportHeight);
		}

		private readonly IViewport m_viewport = new Viewport();

		#region IPlatformSpecificMapControl implementation

		public Point GetDpi()
		{
			// DPI is 96 times the device transform scale, so 150% scaling (M11 = 1.5) gives 144.
			// Before the control is connected to a presentation source, the result is (0,0).
			var source = PresentationSource.FromVisual(this);
			var dpiX = 0.0;
			var dpiY = 0.0;
			if (source != null)
			{
				dpiX = 96.0*source.CompositionTarget.TransformToDevice.M11;
				dpiY = 96.0*source.CompositionTarget.TransformToDevice.M22;
			}
			return new Point((float) dpiX, (float) dpiY);
		}
		#endregion

		/// <summary>
		/// These explicit IMapControl members, the cursor and the four events below, forward
		/// straight to the control's own WPF property and events.
		/// </summary>
		System.Windows.Input.Cursor TalsaTor.Controls.IMapControl.Cursor
		{
			get
			{
				return this.Cursor;
			}
			set
			{
				this.Cursor = value;
			}
		}

		event System.Windows.Input.MouseButtonEventHandler TalsaTor.Controls.IMapControl.MouseDown
		{
			add
			{
				this.MouseDown += value;
			}
			remove
			{
				this.MouseDown -= value;
			}
		}

		event System.Windows.Input.MouseButtonEventHandler TalsaTor.Controls.IMapControl.MouseUp
		{
			add
			{
				this.MouseUp += value;
			}
			remove
			{
				this.MouseUp -= value;
			}
		}

		event System.Windows.Controls.ContextMenuEventHandler TalsaTor.Controls.IMapControl.ContextMenuClosing
		{
			add
			{
				this.ContextMenuClosing += value;
			}
			remove
			{
				this.ContextMenuClosing -= value;
			}
		}

		event System.Windows.Controls.ContextMenuEventHandler TalsaTor.Controls.IMapControl.ContextMenuOpening
		{
			add
			{
				this.ContextMenuOpening += value;
			}
			remove
			{
				this.ContextMenuOpening -= value;
			}
		}
	}
}
