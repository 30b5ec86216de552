/*
 * Edits the colour and alpha of one SolidFillStyle through a colour combo and a 0–255 number box.
 * Assigning Style copies its values into both inputs, and each input's change handler writes back
 * into that same style object, so edits take effect in place with no separate commit step.
 */
using System;
using System.Windows.Forms;
using PrideLix.Utility;
using TalsaTor.Data;
using TalsaTor.Data.StyleModel;

namespace TalsaTor.Controls.StyleControls
{
    public partial class FillStyleControl : UserControl
    {
        private SolidFillStyle m_style;
        public FillStyleControl()
        {
            InitializeComponent();
        }

        public SolidFillStyle Style
        {
            get { return m_style; }
            set { m_style = value; UpdateData();}
        }

        private void UpdateData()
        {
            // A null style disables the whole control, and the inputs then show Transparent and 0.
            Enabled = Style != null;

            myColorComboBox.SelectedColor = Style == null ? System.Drawing.Color.Transparent : Style.Colour;
            aNumericUpDown.Value = Style == null ? 0 : Style.Colour.A;
        }

        private void ColorComboBox_ColorChanged(object sender, ColorEventArgs e)
        {
            if (Style == null) return;
            // Builds a new colour from the picked colour but keeps the style's current alpha, so
            // the colour combo never changes transparency.
            Style.Colour = ColourType.FromColor(myColorComboBox.SelectedColor, Style.Colour.A);
        }

        private void ANumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (Style == null) return;
            Style.Colour.A = Convert.ToByte(aNumericUpDown.Value);
        }
    }
}
