using System;
using System.Collections.Generic;
using System.Drawing.Printing;

namespace TalsaTor.Print
{
    /// <summary>
    /// Reads the settings of every installed printer once, since asking a printer for them can
    /// take seconds; the print forms first do so from a background work item through Wait.
    /// </summary>
    public class PrinterSettingsCache
    {
        private static readonly Lazy<PrinterSettingsCache> s_instance = new Lazy<PrinterSettingsCache>(() => new PrinterSettingsCache());
        private readonly Dictionary<string, PrinterSettings> m_settings = new Dictionary<string, PrinterSettings>();

        private PrinterSettingsCache()
        {
            foreach (string printer in PrinterSettings.InstalledPrinters)
                FindPrinterSettings(printer);
        }

        public static PrinterSettingsCache Instance => s_instance.Value;

        /// <summary>Blocks until every installed printer has been read.</summary>
        public static void Wait() => _ = Instance;

        /// <summary>
        /// The settings of the named printer; an empty name gives the default printer's.
        /// </summary>
        public PrinterSettings FindPrinterSettings(string printer)
        {
            lock (m_settings)
            {
                if (m_settings.TryGetValue(printer ?? string.Empty, out var settings))
                    return settings;
                settings = new PrinterSettings();
                if (!string.IsNullOrEmpty(printer))
                    settings.PrinterName = printer;
                return m_settings[printer ?? string.Empty] = settings;
            }
        }
    }
}
