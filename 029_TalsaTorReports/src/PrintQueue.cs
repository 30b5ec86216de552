/*
 * Prints a built report without the interactive form. The plugin gives the singleton its
 * controller. DoPrint then finds the report's map and open window by ID, sizes the ground extent
 * from the template's map area, and renders and prints on a background work item. Nothing is
 * printed when the map or its window can no longer be found.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using PrideLix.Utility;
using PrideLix.WorkItem;
using TalsaTor.Common;
using TalsaTor.Core;
using TalsaTor.Core.Rendering;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;
using TalsaTor.PluginLib;
using Convert = TalsaTor.Geographic.Convert;

namespace TalsaTor.Reports
{
    public class PrintQueue : SingletonBase<PrintQueue>
    {
        public void Initialize(IController controller)
        {
            Controller = controller;
        }
        public IController Controller { get; private set; }

        public IHandleProgress Progress { get; set; }
        private bool ReportProgress(object sender, ProgressEventArgs e)
        {
            return Progress?.ReportProgress(e.Value / 100.0, (string)e.UserState) == true;
        }
        public void DoPrint(ReportType reportType, string printer, short copies = 1)
        {
            IMap map = Controller.Maps.FirstOrDefault(x => x.ID == reportType.MapID);
            if (map == null)
                return;
            IMapView view = Controller.UIManager.FindWindow(map);
            if (view == null)
                return;

            // The template size is scaled by 100, and the same scaled size drives both the ground
            // extent and the viewport.
            var size = reportType.GetSize();
            size.Width *= 100;
            size.Height *= 100;
            Extents extents = PrintPlugin.GetExtents(view, size, reportType.Bounds);
            IMapRenderer renderer = RenderFactory.Create("Skia");
            IViewport viewport = new Core.Viewport(extents, size);

             // Overwrites the scale stored when the report was built with the view's current
             // scale, truncated to an integer, so the printed label matches the render.
             reportType.ScaleValue = (int)view.MapScale;

            // The report renders and prints as a work item tagged "Print", which the print queue
            // window lists while it runs.
            new WorkItemTask("Print " + reportType.ReportName, t =>
            {
                reportType.MapImage = renderer.RenderToImage(viewport, map);
                ReportPrinting.ReportDocument document = reportType.ToReportDocument(false, null);
                // StandardPrintController prints without the printing-progress dialog while the
                // job runs as a work item.
                document.PrintController = new StandardPrintController();
                document.PrinterSettings.PrinterName = printer;
                document.PrinterSettings.Copies = copies;
                document.Print();
            }) { Tag = "Print" }.Start();
        }

        private ConcurrentQueue<ReportType> m_queue = new ConcurrentQueue<ReportType>();
	}
}
