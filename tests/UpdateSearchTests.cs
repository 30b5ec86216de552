using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using PrideLix.UpdateLib;
using TalsaTor.Core;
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
        /// <summary>An IUIManager that keeps the last control a window was opened for.</summary>
        class Recording : Answering
        {
            public object Opened;
            public Recording() : base(typeof(IUIManager)) { }
            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                if (call.MethodName == "OpenWindow")
                    Opened = call.Args[0];
                return base.Invoke(msg);
            }
        }

        readonly Recording m_ui = new Recording();
        readonly AppController m_controller;

        public UpdateSearchTests()
        {
            Data.Configuration.LoadConfig(TalsaTor2.Properties.Settings.Default.ConfigFileName);
            m_controller = new AppController(null, (IUIManager)m_ui.GetTransparentProxy());
        }

        /// <summary>Serves path → body on 127.0.0.1 (query ignored) until disposed; gives the base URL.</summary>
        static HttpListener Serve(Func<string, byte[]> body, out string baseUrl)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            baseUrl = $"http://127.0.0.1:{port}";
            var listener = new HttpListener();
            listener.Prefixes.Add(baseUrl + "/");
            listener.Start();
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

        [Fact]
        public void ChannelManifestIsComparedWithRunningVersionAndPackageDownloaded()
        {
            var running = Assembly.GetEntryAssembly()?.GetName().Version ?? new Version(0, 0);
            var newer = new Version(running.Major + 1, 0);
            var package = Enumerable.Range(0, 300000).Select(i => (byte)i).ToArray();
            string baseUrl = null;
            var manifest = $@"<Manifest xmlns=""{ManifestType.XmlNamespace}"">
  <Update To=""{running}"" Url=""{{0}}/release/old.zip"" />
  <Update To=""{newer}"" Url=""{{0}}/release/TalsaTor-{newer}.zip"" />
  <Update Name=""TalsaTor.Search"" To=""9.0"" Url=""{{0}}/release/TalsaTor.Search.tnpz"" />
</Manifest>";
            UpdateChecker.TempPath = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            using (Serve(path => path == "/release/manifest.xml" ? Encoding.UTF8.GetBytes(string.Format(manifest, baseUrl))
                               : path == $"/release/TalsaTor-{newer}.zip" ? package : null, out baseUrl))
                try
                {
                    var channel = new UrlType(baseUrl + "/release", "Test");
                    var update = UpdateChecker.CheckForUpdate(channel, "id", null, null, null);
                    Assert.Equal(newer.ToString(), update.To);
                    Assert.Null(UpdateChecker.CheckForUpdate(channel, "id", "TalsaTor.Search", new Version(9, 0), running));
                    Assert.Equal("9.0", UpdateChecker.CheckForUpdate(channel, "id", "TalsaTor.Search", new Version(2, 1), running).To);

                    long received = 0;
                    UpdateChecker.DownloadProgressChanged += (s, e) => received = Math.Max(received, e.BytesReceived);
                    UpdateChecker.GetUpdate(update);
                    UpdateChecker.Clear();
                    Assert.Equal(Path.Combine(UpdateChecker.TempPath, $"TalsaTor-{newer}.zip"), update.LocalPath);
                    Assert.Equal(package, File.ReadAllBytes(update.LocalPath));
                    Assert.True(received > 0);

                    UpdateChecker.DeleteTemporaryFiles();
                    Assert.Empty(Directory.GetFiles(UpdateChecker.TempPath, "*", SearchOption.AllDirectories));
                }
                finally
                {
                    Directory.Delete(UpdateChecker.TempPath, true);
                }
        }

        [Fact]
        public void RefusedCheckKeepsTheRunningChecksLock()
        {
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
            box.Text = "beaver";
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(box.Controls["myInputBox"], new object[] { new KeyPressEventArgs('\r') });

            var results = Assert.IsType<SearchResultsControl>(m_ui.Opened).Controls.OfType<ListView>().Single();
            var item = Assert.Single(results.Items.Cast<ListViewItem>());
            Assert.Equal(new[] { "Beaver Lake camp", "Camps", "Trip" }, item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(x => x.Text));
        }
    }
}
