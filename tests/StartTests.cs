using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PrideLix.Utility;
using TalsaTor.CommonUI;
using TalsaTor.Controls;
using TalsaTor.Core;
using TalsaTor.Data;
using TalsaTor.Interfaces;
using TalsaTor.Management;
using TalsaTor.PluginLib;
using TalsaTor2;
using Xunit;

namespace TalsaTor.Tests
{
    /// <summary>Import plugin of the tests: records the file it is asked for, imports nothing.</summary>
    public class StartTestImport : ImportPluginBase
    {
        public StartTestImport() : base("{6B0F3E52-4C1A-4D8B-9E57-1A2B3C4D5E61}", "Start test import", "") => Extensions = new List<string> { ".starttest" };

        public string Imported { get; private set; }

        protected override List<ILayer> ImportWithUI(IController controller, string connection) => ImportInternal(controller, connection);

        protected override List<ILayer> ImportInternal(IController controller, string connection, bool ui = true)
        {
            Imported = connection;
            return null;
        }
    }

    /// <summary>Tool plugin of the tests.</summary>
    public class StartTestTool : PluginBase, IToolPlugin
    {
        public StartTestTool() : base("{6B0F3E52-4C1A-4D8B-9E57-1A2B3C4D5E62}", "Start test tool") { }
        public string Category => "Test";
        public bool Execute(IController controller) => true;
        public IForm Load(IController controller) => null;
    }

    /// <summary>The main window tests run alone: Mono's forms do not bear windows made on other threads meanwhile.</summary>
    [CollectionDefinition("Main window", DisableParallelization = true)]
    public class MainWindowCollection { }

    [Collection("Main window")]
    public class StartTests
    {
        /// <summary>The main window and controller, with the shipped plugins and the test plugins loaded.</summary>
        private static MainForm CreateMainWindow(out PluginDataCollection plugins, bool shipped = true)
        {
            Configuration.LoadConfig(TalsaTor2.Properties.Settings.Default.ConfigFileName);
            plugins = new PluginDataCollection();
            if (shipped) plugins.AddRange(Configuration.Current.Plugins);
            plugins.Add(new PluginData("Start test import", typeof(StartTestImport).FullName, "TalsaTor.Tests", true, null));
            plugins.Add(new PluginData("Start test tool", typeof(StartTestTool).FullName, "TalsaTor.Tests", true, null));
            var form = new MainForm();
            form.Controller.Execute(new LoadPlugins(plugins));
            return form;
        }

        [Fact]
        public void MainWindowLoadsShippedPluginsIntoMenusAndToolsTab()
        {
            using (var form = CreateMainWindow(out var plugins))
            {
                var manager = form.Controller.PluginManager;
                Assert.Empty(manager.LoadErrors);
                Assert.Equal(plugins.Count, manager.Plugins.Count);
                Assert.Null(Configuration.Current.Key);

                IEnumerable<object> TagsOf(ToolStripDropDownItem item) => item.DropDownItems.Cast<ToolStripItem>().Select(x => x.Tag);
                Assert.Equal(manager.GetPlugins<IImportPlugin>().Where(x => x.Visible), TagsOf(form.MainMenu.ImportMenuItem));
                Assert.Equal(manager.GetPlugins<IExportPlugin>().Where(x => x.Visible).Count(), TagsOf(form.MainMenu.ExportMenuItem).Count());
                Assert.Equal(manager.GetPlugins<IPrintPlugin>().Count, TagsOf(form.MainMenu.PrintMenuItem).Count());
                Assert.Contains(TagsOf(form.MainMenu.ImportMenuItem), x => x is StartTestImport);

                var tools = form.ToolsTab.Controls.OfType<TNToolStrip>().ToList();
                Assert.Equal(manager.GetPlugins<IToolPlugin>().Count, tools.Sum(x => x.Items.Count));
                Assert.Contains(tools.Single(x => x.Text == "Test").Items.Cast<ToolStripItem>(), x => x.Tag is StartTestTool);
            }
        }

        [Fact]
        public void CommandLineOpensTheFileGiven()
        {
            var file = Path.Combine(Path.GetTempPath(), "StartTests-" + Guid.NewGuid() + ".starttest");
            File.WriteAllText(file, "test");
            try
            {
                // Only the test plugins: the shipped startup actions' background work would call into
                // windows of this test thread, which runs no message loop.
                using (var form = CreateMainWindow(out _, false))
                {
                    // Without the UI manager on the broker no progress window opens: under Mono its own
                    // thread hangs once other test threads have made windows.
                    form.Controller.Unregister(form.UIManager);
                    CommandLine.Args = new ReadOnlyCollection<string>(new[] { file });
                    Assert.True(form.Controller.Execute(new ProcessCommandLine(CommandLine.Args)));
                    Assert.Equal(file, form.Controller.PluginManager.GetPlugins<StartTestImport>().Single().Imported);
                }
            }
            finally
            {
                CommandLine.Args = new ReadOnlyCollection<string>(new string[0]);
                File.Delete(file);
            }
        }
    }
}
