using System.Drawing.Printing;
using System.Linq;
using TalsaTor.Common.IO;

namespace TalsaTor.Common
{
    /// <summary>
    /// Keeps the user's print settings per printer between sessions.
    /// </summary>
    public static class PrinterHelper
    {
        /// <summary>Saves the settings for their printer.</summary>
        public static void Save(this PrinterSettings settings) => PrinterSettingsFile.Store(settings.PrinterName, settings.Copies, settings.DefaultPageSettings);

        /// <summary>Saves the document's page settings for its printer.</summary>
        public static void SaveSettings(this PrintDocument document) => PrinterSettingsFile.Store(document.PrinterSettings.PrinterName, document.PrinterSettings.Copies, document.DefaultPageSettings);

        /// <summary>
        /// Applies the settings saved for the document's printer, if any; a saved paper the
        /// printer no longer offers is skipped.
        /// </summary>
        public static void LoadSettings(this PrintDocument document)
        {
            var saved = PrinterSettingsFile.Find(document.PrinterSettings.PrinterName);
            if (saved == null)
                return;
            var page = document.DefaultPageSettings;
            document.PrinterSettings.Copies = (short)saved.Attribute("Copies");
            page.Color = (bool)saved.Attribute("Color");
            page.Landscape = (bool)saved.Attribute("Landscape");
            var paper = document.PrinterSettings.PaperSizes.Cast<PaperSize>().FirstOrDefault(x => x.PaperName == (string)saved.Attribute("Paper"));
            if (paper != null)
                page.PaperSize = paper;
            var m = ((string)saved.Attribute("Margins")).Split(',').Select(int.Parse).ToArray();
            page.Margins = new Margins(m[0], m[1], m[2], m[3]);
        }

        /// <summary>Same as <see cref="LoadSettings"/>.</summary>
        public static void LoadPrinterSettings(PrintDocument document) => document.LoadSettings();
    }
}
