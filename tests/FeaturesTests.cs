/*
 * Exercises the feature drawing, editing, conversion, import/export and picture tools and the grid
 * overlays. They run against an application controller whose UI manager and map view are remoting
 * proxies. The View proxy answers map-view calls with a fixed 4000-unit square viewport on 400
 * pixels, keeps whatever input handler a plugin pushes, and maps image points to world points by
 * multiplying by ten. Tests therefore drive a tool by feeding mouse events straight into the
 * pushed handler. Picture tests build a real main window over a temporary folder; rendering tests
 * draw a map with the Skia renderer and count pixel colours.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using TalsaTor.Core;
using TalsaTor.Core.Rendering;
using TalsaTor.Data;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Data.GeometryModel;
using TalsaTor.DefaultGrid;
using TalsaTor.DefaultGrid.Data;
using TalsaTor.Features;
using TalsaTor.Features.Aspects;
using TalsaTor.Features.Plugins;
using TalsaTor.Features.Tools;
using TalsaTor.Geographic;
using TalsaTor.Geometry;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.UI;
using TalsaTor.Renderer.Skia;
using Xunit;
using AppController = TalsaTor.Controller.Controller;
using Point = TalsaTor.Data.GeometryModel.Point;

namespace TalsaTor.Tests
{
    public class FeaturesTests
    {
        /// <summary>
        /// A map view whose pixels are 10 world units; it records the pushed input handler. Given a
        /// window, it owns the dialogs shown over it.
        /// </summary>
        class View : RealProxy, IRemotingTypeInfo
        {
            /// <summary>
            /// Holds the handler a plugin pushed through set_InputHandler; tests read it to drive
            /// that tool, or set it themselves before tools that expect one.
            /// </summary>
            public IInputHandler Pushed;
            public IController Controller;
            /// <summary>
            /// Used only to build the navigator; it stays null unless a test assigns the map it
            /// created.
            /// </summary>
            public IMap Map;
            /// <summary>
            /// A form that owns dialogs only while set; its presence decides whether the proxy can
            /// pass as IWin32Window.
            /// </summary>
            public Form Window;
            public View() : base(typeof(IMapForm)) { }
            public string TypeName { get; set; }
            /// <summary>
            /// Lets the proxy pass as IHaveInput and as any type that IMapForm converts to.
            /// IWin32Window is refused while Window is null, so code looking for an owner window
            /// finds none unless a test supplies one.
            /// </summary>
            public bool CanCastTo(Type type, object o) => type == typeof(IHaveInput) || type.IsAssignableFrom(typeof(IMapForm)) && (type != typeof(IWin32Window) || Window != null);
            /// <summary>
            /// Each call first gets a default result: a zeroed value for value types, null
            /// otherwise. The switch replaces it only for the members the tests rely on, so any
            /// other call quietly returns that default.
            /// </summary>
            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var type = ((MethodInfo)call.MethodBase).ReturnType;
                object result = type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
                switch (call.MethodName)
                {
                    case "get_Controller": result = Controller; break;
                    // A 4000-unit extent on 400 pixels gives 10 world units per pixel, which
                    // matches ImageToWorld below and the division by 10 in At.
                    case "get_Viewport": result = new TalsaTor.Core.Viewport(new Extents(new Coordinate(0, 0), 4000, 4000), new SizeF(400, 400)); break;
                    // Built fresh on every call, from whatever Map holds at that moment.
                    case "get_Navigator": result = new MapNavigator(Map, new TalsaTor.Core.Viewport(new Extents(new Coordinate(0, 0), 4000, 4000), new SizeF(400, 400))); break;
                    // Returns another Answering proxy typed as the map renderer, so callers get an
                    // object rather than null.
                    case "get_Renderer": result = new Answering(typeof(IMapRenderer)).GetTransparentProxy(); break;
                    // Storing the handler lets get_InputHandler return it to plugins and lets
                    // tests drive it.
                    case "set_InputHandler": Pushed = (IInputHandler)call.Args[0]; break;
                    case "get_InputHandler": result = Pushed; break;
                    // Reads the window's real handle; this is only reached when Window is set,
                    // since the cast to IWin32Window depends on it.
                    case "get_Handle": result = Window.Handle; break;
                    // Example: image point (15, 6) becomes world (150, 60); arguments that are not
                    // PointF fall through to the default result.
                    case "ImageToWorld" when call.Args[0] is PointF p: result = new Coordinate(p.X * 10, p.Y * 10); break;
                }
                // Returns the chosen result with no out arguments, tied to the original call.
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }

        /// <summary>
        /// Stands in for the UI manager; tests put m_mapView under "FindWindow" in its Answers
        /// before running tools that look for a map window.
        /// </summary>
        readonly Answering m_ui = new Answering(typeof(IUIManager));
        readonly AppController m_controller;
        readonly View m_view = new View();
        readonly IMapView m_mapView;

        public FeaturesTests()
        {
            // The configuration is loaded before the controller is built, since tests below create
            // maps through it.
            Configuration.LoadConfig(TalsaTor2.Properties.Settings.Default.ConfigFileName);
            m_controller = new AppController(null, (IUIManager)m_ui.GetTransparentProxy());
            // Lets get_Controller return the controller this test class uses.
            m_view.Controller = m_controller;
            m_mapView = (IMapView)m_view.GetTransparentProxy();
        }

        /// <summary>
        /// Builds a pointer event whose pixel position is the world position divided by 10 and
        /// truncated, and whose world coordinate is exact. Example: At(155, 30) gives pixel (15, 3)
        /// and world (155, 30).
        /// </summary>
        PointerEventArgs At(double x, double y, MouseButtons button = MouseButtons.Left)
            => new PointerEventArgs(m_mapView, new MouseEventArgs(button, 1, (int)(x / 10), (int)(y / 10), 0), new Coordinate(x, y));

        /// <summary>
        /// Replays a full click: a move with no button held, then down, up and click, all at the
        /// same point.
        /// </summary>
        void Click(IInputHandler handler, double x, double y)
        {
            handler.OnMouseMove(m_mapView, At(x, y, MouseButtons.None));
            handler.OnMouseDown(m_mapView, At(x, y));
            handler.OnMouseUp(m_mapView, At(x, y));
            handler.OnMouseClick(m_mapView, At(x, y));
        }

        /// <summary>
        /// Pairs a flat x, y list into points; a trailing odd value is dropped, so Points(0, 0,
        /// 100) yields one point.
        /// </summary>
        static Point[] Points(params double[] xy) => Enumerable.Range(0, xy.Length / 2).Select(i => new Point(xy[2 * i], xy[2 * i + 1])).ToArray();

        static IEnumerable<(double, double)> XY(IFeature feature) => feature.Points.Select(p => (p.X, p.Y));

        [Fact]
        public void DrawPluginHandlersTurnClicksIntoFeatures()
        {
            var cases = new (FeaturePluginBase Plugin, Type Type, int Clicks)[]
            {
                (new DrawPointPlugin(), typeof(PointFeature), 1),
                (new DrawLinePlugin(), typeof(LineFeature), 3),
                (new DrawPolygonPlugin(), typeof(PolygonFeature), 3),
                (new DrawCirclePlugin(), typeof(CircleFeature), 2),
            };
            foreach (var (plugin, type, clicks) in cases)
            {
                var layer = new FeaturesLayer();
                // Execute must succeed and leave its handler in m_view.Pushed, which the clicks
                // below then use.
                Assert.True(plugin.Execute(m_mapView, layer));
                for (var i = 0; i < clicks; i++)
                    Click(m_view.Pushed, 100 * i, 50 * i);
                // The double-click lands on the last click's point, so at most it repeats a vertex
                // there.
                if (type == typeof(LineFeature) || type == typeof(PolygonFeature))
                    m_view.Pushed.OnMouseDoubleClick(m_mapView, At(200, 100));

                var feature = Assert.Single(layer.Features);
                Assert.IsType(type, feature);
                if (type == typeof(CircleFeature))
                {
                    var circle = (CircleFeature)feature;
                    Assert.Equal((0d, 0d), (circle.Centre.X, circle.Centre.Y));
                    Assert.Equal(Math.Sqrt(100 * 100 + 50 * 50), (double)circle.Radius, 3);
                }
                else
                    Assert.Equal(Enumerable.Range(0, clicks).Select(i => (100d * i, 50d * i)), XY(feature).Distinct());
            }
        }

        [Fact]
        public void ProjectLinePromptAddsLineAlongBearing()
        {
            // The prompt works with whatever handler the map view already has, so a default one is
            // put in place first.
            m_view.Pushed = new TalsaTor.Controls.Input.DefaultInputHandler(m_mapView);
            var map = m_controller.Execute(new CreateMap("Trip"));
            var layer = new FeaturesLayer();
            map.Layers.Add(layer);
            var form = new TalsaTor.Features.Controls.ProjectPromptForm(layer, (IMapForm)m_mapView) { Bearing = 90, Distance = 1000 };
            form.Show();
            // the coordinate, bearing and distance fields and their labels each lie apart, inside the window
            var fields = StartTests.All(form).Where(c => c.Visible && (c is TextBox || c is NumericUpDown || c is Label) && !(c.Parent is UpDownBase))
                .Select(c => c.RectangleToScreen(c.ClientRectangle)).ToList();
            // Ten fields and labels are expected on the form.
            Assert.Equal(10, fields.Count);
            // Each rectangle always meets itself, so a count of exactly 1 means it overlaps no
            // other field. It must also lie inside the form's client area.
            Assert.All(fields, r => Assert.True(form.RectangleToScreen(form.ClientRectangle).Contains(r) && fields.Count(o => o.IntersectsWith(r)) == 1));
            form.Coordinate = new GeographicCoordinate(45, -75);
            form.AcceptButton.PerformClick();

            var line = Assert.IsType<LineFeature>(Assert.Single(layer.Features));
            // Projected points are turned back into latitude and longitude to check them against
            // the geographic input.
            var ends = line.Points.Select(p => (GeographicCoordinate)map.Projection.Unproject(p)).ToList();
            Assert.Equal((45d, -75d), (Math.Round(ends[0].Latitude, 6), Math.Round(ends[0].Longitude, 6)));
            // The great-circle length must round to 1000 at zero decimal places.
            Assert.Equal(1000, BasicGeometry.GCDistance(ends[0], ends[1]), 0);
            // A bearing of 90 heads east: longitude must grow while latitude stays within 1e-4
            // degrees of 45.
            Assert.True(ends[1].Longitude > -75 && Math.Abs(ends[1].Latitude - 45) < 1e-4);
        }

        [Fact]
        public void EditHandlerMovesAndInsertsVertices()
        {
            var layer = new FeaturesLayer();
            var line = new LineFeature(Points(0, 0, 100, 0, 200, 0));
            layer.Add(line);
            layer.Select(line);
            Assert.True(new EditLinePlugin().Edit(m_mapView, layer, line));
            var handler = m_view.Pushed;

            // Presses, moves once at the start point and once at the target, then releases; the
            // same order is used for every drag.
            void Drag(double x0, double y0, double x1, double y1)
            {
                handler.OnMouseDown(m_mapView, At(x0, y0));
                handler.OnMouseMove(m_mapView, At(x0, y0));
                handler.OnMouseMove(m_mapView, At(x1, y1));
                handler.OnMouseUp(m_mapView, At(x1, y1));
            }

            Drag(100, 0, 100, 60);      // a vertex
            Assert.Equal(new[] { (0d, 0d), (100d, 60d), (200d, 0d) }, XY(line));
            Drag(150, 30, 150, 90);     // the handle halfway along the second edge
            Assert.Equal(new[] { (0d, 0d), (100d, 60d), (150d, 90d), (200d, 0d) }, XY(line));

            // Escape after the line was deselected (deleted, say) ends the edit and leaves the line as it is.
            layer.ClearSelected();
            handler.OnKeyDown(m_mapView, new KeyEventArgs(Keys.Escape));
            Assert.Equal(new[] { (0d, 0d), (100d, 60d), (150d, 90d), (200d, 0d) }, XY(line));
        }

        [Fact]
        public void ReplacedAndInsertedFeaturesAreHitTestedAsTheyStand()
        {
            var layer = new FeaturesLayer();
            var around = new Extents(new Coordinate(100, 100), 10, 10);
            layer.Add(new PointFeature(100, 100));

            layer.Data = new FeaturesData();
            Assert.Empty(layer.HitTest(around));

            layer.Insert(0, new PointFeature(100, 100));
            Assert.Single(layer.HitTest(around));
        }

        [Fact]
        public void EditPluginsDragAVertex()
        {
            var cases = new (IFeatureEditPlugin Plugin, Feature Feature, int Vertex)[]
            {
                (new EditPointPlugin(), new PointFeature(100, 100), 0),
                (new EditCirclePlugin(), new CircleFeature(new Point(100, 100), new Point(200, 100)), 1),
                (new EditPolygonPlugin(), new PolygonFeature(Points(0, 0, 200, 0, 100, 100)), 2),
            };
            foreach (var (plugin, feature, vertex) in cases)
            {
                var layer = new FeaturesLayer();
                layer.Add(feature);
                layer.Select(feature);
                // The controller is set before Edit, which has to return true and push a handler.
                plugin.SetController(m_controller);
                Assert.True(plugin.Edit(m_mapView, layer, feature));
                var handler = m_view.Pushed;

                // The vertex is read before the drag; afterwards the same index must sit 50 units
                // right and 50 up.
                var (x, y) = XY(feature).ElementAt(vertex);
                handler.OnMouseDown(m_mapView, At(x, y));
                handler.OnMouseMove(m_mapView, At(x, y));
                handler.OnMouseMove(m_mapView, At(x + 50, y + 50));
                handler.OnMouseUp(m_mapView, At(x + 50, y + 50));
                Assert.Equal((x + 50, y + 50), XY(feature).ElementAt(vertex));
            }
        }

        [Fact]
        public void AddCoordinatePromptAddsPointThere()
        {
            m_view.Pushed = new TalsaTor.Controls.Input.DefaultInputHandler(m_mapView);
            // Setting Map on the view gives the navigator a map to work with; the same map then
            // receives the layer.
            var map = m_view.Map = m_controller.Execute(new CreateMap("Trip"));
            var layer = new FeaturesLayer();
            map.Layers.Add(layer);
            m_ui.Answers["FindWindow"] = m_mapView;
            var plugin = new AddCoordinatePlugin();
            plugin.SetController(m_controller);
            // With Window set, the proxy can act as the owner window, so the prompt becomes one of
            // its owned forms. Disposing the window at the end of the block closes the prompt as
            // well.
            using (m_view.Window = new Form())
            {
                m_view.Window.Show();
                Assert.True(plugin.Execute(m_mapView, layer));
                // Single fails unless exactly one coordinate prompt is owned by the window.
                var prompt = m_view.Window.OwnedForms.OfType<TalsaTor.Features.Controls.CoordinatePromptForm>().Single();
                prompt.Coordinate = new GeographicCoordinate(45.4, -75.7);
                prompt.AcceptButton.PerformClick();
            }

            var point = Assert.IsType<PointFeature>(Assert.Single(layer.Features));
            // The stored point is unprojected and rounded to six places so it can be compared with
            // the typed latitude and longitude.
            var at = (GeographicCoordinate)map.Projection.Unproject(point.Points[0]);
            Assert.Equal((45.4, -75.7), (Math.Round(at.Latitude, 6), Math.Round(at.Longitude, 6)));
        }

        [Fact]
        public void ConvertToolsReplaceFeatureByConvertedOne()
        {
            var xy = new[] { 0d, 0d, 100d, 0d, 100d, 100d };
            RouteFeature Route() => new RouteFeature().AddRange(Points(xy).Select(p => new WaypointFeature(p)));
            var cases = new (FeatureEditToolBase Tool, Feature Input, Type Output)[]
            {
                (new LineToRoute(), new LineFeature(Points(xy)), typeof(RouteFeature)),
                (new LineToTrack(), new LineFeature(Points(xy)), typeof(TrackFeature)),
                (new PolygonToTrack(), new PolygonFeature(Points(xy)), typeof(TrackFeature)),
                (new RouteToTrack(), Route(), typeof(TrackFeature)),
                (new TrackToRoute(), new TrackFeature(new[] { Route() }), typeof(RouteFeature)),
            };
            foreach (var (tool, input, output) in cases)
            {
                var layer = new FeaturesLayer();
                // The layer is placed in a freshly made map before the tool runs on it.
                m_controller.Execute(new CreateMap("Tools")).Layers.Add(layer);
                layer.Add(input);
                // The expected points are taken before the tool runs, because the input feature is
                // replaced.
                var expected = XY(input).Distinct().ToList();
                tool.SetController(m_controller);
                Assert.True(tool.IsSupported(input));
                tool.Execute(m_controller, layer, input);

                var result = Assert.Single(layer.Features);
                Assert.IsType(output, result);
                Assert.Equal(expected, XY(result).Distinct());
            }
        }

        [Fact]
        public void FeaturesFileExportsAndImportsBack()
        {
            var map = m_controller.Execute(new CreateMap("Trip"));
            var layer = new FeaturesLayer("Camps");
            map.Layers.Add(layer);
            layer.Add(new PointFeature(-75.7, 45.4) { Name = "Camp" });
            layer.Add(new LineFeature(Points(-75.7, 45.4, -75.6, 45.5)) { Name = "Trail" });
            m_ui.Answers["FindWindow"] = m_mapView;
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + Core.Properties.Resources.ExtFeaturesFile);
            try
            {
                var export = new ExportFeatures();
                export.SetController(m_controller);
                Assert.True(export.Export(m_controller, file, new List<ILayer> { layer }));

                var import = new ImportFeatures();
                import.SetController(m_controller);
                var back = Assert.IsType<FeaturesLayer>(Assert.Single(import.Import(m_controller, file, false)));
                Assert.Equal("Camps", back.Name);
                Assert.Equal(new[] { "Camp", "Trail" }, back.Features.Select(x => x.Name));
                Assert.Equal(layer.Features.SelectMany(XY), back.Features.SelectMany(XY));

                // Saving a layer that is not the active one asks for the file and exports that layer.
                var huts = new FeaturesLayer("Huts");
                map.Layers.Add(huts);
                map.Layers.Active = huts;
                // Deleting first makes the next import read only what the second export wrote.
                File.Delete(file);
                ToolsTests.AnswerFileDialog(file);
                // With an empty path and a layer that is not the active one, the export takes its
                // file from the dialog, which has been answered with the same path.
                Assert.True(export.Export(m_controller, "", new List<ILayer> { layer }));
                Assert.Equal("Camps", Assert.Single(import.Import(m_controller, file, false)).Name);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void OldFeaturesDocumentIsReadIntoTheCurrentModel()
        {
            // Builds a document in the older data model, writes it to XML and reads it back
            // through FromXmlElement into the current model.
            var old = new TalsaTor.Features.DataV1.FeaturesData { Name = "Old camps" };
            old.Features.Add(new TalsaTor.Data.FeaturesV1.PointFeature(new Coordinate(-75.7, 45.4)) { Name = "Camp" });

            var data = old.ToElement().FromXmlElement();

            // The old point feature is expected to come back as a waypoint, keeping its name and
            // coordinates.
            var camp = Assert.IsType<WaypointFeature>(Assert.Single(data.Collection));
            Assert.Equal("Camp", camp.Name);
            Assert.Equal(new[] { (-75.7, 45.4) }, XY(camp));
        }

        /// <summary>A JPEG of 64 x 48 pixels taken at 45°24'N 75°42'W, 70 m up (its EXIF GPS tags).</summary>
        const string GpsJpeg = "/9j/4AAQSkZJRgABAQAAAQABAAD/4QCkRXhpZgAASUkqAAgAAAABACWIBAABAAAAGgAAAAAAAAAGAAEAAgACAAAATgAAAAIABQADAAAAbAAAAAMAAgACAAAAVwAAAAQABQADAAAAhAAAAAUAAQABAAAAAAAAAAYABQABAAAAZAAAAEYAAAABAAAALQAAAAEAAAAYAAAAAQAAAAAAAAABAAAASwAAAAEAAAAqAAAAAQAAAAAAAAABAAAA/9sAQwAIBgYHBgUIBwcHCQkICgwUDQwLCwwZEhMPFB0aHx4dGhwcICQuJyAiLCMcHCg3KSwwMTQ0NB8nOT04MjwuMzQy/8AACwgAMABAAQERAP/EABUAAQEAAAAAAAAAAAAAAAAAAAAI/8QAFBABAAAAAAAAAAAAAAAAAAAAAP/aAAgBAQAAPwCfwAAAAAAAAAAAAAAAf//Z";

        /// <summary>
        /// The main window's controller with a features layer in a map saved in a fresh folder, which
        /// holds the JPEG; the picture jobs run on it and <paramref name="check"/> sees the layer.
        /// </summary>
        static void WithPictureMap(Action<TalsaTor2.MainForm, FeaturesLayer, string> check)
        {
            // A fresh folder per call holds the JPEG and the map's Source path; it is deleted with
            // everything in it, even when the check fails.
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            var jpeg = Path.Combine(dir, "camp.jpg");
            // The embedded Base64 text is written out as the picture file.
            File.WriteAllBytes(jpeg, System.Convert.FromBase64String(GpsJpeg));
            try
            {
                using (var form = new TalsaTor2.MainForm())
                {
                    // No progress window: under Mono its own thread hangs once test threads have made windows.
                    form.Controller.Unregister(form.UIManager);
                    var map = ToolsTests.NewMap(form.Controller, "Pictures");
                    // The map's Source points into the same folder as the JPEG.
                    map.Source = Path.Combine(dir, "pictures" + Core.Properties.Resources.ExtMapFile);
                    var layer = new FeaturesLayer();
                    map.Layers.Add(layer);
                    check(form, layer, jpeg);
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        /// <summary>The waypoint's position and the size of the picture its Image aspect shows.</summary>
        static ((double, double), Size) Shown(TalsaTor2.MainForm form, FeaturesLayer layer)
        {
            // The layer must hold exactly one waypoint; its position is unprojected and rounded to
            // six places.
            var waypoint = Assert.IsType<WaypointFeature>(Assert.Single(layer.Features));
            var at = (GeographicCoordinate)layer.Map.Projection.Unproject(waypoint.Points[0]);
            // The aspect is created directly from the plugin for that waypoint, and its picture's
            // pixel size is what is returned.
            var aspect = (TalsaTor.Tools.Aspects.ImageAspect)new TalsaTor.Tools.Aspects.ImageAspectPlugin().Create(form.Controller, waypoint);
            return ((Math.Round(at.Latitude, 6), Math.Round(at.Longitude, 6)), aspect.Picture.Image.Size);
        }

        [Fact]
        public void JpegOpenedByFileGivesWaypointWithItsPicture()
        {
            WithPictureMap((form, layer, jpeg) =>
            {
                // The import plugin is added to the plugin manager so that OpenFile can route the
                // JPEG to it.
                var import = new ImageImport();
                import.SetController(form.Controller);
                form.Controller.PluginManager.Add(import);

                Assert.NotNull(form.Controller.Execute(new TalsaTor.Controls.OpenFile(jpeg)));
                // The waypoint must sit at the position the constant's summary gives, and the
                // picture must be 64 × 48.
                Assert.Equal(((45.4, -75.7), new Size(64, 48)), Shown(form, layer));
            });
        }

        [Fact]
        public void DrawPictureImportsTheChosenJpeg()
        {
            WithPictureMap((form, layer, jpeg) =>
            {
                // The picture tool asks for a file; the dialog is answered with the JPEG's path
                // before Execute.
                var plugin = new DrawPicturePlugin();
                plugin.SetController(form.Controller);
                ToolsTests.AnswerFileDialog(jpeg);

                Assert.True(plugin.Execute(m_mapView, layer));
                Assert.Equal(((45.4, -75.7), new Size(64, 48)), Shown(form, layer));
            });
        }

        [Fact]
        public void StyleChooserOpensInTheMainWindow()
        {
            using (var form = new TalsaTor2.MainForm())
            {
                // Activating twice for different features must still leave one chooser in the main
                // window, not two.
                new StyleChooserAspectPlugin().ActivateAspect(form.Controller, new PointFeature(0, 0));
                new StyleChooserAspectPlugin().ActivateAspect(form.Controller, new PointFeature(0, 0));
                Assert.Single(form.UIManager.FindControls<TalsaTor.Controls.StyleControls.StyleChooserControl>());
            }
        }

        [Fact]
        public void GridOptionsPanelEditsTheCompassRose()
        {
            // A grid layer from its plugin, shown in the layer property control only after the
            // form is up.
            var grid = (GridLayer)new GridLayerPlugin().CreateLayer();
            grid.SetController(m_controller);
            using (var form = new Form())
            {
                var properties = new TalsaTor.Controls.LayerPropertyControl();
                properties.SetController(m_controller);
                form.Controls.Add(properties);
                form.Show();
                properties.SetLayer(grid);

                var compass = StartTests.All(properties).OfType<CompassControl>().Single();
                // The compass control found inside the panel must edit the very rose object in the
                // grid's overlays.
                Assert.Same(grid.GridSettings.Overlays.OfType<CompassRoseType>().Single(), compass.Overlay);
                // The compass control's only number field must read 100.
                Assert.Equal(100, StartTests.All(compass).OfType<NumericUpDown>().Single().Value);
            }
        }

        [Fact]
        public void ScaleBarAndCompassRoseDrawInsideTheMapImage()
        {
            // The Skia plugin is set up and started before RenderFactory.Create("Skia") is used
            // below.
            var skia = new SkiaPlugin();
            skia.SetController(m_controller);
            skia.Starting();
            var map = m_controller.Execute(new CreateMap("Overlays"));
            var grid = (GridLayer)new GridLayerPlugin().CreateLayer();
            // Every overlay but the scale bar and compass rose is switched off, so the colours
            // counted can only come from those two.
            foreach (var overlay in grid.GridSettings.Overlays)
                if (overlay is ScaleBarType || overlay is CompassRoseType) overlay.Enable(); else overlay.Disable();
            map.Layers.Add(grid);
            // 20000 × 15000 world units on 400 × 300 pixels gives 50 units per pixel.
            var viewport = new TalsaTor.Core.Viewport(new Extents(new Coordinate(-8446885, 5639278), 20000, 15000), new SizeF(400, 300));

            using (var image = (Bitmap)RenderFactory.Create("Skia").RenderToImage(viewport, map))
            {
                // Counts matching pixels in the 200 × 150 block whose left edge is at the given x,
                // starting at row 150, which is the lower half. Example: i = 201 gives pixel (left
                // + 1, 151).
                int Count(int left, Func<Color, bool> which) => Enumerable.Range(0, 200 * 150).Count(i => which(image.GetPixel(left + i % 200, 150 + i / 200)));
                // the scale bar's texts (dark) at the bottom right, the compass rose's lines (red) at the bottom left
                Assert.True(Count(200, c => c.R < 100 && c.G < 100 && c.B < 100) > 20);
                Assert.True(Count(0, c => c.R > 200 && c.G < 150 && c.B < 150) > 20);
            }
        }

        [Fact]
        public void GridLayerDrawsUtmGridOntoMapImage()
        {
            var skia = new SkiaPlugin();
            skia.SetController(m_controller);
            skia.Starting();
            var map = m_controller.Execute(new CreateMap("Grid"));
            // 5000 world units on 200 pixels gives 25 units per pixel.
            var viewport = new TalsaTor.Core.Viewport(new Extents(new Coordinate(-8420000, 5690000), 5000, 5000), new SizeF(200, 200));
            // Renders the map again on each call, so the count reflects the layers as they are at
            // that moment; only pure black pixels are counted.
            int Black()
            {
                using (var image = (Bitmap)RenderFactory.Create("Skia").RenderToImage(viewport, map))
                    return Enumerable.Range(0, 200 * 200).Count(i => image.GetPixel(i % 200, i / 200).ToArgb() == Color.Black.ToArgb());
            }

            // With no layers the image has no pure black; enabling the UTM overlay must yield more
            // than 200 black pixels.
            Assert.Equal(0, Black());
            var grid = (GridLayer)new GridLayerPlugin().CreateLayer();
            grid.GridSettings.Overlays.OfType<UTMGridOverlayType>().Single().Enable();
            map.Layers.Add(grid);
            Assert.True(Black() > 200);
        }
    }
}
