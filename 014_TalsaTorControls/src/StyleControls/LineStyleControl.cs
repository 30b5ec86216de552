/*
 * Binds a LineStyle to width, colour and transparency editors. Setting Style pushes its values
 * into them, and their change handlers write edits back into the same object. With a null Style
 * the control is disabled and the editors show transparent and 0.
 */
using System;
using System.Windows.Forms;
using PrideLix.Utility;
using TalsaTor.Data;
using TalsaTor.Data.StyleModel;
using ColorType = System.Drawing.Color;

namespace TalsaTor.Controls.StyleControls
{
    public partial class LineStyleControl : UserControl
    {
        private LineStyle m_style;

        public LineStyleControl()
        {
            InitializeComponent();
        }

        public LineStyle Style
        {
            get => m_style;
            set
            {
                m_style = value;
                UpdateData();
            }
        }

        private void UpdateData()
        {
            Enabled = Style != null;


            myColorComboBox.SelectedColor = Style == null ? ColorType.Transparent : Style.Colour;
            myTransparencyControl.Value = Style == null ? 0 : Style.Colour.A;
            // Assigning Value outside the updown's Minimum–Maximum range throws, so Width must fit
            // the range configured for this control.
            myWidthNumericUpDown.Value = Style == null ? 0 : Convert.ToDecimal(Style.Width);
        }

        private void ColorComboBox_ColorChanged(object sender, ColorEventArgs e)
        {
            if (Style == null) return;
            // Passes the current alpha along, so picking a new colour keeps the existing
            // transparency.
            Style.Colour = ColourType.FromColor(myColorComboBox.SelectedColor, Style.Colour.A);
        }

        private void WidthNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (Style == null) return;
            Style.Width = (float) myWidthNumericUpDown.Value;
        }

        private void ANumericUpDown2_ValueChanged(object sender, EventArgs e)
        {
            if (Style == null) return;
            Style.Colour.A = Convert.ToByte(myTransparencyControl.Value);
        }
    }
}
