using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Aga.Controls.Tree;
using TalsaTor.Controls;
using TalsaTor.Core;
using TalsaTor.Data;
using TalsaTor.Interfaces;
using TalsaTor.PluginLib;
using Xunit;
using AppController = TalsaTor.Controller.Controller;

namespace TalsaTor.Tests
{
    /// <summary>An import plugin for one extension that makes a folder layer named after the file.</summary>
    public class FolderImport : PluginBase, IImportPlugin
    {
        public FolderImport(string id, string ext) : base(id, "Import " + ext) => Extensions = new List<string> { ext };
        public string Filter => "Test|*" + Extensions[0];
        public bool Visible => true;
        public List<string> Extensions { get; }
        public bool CanOpen(string connection) => true;
        public List<ILayer> Import(IController controller, string connection = "", bool showUI = true)
            => new List<ILayer> { new GroupLayer(Name + ":" + Path.GetFileName(connection)) };
    }

    public class ControlsTests
    {
        readonly AppController m_controller = new AppController(null, (IUIManager)new NoWindows().GetTransparentProxy());

        public ControlsTests()
        {
            Configuration.LoadConfig(TalsaTor2.Properties.Settings.Default.ConfigFileName);
        }

        static T Find<T>(Control parent) where T : Control
            => parent.Controls.OfType<T>().FirstOrDefault() ?? parent.Controls.Cast<Control>().Select(Find<T>).FirstOrDefault(x => x != null);

        static IEnumerable<string> Names(MapTreeModel model, BaseNode node)
            => model.GetChildren(model.GetPath(node)).Cast<BaseNode>().SelectMany(x => new[] { x.Name }.Concat(Names(model, x)));

        [Fact]
        public void LayersWindowListsMapsAndFollowsAddedLayer()
        {
            var map = m_controller.Execute(new CreateMap("Trip"));
            var group = m_controller.Execute(new AddLayer(new GroupLayer("Folder"), map, false, false, false));
            m_controller.Execute(new AddLayer(new GroupLayer("Inner"), (ILayerContainer)group, false, false, false));

            using (var form = new LayersForm())
            {
                Assert.True(form.SetController(m_controller));
                var model = (MapTreeModel)Find<TreeViewAdv>(form).Model;
                Assert.Equal(new[] { "Trip", "Folder", "Inner" }, Names(model, model.Root));

                m_controller.Execute(new AddLayer(new GroupLayer("Added"), map, false, false, false));
                Assert.Contains("Added", Names(model, model.Root));
            }
        }

        [Fact]
        public void OpenFilesImportsThroughThePluginForTheExtension()
        {
            m_controller.PluginManager.Add(new FolderImport("{1D5E7A10-0C3B-4F8E-9A21-5B7C6D8E9F01}", ".aaa"));
            m_controller.PluginManager.Add(new FolderImport("{1D5E7A10-0C3B-4F8E-9A21-5B7C6D8E9F02}", ".bbb"));
            var map = m_controller.Execute(new CreateMap("Import"));
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".bbb");
            File.WriteAllText(file, "x");
            try
            {
                var layer = Assert.Single(m_controller.Execute(new OpenFiles(new[] { file }, map)));
                Assert.Equal("Import .bbb:" + Path.GetFileName(file), layer.Name);
                Assert.Contains(layer, map.Layers);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void PropertyFormShowsLayerProperties()
        {
            var map = m_controller.Execute(new CreateMap("Props"));
            var layer = m_controller.Execute(new AddLayer(new GroupLayer("Roads"), map, false, false, false));
            using (var form = new PropertyForm())
            {
                form.SetController(m_controller);
                form.SetObject(layer);
                Assert.Equal("Layer: Roads", form.Text);
                Assert.IsType<LayerPropertyControl>(form.Control);
            }
        }
    }
}
