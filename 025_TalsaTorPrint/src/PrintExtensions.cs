using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Management;
using System.Windows.Forms;
using TalsaTor.Controls;

namespace TalsaTor.Print
{
    public static class PrintExtensions
    {
        /// <summary>
        /// Lists the installed printers that the configuration does not hide; each item's text is
        /// the printer name, and the button shows the document's printer.
        /// </summary>
        public static void InitPrinters(this ToolStripDropDownButton button, PrintDocument document, PrintConfiguration configuration)
        {
            button.DropDownItems.Clear();
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                if (!configuration.FindOrCreate(printer).Visible)
                    continue;
                button.DropDownItems.Add(new ToolStripMenuItem
                {
                    Image = Properties.Resources.printer1,
                    Text = printer,
                    Tag = printer
                });
            }
            button.Text = document.PrinterSettings.PrinterName;
            button.Image = Properties.Resources.printer1;
            button.AdjustWidth();
        }

        /// <summary>
        /// The printable area; where the platform reports none (Mono), the whole paper.
        /// </summary>
        public static RectangleF GetPrintableArea(this PageSettings settings)
            => settings.PrintableArea.IsEmpty ? new RectangleF(0, 0, settings.PaperSize.Width, settings.PaperSize.Height) : settings.PrintableArea;

        public static bool Contains(this PrinterSettings.StringCollection printers, string printer) => printers.Cast<string>().Contains(printer);

        /// <summary>The named WMI property as text, or null when it has no value.</summary>
        public static string GetProperty(this ManagementBaseObject item, string name) => item.Properties[name].Value?.ToString();
    }
}
