/*
 * A settings page with a single text box bound to the CachePath of the TilePluginConfiguration
 * passed in. The page does not copy the value; it edits that object directly.
 */
using System.Windows.Forms;
using TalsaTor.Controls;

namespace TalsaTor.Tiles.Controls
{
    /// <summary>
    /// Edits the tile cache folder of the shared tile settings.
    /// </summary>
    public class TileSettingsConfigControl : InternalUserControl
    {
        public TileSettingsConfigControl(TilePluginConfiguration configuration)
        {
            var panel = new TableLayoutPanel { Dock = DockStyle.Top, ColumnCount = 2, AutoSize = true };
            var cachePathTextBox = new TextBox { Dock = DockStyle.Fill, Width = 300 };
            // OnPropertyChanged writes every keystroke into CachePath immediately instead of on
            // validation, so the configuration changes as the user types and this control offers
            // no way to cancel.
            cachePathTextBox.DataBindings.Add("Text", configuration, nameof(TilePluginConfiguration.CachePath), false, DataSourceUpdateMode.OnPropertyChanged);
            panel.Controls.Add(new Label { Text = "Tile cache folder:", AutoSize = true, Anchor = AnchorStyles.Left });
            panel.Controls.Add(cachePathTextBox);
            Controls.Add(panel);
            Text = "Tile Settings";
        }
    }
}
