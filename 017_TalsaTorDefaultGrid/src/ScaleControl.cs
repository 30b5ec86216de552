/*
 * Edits a scale bar overlay through a BindingSource, with a check box and a colour box stacked at
 * the top.
 */
using System.ComponentModel;
using System.Windows.Forms;
using TalsaTor.Controls;
using TalsaTor.DefaultGrid.Data;

namespace TalsaTor.DefaultGrid
{
    /// <summary>
    /// Edits the scale bar overlay: shown and line colour.
    /// </summary>
    public class ScaleControl : UserControl
    {
        private readonly BindingSource myBindingSource = new BindingSource { DataSource = typeof(ScaleBarType) };

        public ScaleControl()
        {
            var enabled = new CheckBox { Text = "Enabled", Dock = DockStyle.Top };
            var colour = new ColorComboBox { Dock = DockStyle.Top };
            enabled.DataBindings.Add("Checked", myBindingSource, nameof(ScaleBarType.EnabledSet), true, DataSourceUpdateMode.OnPropertyChanged);
            colour.DataBindings.Add("SelectedColor", myBindingSource, nameof(ScaleBarType.Color), true, DataSourceUpdateMode.OnPropertyChanged);
            // Both controls dock to the top; the check box is added later, sits behind the colour
            // box in z-order, docks first and so appears above it.
            Controls.Add(colour);
            Controls.Add(enabled);
            Height = 60;
        }

        /// <summary>Gets or sets the overlay being edited; only a ScaleBarType is shown.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public OverlayType Overlay
        {
            get => myBindingSource.DataSource as ScaleBarType;
            // Any overlay that is not a ScaleBarType, null included, falls back to the type, so
            // nothing is edited and the getter returns null.
            set => myBindingSource.DataSource = (object)(value as ScaleBarType) ?? typeof(ScaleBarType);
        }
    }
}
