/*
 * Lets the user edit a LabelStyle's font size, font colour, alpha and visibility. Assigning Style
 * loads its values into the editors, and each editor's change handler writes straight back into
 * that same style object, so there is no separate save step. A null Style disables the control,
 * and each handler then does nothing.
 */
using System;
using System.Windows.Forms;
using PrideLix.Utility;
using TalsaTor.Data;
using TalsaTor.Data.StyleModel;
using ColorType = System.Drawing.Color;

namespace TalsaTor.Controls.StyleControls
{
    public partial class LabelStyleControl : UserControl
    {
        private LabelStyle m_style;


        public LabelStyleControl()
        {
            InitializeComponent();
        }

        public LabelStyle Style
        {
            get => m_style;
            set
            {
                m_style = value;
                UpdateData();
            }
        }

        /// <summary>
        /// Copies the style into the editors. Because m_style is already set, any editor whose
        /// value actually changes fires its handler, which writes the value back. If Checked
        /// changes, this also sets VisibleSpecified.
        /// </summary>
        private void UpdateData()
        {
            Enabled = Style != null;

            if (Style == null) return;
            if (Style != null && Style.Font == null)
            {
                // Creates a default font on the assigned style itself, so that the handlers below
                // can dereference Style.Font.
                Style.Font = new FontType();
            }


            myColorComboBox.SelectedColor = Style == null ? ColorType.Transparent : Style.Font.Colour;
            myTransparencyControl.Value = Style == null ? 0 : Style.Font.Colour.A;
            myWidthNumericUpDown.Value = Style == null ? 0 : Convert.ToDecimal(Style.Font.Size);

            visibleCheckBox.Enabled = Style != null;

            if (Style != null)
            {
                visibleCheckBox.Checked = Style.Visible;
            }
        }

        private void WidthNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (Style == null)
            {
                return;
            }

            Style.Font.Size = (float) myWidthNumericUpDown.Value;
        }



        private void TransparencyControl_ValueChanged(object sender, EventArgs e)
        {
            if (Style == null) return;

            Style.Font.Colour.A = Convert.ToByte(myTransparencyControl.Value);
        }

        private void VisibleCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (Style == null) return;
            Style.Visible = visibleCheckBox.Checked;
            Style.VisibleSpecified = true;
        }

        private void ColorComboBox_ColorChanged(object sender, ColorEventArgs e)
        {
            if (Style == null) return;
            Style.Font.Colour = ColourType.FromColor(myColorComboBox.SelectedColor, Style.Font.Colour.A);
        }
    }
}
