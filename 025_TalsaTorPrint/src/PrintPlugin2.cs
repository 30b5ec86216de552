/*
 * Plugs printing into the host. Execute opens the live-preview print form for a map, and Configure
 * edits the printer and paper-size choices. The Any property saves and restores those choices as
 * XML. The choices sit in one static PrintConfiguration, so every instance and the configuration
 * dialog share that object until Any's setter replaces it. PrintConfiguration keeps one record per
 * printer, created on first lookup from the cached printer settings.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using PrideLix.Utility;
using TalsaTor.Interfaces;
using TalsaTor.PluginLib;

namespace TalsaTor.Print
{
    /// <summary>
    /// Print plugin that opens the print dialog with a live map preview. Its settings live in the
    /// static Configuration shared with the report printing.
    /// </summary>
    public class PrintPlugin2 : PluginBase, IPrintPlugin
    {
        public PrintPlugin2()
            : base("{5C1E7A0B-3F52-4D9C-A6E1-2B8F0D4C7E93}", "Print", "Print the map with a live preview")
        {
            Priority = 601;
            Icon = Properties.Resources.printer;
            HasConfiguration = true;
            ShouldSave = true;
        }

        /// <summary>
        /// Static, so loading settings through Any on any instance replaces them for all instances.
        /// </summary>
        public static PrintConfiguration Configuration { get; set; } = new PrintConfiguration();

        public override XmlElement Any
        {
            get { return Configuration.ToElement(); }
            set { Configuration = Serializable<PrintConfiguration>.FromElement(value); }
        }

        public override bool Configure(IWin32Window parent)
        {
            // The dialog writes into Configuration only when it ends with OK, and OK is also what
            // this method reports.
            return Controller.UIManager.ShowDialog(new ConfigurePrintingForm(Configuration)) == DialogResult.OK;
        }

        public void Execute(IMap map)
        {
            // A null map is only logged; callers get no error.
            if (map == null)
            {
                Trace.TraceWarning("PrintPlugin2.Execute: Map is null");
                return;
            }
            try
            {
                using (var form = new PrintMapForm(this, map))
                    form.ShowDialog(Controller.MainForm as IWin32Window);
            }
            catch (Exception ex)
            {
                Controller.UIManager.DisplayError(ex, "Error showing Print form");
            }
        }
    }

    /// <summary>
    /// Printing settings: the printer last used and, per printer, which printers and paper sizes
    /// are offered.
    /// </summary>
    [XmlRoot(Namespace = "http://PrideLix.ca/TalsaTor/Print")]
    public class PrintConfiguration : Serializable<PrintConfiguration>
    {
        public string DefaultPrinter { get; set; }

        public List<PrinterConfig> Printers { get; set; } = new List<PrinterConfig>();

        /// <summary>
        /// The record of the printer; a new record offers every paper size the printer has.
        /// </summary>
        public PrinterConfig FindOrCreate(string printer)
        {
            // Matched by exact name; if the list holds duplicates, the first record wins.
            var config = Printers.FirstOrDefault(x => x.Name == printer);
            if (config != null)
                return config;
            config = new PrinterConfig { Name = printer };
            // Paper sizes come from PrinterSettingsCache, so the first lookup can wait while every
            // installed printer is read.
            foreach (PaperSize size in PrinterSettingsCache.Instance.FindPrinterSettings(printer).PaperSizes)
                config.Sizes.Add(new PaperConfig { Name = size.PaperName });
            // The new record is added to the list, so merely looking a printer up changes what
            // gets saved.
            Printers.Add(config);
            return config;
        }
    }

    public class PrinterConfig
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public bool Visible { get; set; } = true;

        public List<PaperConfig> Sizes { get; set; } = new List<PaperConfig>();

        /// <summary>
        /// The printer list in ConfigurePrintingForm shows each record by this name.
        /// </summary>
        public override string ToString() => Name;
    }

    public class PaperConfig
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public bool Visible { get; set; } = true;
    }
}
