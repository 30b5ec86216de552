/*
 * Lets the user pick a predefined report layout, a map scale, a printer and a copy count, and
 * shows the printable page as a shaded rectangle over a live map before previewing or printing.
 * The constructor clones the map and the view's extents and fills the report and scale lists.
 * OnLoad then selects the last report, works out the page extents and builds Document. The
 * viewport, scale, report and printer handlers keep m_screenExtents, m_pageExtents and PrintScale
 * in step and set m_regenerateReportImage. DoGenerateReport re-renders the page area to an image
 * only while that flag is set, then has ReportType build a ReportDocument from it. m_progressForm
 * is shared by the print, preview and BeginPrint/EndPrint paths, and each path that opens it also
 * closes and clears it.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PrideLix.Utility;
using PrideLix.Utility.Generics;
using ReportPrinting;
using TalsaTor.Common;
using TalsaTor.CommonUI;
using TalsaTor.Controls;
using TalsaTor.Core;
using TalsaTor.Core.Rendering;
using TalsaTor.Data;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Data.StyleModel;
using TalsaTor.Geographic;
using TalsaTor.Geographic.Projections;
using ProjectionHelper = TalsaTor.Geographic.Projections.ProjectionHelper;
using TalsaTor.Interfaces;
using PrideLix.WorkItem;
using TalsaTor.Print;
using System.ComponentModel.Design;

namespace TalsaTor.Reports
{
    /// <summary>
    /// Provides a window for printin pre-defined pages
    /// </summary>
    internal partial class PrintReportForm : BaseForm, IControllable
    {
        #region Private Members
        /// <summary>
        /// The caller's view is kept only to read its projection and current extents when a report
        /// is loaded; m_map is a private clone, so rendering for print works on a copy.
        /// </summary>
        private IMapView        m_mapView           = null;
        private IMap            m_map               = null;
        /// <summary>
        /// m_screenExtents is what the preview map control shows, and m_pageExtents is the world
        /// area the printed page covers at PrintScale.
        /// </summary>
        private Extents         m_screenExtents     = null;
        private Extents         m_pageExtents       = null;

        /// <summary>
        /// One entry per *.tnrt file in the configured reports folder, in the order
        /// Directory.GetFiles returns them.
        /// </summary>
        private List<ReportDef> m_reports           = new List<ReportDef>();
        private ReportType      m_reportType        = null;

        /// <summary>
        /// Starts as the configured default printer and is written back to the configuration when
        /// the form closes.
        /// </summary>
        private string          m_selectedPrinter   = null;

        private IProgressForm   m_progressForm      = null;
        /// <summary>
        /// True while the image held by ReportType may not match the current view; DoGenerateReport
        /// clears it only after a successful render that was not cancelled.
        /// </summary>
        private bool            m_regenerateReportImage = true;
        /// <summary>
        /// Styles for the page overlay that Renderer_FrameFinish draws: a fill, an inner line, a
        /// 2-wide outer line and a large centred caption.
        /// </summary>
        private readonly LineStyle   m_innerLine    = new LineStyle(new ColourType(Colours.White, 128));
        private readonly FillStyle   m_fillStyle      = new SolidFillStyle(new ColourType(Colours.LightGray, 128));
        private readonly LineStyle   m_outerLine      = new LineStyle(new ColourType(Colours.Black, 128), 2);
        private readonly LabelStyle  m_labelStyle     = new LabelStyle(new FontType() { Size = 48, Colour = Colours.DarkGray}){Offset = new OffsetType(ContentAlignmentType.MiddleCenter) };
        /// <summary>
        /// Cached overlay caption; handlers reset it to null whenever the page or printer may have
        /// changed, so the next frame rebuilds it.
        /// </summary>
        private string              m_pageText      = null;
        /// <summary>
        /// Set while the scale combo handler moves the map, so MapControl_ViewportChanged ignores
        /// the viewport events that this causes.
        /// </summary>
        private bool                m_scaleChanging = false;

        #endregion Private Members
        
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public PrintReportForm(PrintPlugin printPlugin, IMap map, IMapView view)
        {
            // Must run first, because SetController below passes the controller on to
            // myMapControl.
            InitializeComponent();

            // Skips the runtime setup when the form is hosted in the designer.
            if (DesignMode == true) return;

            // Initialize members.
            SetController(printPlugin.Controller);
            // Works on a clone so that print rendering leaves the caller's map unchanged.
            m_map           = map.Clone();
            m_mapView       = view;
            m_screenExtents = view.Viewport.Extents.Clone();
            string path = Paths.Expand(PrintPlugin.Configuration.ReportsPath);
            // An empty folder gives an empty list, and SetReportPath then selects nothing.
            m_reports       = Directory.GetFiles(path, "*.tnrt")
                .Select(x => new ReportDef(x)).ToList();
            myReportsComboBox.Items.AddRange(m_reports.ToArray());
            myScaleComboBox.Items.AddRange(Geographic.Scale.StandardScales);
            // Starting value only; OnShown replaces it with the map control's own scale once the
            // form is visible.
            PrintScale  = (double)view.MapScale;

            m_selectedPrinter = PrintPlugin.Configuration.DefaultPrinter;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Set by SetReportPath and the report combo box; GetPageSize and OnClosing read it.
        /// </summary>
        public ReportDef SelectedReport { get; set; }

        private double PrintScale { get; set; }

        private ReportDocument Document { get; set; }

        /// <summary>
        /// A null value clears the binding source; otherwise the designer bindings show ReportName
        /// and Description in the text boxes and write edits back.
        /// </summary>
        public ReportType ReportType
        {
            get {return m_reportType; }
            set
            {
                m_reportType = value;
                if (m_reportType == null) ReportTypeBindingSource.Clear();
                else ReportTypeBindingSource.DataSource = m_reportType;
            }
        }

        public IController Controller { get; set; }

        /// <summary>
        /// Hands the same controller to the embedded map control, then returns true in every case.
        /// </summary>
        public bool SetController(IController controller)
        {
            Controller = controller;
            myMapControl.SetController(controller);
            return true;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Reads the scale from the selected list item, not the typed text;
        /// ScaleComboBox_SelectedIndexChanged calls this inside a try block and ignores a zero
        /// result.
        /// </summary>
        private float MapScale
        {
            get
            {
                string value = myScaleComboBox.Text;
                Scale scale = (Scale)myScaleComboBox.SelectedItem;
                return (float)scale;
            }
        }
        
        /// <summary>
        /// Asks the map control for the world extents of the page at PrintScale, working from the
        /// current screen extents. An invalid result leaves the screen extents and the image flag
        /// as they were. Otherwise the view is widened by a quarter of the page size so the page
        /// rectangle sits inside a margin; for example, a page 2000 by 1000 world units wide is
        /// inflated by 500 and 250.
        /// </summary>
        private void InitViewport()
        {
            m_pageExtents = myMapControl.GetPageExtents(GetPageSize(), m_screenExtents, PrintScale);
            if (!m_pageExtents.IsValid()) return;
            m_screenExtents = m_pageExtents.Clone().Inflate(m_pageExtents.Width / 4, m_pageExtents.Height / 4);
            m_regenerateReportImage = true;
        }

        /// <summary>
        /// Keeps a title the user typed (unless it is still the default name) and the description
        /// from the current report, disposes that report, and loads the new file with the cloned
        /// map, the view extents unprojected from the view's projection, and PrintScale.
        /// </summary>
        private void LoadReport(string path)
        {
            string        name = string.Empty;
            string        description = string.Empty;
            Extents       mapExtents = ProjectionHelper.Unproject(m_mapView.Projection, m_mapView.Viewport.Extents);

            ///If we are already holding onto a ReportType then store the name and then dispose the ReportType object
            if (ReportType != null)
            {
                ///Preload settings
                if (!ReportType.IsDefaultName)
                    name = ReportType.ReportName;
                description = ReportType.Description;
                ReportType.Dispose();
                ReportType = null;
            }
            ReportType = PrintPlugin.LoadReport(path, m_map, mapExtents, PrintScale, name, description);
        }

        /// <summary>
        /// Multiplies the report's print area by 100, the same factor DoGenerateReport uses; for
        /// example, 8.5 x 11 becomes 850 x 1100.
        /// </summary>
        private SizeF GetPageSize()
        {
            SizeF pageSize = SelectedReport.PrintArea;
            pageSize = new SizeF(pageSize.Width * 100, pageSize.Height * 100);
            return pageSize;
        }

        /// <summary>
        /// Matches report names against the expanded path and falls back to the first report; with
        /// no reports at all nothing is selected. Setting the combo box item raises its
        /// SelectedIndexChanged event when the item changes, and that loads ReportType, which
        /// OnLoad uses next.
        /// </summary>
        internal void SetReportPath(string path)
        {
            path = Paths.Expand(path);
            ReportDef report = m_reports.FirstOrDefault(x => x.Name == path);
            if (report == null)
                report = m_reports.FirstOrDefault();
            if (report == null) return;
            SelectedReport          = report;
            myReportsComboBox.SelectedItem = report;
        }
        #endregion

        #region Image Making, Printing, and Preview

        /// <summary>
        /// Renders m_map over m_pageExtents into an image of the given pixel size. On any exception
        /// it logs the error and returns null, which DoGenerateReport treats as a failure.
        /// </summary>
        private Image GenerateImage(Size size)
        {
            IMapRenderer renderer = null;
            try
            {
                /// Setup the renderer
                renderer = RenderFactory.Create("Skia").Add("Print", true);
                ///Render the image and copy it for use in the ReportType
                return renderer.RenderToImage(new Viewport(m_pageExtents, size), m_map);
            }
            catch (Exception ex)
            {
                Trace.TraceError("PosterPrintForm.GenerateImage: Error generating image for report\r\n{0}", ex);
                return null;
            }
        }
        
        /// <summary>
        /// Executes the print (or print preview) output
        /// </summary>
        /// <param name="document"></param>
        private void DoPrint(ReportDocument document = null)
        {
            // A document passed in (from the preview path) is printed as given; otherwise a
            // non-preview document is generated here.
            try
            {
                ///Setup the progress form - updates the print process to print (standard) and not preview
                m_progressForm = new ProgressFormAppRun
                {
                    Title = "Print Report",
                    PrimaryLabel = "Printing Document",
                    Icon = Icon,
                    Image = Icon.ToBitmap(),
                    Style = ProgressBarStyle.Blocks
                };

                /// Generate a document if the Print method doesn't pass one in.
                if (document == null) document = DoGenerateReport(false);
                // The progress form has to exist before DoGenerateReport, which reads its
                // CancelRequested flag. A null document covers both a render failure and a cancel.
                if (document == null)
                {
                    MessageBox.Show(this, "Error generating report", "Error",
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                m_progressForm.Show(this);
                // StandardPrintController prints without the framework's own status dialog,
                // leaving the progress form as the only status display.
                document.PrintController = new StandardPrintController();

                /// Setup the printer
                document.PrinterSettings.PrinterName = m_selectedPrinter;
                document.PrinterSettings.Copies = GetCopies();
                ///Run the print
                document.Print();
                // A cancel is only logged here.
                if (m_progressForm.IsCancelled) Trace.TraceInformation("SelectAreaForm.DoPrint: Print cancelled");
            }
            catch (Exception ex)
            {
                Trace.TraceError("PosterPrintForm.DoPrint: Error:\r\n{0}", ex);
            }
            finally
            {
                // Runs on success, failure and the early return alike, so the form is never left
                // open.
                m_progressForm?.Close();
                m_progressForm = null;
            }
        }

        /// <summary>
        /// Executes the print preview
        /// </summary>
        private void DoPrintPreview()
        {
            ///Show the progress form - also updates the print process to preview and not print (standard)
            try
            {
                // Shown before generation so that DoGenerateReport can read its cancel flag while
                // it renders.
                m_progressForm = new ProgressFormAppRun
                {
                    Title = "Print Preview",
                    PrimaryLabel = "Preview document",
                    Icon = Icon,
                    Image = Icon.ToBitmap(),
                    Style = ProgressBarStyle.Blocks
                };
                m_progressForm.Show(this);
                ReportDocument document = DoGenerateReport(true);

                ///Display the dialog
                if (new PrintPreviewForm(document, true).ShowDialog(this) != DialogResult.OK) return;
            }
            catch (Exception ex)
            {
                Trace.TraceError("PosterPrintForm.DoPrintPreview: Error:\r\n{0}", ex);
                return;
            }
            finally
            {
                m_progressForm?.Close();
                m_progressForm = null;
            }
            // Reached only when the preview dialog returns OK. The finally block has already
            // closed the preview progress form, so DoPrint opens its own and prints a document
            // built with ReportType's default arguments.
            DoPrint(ReportType.ToReportDocument());
        }

        /// <summary>
        /// Gets the number of copies from the copies text box
        /// </summary>
        /// <returns></returns>
        private short GetCopies()
        {
            // Text that does not parse gives 1. For example, "3" gives 3, while "abc" and "40000"
            // (above the short range) both give 1; "0" or a negative number parses and is returned
            // unchanged.
            short copies = 1;
            if (!short.TryParse(myNumCopiesTextBox.Text, out copies)) copies = 1;
            return copies;
        }

        /// <summary>
        /// Save the report to a file
        /// </summary>
        private void DoSaveReport()
        {
            // Cancelling the dialog leaves everything unchanged; otherwise the current ReportType
            // is written to the chosen file.
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Title = "Save Report";
                dlg.DefaultExt = ".tnr";
                dlg.Filter = "TalsaTor Report|*.tnr";
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                ReportType.ToFile(dlg.FileName);
            }
        }

        /// <summary>
        /// Load the report from a file
        /// </summary>
        private void DoLoadReport()
        {
            // Replaces ReportType with the deserialized file; the property setter rebinds the
            // title and description boxes.
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Title = "Load Report";
                dlg.DefaultExt = ".tnr";
                dlg.Filter = "TalsaTor Report|*.tnr";
                if (dlg.ShowDialog(this) != DialogResult.OK) return;
                ReportType = Serializable<ReportType>.FromFile(dlg.FileName);
            }
        }

        /// <summary>
        /// This is the method that does the actually task of generating the ReportDocument
        /// </summary>
        /// <returns>ReportDocument</returns>
        private ReportDocument DoGenerateReport(bool preview = false)
        {
            // Recomputes the page extents from the map control and ReportType.Bounds, replacing
            // those set by InitViewport, and uses the page size times 100 as the image's pixel
            // size; for example, 8.5 x 11 gives an 850 x 1100 image.
            SizeF pageSize = ReportType.GetSize();
            m_pageExtents = PrintPlugin.GetExtents(myMapControl, pageSize, ReportType.Bounds);
            pageSize.Width *= 100;
            pageSize.Height *= 100;

            // Reuses the existing map image unless the view has changed. If rendering is
            // cancelled, the flag stays set, so the next call renders again.
            if ( m_regenerateReportImage)
            {
                ReportType.MapImage = GenerateImage(pageSize.ToSize());
                if (ReportType.MapImage == null) return null;
                // Only when a debugger is attached, a copy of the rendered image is written under
                // the temp reports folder.
                if(Debugger.IsAttached) ReportType.MapImage.Save(Paths.Expand("{TalsaTorTemp}\\Reports\\reportTest.png"));
                if (m_progressForm.CancelRequested) return null;
                m_regenerateReportImage = false;
            }
            // A scratch PrintDocument is used only to load the stored settings for the selected
            // printer, which ReportType then uses to build the document.
            PrintDocument printDoc = new PrintDocument();
            printDoc.PrinterSettings.PrinterName = m_selectedPrinter;
            PrinterHelper.LoadPrinterSettings(printDoc);
            // The scale is truncated to a whole number for the report.
            ReportType.ScaleValue = (int)PrintScale;
            return ReportType.ToReportDocument(preview, printDoc.PrinterSettings);
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// The map and its overlay hook are set up before SetReportPath loads a report, and
        /// InitViewport needs the report that SetReportPath selects. Document is then built and its
        /// print events attached.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            myMapControl.Map = m_map.Clone();
            myMapControl.Viewport.Extents = m_screenExtents;
            myMapControl.Renderer.FrameFinish += Renderer_FrameFinish;

            SetReportPath(PrintPlugin.Configuration.LastReport);
            InitViewport();
            ReportType.ScaleValue = (int)myMapControl.MapScale;
            Document = ReportType.ToReportDocument();
            Document.BeginPrint += Document_BeginPrint;
            Document.EndPrint += Document_EndPrint;
            // The handler is detached so that setting the text does not move the map; 25000 shows
            // as "1:25,000", with the group separator of the current culture.
            myScaleComboBox.SelectedIndexChanged -= ScaleComboBox_SelectedIndexChanged;
            myScaleComboBox.Text = string.Format("1:{0:N0}", PrintScale);
            myScaleComboBox.SelectedIndexChanged += ScaleComboBox_SelectedIndexChanged;
            myReportsComboBox.SelectedItem = SelectedReport;
            Document.PrinterSettings.PrinterName = m_selectedPrinter;
            // Fills the printer drop-down from Document and the plugin configuration.
            myPrintersDropDownButton.InitPrinters(Document, PrintPlugin2.Configuration);
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // Stores the selected report and printer so the next opening starts from them, and
            // unhooks the overlay drawing.
            PrintPlugin.Configuration.LastReport = SelectedReport.Name;
            PrintPlugin.Configuration.DefaultPrinter = m_selectedPrinter;
            myMapControl.Renderer.FrameFinish -= Renderer_FrameFinish;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Takes the control's actual scale once the form is visible. The second extents
            // assignment applies the widened view that InitViewport computes.
            PrintScale = (double)myMapControl.MapScale;
            myMapControl.Viewport.Extents = m_screenExtents;
            InitViewport();
            myMapControl.Viewport.Extents = m_screenExtents;
        }

        private void Document_BeginPrint(object sender, PrintEventArgs e)
        {
            // Does nothing when DoPrint or DoPrintPreview has already opened a progress form.
            if (m_progressForm != null) return;
            m_progressForm = new ProgressFormWorkItem
            {
                Title = "Generating Map",
                Image = Properties.Resources.print32,
                PrimaryLabel = "Rendering...",
                SecondaryLabel = Document.DocumentName,
                Style = ProgressBarStyle.Marquee,
                StartPosition = FormStartPosition.CenterParent
            };
            m_progressForm.Cancelled += Progress_Cancel;
            m_progressForm.Show(this);
            // Lets the new form paint before printing blocks the UI thread.
            Application.DoEvents();
        }

        private void Document_EndPrint(object sender, PrintEventArgs e)
        {
            // Closes and clears the form opened by Document_BeginPrint.
            m_progressForm?.Close();
            m_progressForm = null;
        }

        private void Progress_Cancel(object sender, EventArgs e)
        {
            // Closes and clears the progress form when the user cancels it.
            m_progressForm?.Close();
            m_progressForm = null;
        }

        private void MapControl_ViewportChanged(object sender, EventArgs e)
        {
            // Invalid viewports and changes caused by the scale combo box are ignored; any other
            // change marks the map image as out of date.
            if (!myMapControl.Viewport.IsValid()) return;
            if (m_scaleChanging) return;
            m_regenerateReportImage = true;
            // The first valid change only records the extents and shows the scale.
            if (m_screenExtents == null)
            {
                m_screenExtents = myMapControl.Viewport.Extents.Clone();
                myScaleComboBox.Text = string.Format("1:{0:N0}", myMapControl.MapScale);
                return;
            }
            // After that, PrintScale follows the control and the page rectangle is moved to the
            // new centre without being resized; only InitViewport changes its size.
            PrintScale  = (double)myMapControl.MapScale;
            m_pageText  = null;
            m_screenExtents             = myMapControl.Viewport.Extents.Clone();
            if (m_pageExtents != null) m_pageExtents.Center = m_screenExtents.Center;
        }

        /// <summary>
        /// Applies the chosen scale to the map, recomputes the page extents and shows the widened
        /// view. m_scaleChanging keeps the viewport handler from overwriting these values, and the
        /// finally block resets it even when a zero scale returns early.
        /// </summary>
        private void ScaleComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                m_scaleChanging = true;
                float scale = MapScale;
                if (scale == 0) return;

                PrintScale                  = scale;
                myMapControl.MapScale       = (Scale)scale;
                InitViewport();
                m_pageText  = null;
                myMapControl.Viewport.Extents = m_screenExtents;
            }
            catch (Exception ex)
            {
                Trace.TraceError("PosterPrintForm.ScaleComboBox_SelectedIndexChanged: Error parsing value:\r\n{0}", ex);
            }
            finally
            {
                m_scaleChanging = false;
            }
        }
        /// <summary>
        /// Processes selection of the report combo box.
        /// </summary>
        /// <param name="sender">Object raising the event.</param>
        /// <param name="e">The event args</param>
        private void ReportsComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Loads the chosen report file, rebuilds Document from it and recomputes the page; the
            // view moves only if the new screen extents are valid.
            SelectedReport = myReportsComboBox.SelectedItem as ReportDef;
            LoadReport(SelectedReport.Path);
            Document = ReportType.ToReportDocument();
            InitViewport();
            m_pageText = null;
            if (!m_screenExtents.IsValid()) return;
            myMapControl.Viewport.Extents = m_screenExtents;
        }

        /// <summary>
        /// Shows the clicked printer's name and icon on the button, stores the name for printing,
        /// and recomputes the page and its caption; the wait cursor is always restored.
        /// </summary>
        private void PrintersDropDownButton_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                myPrintersDropDownButton.Text       = e.ClickedItem.Text;
                myPrintersDropDownButton.Image      = e.ClickedItem.Image;
                m_selectedPrinter           = e.ClickedItem.Text;
                m_pageText                  = null;
                InitViewport();
            }
            catch (Exception ex)
            {
                Trace.TraceError("PosterPrintForm.PrintersDropDownButton_DropDownItemClicked: error\r\n{0}", ex);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void PreviewButton_Click(object sender, EventArgs e) => DoPrintPreview();

        private void PrintButton_Click(object sender, EventArgs e) => DoPrint();

        private void SaveReportButton_Click(object sender, EventArgs e) => DoSaveReport();

        private void LoadReportButton_Click(object sender, EventArgs e) => DoLoadReport();

        /// <summary>
        /// Opens a print queue window that can dock on any side and starts docked on the right.
        /// </summary>
        private void PrintQueueToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PrintQueueControl control = new PrintQueueControl();
            IForm content = Controller.CreateWindow(control,
                DockAreas.DockLeft | DockAreas.DockRight | DockAreas.DockTop | DockAreas.DockBottom,
                DockState.DockRight, null);
            Controller.UIManager.ShowWindow(content);
        }

        private void ConfigureToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ConfigureReportsForm dlg = new ConfigureReportsForm(PrintPlugin.Configuration);
            Controller.UIManager.ShowDialog(dlg);
        }

        /// <summary>
        /// Queues the loaded report for printing with the current copy count, but only when a new,
        /// non-null report was actually loaded.
        /// </summary>
        private void LoadReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ReportType previous = ReportType;
            DoLoadReport();
            if (ReportType == null || ReportType == previous) return;
            SingletonBase<PrintQueue>.Instance.DoPrint(ReportType, string.Empty, GetCopies());
        }

        private void SaveReportToolStripMenuItem_Click(object sender, EventArgs e) => DoSaveReport();

        /// <summary>
        /// Opens the print dialog on the cached settings for the selected printer and saves them
        /// only when the user confirms.
        /// </summary>
        private void PrintSetupButton_Click(object sender, EventArgs e)
        {
            PrintDialog dlg = new PrintDialog
            {
                PrinterSettings = PrinterSettingsCache.Instance.FindPrinterSettings(m_selectedPrinter)
            };
            DialogResult result = dlg.ShowDialog(this);
            if (result != DialogResult.OK) return;
            dlg.PrinterSettings.Save();
        }
        private void Renderer_FrameFinish(object sender, IRenderContext e)
        {
            if (m_pageExtents.IsNullOrEmpty()) return;
            RectangleF pageRect = myMapControl.Viewport.WorldToScreen(m_pageExtents);
            e.Renderer.DrawRectangle(e.Surface, pageRect, m_fillStyle);
            e.Renderer.DrawRectangle(e.Surface, pageRect, m_innerLine);
            pageRect.Inflate(1, 1);
            e.Renderer.DrawRectangle(e.Surface, pageRect, m_outerLine);
            if (m_pageText.IsNullOrEmpty()) m_pageText = string.Format("Print Area\r\n{0} ({1})\r\n{2}\" x {3}\"",
                Document.DefaultPageSettings.PaperSize.PaperName,
                Document.DefaultPageSettings.Landscape ? "Landscape" : "Portrait",
                Document.DefaultPageSettings.PaperSize.Width / 100, Document.DefaultPageSettings.PaperSize.Height / 100);
            e.Renderer.DrawText(e.Surface, pageRect, m_pageText, m_labelStyle);
        }
        #endregion
    }
}
