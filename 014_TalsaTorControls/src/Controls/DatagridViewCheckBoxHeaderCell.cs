/*
 * Draws a column header cell with a check box centred in it, and toggles that box when a click
 * lands on it. Paint stores the cell origin and the glyph's position and size in fields.
 * OnMouseClick then turns the cell-relative click into the same coordinates and hit-tests it
 * against those fields, so a click before the first paint is tested against zero values. A hit
 * flips the checked state, passes the new state to OnCheckBoxClicked subscribers and repaints the
 * cell.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace TalsaTor.Controls.Controls
{
    /// <summary>
    /// Receives the checked state as it stands after the toggle.
    /// </summary>
    public delegate void CheckBoxClickedHandler(bool state);

    public class DatagridViewCheckBoxHeaderCell : DataGridViewColumnHeaderCell
    {
        private Point m_checkBoxLocation;
        private Size m_checkBoxSize;
        private bool m_checked = false;
        private Point m_cellLocation = new Point();
        private CheckBoxState m_cbState = CheckBoxState.UncheckedNormal;

        public DatagridViewCheckBoxHeaderCell()
        {
        }

        public event CheckBoxClickedHandler OnCheckBoxClicked;

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates dataGridViewElementState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState,
                       value, formattedValue, errorText, cellStyle,
                       advancedBorderStyle, paintParts);

            Size checkBoxSize = CheckBoxRenderer.GetGlyphSize(graphics, CheckBoxState.UncheckedNormal);

            m_cellLocation = cellBounds.Location;

            // Centres the glyph using integer division. For example, a cell at (100, 0) of size
            // 80x24 with a 13x13 glyph gives X = 100 + 40 - 6 = 134 and Y = 0 + 12 - 6 = 6.
            m_checkBoxLocation = new Point(
                cellBounds.Location.X + cellBounds.Width / 2 - checkBoxSize.Width / 2,
                cellBounds.Location.Y + cellBounds.Height / 2 - checkBoxSize.Height / 2);

            m_checkBoxSize = checkBoxSize;

            m_cbState = m_checked ? CheckBoxState.CheckedNormal : CheckBoxState.UncheckedNormal;

            CheckBoxRenderer.DrawCheckBox(graphics, m_checkBoxLocation, m_cbState);
        }

        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            // The event coordinates are relative to the cell, so adding the cell origin moves them
            // into the coordinate space that Paint used for the glyph.
            Point p = new Point(e.X + m_cellLocation.X, e.Y + m_cellLocation.Y);

            if (p.X >= m_checkBoxLocation.X &&
                p.X <= m_checkBoxLocation.X + m_checkBoxSize.Width &&
                p.Y >= m_checkBoxLocation.Y &&
                p.Y <= m_checkBoxLocation.Y + m_checkBoxSize.Height)
            {
                m_checked = !m_checked;

                if (OnCheckBoxClicked != null)
                {
                    OnCheckBoxClicked(m_checked);

                    DataGridView.InvalidateCell(this);
                }
            }

            base.OnMouseClick(e);
        }
    }
}
