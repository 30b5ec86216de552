/*
 * Builds a two-column editor whose check boxes, size box and colour box are all bound through one
 * BindingSource to an IntervalType. Setting Interval swaps the data source, and every binding
 * follows it.
 */
using System.ComponentModel;
using System.Windows.Forms;
using TalsaTor.Controls;
using TalsaTor.DefaultGrid.Data;

namespace TalsaTor.DefaultGrid
{
    /// <summary>
    /// Edits one grid interval: shown, spacing, labelled and line colour.
    /// </summary>
    public class IntervalControl : UserControl
    {
        /// <summary>
        /// Starts with the type rather than an instance, so the bindings below can be created
        /// before any interval is assigned; they show no values until one is.
        /// </summary>
        private readonly BindingSource myBindingSource = new BindingSource { DataSource = typeof(IntervalType) };

        public IntervalControl()
        {
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2 };
            var enabled = new CheckBox { Text = "Enabled" };
            var labeled = new CheckBox { Text = "Labeled" };
            // Minimum stays at the NumericUpDown default of zero, so sizes run from 0 to 100000
            // with two decimals.
            var size = new NumericUpDown { Maximum = 100000, DecimalPlaces = 2 };
            var colour = new ColorComboBox();
            // OnPropertyChanged writes each change back to the interval at once instead of waiting
            // for the control to be validated.
            enabled.DataBindings.Add("Checked", myBindingSource, nameof(IntervalType.EnabledSet), true, DataSourceUpdateMode.OnPropertyChanged);
            labeled.DataBindings.Add("Checked", myBindingSource, nameof(IntervalType.Labeled), true, DataSourceUpdateMode.OnPropertyChanged);
            size.DataBindings.Add("Value", myBindingSource, nameof(IntervalType.Size), true, DataSourceUpdateMode.OnPropertyChanged);
            colour.DataBindings.Add("SelectedColor", myBindingSource, nameof(IntervalType.LineColor), true, DataSourceUpdateMode.OnPropertyChanged);
            table.Controls.Add(enabled, 0, 0);
            table.Controls.Add(labeled, 1, 0);
            table.Controls.Add(new Label { Text = "Size:", TextAlign = System.Drawing.ContentAlignment.MiddleRight }, 0, 1);
            table.Controls.Add(size, 1, 1);
            table.Controls.Add(new Label { Text = "Colour:", TextAlign = System.Drawing.ContentAlignment.MiddleRight }, 0, 2);
            table.Controls.Add(colour, 1, 2);
            Controls.Add(table);
        }

        /// <summary>Gets or sets the interval being edited.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IntervalType Interval
        {
            get => myBindingSource.DataSource as IntervalType;
            // Null falls back to the type, keeping the bindings live while editing nothing; the
            // getter then returns null.
            set => myBindingSource.DataSource = (object)value ?? typeof(IntervalType);
        }
    }
}
