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
        public EchoPlugin() : base("{5B0C8D4E-2F61-4C55-9E0B-6C1A2B3D4E5F}", "echo", "Test plugin") { }
        public bool Started { get; private set; }
        public string[] Handled { get; private set; }
        public bool Handle(string[] arguments) { Handled = arguments; return true; }
        public void Starting() => Started = true;
        public void Exiting() { }
    }

    /// <summary>A layer holding features, with undelete.</summary>
    public class ListLayer : Layer, IHasFeatures, ISupportUndo
    {
        private readonly List<IFeature> m_items = new List<IFeature>();
        private readonly Stack<IFeature> m_deleted = new Stack<IFeature>();
        public ListLayer() : base(Guid.NewGuid(), "List") { }
        public IReadOnlyCollection<IFeature> Features => m_items;
        IEnumerable<IFeature> IHasFeatures.Features => m_items;
        public IFeature this[int i] => m_items[i];
        public int Count => m_items.Count;
        public void Add(IFeature feature) => m_items.Add(feature);
        public void AddRange(IEnumerable<IFeature> features) => m_items.AddRange(features);
        public bool Remove(IFeature feature) { m_deleted.Push(feature); return m_items.Remove(feature); }
        public bool Contains(IFeature feature, bool all = false) => m_items.Contains(feature);
        public int IndexOf(IFeature feature) => m_items.IndexOf(feature);
        public void Insert(int index, IFeature feature) => m_items.Insert(index, feature);
        public IFeature Find(Predicate<IFeature> predicate) => m_items.Find(predicate);
        public List<IFeature> Search(Predicate<IFeature> predicate) => m_items.FindAll(predicate);
        public void ForEach(Action<IFeature> predicate) => m_items.ForEach(predicate);
        public IEnumerable<T> OfType<T>() => m_items.OfType<T>();
        public IEnumerable<IFeature> Deleted => m_deleted;
        public IFeature Undelete() { var f = m_deleted.Pop(); m_items.Add(f); return f; }
    }

    /// <summary>A UI manager without windows: every call returns the default value.</summary>
    class NoWindows : RealProxy
    {
        public NoWindows() : base(typeof(IUIManager)) { }
        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var type = ((System.Reflection.MethodInfo)call.MethodBase).ReturnType;
            return new ReturnMessage(type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null, null, 0, call.LogicalCallContext, call);
        }
    }

    public class CoreTests
    {
        readonly AppController m_controller = new AppController(null, (IUIManager)new NoWindows().GetTransparentProxy());

        public CoreTests()
        {
            Configuration.LoadConfig(TalsaTor2.Properties.Settings.Default.ConfigFileName);
            Configuration.Current.Settings.PromptForLayerRemove = false;
        }

        IMap NewMap() => m_controller.Execute(new CreateMap("Test"));

        [Fact]
        public void LoadPluginsLoadsListedPluginsAndRecordsMissingTypes()
        {
            var data = new PluginDataCollection
            {
                new PluginData("Echo", typeof(EchoPlugin).FullName, "TalsaTor.Tests", true, null),
                new PluginData("Missing", "TalsaTor.Tests.NoSuchPlugin", "TalsaTor.Tests", true, null),
            };
            var loaded = m_controller.Execute(new LoadPlugins(data));

            var echo = Assert.IsType<EchoPlugin>(Assert.Single(loaded));
            Assert.Same(m_controller, echo.Controller);
            Assert.True(echo.Started);
            var error = Assert.Single(m_controller.PluginManager.LoadErrors);
            Assert.Equal("TalsaTor.Tests.NoSuchPlugin", error.Type);
        }

        [Fact]
        public void CommandLineCommandReachesItsHandler()
        {
            var echo = new EchoPlugin();
            m_controller.PluginManager.Add(echo);
            CommandLine.Args = new ReadOnlyCollection<string>(new[] { "-command", "echo,a,b", "map.tnm" });

            Assert.True(m_controller.Execute(new HandleCommand(CommandLine.GetParameter(CommandLine.K_COMMAND))));
            Assert.Equal(new[] { "a", "b" }, echo.Handled);
            Assert.Equal("map.tnm", CommandLine.GetFileName());
        }

        [Fact]
        public void MapFactorySavesAndReopensMap()
        {
            var map = NewMap();
            var group = new GroupLayer("Folder A");
            map.Add(group);
            map.Layers.Active = group;
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".tnm");
            try
            {
                MapFactory.Instance.Save(map, file, ".tnm");
                var copy = MapFactory.Instance.Load(file, ".tnm");

                Assert.Equal(map.ID, copy.ID);
                Assert.Equal("Test", copy.Name);
                Assert.Equal(file, copy.Source);
                var layer = Assert.IsType<GroupLayer>(Assert.Single(copy.Layers));
                Assert.Equal(group.ID, layer.ID);
                Assert.Equal("Folder A", layer.Name);
                Assert.Same(copy, layer.Map);
                Assert.Same(layer, copy.Layers.Active);
                Assert.Empty(MapFactory.Instance.LoadErrors);

                // A layer whose type is gone loads as a placeholder and is reported.
                File.WriteAllText(file, File.ReadAllText(file).Replace(typeof(GroupLayer).FullName, "TalsaTor.Core.NoSuchLayer"));
                var broken = MapFactory.Instance.Load(file, ".tnm");
                Assert.Equal("NullLayer", Assert.Single(broken.Layers).GetType().Name);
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
            var layer = m_controller.Execute(new AddLayer(new GroupLayer("Folder"), map, false, false, false));
            Assert.Same(layer, Assert.Single(map.Layers));
            Assert.Same(layer, m_controller.GetActiveLayer());

            Assert.True(m_controller.Execute(new HideLayer(layer, true)));
            Assert.False(layer.Visible);
            Assert.True(m_controller.Execute(new HideLayer(layer, false)));
            Assert.True(layer.Visible);

            Assert.True(m_controller.Execute(new CopyLayer(layer)));
            var pasted = m_controller.Execute(new PasteLayer(map));
            Assert.Equal(2, map.Layers.Count);
            Assert.IsType<GroupLayer>(pasted);
            Assert.NotEqual(layer.ID, pasted.ID);

            Assert.True(m_controller.Execute(new RemoveLayer(layer, false)));
            Assert.Same(pasted, Assert.Single(map.Layers));
        }

        [Fact]
        public void FeatureCommandsAddMoveRemoveAndUndelete()
        {
            var map = NewMap();
            var layer = new ListLayer();
            map.Add(layer);
            var line = new LineFeature();
            line.Add(new Coordinate(1, 1));
            line.Add(new Coordinate(2, 2));

            Assert.Same(line, m_controller.Execute(new AddFeature(line, layer)));
            Assert.Same(line, Assert.Single(layer.Features));
            Assert.Same(map, m_controller.Maps.FindMap(line));

            var to = new Coordinate(5, 6);
            Assert.True(m_controller.Execute(new MovePoint(layer, line, to, 1)));
            Assert.Equal(5, line.Points[1].X);
            Assert.Equal(6, line.Points[1].Y);

            var style = new TalsaTor.Data.StyleModel.Style();
            Assert.True(m_controller.Execute(new SetFeatureStyle(line, style)));
            Assert.True(m_controller.Execute(new SetStyle(line, style)));
            Assert.Same(style, line.Style);

            Assert.True(m_controller.Execute(new RemoveFeature(line)));
            Assert.Empty(layer.Features);
            Assert.True(m_controller.Execute(new UndeleteFeature(layer)));
            Assert.Same(line, Assert.Single(layer.Features));
        }
    }
}
