using System;
using System.Windows.Forms;
using TalsaTor.Controls;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;
using TalsaTor.Interfaces.Plugin;

namespace TalsaTor.Tools.Controls
{
    /// <summary>
    /// Converts a typed coordinate to the chosen format as it is typed.
    /// </summary>
    public class ConverterControl : InternalUserControl, IPluginControl
    {
        internal readonly TextBox Input = new TextBox { Dock = DockStyle.Top };
        internal readonly ComboBox Format = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
        internal readonly TextBox Output = new TextBox { Dock = DockStyle.Top, ReadOnly = true };

        public ConverterControl()
        {
            Text = "Coordinate Converter";
            Format.Items.AddRange(CoordinateFormats.FormatList);
            Format.SelectedIndex = 0;
            // docked top, so the last added sits on top
            Controls.AddRange(new Control[] { Output, Format, Input });
            Input.TextChanged += (s, e) => Convert();
            Format.SelectedIndexChanged += (s, e) => Convert();
        }

        public IPlugin Plugin { get; set; }

        /// <summary>
        /// Shows the input in the selected format, or nothing when it is not a coordinate.
        /// </summary>
        void Convert() =>
            Output.Text = GeographicCoordinate.TryParse(Input.Text, out var coordinate) ? coordinate.ToString((string)Format.SelectedItem, null) : string.Empty;
    }
}
