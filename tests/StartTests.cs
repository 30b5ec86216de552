/*
 * Tests startup of the main window. CreateMainWindow loads a configuration into the static
 * Configuration.Current, loads the plugins that a filter picks, and builds MainForm with its
 * controller. Dialogs are driven through WinForms timers, which tick inside whatever modal loop
 * blocks the test thread, so a test can open a dialog and answer it from the same thread. Tests
 * that write settings work on a temporary copy of the shipped configuration file and delete it in
 * a finally block. Together with TalsaTor's state held in statics, this is why the class is kept
 * in a collection that never runs in parallel.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PrideLix.Utility;
using TalsaTor.CommonUI;
using TalsaTor.Controls;
using TalsaTor.Core;
using TalsaTor.Data;
using TalsaTor.Features;
using TalsaTor.Features.Controls;
using TalsaTor.Interfaces;
using TalsaTor.Management;
using TalsaTor.PluginLib;
using TalsaTor2;
using Microsoft.CSharp;
using Xunit;

namespace TalsaTor.Tests
{
    /// <summary>The main window tests run alone: Mono's forms do not bear windows made on other threads meanwhile.</summary>
    [CollectionDefinition("Main window", DisableParallelization = true)]
    public class MainWindowCollection { }

    /// <summary>
    /// Joins the collection defined above, so these tests never run alongside one another.
    /// </summary>
    [Collection("Main window")]
    public class StartTests
    {
        /// <summary>
        /// The main window and controller, with the plugins of the shipped configuration (or of a copy
        /// of it) that <paramref name="load"/> picks.
        /// </summary>
        internal static MainForm CreateMainWindow(Func<PluginData, bool> load, string config = null)
        {
            // Configuration.Current is read on the next lines, so the load must come first. A null
            // config falls back to the shipped file named in the settings.
            Configuration.LoadConfig(config ?? TalsaTor2.Properties.Settings.Default.ConfigFileName);
            var plugins = new PluginDataCollection();
            // The filter decides which plugins are loaded: x => true loads every configured
            // plugin, and x => false loads none.
            plugins.AddRange(Configuration.Current.Plugins.Where(load));
            var form = new MainForm();
            form.Controller.Execute(new LoadPlugins(plugins));
            return form;
        }

        /// <summary>A new map made the active one, as New Map makes it, short of its (WPF) window.</summary>
        internal static IMap AddMap(IController controller, string name)
        {
            var map = MapFactory.Instance.Create(name);
            controller.Maps.Add(map);
            return map;
        }

        /// <summary>Runs <paramref name="act"/> while a timer hands the dialog it opens (the innermost) to <paramref name="answer"/>.</summary>
        internal static void Answering(Action<Form> answer, Action act)
        {
            // The timer is disposed when act returns, so answers stop as soon as the dialogs are
            // done.
            using (var timer = new Timer { Interval = 300 })
            {
                timer.Tick += (s, e) =>
                {
                    // OpenForms lists forms in the order they opened, so the last visible modal
                    // form is the innermost dialog. answer is called on every tick while a dialog
                    // is open, so each answer must close the dialog or move it on, or it will be
                    // called again.
                    var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible);
                    if (dialog != null) answer(dialog);
                };
                timer.Start();
                act();
            }
        }

        /// <summary>
        /// Walks the tree depth first: each child comes before its own descendants, and the parent
        /// itself is left out.
        /// </summary>
        internal static IEnumerable<Control> All(Control parent)
            => parent.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        /// <summary>
        /// Single throws if no item, or more than one, has the name, so a renamed button fails the
        /// test right here.
        /// </summary>
        static ToolStripItem MenuButton(MainForm form, string name)
            => All(form.MainMenu).OfType<ToolStrip>().SelectMany(x => x.Items.Cast<ToolStripItem>()).Single(x => x.Name == name);

        /// <summary>
        /// Matches the exact Text, so a label that changes makes Single throw.
        /// </summary>
        static Button Button(Control form, string text) => All(form).OfType<Button>().Single(x => x.Text == text);

        /// <summary>
        /// The options window shows the version of the program's entry assembly; the test host's
        /// domain has none until it runs a program, so it runs an empty one.
        /// </summary>
        static void RunAsProgram()
        {
            // Once an entry assembly exists, later calls return here and do nothing.
            if (Assembly.GetEntryAssembly() != null) return;
            var exe = Path.Combine(Path.GetTempPath(), "StartTests-" + Guid.NewGuid() + ".exe");
            // Compiles a program whose Main does nothing into a uniquely named temporary exe;
            // running it in the current domain gives the domain an entry assembly.
            new CSharpCodeProvider().CompileAssemblyFromSource(new CompilerParameters { GenerateExecutable = true, OutputAssembly = exe }, "static class Program { static void Main() { } }");
            AppDomain.CurrentDomain.ExecuteAssembly(exe);
            File.Delete(exe);
        }

        /// <summary>A start that stops at once (a configuration error) closes the splash as soon as it is open.</summary>
        [Fact]
        public void SplashClosesRightAfterOpening()
        {
            // The test has no asserts; it passes if opening, updating and closing at once all
            // return without throwing or hanging.
            SplashScreen.OpenForm();
            SplashScreen.Update("Loading configuration...", 1);
            SplashScreen.CloseForm();
        }

        [Fact]
        public void MainWindowLoadsShippedPluginsIntoMenusAndToolsTab()
        {
            using (var form = CreateMainWindow(x => true))
            {
                var manager = form.Controller.PluginManager;
                // No load errors, and as many loaded plugins as configured ones, means every
                // configured plugin was loaded. The shipped configuration is expected to carry no
                // key.
                Assert.Empty(manager.LoadErrors);
                Assert.Equal(Configuration.Current.Plugins.Count, manager.Plugins.Count);
                Assert.Null(Configuration.Current.Key);

                IEnumerable<object> TagsOf(ToolStripDropDownItem item) => item.DropDownItems.Cast<ToolStripItem>().Select(x => x.Tag);
                // Compared as a sequence, so the import menu must list the visible import plugins
                // in plugin order. Export is only counted, and print is counted against all print
                // plugins, visible or not.
                Assert.Equal(manager.GetPlugins<IImportPlugin>().Where(x => x.Visible), TagsOf(form.MainMenu.ImportMenuItem));
                Assert.Equal(manager.GetPlugins<IExportPlugin>().Where(x => x.Visible).Count(), TagsOf(form.MainMenu.ExportMenuItem).Count());
                Assert.Equal(manager.GetPlugins<IPrintPlugin>().Count, TagsOf(form.MainMenu.PrintMenuItem).Count());

                var tools = form.ToolsTab.Controls.OfType<TNToolStrip>().ToList();
                // Every tool plugin gets one item, spread over the tool strips of the tools tab.
                Assert.Equal(manager.GetPlugins<IToolPlugin>().Count, tools.Sum(x => x.Items.Count));
            }
        }

        [Fact]
        public void ClosingTheMainWindowSavesThePluginsAndTheirSettingsForTheNextStart()
        {
            var config = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            // A copy, because closing the window writes the configuration back.
            File.Copy(Paths.Expand(TalsaTor2.Properties.Settings.Default.ConfigFileName), config);
            var cache = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            IPlugin tiles;
            try
            {
                // Only the tile settings plugin is loaded. Trails is added to the configuration
                // without being loaded, so the save must keep entries that are not loaded.
                using (var form = CreateMainWindow(x => x.Name == "TileSettingsPlugin", config))
                {
                    // as Install plugin adds the plugins of a package
                    Configuration.Current.Plugins.Add(new PluginData("Trails", "Trails.TrailsPlugin", "Trails", true, null));
                    form.Show();
                    // Tile Settings ▸ Configure: its window edits the tile cache folder
                    tiles = form.Controller.PluginManager.Plugins.Single();
                    tiles.Configure(form);
                    // The settings text box is found in the main window's control tree, and
                    // Contains("Cache") picks it out by its current text.
                    All(form).OfType<TextBox>().Single(x => x.Text.Contains("Cache")).Text = cache;
                    // Closing the window is what saves the configuration and the plugin settings
                    // to the copy.
                    form.Close();
                }
                var saved = Configuration.LoadConfig(config).Plugins;
                Assert.Contains(saved, x => x.Name == "Trails");
                // Distinct matching the full list means no plugin type was written twice.
                Assert.Equal(saved.Select(x => x.Type).Distinct(), saved.Select(x => x.Type));

                // the settings of this run let go, as a new process starts without them
                tiles.Any = null;
                Tiles.TileLayerPluginBase.TileCachePath = null;
                using (CreateMainWindow(x => x.Name == "TileSettingsPlugin", config))
                    Assert.Equal(cache, Tiles.TileLayerPluginBase.TileCachePath);
            }
            finally
            {
                File.Delete(config);
            }
        }

        [Fact]
        public void MainWindowStripDrawsTheMainMenuAndMapsButtons()
        {
            // No plugins, so the strip holds only the main window's own items.
            using (var form = CreateMainWindow(x => false))
            {
                form.Show();
                var strip = form.Controls.OfType<ToolStrip>().Single();
                using (var bitmap = new Bitmap(strip.Width, strip.Height))
                {
                    // Drawn at the origin, so each item's Bounds, taken relative to the strip,
                    // index the same pixels in the bitmap.
                    strip.DrawToBitmap(bitmap, new Rectangle(Point.Empty, strip.Size));
                    foreach (ToolStripItem button in strip.Items)
                    {
                        var bounds = button.Bounds;
                        var drawn = Enumerable.Range(bounds.Left, bounds.Width)
                            .SelectMany(x => Enumerable.Range(bounds.Top, bounds.Height).Select(y => bitmap.GetPixel(x, y)))
                            .Count(c => c.GetBrightness() < 0.5f);
                        // More than 20 pixels with brightness under 0.5 inside an item's bounds
                        // counts as drawn; a blank item would be light all over.
                        Assert.True(drawn > 20, button.Text + " is not drawn");
                    }
                }
            }
        }

        [Fact]
        public void ActiveLayerPutsItsToolbarOnTheRibbon()
        {
            // The features toolbar is made once a process, as the main window is; an earlier test's window disposed it.
            typeof(FeatureLayerToolbarControl).GetField("s_control", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            using (var form = CreateMainWindow(x => x.Assembly == "TalsaTor.Features"))
            {
                var map = AddMap(form.Controller, "Trip");
                var layer = form.Controller.Execute(new AddLayer(new FeaturesLayer("Camps"), map, false, false, false));
                var folder = form.Controller.Execute(new AddLayer(new GroupLayer("Folder"), map, false, false, false));

                form.Controller.Execute(new SelectLayer(layer));
                var tab = form.Ribbon.TabPages[MainForm.LayerTab];
                // The feature layer's toolbar must be the tab's only control.
                var toolbar = Assert.IsType<FeatureLayerToolbarControl>(Assert.Single(tab.Controls.Cast<Control>()));
                var tools = All(toolbar).OfType<ToolStrip>().SelectMany(x => x.Items.Cast<ToolStripItem>()).ToList();
                // Each feature plugin must have a tool item tagged with it.
                Assert.All(form.Controller.PluginManager.GetPlugins<FeaturePluginBase>(), x => Assert.Contains(tools, y => y.Tag == x));
                // The strip's Left plus the item's right edge gives the item's right edge within
                // the toolbar; it must not pass the toolbar's width, so no tool is cut off.
                Assert.All(tools, x => Assert.InRange(x.Owner.Left + x.Bounds.Right, 0, toolbar.Width));

                form.Controller.Execute(new SelectLayer(folder));
                // A group layer has no toolbar, so the Layer tab is removed and the indexer
                // returns null.
                Assert.Null(form.Ribbon.TabPages[MainForm.LayerTab]);
            }
        }

        [Fact]
        public void ConfigurationOpensWithAllItsPagesAndPluginIcons()
        {
            // The options window reads the entry assembly's version, so it needs one.
            RunAsProgram();
            using (var form = CreateMainWindow(x => false))
            {
                string[] pages = null;
                object icon = null;
                // The answer closes the dialog on its first tick, so it runs only once.
                Answering(dialog =>
                {
                    var tabs = All(dialog).OfType<TabControl>().Single();
                    pages = tabs.TabPages.Cast<TabPage>().Select(x => x.Text).ToArray();
                    tabs.SelectedTab = tabs.TabPages["myPluginsTabPage"];
                    // The icon is the formatted value of the second cell of the first plugin row;
                    // a Bitmap there means the icon loaded.
                    icon = All(tabs.SelectedTab).OfType<DataGridView>().Single().Rows[0].Cells[1].FormattedValue;
                    dialog.Close();
                }, () => MenuButton(form, "myConfigureButton").PerformClick());

                // Checks the titles and their order.
                Assert.Equal(new[] { "About", "Acknowledgements", "Key", "Licence", "Settings", "Plugins", "Menus", "Legal" }, pages);
                Assert.IsType<Bitmap>(icon);
            }
        }

        [Fact]
        public void OrderImportMenuSetsTheMenuOrderAndKeepsIt()
        {
            RunAsProgram();
            var file = Path.Combine(Path.GetTempPath(), "StartTests-" + Guid.NewGuid() + ".xml");
            // A copy, because the new order is saved to the configuration file.
            File.Copy(Paths.Expand(TalsaTor2.Properties.Settings.Default.ConfigFileName), file);
            string moved;
            try
            {
                using (var form = CreateMainWindow(x => x.Assembly == "TalsaTor.Features", file))
                {
                    var menu = form.MainMenu.ImportMenuItem;
                    // The plugin behind the last import item is the one moved to the top.
                    var last = (IPlugin)menu.DropDownItems[menu.DropDownItems.Count - 1].Tag;
                    var ordered = false;
                    // Each tick sees one of three dialogs: the order dialog, the options window
                    // before the reorder, and the options window after it. ordered tells the two
                    // visits to the options window apart.
                    Answering(dialog =>
                    {
                        if (dialog is ChangePluginOrderForm)
                        {
                            var list = All(dialog).OfType<ListBox>().Single();
                            list.SelectedItem = last;
                            while (list.SelectedIndex > 0) Button(dialog, "Up").PerformClick();
                            Button(dialog, "OK").PerformClick();
                            ordered = true;
                        }
                        else if (!ordered)
                        {
                            var tabs = All(dialog).OfType<TabControl>().Single();
                            tabs.SelectedTab = tabs.TabPages["myMenuTabPage"];
                            // Posted, so the tick returns before the order dialog's modal loop
                            // starts; later ticks run inside that loop and answer it.
                            dialog.BeginInvoke((Action)Button(dialog, "Order Import Menu").PerformClick);
                        }
                        else
                            Button(dialog, "OK").PerformClick();
                    }, () => MenuButton(form, "myConfigureButton").PerformClick());

                    // Assert.Same: the very same plugin object now heads the menu.
                    Assert.Same(last, menu.DropDownItems[0].Tag);
                    // The type is kept because the restart creates new plugin objects.
                    moved = last.Type;
                }
                // the next start keeps the order
                using (var form = CreateMainWindow(x => x.Assembly == "TalsaTor.Features", file))
                    Assert.Equal(moved, ((IPlugin)form.MainMenu.ImportMenuItem.DropDownItems[0].Tag).Type);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void CommandLineOpensTheFileGiven()
        {
            var file = Path.Combine(Path.GetTempPath(), "StartTests-" + Guid.NewGuid() + ".gpx");
            // A GPX file with a single waypoint named Camp.
            File.WriteAllText(file, "<gpx version=\"1.1\" creator=\"test\" xmlns=\"http://www.topografix.com/GPX/1/1\"><wpt lat=\"45.5\" lon=\"-73.5\"><name>Camp</name></wpt></gpx>");
            try
            {
                // Only the GPX plugins: the shipped startup actions' background work would call into
                // windows of this test thread, which runs no message loop.
                using (var form = CreateMainWindow(x => x.Assembly == "TalsaTor.Gpx"))
                {
                    // Without the UI manager on the broker no progress window opens: under Mono its own
                    // thread hangs once other test threads have made windows.
                    form.Controller.Unregister(form.UIManager);
                    // The file's layer goes into the map that is active at this point.
                    var map = AddMap(form.Controller, "Trip");
                    CommandLine.Args = new ReadOnlyCollection<string>(new[] { file });
                    // Execute returning true means the command line was handled.
                    Assert.True(form.Controller.Execute(new ProcessCommandLine(CommandLine.Args)));
                    // The file yields exactly one layer, and Camp is its only feature.
                    var layer = Assert.Single(map.Layers);
                    Assert.Equal("Camp", Assert.Single(((FeaturesLayer)layer).Data.Collection).Name);
                    // Joined to the program as a menu import is: the exports read the layer's controller.
                    Assert.Same(form.Controller, ((FeaturesLayer)layer).Controller);
                }
            }
            finally
            {
                // Resets the static arguments so later tests do not see this file.
                CommandLine.Args = new ReadOnlyCollection<string>(new string[0]);
                File.Delete(file);
            }
        }
    }
}
