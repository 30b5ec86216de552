using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PrideLix.Utility
{
    /// <summary>
    /// Carries the colour chosen in a ColorComboBox.
    /// </summary>
    public class ColorEventArgs : EventArgs
    {
        public ColorEventArgs(Color color) => Color = color;

        public Color Color { get; }
    }

    /// <summary>
    /// A drop-down list of colours, each drawn as a swatch: the basic colours, or all named
    /// colours when Extended is set.
    /// </summary>
    public class ColorComboBox : ComboBox
    {
        private static readonly Color[] s_basic =
        {
            Color.Black, Color.White, Color.Gray, Color.Silver, Color.Red, Color.Maroon, Color.Orange, Color.Yellow,
            Color.Olive, Color.Lime, Color.Green, Color.Cyan, Color.Teal, Color.Blue, Color.Navy, Color.Magenta, Color.Purple
        };

        private bool m_extended;

        public ColorComboBox()
        {
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
            FillItems();
        }

        /// <summary>Raised when the user or code selects another colour.</summary>
        public event EventHandler<ColorEventArgs> ColorChanged;

        /// <summary>Raised with ColorChanged, for data binding of SelectedColor.</summary>
        public event EventHandler SelectedColorChanged;

        public bool Extended
        {
            get => m_extended;
            set
            {
                m_extended = value;
                var color = SelectedColor;
                FillItems();
                SelectedColor = color;
            }
        }

        /// <summary>
        /// The selected colour; one whose ARGB value is not in the list is added to it.
        /// </summary>
        public Color SelectedColor
        {
            get => SelectedItem is Color color ? color : Color.Empty;
            set
            {
                var index = Items.Cast<Color>().ToList().FindIndex(x => x.ToArgb() == value.ToArgb());
                SelectedIndex = index >= 0 ? index : Items.Add(value);
            }
        }

        private void FillItems()
        {
            Items.Clear();
            var colors = m_extended
                ? Enum.GetValues(typeof(KnownColor)).Cast<KnownColor>().Select(Color.FromKnownColor).Where(x => !x.IsSystemColor)
                : s_basic;
            foreach (var color in colors) Items.Add(color);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            ColorChanged?.Invoke(this, new ColorEventArgs(SelectedColor));
            SelectedColorChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
            {
                var color = (Color)Items[e.Index];
                var swatch = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, e.Bounds.Height * 2, e.Bounds.Height - 5);
                using (var brush = new SolidBrush(color)) e.Graphics.FillRectangle(brush, swatch);
                e.Graphics.DrawRectangle(Pens.Black, swatch);
                TextRenderer.DrawText(e.Graphics, color.Name, e.Font, new Point(swatch.Right + 4, e.Bounds.Y + 1), e.ForeColor);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }
}
