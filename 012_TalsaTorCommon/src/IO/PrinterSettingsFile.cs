/*
 * Keeps print settings per printer in an XML file under the user's application data folder. Find
 * loads the file on every call and returns the first Printer element whose Name matches, or null
 * when the file does not exist. Store loads or creates the document, replaces that printer's
 * element and writes the whole file back.
 */
using System;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace TalsaTor.Common.IO
{
    /// <summary>
    /// The user's saved print settings, one element per printer, in
    /// ApplicationData\TalsaTor\Printers.xml.
    /// </summary>
    internal static class PrinterSettingsFile
    {
        /// <summary>
        /// The path is computed once, when the type is first used.
        /// </summary>
        static readonly string FileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TalsaTor", "Printers.xml");

        /// <summary>The saved settings of the printer, or null.</summary>
        public static XElement Find(string printer) =>
            File.Exists(FileName) ? XDocument.Load(FileName).Root.Elements("Printer").FirstOrDefault(x => (string)x.Attribute("Name") == printer) : null;

        /// <summary>Saves copies, colour, paper, orientation and margins for the printer.</summary>
        public static void Store(string printer, short copies, PageSettings page)
        {
            var document = File.Exists(FileName) ? XDocument.Load(FileName) : new XDocument(new XElement("Printers"));
            // Removing every element with this name before adding keeps one element per printer,
            // so Find sees only the latest settings.
            document.Root.Elements("Printer").Where(x => (string)x.Attribute("Name") == printer).Remove();
            var m = page.Margins;
            // Margins are joined in Left, Right, Top, Bottom order, e.g. "100,100,50,50", so a
            // reader must split them in the same order.
            document.Root.Add(new XElement("Printer",
                new XAttribute("Name", printer),
                new XAttribute("Copies", copies),
                new XAttribute("Color", page.Color),
                new XAttribute("Paper", page.PaperSize.PaperName),
                new XAttribute("Landscape", page.Landscape),
                new XAttribute("Margins", string.Join(",", m.Left, m.Right, m.Top, m.Bottom))));
            // This creates the TalsaTor folder on the first save and does nothing if it already
            // exists.
            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            document.Save(FileName);
        }
    }
}
