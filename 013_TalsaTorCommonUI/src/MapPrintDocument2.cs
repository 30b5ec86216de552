using PrideLix.Utility;
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using TalsaTor.Core;
using TalsaTor.Core.Rendering;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Geographic;
using TalsaTor.Geometry;
using TalsaTor.Interfaces;

namespace TalsaTor.CommonUI {
    /// <summary>
    /// Print document that renders the whole map as one image at the printer's resolution and
    /// scales it into the printable area.
    /// </summary>
    public class MapPrintDocument2 : MapPrintDocumentBase, IMapView {

        #region Members

        private PrintAction m_printAction = PrintAction.PrintToFile;

        #endregion

        #region ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="MapPrintDocument2"/> class.
        /// </summary>
        /// <param name="map">The map.</param>
        public MapPrintDocument2(IMap map) {
            InitializeComponent();

            Map = map;
            OriginAtMargins = false;
            PrintController = new StandardPrintController();
            Viewport = new Viewport();
        }

        #endregion

        #region Events

        /// <summary>
        /// Report Progress Event
        /// </summary>
        public event EventHandler<ProgressEventArgs> Progress;

        #endregion

        #region Properties

        /// <summary>
        /// Indicates that the user has pressed stop or cancel.
        /// </summary>
        private bool Cancelled { get; set; }

        #endregion

        #region PrintDocumentPublic Overrides

        protected override void OnBeginPrint(PrintEventArgs e) {
            Cancelled = false;
            // Kept so OnPrintPage can tell a preview from real printer output.
            m_printAction = e.PrintAction;

            base.OnBeginPrint(e);
            e.Cancel = Cancelled;
        }

        protected override void OnEndPrint(PrintEventArgs e) {
            e.Cancel = Cancelled;

            base.OnEndPrint(e);

        }

        protected override void OnPrintPage(PrintPageEventArgs e) {
            try {
                var area = GetPrintableArea();

                // With OriginAtMargins false, printer output already starts at the printable
                // area's corner, but a preview starts at the page corner, so only the preview is
                // shifted.
                if(m_printAction == PrintAction.PrintToPreview)
                    e.Graphics.TranslateTransform(area.X, area.Y);

                // The map is rendered at printer DPI for full detail, then DrawImage scales it
                // into the printable area in page units.
                IMapRenderer renderer = RenderFactory.Create("Skia").Add("Dpi", Dpi.X).Add("Print", true);
                using (var image = renderer.RenderToImage(Viewport, Map)) {
                    e.Graphics.DrawImage(image, 0, 0, area.Width, area.Height);
                }
            }
            catch (Exception e1) {
                Trace.TraceError("MapReportPrintDocument.OnPrintPage: Error\r\n\tdpi {0} x {1}\r\n\tPixels {2} x {3}\r\n{4}",
                    e.Graphics.DpiX, e.Graphics.DpiY, e.PageBounds.Width, e.PageBounds.Height, e1);
                // Any render failure cancels the whole job instead of printing a blank or partial
                // page.
                e.Cancel = true;
            }
        }

        #endregion

        #region Methods

        private void InitializeComponent() {
            // no need to do anything...
        }

        /// <summary>
        /// Uses the document's default page settings when none are given. In landscape the axes are
        /// swapped: a printable area of X=25, Y=30, 800 x 1050 comes back as X=30, Y=25, 1050 x
        /// 800. An empty printable area gives the whole paper.
        /// </summary>
        public RectangleF GetPrintableArea(PageSettings pageSettings = null) {
            if (pageSettings == null) pageSettings = DefaultPageSettings;
            var area = pageSettings.PrintableArea;
            // Mono gives an empty printable area and prints from the paper's corner: the whole paper stands for it.
            if (area.IsEmpty)
                area = new RectangleF(0, 0, pageSettings.PaperSize.Width, pageSettings.PaperSize.Height);
            return new RectangleF(
                                    pageSettings.Landscape ? area.Y : area.X,
                                    pageSettings.Landscape ? area.X : area.Y,
                                    pageSettings.Landscape ? area.Height : area.Width,
                                    pageSettings.Landscape ? area.Width : area.Height);
        }

        public void Cancel() {
        }
        #endregion
    }
}
