/*
 * Exercises the Skia renderer and the print paths against a small map: a red road and a blue camp
 * in a 200 × 200 pixel view. Answering stands in for the UI manager and the map window, so code
 * that looks up the map window gets this map with its projection, scale and viewport. The
 * rendering tests read pixels back through the same projection and viewport. The print tests send
 * jobs to a file-writing printer, wait on its queue with lpstat, and read or rasterise what it
 * wrote. The plugin windows are driven by finding their forms and pressing their buttons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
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
using TalsaTor.CommonUI;
using TalsaTor.Features;
using TalsaTor.Reports;
using Xunit;
using AppController = TalsaTor.Controller.Controller;
using Point = TalsaTor.Data.GeometryModel.Point;

namespace TalsaTor.Tests
{
    /// <summary>Answers the named calls of an interface with the given values, others with defaults.</summary>
    class Answering : RealProxy
    {
        /// <summary>
        /// Keyed by method name, so property getters appear as get_Name and all overloads of a name
        /// share one answer.
        /// </summary>
        public readonly Dictionary<string, object> Answers = new Dictionary<string, object>();
        /// <summary>
        /// Every call in arrival order; calls are added under a lock so that calls from several
        /// threads cannot corrupt the list.
        /// </summary>
        public readonly List<IMethodCallMessage> Calls = new List<IMethodCallMessage>();
        public Answering(Type type) : base(type) { }
        public override IMessage Invoke(IMessage msg)
        {
            var call = (IMethodCallMessage)msg;
            lock (Calls) Calls.Add(call);
            var type = ((MethodInfo)call.MethodBase).ReturnType;
            // An unanswered value-type result gets its default (0, false or an empty struct),
            // since null cannot stand for it; reference types and void get null. A stored answer
            // is returned as it is, whatever the return type.
            if (!Answers.TryGetValue(call.MethodName, out var result) && type.IsValueType && type != typeof(void))
                result = Activator.CreateInstance(type);
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }

    public class RenderPrintTests
    {
        // The printer that .ci/run sets up: a CUPS queue writing to a file.
        const string Printer = "TalsaTorFile";
        /// <summary>
        /// The printer writes each job to this file, and its last write time shows whether a new
        /// page arrived.
        /// </summary>
        const string PrinterOutput = "/tmp/talsator-printer.out";

        readonly Answering m_ui = new Answering(typeof(IUIManager));
        readonly Answering m_window = new Answering(typeof(IMapForm));
        readonly AppController m_controller;
        readonly IMap m_map;
        readonly Extents m_extents;
        readonly TalsaTor.Core.Viewport m_viewport;

        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own controller and map.
        /// </summary>
        public RenderPrintTests()
        {
            Configuration.LoadConfig(TalsaTor2.Properties.Settings.Default.ConfigFileName);
            // The controller gets the proxy, so the errors it shows land in m_ui.Calls, where the
            // tests look for DisplayError.
            m_controller = new AppController(null, (IUIManager)m_ui.GetTransparentProxy());
            m_controller.Load<IPlugin>("SkiaPlugin");
            m_map = m_controller.Execute(new CreateMap("Trip"));
            var data = new FeaturesData();
            data.AddRange(new[] {
                new Feature("Road", new LineString(new[] { new Point(-75.8, 45.5), new Point(-75.6, 45.5) }), new LineStyle(new ColourType(255, 0, 0), 6)),
                new Feature("Camp", new Point(-75.7, 45.6), new PointStyle(new ColourType(0, 0, 255), 6)) });
            m_map.Layers.Add(new FeaturesLayer(data) { Name = "Trip" });
            // The view is given in degrees and projected into the map's projection, so the
            // viewport works in map units; it reaches about 0.1° beyond the features on each side.
            m_extents = m_map.Projection.Project(Extents.FromLTRB(-75.9, 45.7, -75.5, 45.3, "4326"));
            m_viewport = new TalsaTor.Core.Viewport(m_extents, new SizeF(200, 200));
            // These answers are in place before FindWindow starts returning the window, so code
            // that looks up the map window reads this map, its projection, scale 25000 and the
            // test viewport.
            m_window.Answers["get_Map"] = m_map;
            m_window.Answers["get_Projection"] = m_map.Projection;
            m_window.Answers["get_MapScale"] = (Scale)25000f;
            m_window.Answers["get_Viewport"] = m_viewport;
            m_ui.Answers["FindWindow"] = m_window.GetTransparentProxy();
        }

        [Fact]
        public void SkiaRendersLineAndPointInTheirColours()
        {
            using (var image = (Bitmap)RenderFactory.Create("Skia").RenderToImage(m_viewport, m_map))
            {
                // Maps a position through the map projection and the viewport to a pixel,
                // truncating to whole pixels.
                Color At(double lon, double lat) { var p = m_viewport.WorldToScreen(m_map.Projection.Project(lon, lat)); return image.GetPixel((int)p.X, (int)p.Y); }
                // Colours are compared as ARGB integers because Color equality also compares
                // names, so Color.WhiteSmoke would not equal the same colour read from a pixel.
                // (-75.65, 45.5) lies on the road between -75.8 and -75.6.
                Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), At(-75.65, 45.5).ToArgb());
                Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), At(-75.7, 45.6).ToArgb());
                // (-75.6, 45.4) is away from both features, so it must show the background colour.
                Assert.Equal(Color.WhiteSmoke.ToArgb(), At(-75.6, 45.4).ToArgb());
            }
            Assert.NotNull(RenderFactory.CreateLowLevel("Skia"));
        }

        [Fact]
        public void SkiaDrawsALineCornerWithItsJoin()
        {
            // a 20 pixel wide line east then north: a miter fills the outer corner, a bevel cuts it
            foreach (var join in new[] { LineJoinType.Miter, LineJoinType.Bevel })
            {
                var data = new FeaturesData();
                // The line runs east from -75.8 to -75.7, then north to 45.45, bending at (-75.7,
                // 45.4).
                data.Add(new Feature("Bend", new LineString(new[] { new Point(-75.8, 45.4), new Point(-75.7, 45.4), new Point(-75.7, 45.45) }), new LineStyle(new ColourType(0, 128, 0), 20) { Join = join }));
                var layer = new FeaturesLayer(data) { Name = "Bend" };
                // The layer is added to the shared map and removed after rendering, so the second
                // join does not draw over the first.
                m_map.Layers.Add(layer);
                using (var image = (Bitmap)RenderFactory.Create("Skia").RenderToImage(m_viewport, m_map))
                {
                    var corner = m_viewport.WorldToScreen(m_map.Projection.Project(-75.7, 45.4));
                    var expected = join == LineJoinType.Miter ? Color.FromArgb(0, 128, 0) : Color.WhiteSmoke;
                    // The outer corner lies south-east of the bend, which is +x and +y on screen.
                    // With a half-width of 10 px a miter fills the square out to (10, 10), while a
                    // bevel cuts along dx + dy = 10. The probe at (8, 8) has 8 + 8 = 16 > 10, so
                    // it shows the line colour only for a miter.
                    Assert.Equal(expected.ToArgb(), image.GetPixel((int)corner.X + 8, (int)corner.Y + 8).ToArgb());
                }
                m_map.Layers.Remove(layer);
            }
        }

        [Fact]
        public void StylePreviewsDrawFillsSolidHatchesAndFontSymbols()
        {
            // the swatches of the style chooser, in red: a fill, a solid hatch, and a font symbol with no font set
            var renderer = RenderFactory.Create("Skia");
            // Each 40 × 40 preview has 1600 pixels, and index i is read at (i % 40, i / 40). At
            // least one pixel must be non-transparent and redder than it is green, so a blank
            // swatch fails.
            foreach (var style in new IStyle[] { new SolidFillStyle { Colour = new ColourType(255, 0, 0) },
                new HatchFillStyle { Colour = new ColourType(255, 0, 0), Hatch = HatchType.Solid },
                new FontPointStyle { Colour = new ColourType(255, 0, 0), Character = "A", Font = null } })
                using (var image = (Bitmap)renderer.GetPreview(new Size(40, 40), style))
                    Assert.Contains(Enumerable.Range(0, 1600).Select(i => image.GetPixel(i % 40, i / 40)), c => c.A > 0 && c.R > c.G);
        }

        [Fact]
        public void MapPrintsToPdf()
        {
            using (var stream = new MemoryStream())
            {
                RenderFactory.Create("Skia").RenderToStream(stream, m_viewport, m_map, "pdf");
                // PDF headers and object keys are ASCII, so an ASCII decode is enough to find them
                // among any binary streams.
                var text = System.Text.Encoding.ASCII.GetString(stream.ToArray());
                Assert.StartsWith("%PDF", text);
                Assert.Contains("/Type /Page", text);
            }
        }

        static string PendingJobs()
        {
            // lpstat -o lists the printer's unfinished jobs, so empty output means the queue is
            // clear; ReadToEnd returns once the process closes its output.
            using (var lpstat = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("lpstat", "-o " + Printer) { UseShellExecute = false, RedirectStandardOutput = true }))
                return lpstat.StandardOutput.ReadToEnd().Trim();
        }

        /// <summary>Runs the print and gives the page the printer wrote (PostScript), or null when it wrote none.</summary>
        static string Printed(Action print)
        {
            // Jobs of other tests must be out of the printer's queue first.
            for (var i = 0; i < 100 && PendingJobs() != ""; i++)
                Thread.Sleep(200);
            // The write time before the job; GetLastWriteTimeUtc returns a fixed placeholder time
            // instead of throwing when the file does not exist yet. The wait above lasts at most
            // 100 × 200 ms = 20 s.
            var before = File.GetLastWriteTimeUtc(PrinterOutput);
            print();
            // Waits up to 50 × 200 ms = 10 s until the file has changed and the queue is empty, so
            // a page still being written is not read.
            for (var i = 0; i < 50 && (File.GetLastWriteTimeUtc(PrinterOutput) == before || PendingJobs() != ""); i++)
                Thread.Sleep(200);
            // Null when the write time never changed, meaning no page was written in time.
            return File.GetLastWriteTimeUtc(PrinterOutput) == before ? null : File.ReadAllText(PrinterOutput);
        }

        [Fact]
        public void MapPrintDocumentPrintsTheMapOnThePage()
        {
            // as the print window sets up its document
            var document = new MapPrintDocument2(m_map) { DocumentName = m_map.Name };
            document.PrinterSettings.PrinterName = Printer;
            // The view's extents are fitted to the page's printable area rather than the 200 × 200
            // test view.
            document.Viewport = new TalsaTor.Core.Viewport(m_extents, document.GetPrintableArea());
            // a point of its own colour inside each corner of the view
            var corners = new[] { (-75.89, 45.69, Color.Lime), (-75.51, 45.69, Color.Magenta), (-75.89, 45.31, Color.Cyan), (-75.51, 45.31, Color.Orange) };
            var data = new FeaturesData();
            // Each corner point lies 0.01° inside the view extents (-75.9 to -75.5, 45.3 to 45.7)
            // and is drawn at size 12 in its own colour, so a missing colour shows which edge was
            // cut.
            data.AddRange(corners.Select(c => new Feature("Corner", new Point(c.Item1, c.Item2), new PointStyle(new ColourType(c.Item3.R, c.Item3.G, c.Item3.B), 12))));
            m_map.Layers.Add(new FeaturesLayer(data) { Name = "Corners" });

            var page = Printed(document.Print);

            Assert.NotNull(page);
            // /ImageType is a key of PostScript image dictionaries, so the map reached the page as
            // an image.
            Assert.Contains("/ImageType", page);
            // the page as the printer puts it on paper
            var png = PrinterOutput + ".png";
            // Ghostscript rasterises the PostScript to a PNG at 40 dpi; WaitForExit ensures the
            // file is complete before it is opened.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("gs", $"-q -dNOPAUSE -dBATCH -sDEVICE=png16m -r40 -sOutputFile={png} {PrinterOutput}") { UseShellExecute = false }).WaitForExit();
            using (var image = new Bitmap(png))
            {
                // Every pixel is read once. Each corner colour must match some pixel with a summed
                // RGB difference under 60, which allows for colour shifts in conversion and
                // smoothing.
                var colours = Enumerable.Range(0, image.Width * image.Height).Select(i => image.GetPixel(i % image.Width, i / image.Width)).ToList();
                foreach (var corner in corners)
                    Assert.True(colours.Any(c => Math.Abs(c.R - corner.Item3.R) + Math.Abs(c.G - corner.Item3.G) + Math.Abs(c.B - corner.Item3.B) < 60), corner.Item3.Name + " corner is cut off");
            }
        }

        /// <summary>The window the plugin opens holds the WPF map control, which does not run here: the failure
        /// to make it comes out of the call or is shown to the user.</summary>
        Exception MapControlFailure(string plugin)
        {
            var print = m_controller.Load<IPrintPlugin>(plugin);
            // Record.Exception gives the exception thrown by Execute, or null. When none was
            // thrown, the failure must be the one DisplayError call, whose first argument is taken
            // as the exception; Single throws if DisplayError was called zero or several times.
            return Record.Exception(() => print.Execute(m_map)) ?? (Exception)m_ui.Calls.Single(c => c.MethodName == "DisplayError").InArgs[0];
        }

        [Fact]
        public void PrintWindowIsReachedUpToItsMapControl()
        {
            // The failure must name MapControl, meaning the window was reached as far as making
            // its map control.
            Assert.Contains("MapControl", MapControlFailure("PrintPlugin2").ToString());
        }

        [Fact]
        public void PosterPrintPrintsTheMapFromItsWindow()
        {
            // A Windows Forms timer ticks on the UI thread while the plugin's windows run their
            // message loop. On each tick it answers whatever is open: OK on a Print dialog, or
            // Print and then Close on the poster window.
            var timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                var forms = System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>().ToList();
                var dialog = forms.FirstOrDefault(f => f.Text == "Print");
                var poster = forms.FirstOrDefault(f => f.Text == "Poster Print");
                // Flattens a control and all its descendants, children before the control itself,
                // so that buttons nested in panels are found.
                IEnumerable<System.Windows.Forms.Control> All(System.Windows.Forms.Control c) => c.Controls.Cast<System.Windows.Forms.Control>().SelectMany(All).Append(c);
                if (dialog != null)
                    All(dialog).OfType<System.Windows.Forms.Button>().Single(b => b.Text == "OK").PerformClick();
                else if (poster != null && poster.Tag == null)
                {
                    // The tag marks the poster window as handled, so later ticks do not press
                    // Print again.
                    poster.Tag = "printing";
                    var print = poster.Controls[0].Controls.OfType<System.Windows.Forms.Button>().Single(b => b.Text == "Print");
                    // BeginInvoke runs the click and the close after this tick handler returns
                    // instead of inside it.
                    poster.BeginInvoke((Action)(() => { print.PerformClick(); poster.Close(); }));
                }
            };

            // The timer is started inside the print action, so it runs only after Printed has
            // waited out earlier jobs.
            var page = Printed(() => { timer.Start(); m_controller.Load<IPrintPlugin>("PosterPrintPlugin").Execute(m_map); });
            timer.Dispose();

            // No DisplayError call means the poster path showed no failure.
            Assert.Empty(m_ui.Calls.Where(c => c.MethodName == "DisplayError"));
            Assert.NotNull(page);
            Assert.Contains("/ImageType", page);
        }

        [Fact]
        public void ReportPrintRunsAsPrintWorkItemTheQueueWindowLists()
        {
            // The report plugin's window also stops at the map control, so the report is loaded
            // and queued directly here.
            Assert.Contains("MapControl", MapControlFailure("PrintPlugin").ToString());
            var template = Path.Combine(Paths.Expand(PrintPlugin.Configuration.ReportsPath), "Letter.tnrt");
            // The view extents are unprojected back to degrees and passed with scale 25000 and a
            // title.
            var report = PrintPlugin.LoadReport(template, m_map, m_map.Projection.Unproject(m_extents), 25000, "Trip report");
            string page = null;

            using (var window = new System.Windows.Forms.Form())
                page = Printed(() =>
                {
                    // as the report window's queue menu starts it
                    PrintQueue.Instance.DoPrint(report, Printer);
                    window.Controls.Add(new PrintQueueControl());
                    window.Show();
                    // The queue control's first nested panel must list exactly one
                    // ProgressControl, the job just queued.
                    var listed = window.Controls[0].Controls[0].Controls.Cast<System.Windows.Forms.Control>().Select(c => c.GetType().Name);
                    Assert.Equal(new[] { "ProgressControl" }, listed);
                });

            // The report's map image must be set once printing has run.
            Assert.NotNull(report.MapImage);
            Assert.NotNull(page);
            Assert.Contains("/ImageType", page);
        }
    }
}
