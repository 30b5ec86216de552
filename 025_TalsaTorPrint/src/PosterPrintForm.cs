/*
 * Lays out and prints a map area as a grid of pages at a fixed scale. Every layout starts from a
 * reference viewport fitted to the extents, which CreateReference stores in m_reference. The page
 * size in that viewport's pixels sets the initial page counts on load. In Prepare it also sets the
 * screen rectangle and the world extents the document prints. Preview and print each call Prepare
 * first, so they use the current page counts and scale. The document's handlers reset its viewport
 * and page position from the same reference.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using TalsaTor.CommonUI;
using TalsaTor.Controls;
using TalsaTor.Core;
using TalsaTor.Data.GeometryModel;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;

namespace TalsaTor.Print
{
    /// <summary>
    /// Prints the given extents as a poster of PagesX by PagesY pages at the print scale, centred
    /// on the extents, with a preview.
    /// </summary>
    internal class PosterPrintForm : BaseForm
    {
        private readonly IController m_controller;
        private readonly Extents m_extents;
        private readonly PosterPrintDocument m_document;
        private readonly NumericUpDown myPagesXUpDown = new NumericUpDown { Minimum = 1, Maximum = 20, Width = 50 };
        private readonly NumericUpDown myPagesYUpDown = new NumericUpDown { Minimum = 1, Maximum = 20, Width = 50 };
        private readonly Label myPagesLabel = new Label { AutoSize = true, Margin = new Padding(3, 6, 3, 3) };
        /// <summary>
        /// Written by CreateReference and read by the PrintPage handler. Prepare runs before every
        /// preview or print, so the reference exists by then.
        /// </summary>
        private IViewport m_reference;

        public PosterPrintForm(IController controller, IMap map, Extents extents)
        {
            m_controller = controller;
            m_extents = extents;
            m_document = new PosterPrintDocument(map) { DocumentName = map.Name };
            // Each page moves the document's viewport, so every page starts again from the
            // reference viewport; a print starts again at the first page.
            m_document.PrintPage += (s, e) => m_document.Viewport = new Core.Viewport(m_reference);
            m_document.BeginPrint += (s, e) => m_document.CurrentX = m_document.CurrentY = 0;

            Text = "Poster Print";
            Icon = Properties.Resources.page_white_stack;
            ClientSize = new Size(520, 80);
            var panel = new FlowLayoutPanel { Dock = DockStyle.Fill, Padding = new Padding(6) };
            var preview = new Button { Text = "Preview", Image = Properties.Resources.PrintPreviewHH, TextImageRelation = TextImageRelation.ImageBeforeText, AutoSize = true };
            var print = new Button { Text = "Print", Image = Properties.Resources.Print_16x, TextImageRelation = TextImageRelation.ImageBeforeText, AutoSize = true };
            preview.Click += (s, e) => DoPreview();
            print.Click += (s, e) => DoPrint();
            panel.Controls.AddRange(new Control[] { new Label { Text = "Pages across", AutoSize = true, Margin = new Padding(3, 6, 3, 3) }, myPagesXUpDown,
                new Label { Text = "down", AutoSize = true, Margin = new Padding(3, 6, 3, 3) }, myPagesYUpDown, preview, print, myPagesLabel });
            Controls.Add(panel);
        }

        /// <summary>
        /// Read in OnLoad to size the pages, so it must be set before the form is shown.
        /// </summary>
        public Scale PrintScale { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Enough pages to cover the extents at the print scale.
            var page = GetPageSize(CreateReference());
            // Example: reference bounds 1000 wide and a page 300 wide give ceil(3.33) = 4 pages
            // across. The result is clamped to the up-down's range of 1 to 20 so that setting
            // Value cannot throw.
            myPagesXUpDown.Value = Math.Min(myPagesXUpDown.Maximum, Math.Max(1, (decimal)Math.Ceiling(m_reference.Bounds.Width / page.Width)));
            myPagesYUpDown.Value = Math.Min(myPagesYUpDown.Maximum, Math.Max(1, (decimal)Math.Ceiling(m_reference.Bounds.Height / page.Height)));
        }

        private IViewport CreateReference()
            => m_reference = new Core.Viewport(m_extents, new SizeF(1000, (float)(1000 * m_extents.Height / m_extents.Width)));

        private SizeF GetPageSize(IViewport viewport)
            => PosterPrintPlugin.GetPageSize(m_document.DefaultPageSettings, (double)PrintScale, viewport.GetPixelSize());

        /// <summary>Lays the pages out around the centre of the extents.</summary>
        private void Prepare()
        {
            // A fresh reference on each call, so the layout and the PrintPage reset share the same
            // viewport.
            var viewport = CreateReference();
            m_document.PageSize = GetPageSize(viewport);
            m_document.PagesX = (int)myPagesXUpDown.Value;
            m_document.PagesY = (int)myPagesYUpDown.Value;
            var size = new SizeF(m_document.PagesX * m_document.PageSize.Width, m_document.PagesY * m_document.PageSize.Height);
            // Centres the page block on the reference. With 4 pages of 300, the block is 1200
            // wide, so x = 500 − 600 = −100 and the poster overhangs the extents by 100 pixels on
            // each side. Fewer pages leave a margin instead.
            m_document.DocumentScreen = new RectangleF(viewport.Bounds.Width / 2 - size.Width / 2, viewport.Bounds.Height / 2 - size.Height / 2, size.Width, size.Height);
            m_document.DocumentExtents = viewport.ScreenToWorld(m_document.DocumentScreen);
            // A copy, since printing moves the document's viewport page by page.
            m_document.Viewport = new Core.Viewport(viewport);
            m_document.MapScale = PrintScale;
            myPagesLabel.Text = $"{m_document.PagesX * m_document.PagesY} pages";
        }

        private void DoPreview()
        {
            Prepare();
            // OK from the preview form is taken as a request to print the prepared document.
            if (new PrintPreviewForm(m_document, true).ShowDialog(this) == DialogResult.OK)
                m_document.Print();
        }

        private void DoPrint()
        {
            Prepare();
            using (var dialog = new PrintDialog { Document = m_document })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                try
                {
                    m_document.Print();
                }
                catch (Exception ex)
                {
                    // A failed print is reported here rather than propagating out of the click
                    // handler.
                    m_controller.UIManager.DisplayError(ex, "Error printing poster");
                }
            }
        }
    }
}
