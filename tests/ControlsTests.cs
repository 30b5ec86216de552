/*
 * Drives the main window's layer tree, its layer and map context menus and its properties windows
 * through controller commands, then checks what those windows show. Each test builds its own main
 * window with StartTests.CreateMainWindow and disposes it at the end. The predicate passed in
 * matches ImportGpxFile or AttachmentAspectPlugin where a test needs one of them, and matches
 * nothing otherwise. Open runs a command while StartTests.Answering closes any dialog it raises.
 * Names reads a MapTreeModel back as a flat list of names. Private members are reached by
 * reflection as TreeView_DragDrop, AddFolderMenuItem and AddLayerMenuItem, so renaming those
 * members breaks these tests.
 */
using System.Collections.Generic;
using System.Linq;
using Aga.Controls.Tree;
using TalsaTor.Controls;
using TalsaTor.Core;
using TalsaTor.Data;
using TalsaTor.Interfaces;
using TalsaTor2;
using Xunit;

namespace TalsaTor.Tests
{
    /// <summary>
    /// xUnit does not run tests in the same collection in parallel. These tests therefore do not
    /// overlap with any other tests tagged "Main window".
    /// </summary>
    [Collection("Main window")]
    public class ControlsTests
    {
        /// <summary>
        /// Asks the model for the children of node's tree path and puts each child's name before
        /// the names of its own descendants. The node itself is left out. For example, Trip holding
        /// Folder holding Inner gives Trip, Folder, Inner.
        /// </summary>
        static IEnumerable<string> Names(MapTreeModel model, BaseNode node)
            => model.GetChildren(model.GetPath(node)).Cast<BaseNode>().SelectMany(x => new[] { x.Name }.Concat(Names(model, x)));

        /// <summary>Runs the command, closing any error it shows, and returns the window it opened.</summary>
        static IForm Open(ICommand<IForm> command, IController controller)
        {
            // Stays null if Execute never assigns it, so callers check the type with
            // Assert.IsType.
            IForm window = null;
            // The command runs inside the callback so that any error dialog it opens is closed,
            // instead of waiting for a user.
            StartTests.Answering(dialog => dialog.Close(), () => window = controller.Execute(command));
            return window;
        }

        [Fact]
        public void LayersWindowListsMapsAndFollowsAddedLayer()
        {
            using (var form = StartTests.CreateMainWindow(x => false))
            {
                var map = StartTests.AddMap(form.Controller, "Trip");
                // AddLayer returns the layer it added. That lets the folder serve as the container
                // for the next AddLayer.
                var group = form.Controller.Execute(new AddLayer(new GroupLayer("Folder"), map, false, false, false));
                form.Controller.Execute(new AddLayer(new GroupLayer("Inner"), (ILayerContainer)group, false, false, false));

                // ShowLayersWindow must return a LayersForm that is docked in the main window's
                // DockPanel.
                var window = Assert.IsType<LayersForm>(Open(new ShowLayersWindow(), form.Controller));
                Assert.Contains(window, form.DockPanel.Contents);
                // The form is expected to hold exactly one tree view. Its model is the same object
                // that is checked again after the window is open.
                var model = (MapTreeModel)StartTests.All(window).OfType<TreeViewAdv>().Single().Model;
                // Order matters: the map comes first, then the folder, then the folder nested in
                // it.
                Assert.Equal(new[] { "Trip", "Folder", "Inner" }, Names(model, model.Root));

                // This layer is added after the window is open. The assertion passes only if the
                // tree model follows later changes rather than keeping a snapshot.
                form.Controller.Execute(new AddLayer(new GroupLayer("Added"), map, false, false, false));
                Assert.Contains("Added", Names(model, model.Root));
            }
        }

        [Fact]
        public void LayersTreeFollowsChangedAndRemovedFeaturesAndOpensFilesDroppedOnIt()
        {
            using (var form = StartTests.CreateMainWindow(x => x.Name == "ImportGpxFile"))
            {
                var map = StartTests.AddMap(form.Controller, "Trip");
                // Builds a features layer with a waypoint at (1, 2) in "3857" for each name. It
                // adds the layer through AddLayer and returns what the command returns.
                TalsaTor.Features.FeaturesLayer Layer(string name, params string[] features)
                {
                    var data = new TalsaTor.Data.FeatureModel.FeaturesData();
                    foreach (var feature in features)
                        data.Add(new TalsaTor.Data.FeatureModel.WaypointFeature(feature) { Point = new TalsaTor.Data.GeometryModel.Point(1, 2, "3857") });
                    return (TalsaTor.Features.FeaturesLayer)form.Controller.Execute(new AddLayer(new TalsaTor.Features.FeaturesLayer(data) { Name = name }, map, false, false, false));
                }
                var points = Layer("Points", "Camp", "Well");
                var other = Layer("Other", "Hut");
                var window = Assert.IsType<LayersForm>(Open(new ShowLayersWindow(), form.Controller));
                var tree = StartTests.All(window).OfType<TreeViewAdv>().Single();
                var model = (MapTreeModel)tree.Model;
                // Collects every child passed by NodesChanged, across all events, for the checks
                // that follow.
                var changed = new List<object>();
                model.NodesChanged += (s, e) => changed.AddRange(e.Children);

                var camp = points.Data.Collection.First();
                // Changing Camp must raise NodesChanged with the tree node whose Item is that
                // feature.
                form.Controller.Execute(new ChangeFeature(points, camp));
                Assert.Contains(changed.Cast<BaseNode>(), x => x.Item == camp);

                // removed while a feature of another layer is selected
                for (var i = 0; i < 2; i++) foreach (var node in tree.AllNodes.ToList()) node.Expand();
                // The two expand passes above each work on a copy of AllNodes. Nodes that appear
                // in the first pass are expanded in the second, which reaches Hut's node in the
                // other layer.
                tree.SelectedNode = tree.AllNodes.First(x => (x.Tag as BaseNode)?.Item == other.Data.Collection.First());
                // Camp is removed while a node of a different layer is selected. Its name must
                // still leave the tree.
                form.Controller.Execute(new RemoveFeature(camp));
                Assert.DoesNotContain("Camp", Names(model, model.Root));

                // files dropped with nothing selected go into the active map
                tree.SelectedNode = null;
                // A unique name in the temp folder keeps runs from clashing. The file holds one
                // GPX 1.1 waypoint.
                var gpx = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid() + ".gpx");
                System.IO.File.WriteAllText(gpx, "<gpx version=\"1.1\" xmlns=\"http://www.topografix.com/GPX/1/1\"><wpt lat=\"45\" lon=\"-75\"><name>Dropped</name></wpt></gpx>");
                // Drag data in FileDrop format carrying the single path, with Copy as both the
                // allowed and the current effect.
                var drop = new System.Windows.Forms.DragEventArgs(new System.Windows.Forms.DataObject(System.Windows.Forms.DataFormats.FileDrop, new[] { gpx }), 0, 0, 0, System.Windows.Forms.DragDropEffects.Copy, System.Windows.Forms.DragDropEffects.Copy);
                var control = StartTests.All(window).OfType<LayersControl>().Single();
                // No real drag takes place, so the private drop handler is called directly with
                // the tree as sender.
                typeof(LayersControl).GetMethod("TreeView_DragDrop", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(control, new object[] { tree, drop });
                System.IO.File.Delete(gpx);
                // Layer added two layers. A third shows that the dropped file became one layer of
                // this map, which is the only map open.
                Assert.Equal(3, map.Layers.Count);
            }
        }

        [Fact]
        public void LayerMenuNewFolderGoesInsideTheClickedFolder()
        {
            using (var form = StartTests.CreateMainWindow(x => false))
            {
                var map = StartTests.AddMap(form.Controller, "Trip");
                var folder = (ILayerContainer)form.Controller.Execute(new AddLayer(new GroupLayer("Folder"), map, false, false, false));
                var other = (ILayerContainer)form.Controller.Execute(new AddLayer(new GroupLayer("Other"), map, false, false, false));

                // The menu is opened for the folder, and a sibling folder exists so a wrong target
                // would show.
                using (var menu = new LayerContextMenuControl { Layer = (ILayer)folder })
                {
                    // The controller is set before the click, since the menu item runs its action
                    // through it.
                    menu.SetController(form.Controller);
                    ((System.Windows.Forms.ToolStripItem)typeof(LayerContextMenuControl).GetField("AddFolderMenuItem", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(menu)).PerformClick();
                }

                // The new folder goes inside the clicked folder, and exactly one layer is added
                // there.
                Assert.IsType<GroupLayer>(Assert.Single(folder.Layers));
                // The sibling stays empty.
                Assert.Empty(other.Layers);
            }
        }

        [Fact]
        public void MapMenuAddLayerAddsToTheMapItWasOpenedFor()
        {
            using (var form = StartTests.CreateMainWindow(x => false))
            {
                var trip = StartTests.AddMap(form.Controller, "Trip");
                // This map is added after Trip. The add must still go to Trip, the map the menu
                // was opened for.
                var active = StartTests.AddMap(form.Controller, "Active");
                // A fresh directory under the temp folder serves as the layer template directory,
                // and the end of the test deletes it.
                var templates = System.IO.Directory.CreateDirectory(System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.Guid.NewGuid().ToString())).FullName;
                Configuration.Current.Settings.LayerTemplateDirectory = templates;
                // A template holding a group layer named Roads, saved with the layer template
                // extension.
                var file = System.IO.Path.Combine(templates, "roads" + Core.Properties.Resources.ExtLayerTemplate);
                new LayerData(new GroupLayer("Roads")).ToFile(file);
                // Sets the answers for the template chooser and the file dialog before the click
                // that shows them.
                ToolsTests.Answer(x => x is ChooseLayerTemplateForm, x => x.DialogResult = System.Windows.Forms.DialogResult.Ignore);
                ToolsTests.AnswerFileDialog(file);

                using (var menu = new MapContextMenuControl { Map = trip })
                {
                    menu.SetController(form.Controller);
                    ((System.Windows.Forms.ToolStripItem)typeof(MapContextMenuControl).GetField("AddLayerMenuItem", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(menu)).PerformClick();
                }
                // Runs after the menu is disposed and before the assertions.
                System.IO.Directory.Delete(templates, true);

                // Trip receives exactly the template's layer.
                Assert.Equal("Roads", Assert.Single(trip.Layers).Name);
                // The other map is left untouched.
                Assert.Empty(active.Layers);
            }
        }

        [Fact]
        public void PropertiesWindowShowsLayerThenMapProperties()
        {
            using (var form = StartTests.CreateMainWindow(x => false))
            {
                var map = StartTests.AddMap(form.Controller, "Trip");
                var layer = form.Controller.Execute(new AddLayer(new GroupLayer("Roads"), map, false, false, false));

                // ShowLayerProperties opens a PropertyForm docked in the main window.
                var window = Assert.IsType<PropertyForm>(Open(new ShowLayerProperties(layer), form.Controller));
                Assert.Contains(window, form.DockPanel.Contents);
                // The title is "Layer: " followed by the layer's name.
                Assert.Equal("Layer: Roads", window.Text);
                Assert.IsType<LayerPropertyControl>(window.Control);

                // Showing map properties reuses the same window and swaps its control for the
                // map's property control.
                Assert.Same(window, Open(new ShowMapProperties(map), form.Controller));
                Assert.IsType<MapPropertyControl>(window.Control);
            }
        }

        [Fact]
        public void FeaturePropertiesOpenTheFeaturesAspectWindow()
        {
            // Only the attachment aspect plugin is matched, so exactly one IFeatureAspectEdit
            // plugin is expected.
            using (var form = StartTests.CreateMainWindow(x => x.Name == "AttachmentAspectPlugin"))
            {
                var feature = new TalsaTor.Data.FeatureModel.WaypointFeature("Camp") { Point = new TalsaTor.Data.GeometryModel.Point(1, 2, "3857") };
                // The feature belongs to no layer or map. EditFeatureProperties must still return
                // true.
                Assert.True(form.Controller.Execute(new EditFeatureProperties(feature)));
                var aspect = form.Controller.PluginManager.GetPlugins<IFeatureAspectEdit>().Single();
                // A visible open form titled with the aspect plugin's name shows that the aspect's
                // window was opened.
                Assert.Contains(System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>(), x => x.Visible && x.Text == aspect.Name);
            }
        }
    }
}
