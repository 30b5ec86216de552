using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using PrideLix.Utility;
using PrideLix.WorkItem;
using TalsaTor.Common;
using TalsaTor.CommonUI;
using TalsaTor.Controls;
using TalsaTor.Core;
using TalsaTor.Data;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Data.StyleModel;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;
using Viewport = TalsaTor.Core.Viewport;

namespace TalsaTor.Print
{
	internal partial class PrintMapForm : BaseForm
	{
		private bool isLoaded = false;
		private Extents m_controlExtents;
		private Extents m_pageExtents;
		private ProgressFormWorkItem m_progress;
		private bool m_mouseDown = false;
		private bool m_scaleChanging;
		private string m_pageText;
		private readonly LineStyle m_innerLine = new LineStyle(new ColourType(Colours.White, 128));
		private readonly FillStyle m_fillStyle = new SolidFillStyle(new ColourType(Colours.LightGray, 128));
		private readonly LineStyle m_outerLine = new LineStyle(new ColourType(Colours.Black, 128), 2.0f);
		private readonly LabelStyle m_labelStyle = new LabelStyle(new FontType {Size = 48.0f, Colour = Colours.DarkGray }) { Offset = new OffsetType(ContentAlignmentType.MiddleCenter) };

		/// <summary>Initializes a new instance of the <see cref="T:TalsaTor.Print.PrintMapForm" /> class.</summary>
		/// <param name="plugin">The plugin.</param>
		/// <param name="map">The map.</param>
		/// <exception cref="System.ArgumentException">view</exception>
		public PrintMapForm(PrintPlugin2 plugin, IMap map)
		{
			InitializeComponent();
			HelpKey = "Print/Default";

			if (map == null)
				throw new ArgumentNullException(nameof(map));

			Plugin = plugin ?? throw new ArgumentNullException(nameof(plugin));
			Controller = Plugin.Controller;
			var view = Controller.UIManager.FindWindow(map);

			// The map has to be open in a window, since the initial extents and scale are taken
			// from it.
			if (view == null)
				throw new ArgumentException(nameof(view));

			m_controlExtents = view.Viewport.Extents.Clone();
			myMapControl.SetController(Plugin.Controller);
			myMapControl.Map = map.Clone();
			myMapControl.Viewport.Extents = m_controlExtents;
			// This is a starting value; LoadPrintingDone replaces it with the map control's scale.
			PrintScale = view.MapScale;
			myScaleComboBox.Items.AddRange(Geographic.Scale.StandardScales);
		}

		/// <summary>Gets or sets the controller.</summary>
		/// <value>The controller.</value>
		private IController Controller { get; set; }

		/// <summary>Gets or sets the document.</summary>
		/// <value>The document.</value>
		private MapPrintDocument2 Document { get; set; }

		/// <summary>Gets or sets the print scale.</summary>
		/// <value>The print scale.</value>
		private Scale PrintScale { get; set; }

		/// <summary>Gets or sets the plugin.</summary>
		/// <value>The plugin.</value>
		private PrintPlugin2 Plugin { get; set; }

		/// <summary>Inits the paper size.</summary>
		private void InitPaperSize()
		{
			try
			{
				myPageSizeDropDownButton.DropDownItems.Clear();
				var config = PrintPlugin2.Configuration.FindOrCreate(Document.PrinterSettings.PrinterName);

				foreach (PaperSize paperSize in Document.PrinterSettings.PaperSizes)
				{
					// find a paper type record that matches the size
					var type = config.Sizes.FirstOrDefault(x => x.Name == paperSize.PaperName);

					// Only paper sizes whose name exactly matches a visible configuration record
					// are listed; the rest are dropped.
					if (type == null || !type.Visible)
						continue;

					myPageSizeDropDownButton.DropDownItems.Add(new ToolStripMenuItem
					{
						Image = Properties.Resources.page_size,
						Name = type.Name,
						Text = type.Name,
						Tag = paperSize
					});
				}

				// Select the current paper size in our toolstrip combo box
				myPageSizeDropDownButton.Text = Document.DefaultPageSettings.PaperSize.PaperName;
				myPageSizeDropDownButton.Tag = Document.DefaultPageSettings.PaperSize;
				myPageSizeDropDownButton.AdjustWidth();
				// Clearing the cached label makes the next frame rebuild it from the new paper
				// settings.
				m_pageText = null;
			}
			catch (Exception e)
			{
				Trace.TraceError("PrintMapForm.InitPaperSize: error initializing paper size:\r\n{0}", e);
			}
		}

		/// <summary>Inits the paper orientation.</summary>
		private void InitPaperOrientation()
		{
			// Select the current paper orientation in our toolstrip combo box
			myPageOrientationDropDownButton.Text = Document.DefaultPageSettings.Landscape ? "Landscape" : "Portrait";
			myPageOrientationDropDownButton.Image = Document.DefaultPageSettings.Landscape ? Properties.Resources.page_white_horizontal1 : Properties.Resources.page_white1;
			m_pageText = null;
		}

		/// <summary>Inits the viewport.</summary>
		private void InitViewport()
		{
			if (Document == null)
				return;

			var size = Document.GetPrintableArea().Size;
			m_pageExtents = myMapControl.GetPageExtents(size, m_controlExtents, (double) PrintScale);
			// The reference extents are the page extents grown by a quarter of the page width and
			// height, leaving map around the page frame. For a page 400 by 300 map units wide,
			// that is an inflation of 100 and 75.
			m_controlExtents = m_pageExtents.Clone().Inflate(m_pageExtents.Width / 4.0, m_pageExtents.Height / 4.0);
		}

		/// <summary>Saves the copies.</summary>
		private void SaveCopies()
		{
			// Empty text, or a value outside the short range, leaves the previous copy count
			// unchanged.
			if (short.TryParse(myNumCopiesTextBox.Text, out var numCopies))
				Document.PrinterSettings.Copies = numCopies;
		}

		/// <summary>Does the print.</summary>
		private void DoPrint()
		{
			try
			{
				// save the configuration stuff
				SaveCopies();
				// The handlers are attached for this call only and removed in finally, so repeated
				// prints never stack duplicate handlers.
				Document.BeginPrint += Document_BeginPrint;
				Document.EndPrint += Document_EndPrint;
				Document.Progress += Document_Progress;
				Document.Viewport = new Viewport(m_pageExtents, Document.GetPrintableArea());
				Document.MapScale = PrintScale;
				Document.Print();
			}
			catch (Exception e)
			{
				Trace.TraceError("PrintMapForm.DoPrint: Error\r\n{0}", e);
			}
			finally
			{
				Document.BeginPrint -= Document_BeginPrint;
				Document.EndPrint -= Document_EndPrint;
				Document.Progress -= Document_Progress;
			}
		}

		/// <summary>Does the preview.</summary>
		private void DoPreview()
		{
			SaveCopies();
			Document.Viewport = new Viewport(m_pageExtents, Document.GetPrintableArea());
			Document.MapScale = PrintScale;
			var control = new PrintPreviewForm(Document, true);

			// Printing happens only when the preview returns OK.
			if (control.ShowDialog(this) != DialogResult.OK)
				return;

			DoPrint();
		}

		/// <summary>Does the print PDF.</summary>
		private void DoPrintPDF()
		{
			using (var dialog = new SaveFileDialog
			{
				Title = @"Save as PDF",
				DefaultExt = "*.pdf",
				Filter = @"PDF|*.pdf"
			})
			{
				if (dialog.ShowDialog(this) != DialogResult.OK)
					return;

				try
				{
					// The PDF is rendered directly from the map control's map over the page
					// extents, so the copies and printer settings are not used.
					var renderer = RenderFactory.Create("Skia");
					var viewport = new Viewport(m_pageExtents, Document.GetPrintableArea());

					// File.Create overwrites an existing file; only I/O errors are shown to the
					// user.
					using (var stream = File.Create(dialog.FileName))
					{
						renderer.RenderToStream(stream, viewport, myMapControl.Map, "pdf");
					}
				}
				catch (IOException ex)
				{
					Controller.UIManager.DisplayError(ex.Message);
                }
			}
		}

		/// <summary>Loads the printing.</summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">A <see cref="T:PrideLix.WorkItem.WorkItemEventArgs" /> that contains the event data.</param>
		private void LoadPrinting(object sender, WorkItemEventArgs e)
		{
			try
			{
				Document = new MapPrintDocument2(myMapControl.Map);
				PrinterSettingsCache.Wait();

				// The remembered printer is used only if it is still installed; otherwise the
				// document keeps its default printer.
				if (PrinterSettings.InstalledPrinters.Contains(PrintPlugin2.Configuration.DefaultPrinter))
					Document.PrinterSettings.PrinterName = PrintPlugin2.Configuration.DefaultPrinter;

				// This must follow the PrinterName assignment so that settings are loaded for the
				// chosen printer.
				Document.LoadSettings();
				Document.DocumentName = myMapControl.Map.Name;
			}
			catch (Exception ex)
			{
				Trace.TraceError("PrintMapForm.LoadPrinting: Error\r\n{0}", ex);
			}
		}

		/// <summary>Loads the printing done.</summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">A <see cref="T:PrideLix.WorkItem.WorkItemCompletedEventArgs" /> instance containing the event data.</param>
		private void LoadPrintingDone(object sender, WorkItemCompletedEventArgs e)
		{
			// Paper size and orientation must be set before InitViewport, because the printable
			// area depends on them.
			myPrintersDropDownButton.InitPrinters(Document, PrintPlugin2.Configuration);
			InitPaperSize();
			InitPaperOrientation();

			// this should be our reference point when resizing the map
			myMapControl.Viewport.Extents = m_controlExtents;
			InitViewport();
			// The scale is read back from the map control once the page extents are applied.
			PrintScale = myMapControl.MapScale;
			myScaleComboBox.Text = PrintScale.ForDisplay(100).ToString();
			myNumCopiesTextBox.Text = @"1";

			// close progress if it's up
			m_progress?.Close();
			// BeginPrint skips creating its own progress form while this field is non-null, so it
			// must be cleared once loading is done.
			m_progress = null;

			if (!myToolStrip.Enabled) 
				myToolStrip.Enabled = true;
			// This is set only after the initial extents have been applied, so the ViewportChanged
			// raised during setup is ignored.
			isLoaded = true;
			myMapControl.RefreshGraphics();
		}

		/// <summary>Handles the Load event of the PrintMapForm control.</summary>
		/// <param name="e">The <see cref="EventArgs"/> that contains the event.</param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// The toolbar stays disabled until LoadPrintingDone has created the document.
			myToolStrip.Enabled = false;
			myMapControl.Renderer.FrameFinish += Renderer_FrameFinish;

			// load the printing system in a background thread.
			// sometimes this can take quite some time
			m_progress = new ProgressFormWorkItem
			{
				Title = Plugin.Name,
				PrimaryLabel = @"Loading Printing System",
				SecondaryLabel = @"Loading ...",
				Icon = Plugin.Icon,
				Image = Plugin.Icon.ToBitmap(),
				Style = ProgressBarStyle.Marquee,
				ShowCancelButton = false,
				StartPosition = FormStartPosition.CenterScreen
			};

			m_progress.DoWork += LoadPrinting;
			m_progress.WorkerCompleted += LoadPrintingDone;
			m_progress.Show(this);
		}

		/// <summary>Handles the Closing event of the PrintMapForm control.</summary>
		/// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs" /> instance containing the event data.</param>
		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);

			if (Document != null)
			{
				SaveCopies();
				// The printer name and its settings are stored on close, to be restored by
				// LoadPrinting next time.
				Document.SaveSettings();
				PrintPlugin2.Configuration.DefaultPrinter = Document.PrinterSettings.PrinterName;
			}

			myMapControl.Renderer.FrameFinish -= Renderer_FrameFinish;
		}

		/// <summary>Handles the Shown event of the PrintMapForm control.</summary>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// The page extents are recomputed once the form is shown.
			myMapControl.Viewport.Extents = m_controlExtents;
			InitViewport();
		}

		/// <summary>
		/// Raises the <see cref="Control.PreviewKeyDown" /> event.
		/// </summary>
		/// <param name="e">A <see cref="T:System.Windows.Forms.PreviewKeyDownEventArgs" /> that contains the event data.</param>
		protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
		{
			base.OnPreviewKeyDown(e);

			if (e.KeyCode != Keys.Escape) 
				return;

			DialogResult = DialogResult.Cancel;
			// Escape closes the form with a Cancel result.
			Close();
		}

		/// <summary>Handles the BeginPrint event of the Document control.</summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Drawing.Printing.PrintEventArgs" /> instance containing the event data.</param>
		private void Document_BeginPrint(object sender, PrintEventArgs e)
		{
			// Only one progress form is tracked at a time; if one is already open, no print
			// progress form is created.
			if (m_progress != null)
				return;

			m_progress = new ProgressFormWorkItem
			{
				Title = @"Printing",
				Image = Properties.Resources.print321,
				PrimaryLabel = @"Printing...",
				SecondaryLabel = Document.DocumentName,
				Style = ProgressBarStyle.Continuous
			};

			m_progress.Cancelled += Progress_Cancel;
			m_progress.Show(this);
			// Print runs on the UI thread, so pending messages are pumped here to let the progress
			// form paint before rendering starts.
			Application.DoEvents();
		}

		/// <summary>Progress cancel.</summary>
		/// <param name="sender">The sender.</param>
		/// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
		private void Progress_Cancel(object sender, EventArgs e)
		{
			Document.Cancel();
		}

		/// <summary>Handles the EndPrint event of the Document control.</summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="System.Drawing.Printing.PrintEventArgs" /> instance containing the event data.</param>
		private void Document_EndPrint(object sender, PrintEventArgs e)
		{
			m_progress?.Close();
			m_progress = null;
		}

		/// <summary>Handles the Progress event of the Document control.</summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="ProgressEventArgs" /> instance containing the event data.</param>
		private void Document_Progress(object sender, ProgressEventArgs e)
		{
			// Printing is cancelled only when the progress form reports a cancel; with no progress
			// form, printing never cancels.
			e.Cancel = m_progress?.ReportProgress(e.Value) ?? false;
		}

		/// <summary>Handles the dropdownOrientationItemClicked event of the PageOrientationDropDownButton control.</summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="ToolStripItemClickedEventArgs" /> instance containing the event data.</param>
		private void PageOrientationDropDownButton_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			myPageOrientationDropDownButton.Text = e.ClickedItem.Text;
			myPageOrientationDropDownButton.Image = e.ClickedItem.Image;
			// PrintDocument keeps its own page settings apart from
			// PrinterSettings.DefaultPageSettings, so both are updated. Only the Landscape item
			// has a Tag; Portrait's null Tag yields false.
			Document.PrinterSettings.DefaultPageSettings.Landscape = (e.ClickedItem.Tag as string == "Landscape");
			Document.DefaultPageSettings.Landscape = e.ClickedItem.Tag as string == "Landscape";
			m_pageText = null;
			InitViewport();
			// InitViewport replaces m_controlExtents, so they are applied to the control
			// afterwards.
			myMapControl.Viewport.Extents = m_controlExtents;
			myMapControl.RefreshGraphics();
		}

		/// <summary>Handles the dropdownPrintersItemClicked event of the PrintersDropDownButton control.</summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="ToolStripItemClickedEventArgs" /> instance containing the event data.</param>
		private void PrintersDropDownButton_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			try
			{
				Cursor = Cursors.WaitCursor;
				// Settings are saved under the outgoing printer's name before PrinterName changes,
				// then loaded for the new printer.
				Document.SaveSettings();

				Document.PrinterSettings.PrinterName = e.ClickedItem.Text;
				Document.LoadSettings();
				myPrintersDropDownButton.Text = e.ClickedItem.Text;
				myPrintersDropDownButton.Image = e.ClickedItem.Image;

				// we have to reset the paper
				InitPaperSize();
				InitPaperOrientation();
				InitViewport();
				myMapControl.Viewport.Extents = m_controlExtents;
				myMapControl.RefreshGraphics();
			}
			catch (Exception ex)
			{
				Trace.TraceError(nameof(PrintMapForm) + "." + nameof(PrintersDropDownButton_DropDownItemClicked) + ": error\r\n{0}", ex);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		/// <summary>Handles the dropdownPageSizeItemClicked event of the PageSizeDropDownButton control.</summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="ToolStripItemClickedEventArgs" /> instance containing the event data.</param>
		private void PageSizeDropDownButton_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			myPageSizeDropDownButton.Text = e.ClickedItem.Text;
			myPageSizeDropDownButton.Image = e.ClickedItem.Image;
			myPageSizeDropDownButton.Tag = e.ClickedItem.Tag;
			Document.DefaultPageSettings.PaperSize = e.ClickedItem.Tag as PaperSize;
			Document.PrinterSettings.DefaultPageSettings.PaperSize = e.ClickedItem.Tag as PaperSize;
			m_pageText = null;
			InitViewport();
			myMapControl.Viewport.Extents = m_controlExtents;
			myMapControl.RefreshGraphics();
		}

		/// <summary>Handles the KeyPress event of the NumCopiesTextBox control.</summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="KeyPressEventArgs" /> instance containing the event data.</param>
		private void NumCopiesTextBox_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Marking the key handled drops it, so only digits and backspace reach the text box.
			e.Handled = !(Char.IsDigit(e.KeyChar) || (e.KeyChar == '\b'));
		}

		/// <summary>Handles the ViewportChanged event of the MapControl control.</summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
		private void MapControl_ViewportChanged(object sender, EventArgs e)
		{
			// Document is null until background loading completes, and this handler dereferences
			// it.
			if (!isLoaded)
				return;

			// While the scale handler runs, any ViewportChanged it triggers is ignored, so the
			// extents it has just computed are not recomputed at the old scale.
			if (m_scaleChanging)
				return;

			// set our reference point for the control
			m_controlExtents = myMapControl.Viewport.Extents.Clone();
			m_pageExtents = myMapControl.GetPageExtents(Document.GetPrintableArea().Size, m_controlExtents, (double) PrintScale);

			// When the control extents are empty, the page extents are computed but not applied to
			// the document.
			if (m_controlExtents.IsEmpty)
				return;

			Document.Viewport.Extents = m_pageExtents;
			m_pageExtents.Center = m_controlExtents.Center;
		}

		/// <summary>Handles the SelectedIndexChanged event of the ScaleComboBox control.</summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
		private void ScaleComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				m_scaleChanging = true;
				var scale = (Scale) myScaleComboBox.SelectedItem;

				// A zero scale is ignored, which leaves the current scale and extents in place.
				if (scale == 0)
					return;

				PrintScale = scale;
				InitViewport();
				myMapControl.Viewport.Extents = m_controlExtents;
				Document.Viewport.Extents = m_pageExtents;
			}
			catch (Exception ex)
			{
				Trace.TraceError("PrintMapForm.ScaleComboBox: Error parsing value:\r\n{0}", ex);
			}
			finally
			{
				// The flag is reset in finally, so an early return for a zero scale, or an
				// exception, never leaves viewport changes suppressed.
				m_scaleChanging = false;
			}
		}

		/// <summary>Handles the Click event of the ConfigureToolStripMenuItem control.</summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void ConfigureToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var form = new ConfigurePrintingForm(PrintPlugin2.Configuration);
			form.ShowDialog(this);
			InitPaperSize();
			myPrintersDropDownButton.InitPrinters(Document, PrintPlugin2.Configuration);
		}

		/// <summary>Handles the Click event of the PrintToolStripButton control.</summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void PrintToolStripButton_Click(object sender, EventArgs e)
		{
			DoPrint();
		}

		/// <summary>Handles the Click event of the PDFButton control.</summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void PDFButton_Click(object sender, EventArgs e)
		{
			DoPrintPDF();
		}

		/// <summary>Handles the Click event of the PrintPreviewToolStripButton control.</summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void PrintPreviewButton_Click(object sender, EventArgs e)
		{
			DoPreview();
		}

		/// <summary>Handles the Click event of the PrinterPropertiesToolStripMenuItem control.</summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void PrinterPropertiesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var dialog = new PrintDialog
			{
				Document = Document
			};

			dialog.ShowDialog(this);
		}

		/// <summary>Handles the MouseDown event of the MapControl control.</summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="MouseEventArgs" /> instance containing the event data.</param>
		private void MapControl_MouseDown(object sender, MouseEventArgs e)
		{
			m_mouseDown = true;
		}

		/// <summary>Handles the MouseMove event of the MapControl control.</summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="MouseEventArgs" /> instance containing the event data.</param>
		private void MapControl_MouseMove(object sender, MouseEventArgs e)
		{
			if (!m_mouseDown)
				return;

			// Move the page within the control center
			m_pageExtents.Center = myMapControl.Viewport.Center;
			Document.Viewport.Extents = m_pageExtents;
		}

		/// <summary>Handles the MouseUp event of the MapControl control.</summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="MouseEventArgs" /> instance containing the event data.</param>
		private void MapControl_MouseUp(object sender, MouseEventArgs e)
		{
			m_mouseDown = false;

			// Move the page within the control center
			m_pageExtents.Center = myMapControl.Viewport.Center;
			Document.Viewport.Extents = m_pageExtents;
		}

		/// <summary>Handles the FrameFinish event of the Renderer control.</summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="IRenderContext"/> instance containing the event data.</param>
		private void Renderer_FrameFinish(object sender, IRenderContext e)
		{
			// Nothing is drawn until InitViewport has computed page extents.
			if (m_pageExtents.IsNullOrEmpty())
				return;

			var screenRect = myMapControl.Viewport.WorldToScreen(m_pageExtents);
			e.Renderer.DrawRectangle(e.Surface, screenRect, m_fillStyle);
			e.Renderer.DrawRectangle(e.Surface, screenRect, m_innerLine);
			// The outer border is drawn one pixel outside the fill and the inner line, so the dark
			// line frames the light one.
			screenRect.Inflate(1, 1);
			e.Renderer.DrawRectangle(e.Surface, screenRect, m_outerLine);

			// PaperSize dimensions are in hundredths of an inch, so 850 by 1100 is shown as 8.5" x
			// 11". The text is cached until m_pageText is cleared.
			if (m_pageText.IsNullOrEmpty())
				m_pageText = string.Format(
					"Print Area\r\n{0} ({1})\r\n{2}\" x {3}\"", 
					Document.DefaultPageSettings.PaperSize.PaperName,
					Document.DefaultPageSettings.Landscape ? "Landscape" : "Portrait",
					Document.DefaultPageSettings.PaperSize.Width / 100.0,
					Document.DefaultPageSettings.PaperSize.Height / 100.0);

			e.Renderer.DrawText(e.Surface, screenRect, m_pageText, m_labelStyle);
		}
	}
}
