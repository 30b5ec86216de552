/*
 * Lets the user pick the map area for printing: the form copies the caller's view extents and
 * scale, then keeps a page frame (m_pageExtents) and a wider viewport (m_screenExtents) in step
 * with the toolbar choices. Each change of size, orientation or scale goes through InitViewport,
 * which rebuilds the page frame from the page size and print scale before the viewport is widened
 * around it. Panning or resizing only moves the page frame's center to the viewport's center.
 * Callers read PrintScale, PageExtents and GetPageRect after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using TalsaTor.Core;
using TalsaTor.Data;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;

namespace TalsaTor.Controls
{
    public partial class PrintAreaForm : CommonUI.BaseForm
    {
        private bool m_isLandscape = false;
        private Extents m_screenExtents;
        private Extents m_pageExtents;

        public PrintAreaForm(IMap map, IMapView view)
        {
            InitializeComponent();

            // Cloned so that edits here leave the caller's viewport untouched.
            m_screenExtents = view.Viewport.Extents.Clone();
            PrintScale = (double)view.MapScale;

            myMapControl.Map = map;
            myMapControl.Viewport.Extents = m_screenExtents;
            myScaleComboBox.Items.AddRange(Geographic.Scale.StandardScales);
        }

        public double PrintScale { get; set; }

        /// <summary>
        /// Gets the PageExtents in Geographic Space
        /// </summary>
        public Extents PageExtents { get { return m_pageExtents; } }

        //---------------------------------------------------------//
        #region Extents Routines
        //---------------------------------------------------------//
        private void InitViewport()
        {
            // The page frame depends on page size, orientation and PrintScale, so this must run
            // after any of them changes.
            m_pageExtents = myMapControl.GetPageExtents(GetPageSize(), m_screenExtents, PrintScale);
            // Widens the view by a quarter of the page width and height so there is context around
            // the page frame.
            m_screenExtents = m_pageExtents.Clone().Inflate(m_pageExtents.Width / 4, m_pageExtents.Height / 4);
        }

        /// <summary>
        /// Gets the page size in inches
        /// </summary>
        /// <returns></returns>
        private SizeF GetPageSize()
        {
            PageSizeType size = mySizeComboBox.SelectedItem as PageSizeType;
            // With no size selected yet, a 10 by 10 page is used.
            if (size == null) return new SizeF(10, 10);

            // Landscape swaps the dimensions, so an 8.5 by 11 size becomes 11 by 8.5.
            return m_isLandscape ? new SizeF(size.Size.Height, size.Size.Width) : new SizeF(size.Size.Width, size.Size.Height);
        }

        /// <summary>
        /// Gets page rectangle in output resolution
        /// </summary>
        /// <returns></returns>
        public Rectangle GetPageRect()
        {
            SizeF size = GetPageSize();
            float resolution = float.Parse(myResolutionComboBox.SelectedItem as string, CultureInfo.InvariantCulture);

            // The page size is multiplied by the chosen resolution and truncated; for example 8.5
            // by 11 at "2" gives 17 by 22.
            return new Rectangle(0, 0, (int)(size.Width * resolution), (int)(size.Height * resolution));
        }
        #endregion

        //---------------------------------------------------------//
        #region Event Handling
        //---------------------------------------------------------//
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The handler is detached while the text is set, so showing the initial scale does not
            // rebuild the viewport before the page sizes are loaded.
            myScaleComboBox.SelectedIndexChanged -= ScaleComboBox_SelectedIndexChanged;
            myScaleComboBox.Text = string.Format("1:{0:N0}", PrintScale);
            myScaleComboBox.SelectedIndexChanged += ScaleComboBox_SelectedIndexChanged;

            // Index 2 selects the "1" resolution.
            myResolutionComboBox.SelectedIndex = 2;

            mySizeComboBox.Items.Clear();
            mySizeComboBox.Items.AddRange(PageSizes.Instance.Pages.ToArray());
            // Setting the index raises SizeComboBox_SelectedIndexChanged, which already runs
            // InitViewport once.
            mySizeComboBox.SelectedIndex = 0;

            InitViewport();
            myMapControl.Viewport.Extents = m_screenExtents;
            myMapControl.RefreshGraphics();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Before OnLoad has built both extents there is nothing to re-center.
            if (m_screenExtents == null || m_pageExtents == null) return;

            m_screenExtents = myMapControl.Viewport.Extents.Clone();
            m_pageExtents.Center = m_screenExtents.Center;
            myMapControl.RefreshGraphics();
        }

        private void MapControl_ViewportChanged(object sender, EventArgs e)
        {
            // No extents yet: the current view is captured and its scale shown.
            if (m_screenExtents == null)
            {
                m_screenExtents = myMapControl.Viewport.Extents.Clone();
                myScaleComboBox.Text = string.Format("1:{0:N0}", myMapControl.MapScale);
            }
            else
            {
                m_screenExtents = myMapControl.Viewport.Extents.Clone();

                if (m_pageExtents == null)
                    return;

                // Panning keeps the page frame centered in the view while its size stays fixed.
                m_pageExtents.Center = m_screenExtents.Center;
            }
        }

        private void ScaleComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                Scale selected = (Scale)myScaleComboBox.SelectedItem;
                // A zero scale is ignored so the page frame is not rebuilt from it.
                if (selected == 0) return;
                PrintScale = (double)selected;

                myMapControl.MapScale = selected;
                InitViewport();
                myMapControl.Viewport.Extents = m_screenExtents;
                myMapControl.RefreshGraphics();
            }
            catch (Exception ex)
            {
                // Any failure in reading or applying the scale is traced and the previous view
                // stays as it was.
                Trace.TraceError("Error parsing value:\r\n{0}", ex);
            }
        }

        private void SizeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            InitViewport();
            myMapControl.Viewport.Extents = m_screenExtents;
            myMapControl.RefreshGraphics();
        }

        private void PageOrientationDropDownButton_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            myPageOrientationDropDownButton.Text = e.ClickedItem.Text;
            myPageOrientationDropDownButton.Image = e.ClickedItem.Image;
            // Only the Landscape item has a Tag, so choosing Portrait sets this to false.
            m_isLandscape = e.ClickedItem.Tag as string == "Landscape";

            InitViewport();
            myMapControl.Viewport.Extents = m_screenExtents;
            myMapControl.RefreshGraphics();
        }
        #endregion
    }
}
