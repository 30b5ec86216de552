using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using PrideLix.Utility;

namespace TalsaTor.Reports
{
    internal static class Utility
    {
        /// <summary>The report name of a template: its file name without extension.</summary>
        public static string GetReportName(string path) => Path.GetFileNameWithoutExtension(path);

        /// <summary>
        /// Size in inches of the template's map image (the Image item showing MapImage).
        /// </summary>
        public static SizeF GetMapPrintSize(string path)
        {
            var map = XElement.Load(path).Elements("Image").First(x => (string)x.Attribute("Variable") == "MapImage");
            return new SizeF((float)map.Attribute("Width"), (float)map.Attribute("Height"));
        }

        /// <summary>A new image file name in the reports' temporary folder.</summary>
        public static string ReportImagePath(string tempPath) => Path.Combine(Paths.Expand(tempPath), Guid.NewGuid() + ".png");
    }
}
