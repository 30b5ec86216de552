/*
 * Edits a TileSettings instance through data binding and closes with OK or Cancel. The constructor
 * binds the settings, and Load fills the resampling list and restores the saved method. The folder
 * button writes OutputDirectory, and the two zoom handlers keep MinZoom no greater than MaxZoom.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using TalsaTor.CommonUI;
using TalsaTor.Common;
using TalsaTor.GDAL;
// ReSharper disable StringLiteralTypo

namespace TalsaTor.Raster.Tile
{
    public partial class TileParametersForm : BaseForm
    {
        public TileParametersForm(TileSettings tileSettings)
        {
            InitializeComponent();

            this.SetCommonProperties(12f);

            TileSettings = tileSettings;

            tileSettingsBindingSource.DataSource = TileSettings;

        }

        // properties
        TileSettings TileSettings { get; set; }

        private void TileParametersForm_Load(object sender, EventArgs e)
        {
            // Read the method before assigning DataSource, because assigning it selects the first
            // name and replaces the combo's Text.
            var savedMethod = Convert.ToString(TileSettings.ResamplingMethod);
            resamplingMethodComboBox.DataSource = Enum.GetNames(typeof(Resampling)).ToList();
            resamplingMethodComboBox.Text = savedMethod;
        }

        private void ChooseFolderButton_Click(object sender, EventArgs e)
        {
            var ofd = new FolderSelectDialog
            {
                InitialDirectory = TileSettings.OutputDirectory,
                Title = @"Select Folder"
            };
            if (ofd.ShowDialog(this) != DialogResult.OK) return;

            // The property raises PropertyChanged, so the bound text box shows the new folder.
            TileSettings.OutputDirectory = ofd.FileName;
        }

        private void OKButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void MinZoomNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // For example, raising min to 5 while max is 3 sets max to 5. That assignment fires
            // the max handler, which then finds nothing to change, so the two handlers never loop.
            if (minZoomNumericUpDown.Value > maxZoomNumericUpDown.Value)
                maxZoomNumericUpDown.Value = minZoomNumericUpDown.Value;
        }

        private void MaxZoomNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            if (maxZoomNumericUpDown.Value < minZoomNumericUpDown.Value)
                minZoomNumericUpDown.Value = maxZoomNumericUpDown.Value;
        }
    }
}
