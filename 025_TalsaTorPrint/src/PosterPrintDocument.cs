/*
 * Prints a map as a poster tiled over several pages. Before printing, the caller sets PagesX,
 * PagesY, DocumentScreen and PageSize. Each OnPrintPage call cuts the next page-sized tile out of
 * DocumentScreen, converts it to world extents on the shared Viewport, and has PrintPageInternal
 * render those extents into an image that fills the printable area. CurrentX and CurrentY carry
 * the tile position from one page event to the next, and Cancel stops the run at the next page.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using TalsaTor.CommonUI;
using TalsaTor.Controls;
using TalsaTor.Core;
using TalsaTor.Core.Rendering;
using TalsaTor.Data;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;

namespace TalsaTor.Print
{
    public class PosterPrintDocument : MapPrintDocumentBase
    {
        /// <summary>
        /// Set by Cancel and checked at the start of each page. OnBeginPrint clears it, so a
        /// cancelled run does not stop the next one.
        /// </summary>
        private bool m_cancel = false;

        /// <summary>
        /// Column and row of the next tile to print, both counted from zero. OnPrintPage advances
        /// them after each page.
        /// </summary>
        internal int CurrentX = 0;
        internal int CurrentY = 0;

        public PosterPrintDocument(IMap map)
        {
            InitializeComponent();

            PrintController = new StandardPrintController();
            Map = map;
            OriginAtMargins = false;
            Common.PrinterHelper.LoadSettings(this);
        }

        public int PagesX { get; set; }
        public int PagesY { get; set; }
        public RectangleF DocumentScreen { get; set; }
        public Extents DocumentExtents { get; set; }
        public SizeF PageSize { get; set; }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            m_cancel = false;
            base.OnBeginPrint(e);
        }

        protected override void OnEndPrint(PrintEventArgs e)
        {
            base.OnEndPrint(e);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            try
            {
                if (m_cancel)
                {
                    e.Cancel = true;
                    return;
                }

                base.OnPrintPage(e);

                // The tile's top-left corner in screen units. With PageSize 500 × 700 and
                // DocumentScreen at (10, 20), the tile at column 1, row 2 starts at (510, 1420).
                float X = DocumentScreen.Location.X + CurrentX * PageSize.Width;
                float Y = DocumentScreen.Location.Y + CurrentY * PageSize.Height;
                RectangleF subExtents = new RectangleF(X, Y, PageSize.Width, PageSize.Height);
                Extents extents = GeometryHelper.ScreenToWorld(Viewport, subExtents);
                Viewport.Extents = extents;
                this.SetScale((float)MapScale, 100f);

                PrintPageInternal(e);

                // Moves along a row, then wraps to the next row. With PagesX = 2 and PagesY = 2
                // the order is (0,0), (1,0), (0,1), (1,1); after the fourth page CurrentY becomes
                // 2 and HasMorePages turns false.
                CurrentX++;
                if (CurrentX >= PagesX)
                {
                    CurrentX = 0;
                    CurrentY++;
                }
                if (CurrentY >= PagesY)
                    e.HasMorePages = false;
                else
                    e.HasMorePages = true;
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown, so the printing loop does not see them.
                Trace.TraceError("PosterPrintDocument.OnPrintPage: Error printing:\r\n{0}", ex);
            }
        }

        private void PrintPageInternal(PrintPageEventArgs e)
        {
            try
            {
                Rectangle rectangle = GetPageBounds(e.PageSettings);
                SizeFType size = new SizeFType(rectangle.Width, rectangle.Height);

                // Renders into a new viewport sized to the printable rectangle, so the image's
                // pixel size matches the area it is drawn into. Its extents come from the tile set
                // in OnPrintPage.
                var renderer = Core.RenderFactory.Create("Skia");
#pragma warning disable CS0618 // Type or member is obsolete
#pragma warning disable CS0618 // Type or member is obsolete
                IViewport localViewport = new Core.Viewport(Viewport.Extents, rectangle);
#pragma warning restore CS0618 // Type or member is obsolete
#pragma warning restore CS0618 // Type or member is obsolete

                using (var image = renderer.RenderToImage(localViewport, Map))
                {
                    // Rendered and drawn at printable-area size.
                    e.Graphics.DrawImage(image, 0, 0, rectangle.Width, rectangle.Height);
                }
            }
            catch (Exception ex)
            {
                Trace.TraceError("Error printing document\r\n{0}", ex);
            }
        }

        public Rectangle GetPageBounds()
        {
            return GetPageBounds(PrinterSettings.DefaultPageSettings);
        }

        public Rectangle GetPageBounds(PageSettings pageSettings)
        {
            Rectangle rectangle;
            if (pageSettings.Landscape)
            {
                // In landscape the printable area's X and Y, and its width and height, are
                // swapped, so an 800 × 1050 area becomes 1050 wide and 800 high.
                rectangle = (new RectangleF(pageSettings.GetPrintableArea().Y, pageSettings.GetPrintableArea().X, pageSettings.GetPrintableArea().Height, pageSettings.GetPrintableArea().Width)).Round();
            }
            else
            {
                rectangle = pageSettings.GetPrintableArea().Round();
            }
            return rectangle;
        }

        private void InitializeComponent()
        {
        }

        internal void Cancel()
        {
            m_cancel = true;
        }
    }
}
