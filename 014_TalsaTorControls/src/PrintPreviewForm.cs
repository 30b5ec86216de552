/*
 * Shows a print preview of a PrintDocument supplied by the caller and lets the user change zoom,
 * printer, paper size and orientation. The constructor hooks the document's BeginPrint and
 * EndPrint events, plus Progress when it is a MapPrintDocument2, so a progress form can be shown
 * while preview pages are generated. OnClosing unhooks the same handlers. The document reaches the
 * preview control only in OnShown, so generation starts once the form is visible. Each toolbar
 * change writes into the document's settings and reassigns the document to the preview control so
 * the pages are rendered again.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using TalsaTor.CommonUI;
using TalsaTor.Common;
using TalsaTor.Controls.Properties;

namespace TalsaTor.Controls
{
    public partial class PrintPreviewForm : BaseForm
    {
        /// <summary>
        /// Holds the progress form open during the current print pass, or null when none is shown.
        /// It also keeps a second progress form from being opened.
        /// </summary>
        private ProgressFormBasic m_progress = null;
        public PrintPreviewForm(PrintDocument document, bool showProgress = true)
        {
            InitializeComponent();
            this.Document = document;
            this.Document.BeginPrint += Document_BeginPrint;
            this.Document.EndPrint += Document_EndPrint;
            if (this.Document is MapPrintDocument2) (this.Document as MapPrintDocument2).Progress += Document_Progress;
            // With OriginAtMargins false, drawing coordinates start at the printable page's
            // top-left corner rather than at the margins.
            this.Document.OriginAtMargins = false;
            this.ShowProgress = showProgress;
        }
        

        /// <summary>
        /// When false, BeginPrint opens no progress form, so Progress events never set cancel.
        /// </summary>
        public bool ShowProgress { get; set; }

        public PrintDocument Document { get; set; }

        private void InitPrinters()
        {
            myPrintersDropDownButton.DropDownItems.Clear();
            foreach (string printer in PrinterSettings.InstalledPrinters)
                myPrintersDropDownButton.DropDownItems.Add(new ToolStripMenuItem()
                {
                    Image = Resources.Print_32x,
                    Name = "toolStripMenuItem17",
                    Text = printer,
                    Tag = printer
                });
            this.myPrintersDropDownButton.Text = this.Document.PrinterSettings.PrinterName;
            this.myPrintersDropDownButton.Image = Resources.Print_32x;
            this.myPrintersDropDownButton.AdjustWidth();
        }

        private void InitPaperSize()
        {
            myPageSizeDropDownButton.DropDownItems.Clear();
            // Each menu item keeps its PaperSize object in Tag, and the click handler assigns it
            // back to the document.
            foreach (PaperSize psiz in this.Document.PrinterSettings.PaperSizes)
                myPageSizeDropDownButton.DropDownItems.Add(new ToolStripMenuItem()
                {
                    Image = Resources.page_size,
                    Name = "toolStripMenuItem17",
                    Text = psiz.PaperName,
                    Tag = psiz
                });
            this.myPageSizeDropDownButton.Text = this.Document.DefaultPageSettings.PaperSize.PaperName;
            this.myPageSizeDropDownButton.Tag = this.Document.DefaultPageSettings.PaperSize;
            this.myPageSizeDropDownButton.AdjustWidth();
        }

        private void InitPaperOrientation()
        {
            myPageOrientationDropDownButton.Text = this.Document.DefaultPageSettings.Landscape ? "Landscape" : "Portrait";
            myPageOrientationDropDownButton.Image = this.Document.DefaultPageSettings.Landscape ? Resources.page_white_horizontal : Resources.page_white;
        }

        private SizeF GetPrintableSize()
        {
            return this.Document.DefaultPageSettings.Bounds.Size;
        }
        private SizeF GetPageSize()
        {
            // PrintableArea is reported in portrait terms, so width and height are swapped for
            // landscape: an area of 800 × 1100 becomes 1100 × 800.
            float width = this.Document.DefaultPageSettings.Landscape ? this.Document.DefaultPageSettings.PrintableArea.Size.Height : this.Document.DefaultPageSettings.PrintableArea.Size.Width;
            float height = this.Document.DefaultPageSettings.Landscape ? this.Document.DefaultPageSettings.PrintableArea.Size.Width : this.Document.DefaultPageSettings.PrintableArea.Size.Height;
            return new SizeF(width, height);
        }


        private void HandleKey(PreviewKeyDownEventArgs e)
        {
            // Escape is the only key handled; it closes the form with a Cancel result.
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    {
                        this.DialogResult = DialogResult.Cancel;
                        this.Close();
                        break;
                    }
            }
        }

        #region OnEvent Overrides
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.myPrintPreviewControl.MouseWheel += this.PrintPreviewControl_MouseWheel;
            myZoomComboBox.Items.AddRange(ZoomType.StandardZoomLevels);
            // Setting index 0 raises SelectedIndexChanged, so the first standard zoom level is
            // applied on load.
            myZoomComboBox.SelectedIndex = 0;
        }
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Assigning the document here rather than earlier defers page generation, and the
            // progress form it opens, until this form is on screen to own it.
            this.myPrintPreviewControl.Document = this.Document;
            
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (this.Document != null)
            {
                // Unhooking keeps the document, which the caller still holds, from calling into
                // this form after it closes.
                this.Document.BeginPrint -= Document_BeginPrint;
                this.Document.EndPrint -= Document_EndPrint;
                if (this.Document is MapPrintDocument2) (this.Document as MapPrintDocument2).Progress -= Document_Progress;
            }
        }
        protected override void OnPreviewKeyDown(PreviewKeyDownEventArgs e)
        {
            base.OnPreviewKeyDown(e);
            this.HandleKey(e);
        }

        #endregion
        #region Events

        private void Document_BeginPrint(object sender, PrintEventArgs e)
        {
            if (!this.ShowProgress) return;
            // A progress form already open is reused rather than duplicated.
            if (this.m_progress != null) return;
            this.m_progress = new ProgressFormBasic()
            {
                Title = $"Generating Preview",
                Icon = this.Icon,
                Image = IconHelper.ToImage(this.Icon, 32),
                PrimaryLabel = $"Generating Preview...",
                SecondaryLabel = this.Document.DocumentName,
                Style = ProgressBarStyle.Continuous
            };
            this.m_progress.Show(this);
            // DoEvents lets the progress form paint before page generation keeps the UI thread
            // busy.
            Application.DoEvents();
            
        }
        private void Document_EndPrint(object sender, PrintEventArgs e)
        {
            this.m_progress?.Close();
            // Clearing the field lets the next print pass open a fresh progress form.
            this.m_progress = null;
            // A canceled run closes the preview as well.
            if (e.Cancel) this.Close();
        }
        private void Document_Progress(object sender, Interfaces.ProgressEventArgs e)
        {
            // The result of ReportProgress becomes the document's cancel flag. Without a progress
            // form the run is never canceled.
            e.Cancel = this.m_progress?.ReportProgress(e.Value) ?? false;
        }
        private void PageOrientationDropDownButton_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            this.myPageOrientationDropDownButton.Text = e.ClickedItem.Text;
            this.myPageOrientationDropDownButton.Image = e.ClickedItem.Image;
            // Only the Landscape item carries the Tag "Landscape". The Portrait item has no Tag,
            // so the comparison yields false and portrait is set. Both settings objects are
            // updated.
            this.Document.PrinterSettings.DefaultPageSettings.Landscape = e.ClickedItem.Tag as string == "Landscape";
            this.Document.DefaultPageSettings.Landscape = e.ClickedItem.Tag as string == "Landscape";
            this.Document.SaveSettings();
            // Reassigning the document makes the preview control render the pages again with the
            // new orientation.
            this.myPrintPreviewControl.Document = this.Document;

        }

        private void PrintersDropDownButton_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            this.myPrintersDropDownButton.Text = e.ClickedItem.Text;
            this.myPrintersDropDownButton.Image = e.ClickedItem.Image;
            // Settings are saved while the old printer name is still set, then loaded for the new
            // name and saved again. The paper size and orientation buttons are rebuilt afterward
            // because they read the new printer's settings.
            this.Document.SaveSettings();
            this.Document.PrinterSettings.PrinterName = e.ClickedItem.Text;
            this.Document.LoadSettings();
            this.Document.SaveSettings();
            this.InitPaperSize();
            this.InitPaperOrientation();
            this.myPrintPreviewControl.Document = this.Document;
        }


        private void PageSizeDropDownButton_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            this.myPageSizeDropDownButton.Text = e.ClickedItem.Text;
            this.myPageSizeDropDownButton.Image = e.ClickedItem.Image;
            this.myPageSizeDropDownButton.Tag = e.ClickedItem.Tag;
            // Tag holds the PaperSize object that InitPaperSize attached to this item.
            this.Document.DefaultPageSettings.PaperSize = (e.ClickedItem.Tag as PaperSize);
            this.Document.PrinterSettings.DefaultPageSettings.PaperSize = (e.ClickedItem.Tag as PaperSize);
            this.Document.SaveSettings();
            this.myPrintPreviewControl.Document = this.Document;
        }

        private void ZoomComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            try
            {
                var zoom = (ZoomType)myZoomComboBox.SelectedItem;
                if (zoom.IsEmpty) return;
                // A zoom value of -1 turns on AutoZoom. Any other value turns AutoZoom off and
                // applies that value.
                if (zoom.Zoom == -1) this.myPrintPreviewControl.AutoZoom = true;
                else
                {
                    this.myPrintPreviewControl.AutoZoom = false;
                    this.myPrintPreviewControl.Zoom = zoom.Zoom;
                }

            }
            catch (Exception ex)
            {
                // A failed cast or value is traced rather than thrown, and the previous zoom stays
                // in place.
                Trace.TraceError($"PrintPreviewForm.SelectedIndexChanged: Error parsing value:\r\n{ex}");
            }

        }

        private void PrintPreviewControl_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // Keys pressed while the preview control has focus are routed to the same handler as
            // the form's own keys.
            this.HandleKey(e);
        }

        private void PrintPreviewControl_MouseWheel(object sender, MouseEventArgs e)
        {
        }
        

        #endregion
    }
}
