// Stand-in for the ReportPrinting library (not served here): the page settings and items of a
// loaded report template.
using System.Drawing.Printing;
using System.Xml.Linq;

namespace ReportPrinting.Framework
{
    public class RPFDocument
    {
        internal RPFDocument(XElement root)
        {
            Root = root;
            Landscape = (bool?)root.Attribute("Landscape") ?? false;
            var margins = root.Element("Margins");
            if (margins != null)
                Margins = new RPFMargins
                {
                    Left = (float)margins.Attribute("Left"),
                    Right = (float)margins.Attribute("Right"),
                    Top = (float)margins.Attribute("Top"),
                    Bottom = (float)margins.Attribute("Bottom")
                };
        }

        internal XElement Root { get; }

        public PrinterSettings PrinterSettings { get; } = new PrinterSettings();

        public bool Landscape { get; }

        /// <summary>Margins in inches.</summary>
        public RPFMargins Margins { get; } = new RPFMargins();

        public PaperSize GetPaperSize()
            => new PaperSize((string)Root.Attribute("Paper") ?? "Letter", (int?)Root.Attribute("Width") ?? 850, (int?)Root.Attribute("Height") ?? 1100);
    }

    public class RPFMargins
    {
        public float Left { get; set; } = 0.5f;
        public float Right { get; set; } = 0.5f;
        public float Top { get; set; } = 0.5f;
        public float Bottom { get; set; } = 0.5f;
    }
}
