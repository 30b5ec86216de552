/*
 * Edits a PointStyle's size, colour and alpha. Assigning Style loads the editors, and each change
 * handler writes its value straight into that style. While Style is null the control is disabled
 * and the handlers do nothing.
 */
using System;
using System.Windows.Forms;
using PrideLix.Utility;
using TalsaTor.Data;
using TalsaTor.Data.StyleModel;
using ColorType = System.Drawing.Color;

namespace TalsaTor.Controls.StyleControls
{
    public partial class PointStyleControl : UserControl
    {
        private PointStyle m_style;

        public PointStyleControl()
        {
            InitializeComponent();
        }

        public PointStyle Style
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
            // The designer leaves sizeNumericUpDown at the NumericUpDown defaults of 0 to 100, and
            // a Size outside that range makes this assignment throw.
            sizeNumericUpDown.Value = Style == null ? 0 : Convert.ToDecimal(Style.Size);
        }

        private void ColorComboBox_ColorChanged(object sender, ColorEventArgs e)
        {
            if (Style == null) return;
            Style.Colour = ColourType.FromColor(myColorComboBox.SelectedColor, Style.Colour.A);
        }

        private void TransparencyControl_ValueChanged(object sender, EventArgs e)
        {
            if (Style == null) return;
            // Maximum is 255, so the byte conversion stays in range. For example, 128 sets the
            // alpha to 128 and leaves RGB unchanged.
            Style.Colour.A = Convert.ToByte(myTransparencyControl.Value);
        }

        private void SizeNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (Style == null) return;
            Style.Size = (float) sizeNumericUpDown.Value;
        }
    }
}
