/*
 * Drives the update plugin, the plugin importer and the search box through the controller, with
 * Recording standing in for the UI manager. The update tests serve a manifest and packages from a
 * local HttpListener and run the check. They then compare the messages Recording collected and the
 * files left in the temporary and staging folders, and delete those files afterwards. The
 * constructor sets up the configuration ID, the paths and the staging folder before the controller
 * is made. Each test loads only the plugins it needs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using PrideLix.UpdateLib;
using TalsaTor.Core;
using TalsaTor.Data;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Features;
using TalsaTor.Interfaces;
using TalsaTor.Search;
using TalsaTor.Search.Controls;
using TalsaTor.Update;
using Xunit;
using AppController = TalsaTor.Controller.Controller;

namespace TalsaTor.Tests
{
    public class UpdateSearchTests
    {
        /// <summary>An IUIManager that keeps the last control a window was opened for and the messages shown;
        /// it answers Yes to every question but a restart.</summary>
        class Recording : RealProxy
        {
            public object Opened;
            public readonly List<string> Messages = new List<string>();
            public Recording() : base(typeof(IUIManager)) { }
            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                var type = ((MethodInfo)call.MethodBase).ReturnType;
                // Default result: the zero value for value types, null for reference types and
                // void.
                object result = type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
                if (call.MethodName == "OpenWindow")
                    Opened = call.Args[0];
                if (call.MethodName.StartsWith("Display"))
                    Messages.Add(string.Join(" ", call.Args.OfType<string>()));
                if (call.MethodName == "DisplayMessage")
                    result = Messages.Last().Contains("restart") || Messages.Last().Contains("Restart") ? DialogResult.No : DialogResult.Yes;
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }
        }

        readonly Recording m_ui = new Recording();
        readonly AppController m_controller;

        public UpdateSearchTests()
        {
            Data.Configuration.LoadConfig(TalsaTor2.Properties.Settings.Default.ConfigFileName);
            // As the start does: the configuration's ID (Configuration.Update, here without saving) and paths.
            Data.Configuration.Current.ID = Guid.NewGuid().ToString();
            Data.Configuration.RegisterPaths();
            // The importer's staging folder as the program has it, whose paths are registered before the importer is first
            // used (other test classes may have used it before any paths were registered).
            PluginImporter.PluginStaging = PrideLix.Utility.Paths.Expand("{TalsaTorTemp}\\Plugins\\Staging");
            // The controller is made only after configuration, paths and staging are in place.
            m_controller = new AppController(null, (IUIManager)m_ui.GetTransparentProxy());
        }

        /// <summary>Serves path → body on 127.0.0.1 (query ignored) until disposed; gives the base URL.</summary>
        static HttpListener Serve(Func<string, byte[]> body, out string baseUrl)
        {
            // Port 0 yields a free port number; the probe is stopped so that HttpListener can bind
            // that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            baseUrl = $"http://127.0.0.1:{port}";
            var listener = new HttpListener();
            listener.Prefixes.Add(baseUrl + "/");
            listener.Start();
            // Requests are answered one at a time on a pool thread until the listener stops. A
            // null body becomes a 404 with no content; any other body becomes a 200 with its
            // bytes.
            Task.Run(() =>
            {
                while (listener.IsListening)
                {
                    var context = listener.GetContext();
                    var bytes = body(context.Request.Url.AbsolutePath);
                    context.Response.StatusCode = bytes == null ? 404 : 200;
                    context.Response.ContentLength64 = bytes?.Length ?? 0;
                    context.Response.OutputStream.Write(bytes ?? new byte[0], 0, bytes?.Length ?? 0);
                    context.Response.Close();
                }
            });
            return listener;
        }

        /// <summary>
        /// The same content is written under name and, when alsoAs is given, under that name as
        /// well.
        /// </summary>
        static byte[] Zip(string name, byte[] content, string alsoAs = null)
        {
            var stream = new MemoryStream();
            using (var zip = new ICSharpCode.SharpZipLib.Zip.ZipOutputStream(stream))
                foreach (var entry in new[] { name, alsoAs }.Where(x => x != null))
                {
                    zip.PutNextEntry(new ICSharpCode.SharpZipLib.Zip.ZipEntry(entry));
                    zip.Write(content, 0, content.Length);
                }
            // The archive's central directory is written when the zip stream closes, and ToArray
            // still works on the closed MemoryStream, so the bytes read here are complete.
            return stream.ToArray();
        }

        /// <summary>
        /// Tools ▸ System ▸ Update, as the Tools tab button runs it, on a channel that the plugin's settings point
        /// at a manifest served from 127.0.0.1 (with the update files); gives the messages shown.
        /// </summary>
        List<string> CheckForUpdates(string manifest, Func<string, byte[]> files)
        {
            string baseUrl = null;
            // The lambda reads baseUrl when a request arrives, after Serve has set it, and fills
            // the manifest's {0} with it; every other path goes to files.
            using (Serve(path => path == "/release/manifest.xml" ? Encoding.UTF8.GetBytes(string.Format(manifest, baseUrl)) : files(path), out baseUrl))
            {
                // Loads the update plugin and the plugin importer from explicit entries rather
                // than from the configuration.
                m_controller.Execute(new LoadPlugins(new PluginDataCollection
                {
                    new PluginData("UpdatePlugin", typeof(UpdatePlugin).FullName, "TalsaTor.Update", true, null),
                    new PluginData("PluginImporter", "TalsaTor.Update.PluginImporter", "TalsaTor.Update", true, null)
                }));
                var plugin = m_controller.PluginManager.GetPlugins<UpdatePlugin>().Single();
                // Manual mode and a single Test channel pointing at the served release folder make
                // the check fetch release/manifest.xml from the local listener.
                plugin.Any = new UpdateConfig { Manual = true, ManualSpecified = true, Channel = "Test",
                    Channels = new ChannelTypeCollection { new ChannelType("Test", new PrideLix.UpdateLib.UrlType(baseUrl + "/release", "Test")) } }.ToElement();
                // The check runs inside the using block, so the listener is still serving while it
                // downloads.
                plugin.Execute(m_controller);
            }
            // Holds every message shown since this test instance was made.
            return m_ui.Messages;
        }

        [Fact]
        public void UpdateCheckDownloadsTheNewerApplicationAndUnpacksItsInstaller()
        {
            // The running version comes from the entry assembly, or 0.0 when there is none; the
            // offered update is one major version higher.
            var running = Assembly.GetEntryAssembly()?.GetName().Version ?? new Version(0, 0);
            var newer = new Version(running.Major + 1, 0);
            // A 300 000 byte pattern of i mod 256, so any truncation or reordering changes the
            // bytes compared.
            var installer = Enumerable.Range(0, 300000).Select(i => (byte)i).ToArray();
            var package = Zip("setup.exe", installer);
            // {{0}} becomes {0} in the interpolated string, which CheckForUpdates fills with the
            // base URL. Only the newer package is served; old.zip would get a 404.
            var messages = CheckForUpdates($@"<Manifest xmlns=""{ManifestType.XmlNamespace}"">
  <Update To=""{running}"" Url=""{{0}}/release/old.zip"" />
  <Update To=""{newer}"" Url=""{{0}}/release/TalsaTor-{newer}.zip"" />
</Manifest>", path => path == $"/release/TalsaTor-{newer}.zip" ? package : null);
            try
            {
                Assert.Equal("Update Available An update is available, would you like to download it now?", messages.First());
                // The package is kept in TempPath under its URL file name, and setup.exe is
                // unpacked beside it.
                Assert.Equal(package, File.ReadAllBytes(Path.Combine(UpdateChecker.TempPath, $"TalsaTor-{newer}.zip")));
                Assert.Equal(installer, File.ReadAllBytes(Path.Combine(UpdateChecker.TempPath, "setup.exe")));
            }
            finally
            {
                UpdateChecker.DeleteTemporaryFiles();
            }
        }

        [Fact]
        public void PluginPackageThatCannotBeStagedIsReportedWithNoRestartOffered()
        {
            // The served package is plain text, so it cannot be staged as a zip.
            var messages = CheckForUpdates($@"<Manifest xmlns=""{ManifestType.XmlNamespace}"">
  <Update Name=""TalsaTor.Update"" To=""9.0"" Url=""{{0}}/release/TalsaTor.Update.tnpz"" />
</Manifest>", path => path == "/release/TalsaTor.Update.tnpz" ? Encoding.ASCII.GetBytes("not a zip") : null);
            try
            {
                // The error must be reported, and with nothing staged no restart question may
                // follow.
                Assert.Contains(messages, x => x.Contains("Error executing update"));
                Assert.DoesNotContain(messages, x => x.Contains("ready to install"));
            }
            finally
            {
                // The staging and download folders are removed so that later tests start without
                // them.
                if (Directory.Exists(PluginImporter.PluginStaging)) Directory.Delete(PluginImporter.PluginStaging, true);
                var download = Path.Combine(PrideLix.Utility.Paths.Expand("{TalsaTorTemp}"), "Plugins", "Download");
                if (Directory.Exists(download)) Directory.Delete(download, true);
            }
        }

        [Fact]
        public void UpdateCheckFindsTheNewerPluginAndStagesItsPackage()
        {
            var staging = PluginImporter.PluginStaging;
            var package = Zip("readme.txt", Encoding.ASCII.GetBytes("Update 9.0"));
            var messages = CheckForUpdates($@"<Manifest xmlns=""{ManifestType.XmlNamespace}"">
  <Update Name=""TalsaTor.Update"" To=""9.0"" Url=""{{0}}/release/TalsaTor.Update.tnpz"" />
</Manifest>", path => path == "/release/TalsaTor.Update.tnpz" ? package : null);
            try
            {
                // Exactly two questions: the download question, answered Yes, then the restart
                // question, answered No by Recording.
                Assert.Equal(new[] { "Update Available Plugin updates are available, would you like to download them now?",
                    "Update Available Plugin updates are ready to install, would you like to restart now?" }, messages);
                // The package is unpacked into a staging folder named after the update's Name
                // attribute.
                Assert.Equal("Update 9.0", File.ReadAllText(Path.Combine(staging, "TalsaTor.Update", "readme.txt")));
            }
            finally
            {
                if (Directory.Exists(staging)) Directory.Delete(staging, true);
            }
        }

        [Fact]
        public void PluginPackageIsStagedAndItsPluginsJoinTheConfiguration()
        {
            var staging = PluginImporter.PluginStaging;
            // A fresh GUID file name, which also becomes the staged folder's name.
            var package = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".tnpz");
            // The plugin list is stored under both names, Trails.Plugins.xml and readme.txt.
            File.WriteAllBytes(package, Zip("Trails.Plugins.xml", Encoding.UTF8.GetBytes(
                $@"<Plugins xmlns=""http://PrideLix.ca/TalsaTor/Configuration""><Plugin Name=""Trails"" Type=""Trails.TrailsPlugin"" Assembly=""Trails"" /></Plugins>"), "readme.txt"));
            try
            {
                // Main menu ▸ Import ▸ Install plugin (or opening the file), with the shipped plugin.
                var data = new PluginDataCollection();
                // Only the importer's entry is taken from the configuration.
                data.AddRange(Data.Configuration.Current.Plugins.Where(x => x.Type == "TalsaTor.Update.PluginImporter"));
                m_controller.Execute(new LoadPlugins(data));
                m_controller.PluginManager.GetPlugins<IImportPlugin>().Single().Import(m_controller, package);
                // installed again before the restart: the staged copy is replaced
                m_controller.PluginManager.GetPlugins<IImportPlugin>().Single().Import(m_controller, package);

                // Each import asks to restart, and Recording answers No because the text contains
                // Restart.
                Assert.Equal(Enumerable.Repeat("Restart Plugin ready to install.\r\nRestart now?", 2), m_ui.Messages);
                // The staged folder is named after the package file without its extension.
                Assert.True(Directory.Exists(Path.Combine(staging, Path.GetFileNameWithoutExtension(package))));
                // The plugin listed in the package must join the configuration with its Assembly
                // attribute.
                Assert.Equal("Trails", Data.Configuration.Current.Plugins.Single(x => x.Type == "Trails.TrailsPlugin").Assembly);
            }
            finally
            {
                File.Delete(package);
                if (Directory.Exists(staging)) Directory.Delete(staging, true);
            }
        }

        [Fact]
        public void StagedPluginPackageIsInstalledAtTheNextStartAndItsPluginLoads()
        {
            var plugins = PrideLix.Utility.Paths.Expand("{Plugins}");
            // kept to be put back should a run remove it
            var helper = File.ReadAllBytes(Path.Combine(plugins, "Update", "Copy.exe"));
            try
            {
                // the start that installs the package: its update plugin loaded, then the package staged and its plugin (named
                // before the update plugin) added as Install plugin stages and adds them, and the plugins saved as closing the main window saves them
                var configured = Data.Configuration.Current.Plugins;
                // Only the update plugin is loaded in this first start.
                m_controller.Execute(new LoadPlugins(new PluginDataCollection { configured.Single(x => x.Name == "UpdatePlugin") }));
                var package = Path.Combine(PluginImporter.PluginStaging, "Extra");
                Directory.CreateDirectory(package);
                // The compiler references are taken from the locations of the assemblies that hold
                // the plugin base class, IPlugin, IDBase and INotifyPropertyChanged.
                var references = new[] { typeof(TalsaTor.PluginLib.PluginBase), typeof(IPlugin), typeof(IDBase), typeof(System.ComponentModel.INotifyPropertyChanged) }.Select(t => t.Assembly.Location).ToArray();
                // Compiles the plugin straight into the staged Extra folder; Errors must be empty
                // before anything else in the test counts.
                var built = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(new System.CodeDom.Compiler.CompilerParameters(references, Path.Combine(package, "Extra.dll")),
                    @"namespace Extra { public class ExtraPlugin : TalsaTor.PluginLib.PluginBase { public ExtraPlugin() : base(""{6C1E5F0A-3B7D-4E2A-9C1F-2D4B8A7E9F10}"", ""Extra"") { } } }");
                Assert.Empty(built.Errors);
                File.WriteAllText(Path.Combine(package, "Extra.Plugins.xml"),
                    @"<Plugins xmlns=""http://PrideLix.ca/TalsaTor/Configuration""><Plugin Name=""Extra"" Type=""Extra.ExtraPlugin"" Assembly=""Extra"" /></Plugins>");
                // Adds the package's plugins to the configured list, which SavePlugins then
                // stores.
                configured.ImportPluginsData(package);
                m_controller.Execute(new SavePlugins());

                // the next start loads the saved plugins: the update plugin installs what is staged before the package's plugin loads
                var next = new AppController(null, (IUIManager)m_ui.GetTransparentProxy());
                var saved = new PluginDataCollection();
                // Where keeps configuration order, in which Extra comes before the update plugin,
                // so this load shows whether the staged files are installed before Extra is
                // needed.
                saved.AddRange(configured.Where(x => x.Name == "Extra" || x.Name == "UpdatePlugin"));
                var loaded = next.Execute(new LoadPlugins(saved));

                // The staging folder must be gone, Copy.exe must still exist, there must be no
                // load errors, and Extra must be among the loaded plugins.
                Assert.False(Directory.Exists(package));
                Assert.True(File.Exists(Path.Combine(plugins, "Update", "Copy.exe")));
                Assert.Empty(next.PluginManager.LoadErrors);
                Assert.Contains(loaded, x => x.GetType().FullName == "Extra.ExtraPlugin");
            }
            finally
            {
                // Restores Copy.exe and removes the installed Extra files from the plugins folder,
                // so later runs start as before.
                File.WriteAllBytes(Path.Combine(plugins, "Update", "Copy.exe"), helper);
                File.Delete(Path.Combine(plugins, "Extra.dll"));
                File.Delete(Path.Combine(plugins, "Extra.Plugins.xml"));
            }
        }

        [Fact]
        public void RefusedCheckKeepsTheRunningChecksLock()
        {
            // The first TryLock must return false and, after the refused Execute, a later one must
            // return true; Unlock in finally keeps the lock state from carrying into other tests.
            Assert.False(UpdateLock.TryLock());
            try
            {
                var plugin = new UpdatePlugin();
                plugin.SetController(m_controller);
                Assert.False(plugin.Execute(m_controller));
                Assert.True(UpdateLock.TryLock());
            }
            finally
            {
                UpdateLock.Unlock();
            }
        }

        [Fact]
        public void SearchBoxFindsFeaturesByTextInOpenMaps()
        {
            var map = m_controller.Execute(new CreateMap("Trip"));
            var layer = new FeaturesLayer("Camps");
            map.Layers.Add(layer);
            layer.Add(new PointFeature(-75.7, 45.4) { Name = "Beaver Lake camp" });
            layer.Add(new PointFeature(-75.6, 45.5) { Name = "Portage" });

            var plugin = new SearchPlugin2();
            plugin.SetController(m_controller);
            var box = (SearchControl2)plugin.GetRibbon(m_controller);
            // Lower-case text must still find "Beaver Lake camp", while "Portage" must not match.
            box.Text = "beaver";
            // OnKeyPress is protected, so it is invoked by reflection on the inner input box with
            // Enter ('\r'), which runs the search without a real key press.
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(box.Controls["myInputBox"], new object[] { new KeyPressEventArgs('\r') });

            // Results arrive through OpenWindow, which Recording keeps in Opened; the list must
            // hold one row with the feature name, the layer name and the map name.
            var results = Assert.IsType<SearchResultsControl>(m_ui.Opened).Controls.OfType<ListView>().Single();
            var item = Assert.Single(results.Items.Cast<ListViewItem>());
            Assert.Equal(new[] { "Beaver Lake camp", "Camps", "Trip" }, item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(x => x.Text));
        }
    }
}
