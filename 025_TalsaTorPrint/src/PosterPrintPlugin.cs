/*
 * Opens the poster print dialog for a map from the plugin entry point. Execute finds the map's
 * view, shows a marquee progress window while the dialog is built, and hands the dialog a clone of
 * the view's extents and the view's scale. The progress window in m_progress is closed by
 * whichever comes first: the dialog's Shown event or the finally block after the dialog returns.
 * GetPageSize scales the printable paper size by the print scale and the pixel size.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using TalsaTor.CommonUI;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;
using TalsaTor.PluginLib;

namespace TalsaTor.Print
{
    class PosterPrintPlugin : PluginBase, IPrintPlugin
    {
        ProgressFormBasic m_progress = null;

        public PosterPrintPlugin()
            : base("{87948E5D-0C31-4A51-AED5-1A6CB3C287A1}", "Poster Print", "Print the a map on multiple pages with live preview")
        {
            Priority = 602;
            Icon = Properties.Resources.page_white_stack;
        }

        public void Execute(IMap map)
        {
            if (map == null)
            {
                Trace.TraceWarning("PosterPrintPlugin.Execute: Map is null");
                return;
            }

            IMapView mapView  = Controller.UIManager.FindWindow(map);
            if (mapView == null)
            {
                Trace.TraceWarning("PosterPrintPlugin.Execute: Could not find active view for given map {0}", map.Name);
                return;
            }
 
            try
            {

                mapView.Cursor = Cursors.WaitCursor;

                m_progress = new ProgressFormBasic()
                {
                    Title = "Poster Print",
                    PrimaryLabel = "Print",
                    SecondaryLabel = "",
                    Icon = Properties.Resources.printer,
                    Image = global::TalsaTor.Print.Properties.Resources.print321,
                    Style = ProgressBarStyle.Marquee
                };
                Controller.UIManager.Show(m_progress);
                // Lets the message loop paint the progress window before the dialog is built on
                // the same thread.
                Application.DoEvents();

                PosterPrintForm printForm = new PosterPrintForm(Controller, map, mapView.Viewport.Extents.Clone())
                {
                    PrintScale = mapView.MapScale
                };
                // The dialog is modal, so its Shown event is what removes the progress window
                // while the dialog is still open.
                printForm.Shown += Form_Shown;
                mapView.Cursor = Cursors.Default;
                printForm.ShowDialog(Controller.MainForm as IWin32Window);
            }
            catch (Exception ex)
            {
                Controller.UIManager.DisplayError(ex, "Error showing Poster Print form");
            }
            finally
            {
                // Runs whether or not the dialog was shown, so the wait cursor and the progress
                // window do not remain after an error.
                mapView.Cursor = Cursors.Default;
                if (m_progress != null)
                {
                    m_progress.Close();
                    m_progress = null;
                }
            }

        }

        private void Form_Shown(object sender, EventArgs e)
        {
            if (m_progress != null)
            {
                m_progress.Close();
                m_progress = null;
            }
        }

        internal static SizeF GetPageSize(PageSettings pageSettings, double printScale, double pixelSize)
        {
            // In landscape the printable width and height are swapped. The division by 100 treats
            // the size as hundredths of an inch: 800 becomes 8 inches, then 8 × METERS_PER_INCH
            // metres. At printScale 10000 and pixelSize 2, that is then multiplied by 10000 / 2 =
            // 5000.
            float width = pageSettings.Landscape ? pageSettings.GetPrintableArea().Size.Height : pageSettings.GetPrintableArea().Size.Width;
            float height = pageSettings.Landscape ? pageSettings.GetPrintableArea().Size.Width : pageSettings.GetPrintableArea().Size.Height;
            SizeF size = new SizeF((float)(width / 100f * Distance.METERS_PER_INCH), (float)(height / 100f * Distance.METERS_PER_INCH));

            size = new SizeF(
                size.Width * (float)printScale / (float)pixelSize,
                size.Height * (float)printScale / (float)pixelSize
                );
            return size;
        }
    }
}
