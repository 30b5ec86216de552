/*
 * Describes one report template by path and display name, and lazily reads the size of its map
 * print area.
 */
using System.Drawing;
using PrideLix.Utility;

namespace TalsaTor.Reports
{
    public class ReportDef
    {
        /// <summary>
        /// A width of -1 means the area is not read yet; the getter reads again whenever the stored
        /// width is not positive.
        /// </summary>
        private SizeF m_size = new SizeF(-1, -1);
        public ReportDef(string path )
        {
            Path = path;
            Name = Utility.GetReportName(path);
        }
        public string Name { get; set; }
        public string Path { get; set; }

        public override string ToString()
        {
            return Name;
        }

        public SizeF PrintArea
        {
            get { return m_size.Width > 0 ? m_size : m_size = Utility.GetMapPrintSize(Paths.Expand(Path)); }
        }
    }
}
