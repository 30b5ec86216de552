/*
 * Exercises the controller's commands, map save and open, plugin loading, command-line handling,
 * view navigation and base map import, with no real windows behind them. UI calls go to RealProxy
 * fakes. NoWindows records every IUIManager call and returns defaults, and WithMainWindow builds a
 * controller whose main form and UI manager are Answering proxies. Progress hands out a proxy
 * progress form whenever the progress start event fires. xUnit makes a new CoreTests for each
 * test, so each test gets a fresh controller and temp folder, which Dispose deletes.
 * Configuration.Current is shared, however: the constructor reloads it, and SaveTemplate changes
 * its DefaultMap.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using TalsaTor.Core;
using TalsaTor.Data;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Features;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.Actions;
using TalsaTor.PluginLib;
using Xunit;
using AppController = TalsaTor.Controller.Controller;

namespace TalsaTor.Tests
{
    /// <summary>A plugin named in a configuration's plugin list: a startup action and the "echo" command.</summary>
    public class EchoPlugin : PluginBase, IStartupAction, ICommandHandler
    {
        /// <summary>
        /// The second argument, "echo", is the command name that "-command echo,a,b" reaches in
        /// CommandLineCommandReachesItsHandler.
        /// </summary>
        public EchoPlugin() : base("{5B0C8D4E-2F61-4C55-9E0B-6C1A2B3D4E5F}", "echo", "Test plugin") { }
        public bool Started { get; private set; }
        public string[] Handled { get; private set; }
        /// <summary>
        /// Keeps the arguments that follow the command name. Returning true is what HandleCommand
        /// passes back as success.
        /// </summary>
        public bool Handle(string[] arguments) { Handled = arguments; return true; }
        /// <summary>
        /// Set when the plugin's startup action runs, which LoadPlugins is expected to do.
        /// </summary>
        public void Starting() => Started = true;
        public void Exiting() { }
    }

    /// <summary>A UI manager without windows: every call returns the default value.</summary>
    class NoWindows : RealProxy
    {
        /// <summary>
        /// Every intercepted call in order. Tests search it by MethodName and Args.
        /// </summary>
        public readonly List<IMethodCallMessage> Calls = new List<IMethodCallMessage>();
        public NoWindows() : base(typeof(IUIManager)) { }
        /// <summary>
        /// Every member call on the IUIManager proxy from GetTransparentProxy ends up here.
        /// </summary>
        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            Calls.Add(call);
            var type = ((System.Reflection.MethodInfo)call.MethodBase).ReturnType;
            // A value-type result gets its default from Activator.CreateInstance, such as false
            // for bool or 0 for int. A reference type or void gets null. There are no out
            // arguments.
            return new ReturnMessage(type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null, null, 0, call.LogicalCallContext, call);
        }
    }

    public class CoreTests : IDisposable
    {
        /// <summary>Gives the progress form that the main window's UI manager would, which needs the map window (WPF).</summary>
        public class Progress
        {
            /// <summary>
            /// Register at the constructor and in WithMainWindow hooks this method to the event by
            /// its name. The handler fills e.Form with an Answering proxy of IProgressForm, so code
            /// reporting progress has a form to talk to.
            /// </summary>
            [PrideLix.EventBroker.EventSubscription("event:Progress/Start", PrideLix.EventBroker.HandlerStrategy.Publisher)]
            public void Start(object sender, ProgressParametersEventArgs e) => e.Form = (IProgressForm)new Answering(typeof(IProgressForm)).GetTransparentProxy();
        }

        readonly NoWindows m_ui = new NoWindows();
        readonly AppController m_controller;
        /// <summary>
        /// Unique for each test, so files from parallel or earlier runs never collide.
        /// </summary>
        readonly string m_dir = Path.Combine(Path.GetTempPath(), "core-" + Guid.NewGuid());

        public CoreTests()
        {
            // No main form is given, and the UI manager is the recording proxy.
            m_controller = new AppController(null, (IUIManager)m_ui.GetTransparentProxy());
            m_controller.Register(new Progress());
            Directory.CreateDirectory(m_dir);
            // Must load before the next line, which changes a setting of the loaded configuration.
            // Here it keeps RemoveLayer from asking for confirmation.
            Configuration.LoadConfig(TalsaTor2.Properties.Settings.Default.ConfigFileName);
            Configuration.Current.Settings.PromptForLayerRemove = false;
        }

        /// <summary>
        /// Recursive, so the Level0 folder and saved maps go with it.
        /// </summary>
        public void Dispose() => Directory.Delete(m_dir, true);

        /// <summary>
        /// Created through CreateMap, so the controller knows the map. FindMap and FindWindow in
        /// the tests below depend on this.
        /// </summary>
        IMap NewMap() => m_controller.Execute(new CreateMap("Test"));

        [Fact]
        public void SaveAsCancelledLeavesTheMapAsItWas()
        {
            var map = NewMap();
            var id = map.ID;
            var fields = map.Fields.Count;
            // The dialog shown by SaveMapAs is answered by clicking its cancel button.
            ToolsTests.Answer(x => x.GetType().Name == "DialogForm", x => ((System.Windows.Forms.Button)x.CancelButton).PerformClick());
            // A cancelled Save As returns null and must not change the map's ID or its fields.
            Assert.Null(m_controller.Execute(new SaveMapAs(map)));
            Assert.Equal(id, map.ID);
            Assert.Equal(fields, map.Fields.Count);
        }

        /// <summary>A controller whose main window and UI manager answer every call with the default value, with a progress window.</summary>
        static AppController WithMainWindow(Answering ui = null)
        {
            // Tests that pass their own ui can read its Calls afterwards or preset its Answers.
            var controller = new AppController((IMainForm)new Answering(typeof(IMainForm)).GetTransparentProxy(), (IUIManager)(ui ?? new Answering(typeof(IUIManager))).GetTransparentProxy());
            controller.Register(new Progress());
            return controller;
        }

        /// <summary>Saves a map with a features layer of that many camps as the configured default template.</summary>
        string SaveTemplate(int camps)
        {
            // The template map is made through CreateMap, so the test's own controller also holds
            // it.
            var map = NewMap();
            var layer = new FeaturesLayer("Camps");
            for (var i = 0; i < camps; i++)
                layer.Add(new WaypointFeature("Camp " + i) { Point = new TalsaTor.Data.GeometryModel.Point(-75 + i, 45, "4326") });
            map.Add(layer);
            var file = Path.Combine(m_dir, "template.tnt");
            MapFactory.Instance.Save(map, file, ".tnt");
            // Changes the shared configuration, which NewMapFromTemplate and the DefaultMap plugin
            // then read.
            Configuration.Current.Settings.DefaultMap = file;
            return file;
        }

        [Fact]
        public void LoadPluginsLoadsListedPluginsAndRecordsMissingTypes()
        {
            // One entry names a real plugin type, and the other a type the assembly lacks.
            var data = new PluginDataCollection
            {
                new PluginData("Echo", typeof(EchoPlugin).FullName, "TalsaTor.Tests", true, null),
                new PluginData("Missing", "TalsaTor.Tests.NoSuchPlugin", "TalsaTor.Tests", true, null),
            };
            // Returns only the plugins that loaded. The missing type shows up in LoadErrors
            // instead.
            var loaded = m_controller.Execute(new LoadPlugins(data));

            var echo = Assert.IsType<EchoPlugin>(Assert.Single(loaded));
            // Loading gives the plugin this controller and runs its startup action.
            Assert.Same(m_controller, echo.Controller);
            Assert.True(echo.Started);
            // Exactly one error, carrying the full type name that could not be found.
            var error = Assert.Single(m_controller.PluginManager.LoadErrors);
            Assert.Equal("TalsaTor.Tests.NoSuchPlugin", error.Type);
        }

        [Fact]
        public void CommandLineCommandReachesItsHandler()
        {
            var echo = new EchoPlugin();
            // Added straight to the plugin manager, without LoadPlugins.
            m_controller.PluginManager.Add(echo);
            // CommandLine.Args is static. These arguments are an option with its value, followed
            // by a bare file name.
            CommandLine.Args = new ReadOnlyCollection<string>(new[] { "-command", "echo,a,b", "map.tnm" });

            // The "-command" value "echo,a,b" reaches the handler named echo, and the remaining
            // parts become its arguments.
            Assert.True(m_controller.Execute(new HandleCommand(CommandLine.GetParameter(CommandLine.K_COMMAND))));
            Assert.Equal(new[] { "a", "b" }, echo.Handled);
            // The argument that belongs to no option is taken as the file to open.
            Assert.Equal("map.tnm", CommandLine.GetFileName());
        }

        [Theory]
        [InlineData(".tnm")]
        [InlineData(".tnz")]
        public void MapWithTwoFeaturesLayersSavesAndReopensThroughTheCommands(string extension)
        {
            // CompressedXml's startup step runs before any save, outside any plugin manager.
            new TalsaTor.Tools.Serializers.CompressedXml().Starting();
            var map = MapFactory.Instance.Create("Test");
            var camps = new FeaturesLayer("Camps");
            camps.Add(new WaypointFeature("Camp") { Point = new TalsaTor.Data.GeometryModel.Point(-75.5, 45.25, "4326") });
            camps.Add(new WaypointFeature("Lake") { Point = new TalsaTor.Data.GeometryModel.Point(-75.0, 45.0, "4326") });
            map.Add(camps);
            var roads = new FeaturesLayer("Roads");
            // A line feature whose points carry no SRS, in a second features layer.
            roads.Add(new Feature("Road", new TalsaTor.Data.GeometryModel.LineString(new[] { new TalsaTor.Data.GeometryModel.Point(1, 2), new TalsaTor.Data.GeometryModel.Point(3, 4) }), null));
            map.Add(roads);
            var trails = new FeaturesLayer("Trails");
            trails.Add(new WaypointFeature("Summit") { Point = new TalsaTor.Data.GeometryModel.Point(-75.2, 45.1, "4326") });
            // The nested layer checks that saving and opening reach into group layers, since
            // AllLayers is used below.
            var folder = new GroupLayer("Folder");
            folder.Layers.Add(trails);
            map.Add(folder);
            // The active layer is set so its restoration can be checked by ID after opening.
            map.Layers.Active = roads;
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + extension);
            try
            {
                m_controller.Execute(new SaveMap(map, file, false));
                // The same map type is expected back for both extensions, through the same two
                // commands.
                var copy = m_controller.Execute(new OpenMap(file, false, false));

                // Opening keeps the map's ID and records the file it came from as its Source.
                Assert.Equal(map.ID, copy.ID);
                Assert.Equal(file, copy.Source);
                // Each feature becomes a sorted "layer:name+extents" string, so the order of
                // layers and features in the file does not matter.
                string Features(IMap m) => string.Join(";", m.Layers.AllLayers.OfType<FeaturesLayer>().SelectMany(l => l.Data.Collection.Select(f => l.Name + ":" + f.Name + f.Extents)).OrderBy(x => x));
                Assert.Equal(Features(map), Features(copy));
                // Four features in all: Camp and Lake, Road, and Summit inside the folder.
                Assert.Equal(4, copy.Layers.AllLayers.OfType<FeaturesLayer>().Sum(x => x.Count));
                Assert.Equal(roads.ID, copy.Layers.Active?.ID);
                // Load errors belong to MapFactory, so they are checked right after this load.
                Assert.Empty(MapFactory.Instance.LoadErrors);
            }
            finally
            {
                // Runs even when an assertion fails, so no map file is left in the temp folder.
                File.Delete(file);
            }
        }

        [Fact]
        public void UnreadableMapFileShowsAnError()
        {
            var file = Path.Combine(m_dir, "broken.tnm");
            File.WriteAllText(file, "not a map");
            var ui = new Answering(typeof(IUIManager));

            // OpenMap returns null for a file that is not a map. The assertion after it checks the
            // user was told through DisplayError.
            Assert.Null(WithMainWindow(ui).Execute(new OpenMap(file, true, true)));
            Assert.Contains(ui.Calls, x => x.MethodName == "DisplayError");
        }

        /// <summary>A label tag that its formatter cannot fill (a tile has no location) stays as it is.</summary>
        [Fact]
        public void LabelWhoseTagCannotBeFormattedStaysAsItIs()
        {
            // Runs on a worker task so that a label that never finishes fails the test after five
            // seconds instead of hanging it.
            var label = System.Threading.Tasks.Task.Run(() => LabelFormatter.ExpandLabel(new TileFeature { Text = "at {Location}" }));

            Assert.True(label.Wait(5000), "the label never ends");
            // The tag is left as written, braces included.
            Assert.Equal("at {Location}", label.Result);
        }

        [Fact]
        public void MapWhoseLayerTypeIsGoneOpensWithAPlaceholder()
        {
            var map = NewMap();
            map.Add(new GroupLayer("Folder A"));
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".tnm");
            try
            {
                MapFactory.Instance.Save(map, file, ".tnm");
                // The group layer's full type name in the saved file is replaced by a type that
                // does not exist.
                File.WriteAllText(file, File.ReadAllText(file).Replace(typeof(GroupLayer).FullName, "TalsaTor.Core.NoSuchLayer"));
                var broken = MapFactory.Instance.Load(file, ".tnm");
                // The layer is kept as a NullLayer, so the map still opens with one layer.
                Assert.Equal("NullLayer", Assert.Single(broken.Layers).GetType().Name);
                // The error records the type name that could not be resolved.
                Assert.Equal("TalsaTor.Core.NoSuchLayer", Assert.Single(MapFactory.Instance.LoadErrors).Type);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void LayerCommandsAddHideCopyPasteAndRemove()
        {
            var map = NewMap();
            // The added layer must become the controller's active layer.
            var layer = m_controller.Execute(new AddLayer(new GroupLayer("Folder"), map, false, false, false));
            Assert.Same(layer, Assert.Single(map.Layers));
            Assert.Same(layer, m_controller.GetActiveLayer());

            // the layers window's visible box
            var box = new TalsaTor.Controls.LayerNode(layer, m_controller) { Visible = System.Windows.Forms.CheckState.Unchecked };
            // Changing the layers window's check box writes through to the layer's Visible, both
            // ways.
            Assert.False(layer.Visible);
            box.Visible = System.Windows.Forms.CheckState.Checked;
            Assert.True(layer.Visible);

            Assert.True(m_controller.Execute(new CopyLayer(layer)));
            // Pasting into the same map adds a second group layer with its own ID.
            var pasted = m_controller.Execute(new PasteLayer(map));
            Assert.Equal(2, map.Layers.Count);
            Assert.IsType<GroupLayer>(pasted);
            Assert.NotEqual(layer.ID, pasted.ID);

            // No confirmation is expected, because the constructor turned PromptForLayerRemove
            // off.
            Assert.True(m_controller.Execute(new RemoveLayer(layer, false)));
            Assert.Same(pasted, Assert.Single(map.Layers));
        }

        [Fact]
        public void FeatureCommandsAddMoveRemoveAndUndelete()
        {
            var map = NewMap();
            var layer = new FeaturesLayer("Lines");
            map.Add(layer);
            // A two-vertex line, (1, 1) to (2, 2).
            var line = new LineFeature();
            line.Add(new Coordinate(1, 1));
            line.Add(new Coordinate(2, 2));

            Assert.Same(line, m_controller.Execute(new AddFeature(line, layer)));
            Assert.Same(line, Assert.Single(layer.Data.Collection));
            // The controller finds the map through the layer that now holds the feature.
            Assert.Same(map, m_controller.Maps.FindMap(line));

            var to = new Coordinate(5, 6);
            // Index 1 is the second vertex, which moves to (5, 6) while the first stays as it is.
            Assert.True(m_controller.Execute(new MovePoint(layer, line, to, 1)));
            Assert.Equal(5, line.Points[1].X);
            Assert.Equal(6, line.Points[1].Y);

            var style = new TalsaTor.Data.StyleModel.Style();
            Assert.True(m_controller.Execute(new SetFeatureStyle(line, style)));
            Assert.True(m_controller.Execute(new SetStyle(line, style)));
            // After both style commands, the feature holds the very style object passed in.
            Assert.Same(style, line.Style);

            Assert.True(m_controller.Execute(new RemoveFeature(line)));
            Assert.Empty(layer.Data.Collection);
            // UndeleteFeature is given only the layer, and brings back the removed line into it.
            Assert.True(m_controller.Execute(new UndeleteFeature(layer)));
            Assert.Same(line, Assert.Single(layer.Data.Collection));
        }

        [Fact]
        public void MapFromTemplateIsANewMap()
        {
            var template = SaveTemplate(1);
            var controller = WithMainWindow();

            // The new map is built from the template that SaveTemplate set as default.
            var map = controller.Execute(new TalsaTor.Controls.NewMapFromTemplate(true));

            // Not the template itself: its ID differs from the template's.
            Assert.NotEqual(MapFactory.Instance.Load(template, ".tnt").ID, map.ID);
            // It has no source file, and it is the only map the controller holds.
            Assert.True(string.IsNullOrEmpty(map.Source));
            Assert.Same(map, Assert.Single(controller.Maps));
        }

        [Fact]
        public void DefaultMapOpensTheConfiguredMapWithItsFeatures()
        {
            SaveTemplate(2);
            var controller = WithMainWindow();
            var plugin = new TalsaTor.Tools.Plugins.DefaultMap();
            plugin.SetController(controller);

            // The plugin's startup handler opens the configured default map.
            plugin.Started(null, EventArgs.Empty);

            var map = Assert.Single(controller.Maps);
            // Both camps are there, and the map is marked with a true DefaultMap field.
            Assert.Equal(2, map.Layers.OfType<FeaturesLayer>().Single().Count);
            Assert.True(map.Fields.Get("DefaultMap", false));
        }

        [Fact]
        public void LayerListOfAMapWithAGroupBesideAFeaturesLayerOpens()
        {
            var map = NewMap();
            map.Layers.Add(new FeaturesLayer("Camps"));
            map.Layers.Add(new GroupLayer("Folder"));
            using (var form = new TalsaTor.Controls.LayerCollectionForm { Layers = map.Layers })
            {
                form.Show();
                // The grid sits one level down among the form's controls.
                var grid = form.Controls.Cast<System.Windows.Forms.Control>().SelectMany(x => x.Controls.Cast<System.Windows.Forms.Control>()).OfType<System.Windows.Forms.DataGridView>().Single();
                // One row per layer, so the group beside the features layer gets a row too.
                Assert.Equal(2, grid.Rows.Count);
            }
        }

        [Fact]
        public void AddedFeaturesRefreshTheirMapsWindow()
        {
            var map = NewMap();
            var layer = new FeaturesLayer("Camps");
            map.Add(layer);

            // AddFeatures is given a features layer of a map known to the controller.
            m_controller.Execute(new AddFeatures(new[] { new WaypointFeature("Camp") { Point = new TalsaTor.Data.GeometryModel.Point(1, 2) } }, layer));

            Assert.Equal(1, layer.Count);
            // FindWindow must be asked for that map's window, the step that lets the window
            // refresh.
            Assert.Contains(m_ui.Calls, x => x.MethodName == "FindWindow" && x.Args[0] == map);
        }

        [Fact]
        public void ZoomCommandsWheelAndPanMoveTheView()
        {
            var map = NewMap();
            // 2000 by 1000 map units shown in 200 by 100 pixels, which is the same 2:1 shape. The
            // width therefore starts at exactly 2000.
            var viewport = new TalsaTor.Core.Viewport(Extents.FromLTRB(-1000, 500, 1000, -500, map.Projection.SRS), new System.Drawing.SizeF(200, 100));
            var navigator = new MapNavigator(map, viewport);
            var view = new Answering(typeof(IMapView));
            // Answering replies by member name, so the property getter is keyed as get_Navigator.
            view.Answers["get_Navigator"] = navigator;
            var form = new Answering(typeof(IMapForm));
            form.Answers["get_Navigator"] = navigator;
            var ui = new Answering(typeof(IUIManager));
            // FindWindow returns the fake map form, whose navigator drives the same viewport.
            ui.Answers["FindWindow"] = form.GetTransparentProxy();
            var controller = WithMainWindow(ui);
            controller.Maps.Add(map);

            Assert.True(controller.Execute(new ZoomIn()));
            // ZoomIn takes 2000 to 1600, a factor of 0.8.
            Assert.Equal(1600, viewport.Extents.Width, 3);
            Assert.True(controller.Execute(new ZoomOut()));
            // ZoomOut multiplies by 1.2, so 1600 becomes 1920, not 2000. A zoom in followed by a
            // zoom out does not return to the start.
            Assert.Equal(1920, viewport.Extents.Width, 3);

            var mapView = (IMapView)view.GetTransparentProxy();
            var wheel = new TalsaTor.Controls.Input.DefaultInputHandler(mapView);
            // A wheel event at the viewport's center with the given delta.
            PointerEventArgs Wheel(int delta) => new PointerEventArgs(mapView, new System.Windows.Forms.MouseEventArgs(System.Windows.Forms.MouseButtons.None, 0, 0, 0, delta), viewport.Center);
            wheel.OnMouseWheel(mapView, Wheel(120));
            // One notch forward halves the width: 1920 becomes 960.
            Assert.Equal(960, viewport.Extents.Width, 3);
            wheel.OnMouseWheel(mapView, Wheel(-120));
            // One notch back doubles it again, to 1920.
            Assert.Equal(1920, viewport.Extents.Width, 3);

            var x = viewport.Center.X;
            Assert.True(controller.Execute(new PanRight()));
            // PanRight moves the center by a fifth of the width: 0.2 × 1920 = 384 units.
            Assert.Equal(x + 0.2 * 1920, viewport.Center.X, 3);

            // a copy of the view pans on its own
            viewport.Clone().Offset(500, 0);
            // Offsetting the clone by 500 leaves this viewport's center where it was.
            Assert.Equal(x + 0.2 * 1920, viewport.Center.X, 3);
        }

        /// <summary>Imports as the Import menu does and adds the layers to a new map.</summary>
        ILayer Import(TalsaTor.CommonUI.ImportPluginBase plugin, string connection)
        {
            // The plugin needs the controller before Import.
            plugin.SetController(m_controller);
            var layers = plugin.Import(m_controller, connection, true);
            // The imported layers are added to a new map through the AddLayers command, which must
            // succeed.
            Assert.True(m_controller.Execute(new AddLayers(NewMap(), layers)));
            // Each import in these tests is expected to give exactly one layer.
            return Assert.Single(layers);
        }

        /// <summary>The number of features the layer gives the renderer for a view of its extents.</summary>
        static int InView(ILayer layer)
            => layer.GetFeaturesInView(new TalsaTor.Core.RenderContext(null, new TalsaTor.Core.Viewport(layer.Extents, new System.Drawing.SizeF(20000, 20000)), layer.Map.Projection, null)).Count();

        [Fact]
        public void PolishMapFileImportShowsItsFeatures()
        {
            var file = Path.Combine(m_dir, "test.mp");
            // The same Polish map text FormatsTests uses, imported from a single file.
            File.WriteAllText(file, FormatsTests.MP);

            Assert.Equal(3, InView(Import(new TalsaTor.BaseMap.ImportBaseMapFile(), file)));
        }

        /// <summary>A base map folder: in Level0, the map file in the map's units.</summary>
        void BaseMapFolder()
        {
            var mp = Path.Combine(m_dir, "test.mp");
            File.WriteAllText(mp, FormatsTests.MP);
            // The map file is read and projected into a new map's projection before it is saved as
            // .tnmb in Level0.
            var features = TalsaTor.BaseMap.BaseMapReader2.Read(mp);
            features.Project(NewMap().Projection);
            Directory.CreateDirectory(Path.Combine(m_dir, "Level0"));
            TalsaTor.BaseMap.BaseMapReader2.Save(features, Path.Combine(m_dir, "Level0", "test.tnmb"));
            // The source .mp is removed, so the folder holds only the converted Level0 file.
            File.Delete(mp);
        }

        /// <summary>A base map set: the base map folder with its index; returns its configuration file.</summary>
        string BaseMapSet()
        {
            var name = Guid.NewGuid().ToString("N");
            BaseMapFolder();
            // BaseMapConfig.Create runs on the folder first. The configuration file written next
            // names index.xml as its index.
            TalsaTor.BaseMap.BaseMapConfig.Create(m_dir);
            // The name is unique for each call, which gives each set its own configuration file.
            var config = Path.Combine(m_dir, name + ".BaseMap.xml");
            File.WriteAllText(config, $"<BaseMap xmlns=\"http://PrideLix.ca/TalsaTor/BaseMap/BaseMapData\"><Name>{name}</Name><Index>index.xml</Index></BaseMap>");
            return config;
        }

        [Fact]
        public void BaseMapIndexImportShowsItsFeatures()
            => Assert.Equal(3, InView(Import(new TalsaTor.BaseMap.ImportBaseMap(), BaseMapSet())));

        [Fact]
        public void SavedMapWithABaseMapOpensWithItsFeatures()
        {
            var map = MapFactory.Instance.Create("Saved");
            // The layer gets its configuration from the file that BaseMapSet returns.
            map.Add(new TalsaTor.BaseMap.BaseMapLayer { BaseMapConfig = TalsaTor.BaseMap.BaseMapConfig.FromFile(BaseMapSet()) });
            var file = Path.Combine(m_dir, "saved.tnm");
            MapFactory.Instance.Save(map, file, ".tnm");

            // The saved map must reopen with its base map layer drawing the same three features.
            var opened = WithMainWindow().Execute(new OpenMap(file, false, true));

            Assert.Equal(3, InView(Assert.Single(opened.Layers)));
        }

        [Fact]
        public void AddingABaseMapLeavesTheMapToBeSaved()
        {
            var map = NewMap();
            // The map is marked clean first, so only the added base map layer can mark it dirty.
            map.IsDirty = false;

            m_controller.Execute(new AddLayer(new TalsaTor.BaseMap.BaseMapLayer { BaseMapConfig = TalsaTor.BaseMap.BaseMapConfig.FromFile(BaseMapSet()) }, map, false, false, false));

            Assert.True(map.IsDirty);
        }

        [Fact]
        public void BaseMapFolderImportIsInTheMapsUnits()
        {
            BaseMapFolder();
            // the folder dialog is answered with the folder
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            // Polls the UI thread every 200 ms until a modal form is open.
            timer.Tick += (s, e) =>
            {
                var form = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().LastOrDefault(x => x.Modal);
                if (form == null) return;
                timer.Stop();
                // The open folder dialog's FolderBrowserDialog is read from the private field
                // "owner" of the modal form, so that its path can be set.
                var dialog = (System.Windows.Forms.FolderBrowserDialog)form.GetType().GetField("owner", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form);
                dialog.SelectedPath = m_dir;
                // Closing with OK makes the import read m_dir as the chosen folder. The timer has
                // already stopped, so this happens once.
                form.DialogResult = System.Windows.Forms.DialogResult.OK;
            };
            timer.Start();

            // No connection string is given, so the folder comes from the dialog answered above.
            var layer = Import(new TalsaTor.BaseMap.ImportBaseMapDirectory(), "");

            // A longitude and latitude near the base map's data, projected into the map's units.
            // Being inside the layer's extents shows the import is in map units.
            var inside = layer.Map.Projection.Project(-75.1, 45.2);
            Assert.True(layer.Extents.Contains(inside.X, inside.Y));
            Assert.Equal(3, InView(layer));
        }
    }
}
