using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Threading;
using PrideLix.Utility;
using TalsaTor.Core;
using TalsaTor.Core.Rendering;
using TalsaTor.Data;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Data.StyleModel;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Projections;
using TalsaTor.Interfaces;
using TalsaTor.Renderer.Skia;
using TalsaTor.Reports;
using Xunit;
using AppController = TalsaTor.Controller.Controller;
using Point = TalsaTor.Data.GeometryModel.Point;

namespace TalsaTor.Tests
{
    /// <summary>Answers the named calls of an interface with the given values, others with defaults.</summary>
    class Answering : RealProxy
    {
        public readonly Dictionary<string, object> Answers = new Dictionary<string, object>();
        public Answering(Type type) : base(type) { }
        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            var type = ((MethodInfo)call.MethodBase).ReturnType;
            if (!Answers.TryGetValue(call.MethodName, out var result) && type.IsValueType && type != typeof(void))
                result = Activator.CreateInstance(type);
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }

    public class RenderPrintTests
    {
        class FeatureListLayer : Layer
        {
            readonly IFeature[] m_features;
            public FeatureListLayer(params IFeature[] features) : base(Guid.NewGuid(), "Features") => m_features = features;
            public override IEnumerable<IFeature> GetFeaturesInView(IRenderContext context) => m_features;
        }

        // The printer that .ci/run sets up: a CUPS queue writing to a file.
        const string Printer = "TalsaTorFile";
        const string PrinterOutput = "/tmp/talsator-printer.out";

        readonly Answering m_ui = new Answering(typeof(IUIManager));
        readonly AppController m_controller;
        readonly IMap m_map;
        readonly Extents m_extents = new Extents(new Coordinate(0, 0), 2000, 2000);
        readonly TalsaTor.Core.Viewport m_viewport;

        public RenderPrintTests()
        {
            Configuration.LoadConfig(TalsaTor2.Properties.Settings.Default.ConfigFileName);
            m_controller = new AppController(null, (IUIManager)m_ui.GetTransparentProxy());
            var skia = new SkiaPlugin();
            skia.SetController(m_controller);
            skia.Starting();
            m_map = m_controller.Execute(new CreateMap("Trip"));
            m_map.Layers.Add(new FeatureListLayer(
                new Feature("Road", new LineString(new[] { new Point(-800, 0), new Point(800, 0) }), new LineStyle(new ColourType(255, 0, 0), 6)),
                new Feature("Camp", new Point(0, 500), new PointStyle(new ColourType(0, 0, 255), 6))));
            m_viewport = new TalsaTor.Core.Viewport(m_extents, new SizeF(200, 200));
        }

        [Fact]
        public void SkiaRendersLineAndPointInTheirColours()
        {
            using (var image = (Bitmap)RenderFactory.Create("Skia").RenderToImage(m_viewport, m_map))
            {
                Color At(double x, double y) { var p = m_viewport.WorldToScreen(x, y); return image.GetPixel((int)p.X, (int)p.Y); }
                Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), At(400, 0).ToArgb());
                Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), At(0, 500).ToArgb());
                Assert.Equal(Color.WhiteSmoke.ToArgb(), At(400, -500).ToArgb());
            }
            Assert.NotNull(RenderFactory.CreateLowLevel("Skia"));
        }

        [Fact]
        public void MapPrintsToPdf()
        {
            using (var stream = new MemoryStream())
            {
                RenderFactory.Create("Skia").RenderToStream(stream, m_viewport, m_map, "pdf");
                var text = System.Text.Encoding.ASCII.GetString(stream.ToArray());
                Assert.StartsWith("%PDF", text);
                Assert.Contains("/Type /Page", text);
            }
        }

        ReportType LoadReport()
        {
            var template = Path.Combine(Paths.Expand(PrintPlugin.Configuration.ReportsPath), "Letter.tnrt");
            var bounds = m_map.Projection.Unproject(m_extents);
            return PrintPlugin.LoadReport(template, m_map, bounds, 25000, "Trip report");
        }

        [Fact]
        public void ReportFromTemplatePrintsToFile()
        {
            var report = LoadReport();
            Assert.Equal(new SizeF(7.5f, 8.25f), report.GetSize());
            report.MapImage = RenderFactory.Create("Skia").RenderToImage(m_viewport, m_map);
            var file = Path.GetTempFileName();
            var document = report.ToReportDocument();
            document.PrinterSettings.PrintToFile = true;
            document.PrinterSettings.PrintFileName = file;
            document.PrintController = new StandardPrintController();
            document.Print();
            var text = File.ReadAllText(file);
            Assert.StartsWith("%!PS", text);
            Assert.Contains("%%Pages: 1", text);
            File.Delete(file);
        }

        static string PendingJobs()
        {
            using (var lpstat = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("lpstat", "-o " + Printer) { UseShellExecute = false, RedirectStandardOutput = true }))
                return lpstat.StandardOutput.ReadToEnd().Trim();
        }

        [Fact]
        public void PrintQueueRunsJobOnPrinter()
        {
            var window = new Answering(typeof(IMapForm));
            window.Answers["get_Map"] = m_map;
            window.Answers["get_Projection"] = m_map.Projection;
            window.Answers["get_MapScale"] = (Scale)25000f;
            m_ui.Answers["FindWindow"] = window.GetTransparentProxy();
            var report = LoadReport();
            // Jobs of other tests must be out of the printer's queue first.
            for (var i = 0; i < 100 && PendingJobs() != ""; i++)
                Thread.Sleep(200);
            var before = File.GetLastWriteTimeUtc(PrinterOutput);

            PrintQueue.Instance.Initialize(m_controller);
            PrintQueue.Instance.DoPrint(report, Printer);

            Assert.NotNull(report.MapImage);
            for (var i = 0; i < 100 && File.GetLastWriteTimeUtc(PrinterOutput) == before; i++)
                Thread.Sleep(200);
            Assert.NotEqual(before, File.GetLastWriteTimeUtc(PrinterOutput));
        }
    }
}
