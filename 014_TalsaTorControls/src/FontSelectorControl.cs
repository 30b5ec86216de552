using System;
using System.Drawing;
using System.Windows.Forms;
using TalsaTor.Data;

namespace TalsaTor.Controls
{
    /// <summary>
    /// A button showing a font; clicking it picks another font in the font dialog.
    /// </summary>
    public class FontSelectorControl : UserControl
    {
        private readonly Button myButton = new Button { Dock = DockStyle.Fill };
        private FontType m_font;

        public FontSelectorControl()
        {
            Controls.Add(myButton);
            myButton.Click += Button_Click;
        }

        /// <summary>Raised when SelectedFont changes (data binding listens to it).</summary>
        public event EventHandler SelectedFontChanged;

        /// <summary>Gets or sets the selected font.</summary>
        public FontType SelectedFont
        {
            get => m_font;
            set
            {
                m_font = value;
                myButton.Text = value == null ? string.Empty : $"{value.Name}, {value.Size}";
                SelectedFontChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void Button_Click(object sender, EventArgs e)
        {
            using (var dialog = new FontDialog())
            {
                if (m_font != null)
                    dialog.Font = new Font(m_font.Name, m_font.Size, (FontStyle)Enum.Parse(typeof(FontStyle), m_font.Style ?? "Regular"));
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    SelectedFont = new FontType(dialog.Font) { Colour = m_font?.Colour ?? ColourType.Default };
            }
        }
    }
}
