/*
 * Adapts a PrintDocument to IMapView so map code can treat a print job as a view. Setting Map also
 * sets DocumentName, and Name reads that back. Coordinate conversions chain the map projection
 * with the Viewport, so Map and Viewport must both be set before any conversion or MapScale call.
 * MapScale builds new Viewport extents from the page width and the current centre. Window members
 * do nothing: invocation returns null, InvokeRequired is false and refresh calls are empty.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using TalsaTor.Common;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Interfaces;
using TalsaTor.Geographic.Projections;
using TalsaTor.Geometry;
using TalsaTor.Core;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.UI;
using Point = System.Drawing.Point;

// ReSharper disable once CheckNamespace
namespace TalsaTor.CommonUI {
    public class MapPrintDocumentBase : PrintDocument, IMapView {
        #region Members

        private IMap m_map;

        #endregion

        #region Events

        public event EventHandler<MapFormEventArgs> CurrentPositionChanged;

        #endregion

        #region IMapView implementation

        /// <inheritdoc />
        /// <summary>
        /// Internal handle to the Map
        /// </summary>
        public IMap Map {
            get => m_map;
            set {
                m_map = value;
                // The value must not be null, because its Name is read at once to become the
                // document name.
                DocumentName = m_map.Name;
            }
        }

        /// <inheritdoc />
        /// <summary>
        /// The current image/map view
        /// </summary>
        public IViewport Viewport { get; set; }

        public System.Drawing.Rectangle DisplayRectangle => Viewport.Bounds.Round();

        public IMapRenderer Renderer { get; }

        public PointF Dpi {
            get {
                var resolution = PrinterSettings.DefaultPageSettings.PrinterResolution;
                return new PointF(resolution.X, resolution.Y);
            }
        }

        public void RefreshGraphics() {
        }

        public void Refresh(Extents extents, int size) { }

        public void Refresh(IFeature feature, int size) { }

        public string Name {
            get => DocumentName;
            set { }
        }

        public string Status { set { } }

        public string ToolTip { set { } }

        /// <summary>
        /// Projects the world point with the map projection first, then the Viewport turns
        /// projected units into image pixels.
        /// </summary>
        public PointF WorldToImage(Coordinate world) => Viewport.WorldToScreen(Map.Projection.Project(world));

        public RectangleF WorldToImage(Extents world) => GeometryHelper.WorldToScreen(Viewport, ProjectionHelper.Project(Map.Projection, world));

        /// <summary>
        /// Runs the reverse order, from pixels to projected world through the Viewport and then
        /// unprojected, and casts the result to Coordinate.
        /// </summary>
        public Coordinate ImageToWorld(PointF screen) => (Coordinate)Map.Projection.Unproject(Viewport.ScreenToWorld(screen.X, screen.Y));

        public Extents ImageToWorld(RectangleF screen) => ProjectionHelper.Unproject(Map.Projection, GeometryHelper.ScreenToWorld(Viewport, screen));

        public Scale MapScale {
            set {
                // calculate the new viewport based on the scale passed in.
                // get the pixel resolution of the viewport.

                var printableWidthInCm = Viewport.Bounds.Width / 100.0 * 2.54;
                // Bounds width is read as hundredths of an inch. For example, 1000 units is 10 in
                // or 25.4 cm, and a scale Value of 50000 gives 25.4 * 50000 / 100 = 12700 m of
                // ground across the page.
                var printableWidthInMetres = printableWidthInCm * value.Value / 100.0;
                // The ground height keeps the viewport's aspect ratio: with bounds of 1000 x 800,
                // r is 1.25 and h is 12700 / 1.25 = 10160 m.
                var r = Viewport.Bounds.Width / (double)Viewport.Bounds.Height;
                var h = printableWidthInMetres / r;
                var halfH = h / 2.0;
                var halfW = printableWidthInMetres / 2.0;
                // The centre is unprojected so that the offsets are measured in geographic terms,
                // and the cast requires Unproject to return a GeographicCoordinate.
                var center = (GeographicCoordinate)Projection.Unproject(Viewport.Center);
                // Moves the centre half the height along bearings 0 and 180 and half the width
                // along 90 and 270. Only the Y of top and bottom and the X of left and right are
                // used.
                var top = center.GCProject(halfH, 0);
                var bottom = center.GCProject(halfH, 180);
                var right = center.GCProject(halfW, 90);
                var left = center.GCProject(halfW, 270);

                // The edges are tagged with the code 4326, then projected into the map projection
                // to become the Viewport's new extents.
                var geoEx = Extents.FromLTRB(left.X, top.Y, right.X, bottom.Y, "4326");
                var newEx = ProjectionHelper.Project(Projection, geoEx);
                Viewport.Extents = newEx;
            }
            // The getter recomputes the scale from the current Viewport and projection rather than
            // returning the last value set.
            get => ViewportHelpers.GetPrintScale(Viewport, Projection);
        }

        /// <summary>
        /// The cursor to show
        /// </summary>
        public Cursor Cursor { get; set; }

        public void Update() {
        }

        public void Close() {
        }

        /// <summary>
        /// A place for developers to use when manipulating the control via the app/plugin.
        /// </summary>
        public object Tag { get; set; }


        /// <summary>
        /// These members never run the delegate and return null.
        /// </summary>
        public IAsyncResult BeginInvoke(Delegate method, object[] args) => null;

        public object EndInvoke(IAsyncResult result) => null;

        public object Invoke(Delegate method, object[] args) => null;

        public bool InvokeRequired => false;

        public IProjection Projection => Map.Projection;

        public bool IsDisposed => false;

        public bool SetController(IController controller) {
            Controller = controller;
            return true;
        }

        [Browsable(false)]
        public IController Controller { get; internal set; }
        public global::System.Windows.Forms.Control Parent { get; set; }

        public bool Focus() => false;

        public void Select() { }

        public Point PointToScreen(Point p) => p;

        public GeographicCoordinate CurrentPosition { get; }

        public Coordinate CurrentProjectedPosition { get; }

        public PointF CurrentScreenPosition { get; }

        public IMapNavigator Navigator => null;

        /// <summary>
        /// Returns Empty when there is no map. Only when projected is true is the world point
        /// unprojected; otherwise the Viewport's world value is cast directly.
        /// </summary>
        public GeographicCoordinate GetLocation(PointF point, bool projected = false) {
            if (Map == null) return GeographicCoordinate.Empty;

            var world = Viewport.ScreenToWorld(point.X, point.Y);
            return (GeographicCoordinate)(projected ? Map.Projection.Unproject(world) : world);
        }

        #endregion
    }
}
