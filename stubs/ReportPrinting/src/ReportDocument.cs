// Stand-in for the ReportPrinting library (not served here): a PrintDocument that lays out the
// items of its ReportMaker's template on each page.
using System.Drawing;
using System.Drawing.Printing;
using System.Xml.Linq;

namespace ReportPrinting
{
    public class ReportDocument : PrintDocument
    {
        private int m_page;

        public object Body { get; set; }
        public object PageHeader { get; set; }
        public object PageFooter { get; set; }
        public float PageHeaderMaxHeight { get; set; }
        public float PageFooterMaxHeight { get; set; }
        public bool ResetAfterPrint { get; set; }
        public ReportMaker ReportMaker { get; set; }

        /// <summary>Number of pages printed, each with the whole template.</summary>
        public int Pages { get; set; } = 1;

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            m_page = 0;
            base.OnBeginPrint(e);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);
            var origin = e.MarginBounds.Location;
            foreach (var item in ReportMaker.RPFDocument.Root.Elements())
            {
                // Template inches to the page's hundredths of an inch.
                var rect = new RectangleF(origin.X + Inches(item, "X"), origin.Y + Inches(item, "Y"), Inches(item, "Width"), Inches(item, "Height"));
                switch (item.Name.LocalName)
                {
                    case "Text":
                        DrawText(e.Graphics, item, rect);
                        break;
                    case "Image":
                        if (ReportMaker.Variables[(string)item.Attribute("Variable")] is Image image)
                            e.Graphics.DrawImage(image, rect);
                        break;
                }
                if ((bool?)item.Attribute("Border") == true)
                    e.Graphics.DrawRectangle(Pens.Black, rect.X, rect.Y, rect.Width, rect.Height);
            }
            e.HasMorePages = ++m_page < Pages;
        }

        private void DrawText(Graphics graphics, XElement item, RectangleF rect)
        {
            var style = (bool?)item.Attribute("Bold") == true ? FontStyle.Bold : FontStyle.Regular;
            var align = (string)item.Attribute("Align");
            using (var font = new Font((string)item.Attribute("Font") ?? FontFamily.GenericSansSerif.Name, (float?)item.Attribute("Size") ?? 10f, style))
            using (var format = new StringFormat { Alignment = align == "Center" ? StringAlignment.Center : align == "Right" ? StringAlignment.Far : StringAlignment.Near })
                graphics.DrawString(ReportMaker.Expand(item.Value), font, Brushes.Black, rect, format);
        }

        private static float Inches(XElement item, string name) => ((float?)item.Attribute(name) ?? 0f) * 100f;
    }
}
