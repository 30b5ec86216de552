/*
 * Runs startup actions and handlers from the tools assembly inside a real main window on an STA
 * thread, each loaded through LoadPlugins next to a test import plugin. HandlerTestImport records
 * the connection it is handed, and HandlerTestSavedFiles catches File/Saved events that plugins
 * raise. Tests that change process-wide state, such as CommandLine.Args, the loaded configuration
 * or a registered path, restore it in finally blocks so later tests start from the defaults.
 */
namespace TalsaTor.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using PrideLix.Utility.Win32;
    using TalsaTor.CommonUI;
    using TalsaTor.Core;
    using TalsaTor.Data;
    using TalsaTor.Interfaces;
    using TalsaTor.Interfaces.Actions;
    using Xunit;

    /// <summary>Import plugin of the handler tests: records the file it is asked for, imports nothing.</summary>
    public class HandlerTestImport : ImportPluginBase
    {
        /// <summary>
        /// The .handlertest extension matches the temp file that the single-instance test creates,
        /// so an open request for that file can reach this plugin.
        /// </summary>
        public HandlerTestImport() : base("{3D1A7C20-8E4B-4F6A-9B21-5C7D8E9F0A11}", "Handler test import", "") => Extensions = new List<string> { ".handlertest" };

        public string Imported { get; private set; }

        protected override List<ILayer> ImportInternal(IController controller, string connection, bool ui = true)
        {
            // Keeps only the last connection string, and returning null hands back no layers.
            Imported = connection;
            return null;
        }
    }

    /// <summary>Hears event:File/Saved as the program's subscribers do, and marks one a plugin publishes.</summary>
    public class HandlerTestSavedFiles
    {
        /// <summary>
        /// This is a wait handle rather than a flag, so the file watcher test can block with a
        /// timeout until the event arrives.
        /// </summary>
        public readonly System.Threading.ManualResetEventSlim FromPlugin = new System.Threading.ManualResetEventSlim();

        [PrideLix.EventBroker.EventSubscription("event:File/Saved", PrideLix.EventBroker.HandlerStrategy.Publisher)]
        public void Saved(object sender, StringEventArgs e)
        {
            // Saves whose sender is not a plugin are ignored, so the test's own SaveMap leaves
            // this unset, as the test checks right after it.
            if (sender is IPlugin) FromPlugin.Set();
        }
    }

    /// <summary>The 032 startup actions and handlers, loaded by the plugin manager as the configuration names them.</summary>
    public class HandlersTests
    {
        /// <summary>
        /// Each tool name resolves to TalsaTor.Tools.&lt;name&gt; in the TalsaTor.Tools assembly,
        /// and any load error fails the test here, so a misspelled type stops it at once.
        /// </summary>
        private static IController Load(TalsaTor2.MainForm main, params string[] toolTypes)
        {
            var plugins = new PluginDataCollection { new PluginData("Handler test import", typeof(HandlerTestImport).FullName, "TalsaTor.Tests", true, null) };
            plugins.AddRange(toolTypes.Select(x => new PluginData(x, "TalsaTor.Tools." + x, "TalsaTor.Tools", true, null)));
            main.Controller.Execute(new LoadPlugins(plugins));
            Assert.Empty(main.Controller.PluginManager.LoadErrors);
            return main.Controller;
        }

        [Fact]
        public void SingleInstance_OpensTheFileASecondStartHandsOver()
        {
            var file = Path.Combine(Path.GetTempPath(), "HandlersTests-" + Guid.NewGuid() + ".handlertest");
            File.WriteAllText(file, "test");
            string imported = null;
            try
            {
                // Cleared before the window is built so the test runner's own arguments are not
                // read as files to open.
                CommandLine.Args = new ReadOnlyCollection<string>(new string[0]);
                CommonUITests.OnStaThread(() =>
                {
                    using (var main = CommonUITests.MainWindowWith())
                    {
                        var controller = Load(main, "Actions.Startup.SingleInstance");
                        // What a second start sends the first: its arguments joined by '|', as WM_COPYDATA.
                        var text = Marshal.StringToHGlobalUni("-nosplash|" + file);
                        // Lays out a COPYDATASTRUCT by hand: dwData at 0, the int cbData at
                        // IntPtr.Size and lpData at 2 * IntPtr.Size. That gives offsets 0, 8 and
                        // 16 on 64-bit, with padding after cbData, and 0, 4 and 8 on 32-bit, so
                        // three pointer widths cover both.
                        var data = Marshal.AllocHGlobal(3 * IntPtr.Size);
                        Marshal.WriteIntPtr(data, IntPtr.Zero);
                        // cbData counts UTF-16 bytes including the terminating null: ten
                        // characters of -nosplash|, plus the path, plus one. A 40-character path
                        // gives (40 + 11) * 2 = 102.
                        Marshal.WriteInt32(data, IntPtr.Size, (file.Length + 11) * 2);
                        Marshal.WriteIntPtr(data, 2 * IntPtr.Size, text);
                        var message = Message.Create(main.Handle, MessagePump.WM_COPYDATA, IntPtr.Zero, data);
                        // Calls every window procedure handler directly instead of going through
                        // the message queue, so handling finishes before the buffers it points
                        // into are freed.
                        foreach (var handler in controller.PluginManager.GetPlugins<IWndProcHandler>())
                            handler.WndProc(ref message);
                        Marshal.FreeHGlobal(data);
                        Marshal.FreeHGlobal(text);
                        // Copied out so the assertion can run on the test thread after OnStaThread
                        // returns.
                        imported = controller.PluginManager.GetPlugins<HandlerTestImport>().Single().Imported;
                    }
                });
                Assert.Equal(file, imported);
            }
            finally
            {
                CommandLine.Args = new ReadOnlyCollection<string>(new string[0]);
                File.Delete(file);
            }
        }
    
        [Fact]
        public void FormDecorator_DecoratesTheWindowsThatOpen()
        {
            CommonUITests.OnStaThread(() =>
            {
                using (var main = CommonUITests.MainWindowWith())
                {
                    // Execute opens the converter window after both plugins are loaded, so the
                    // window opens while the decorator is active.
                    var controller = Load(main, "Actions.Startup.FormDecorator", "Plugins.CoordinateConverter");
                    Assert.True(controller.Plugins.OfType<TalsaTor.Tools.Plugins.CoordinateConverter>().Single().Execute(controller));
                    var converter = (ContainerControl)main.UIManager.FindControl<TalsaTor.Tools.Controls.ConverterControl>().Control;
                    Assert.Equal(AutoValidate.EnableAllowFocusChange, converter.AutoValidate);
                }
            });
        }

        [Fact]
        public void SaveDirectory_CopiesTheTemplatesAtStart()
        {
            var source = Path.Combine(Path.GetTempPath(), "HandlersTests-" + Guid.NewGuid());
            var destination = source + "-copy";
            // The current expansion is kept so the finally block can register it again.
            var templates = PrideLix.Utility.Paths.Expand("{TalsaTorTemplates}");
            Directory.CreateDirectory(source);
            File.WriteAllText(Path.Combine(source, "Walk.mtp"), "template");
            try
            {
                Configuration.LoadConfig(TalsaTor2.Properties.Settings.Default.ConfigFileName);
                Configuration.Current.Settings.Fields.Set("TemplateSource", source);
                // The destination folder is never created by the test, so finding the file there
                // shows that loading the action copied it.
                PrideLix.Utility.Paths.Register("{TalsaTorTemplates}", destination);
                CommonUITests.OnStaThread(() =>
                {
                    using (var main = CommonUITests.MainWindowWith())
                        Load(main, "Actions.Startup.SaveDirectory");
                });
                Assert.Equal("template", File.ReadAllText(Path.Combine(destination, "Walk.mtp")));
            }
            finally
            {
                PrideLix.Utility.Paths.Register("{TalsaTorTemplates}", templates);
                // Reloaded so the TemplateSource value set above does not stay in the loaded
                // configuration.
                Configuration.LoadConfig(TalsaTor2.Properties.Settings.Default.ConfigFileName);
                Directory.Delete(source, true);
                // The copy may never have been made, hence the check.
                if (Directory.Exists(destination)) Directory.Delete(destination, true);
            }
        }
    
        [Fact]
        public void FileWatcher_ReportsAChangeOnDiskToASavedMap()
        {
            var file = Path.Combine(Path.GetTempPath(), "HandlersTests-" + Guid.NewGuid() + ".tnm");
            var saved = new HandlerTestSavedFiles();
            try
            {
                Configuration.LoadConfig(TalsaTor2.Properties.Settings.Default.ConfigFileName);
                CommonUITests.OnStaThread(() =>
                {
                    using (var main = CommonUITests.MainWindowWith(saved))
                    {
                        var controller = Load(main, "Actions.Startup.FileWatcher");
                        controller.Execute(new SaveMap(MapFactory.Instance.Create("Watched"), file, false));
                        Assert.False(saved.FromPlugin.IsSet);
                        // Another program writes the map file.
                        File.AppendAllText(file, " ");
                        // Waits up to ten seconds for a plugin-sent File/Saved event, which the
                        // change on disk should cause.
                        Assert.True(saved.FromPlugin.Wait(10000));
                    }
                });
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void UrlHandler_ChosenOnceOpensTheBrowserWindowAndIsKeptForTheNextLink()
        {
            Configuration.LoadConfig(TalsaTor2.Properties.Settings.Default.ConfigFileName);
            var asked = 0;
            try
            {
                CommonUITests.OnStaThread(() =>
                {
                    using (var main = CommonUITests.MainWindowWith())
                    {
                        // Both URL handlers are loaded so the first link has a choice to make.
                        var controller = Load(main, "Plugins.DefaultUrlHandler", "Plugins.BrowserUrlHandler");
                        // The user picks the internal browser and asks for the choice to be kept.
                        ToolsTests.Answer(x => x is TalsaTor.Controls.ActionSelectForm, x =>
                        {
                            asked++;
                            var all = StartTests.All(x).ToList();
                            all.OfType<TalsaTor.Controls.PluginsControl>().Single().SelectPlugin(controller.Plugins.OfType<TalsaTor.Tools.Plugins.BrowserUrlHandler>().Single());
                            // The dialog's only check box is the one that keeps the choice.
                            all.OfType<CheckBox>().Single().Checked = true;
                            x.AcceptButton.PerformClick();
                        });
                        Assert.True(controller.Execute(new HandleAction<IUrlHandler>("link", "http://127.0.0.1/first")));
                        Assert.True(controller.Execute(new HandleAction<IUrlHandler>("link", "http://127.0.0.1/second")));
                        // One browser window per link shows that both links went to
                        // BrowserUrlHandler.
                        Assert.Equal(2, main.UIManager.FindControls<TalsaTor.Tools.WebBrowser.WebBrowserControl>().Count());
                    }
                });
                // One prompt over two links shows that the second link used the kept choice.
                Assert.Equal(1, asked);
            }
            finally
            {
                // Reloaded so a choice kept during the test does not carry into later tests.
                Configuration.LoadConfig(TalsaTor2.Properties.Settings.Default.ConfigFileName);
            }
        }
    }
}
