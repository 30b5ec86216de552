/*
 * Shows the load errors in a grid bound to the given list, so ticking Enabled writes into that
 * error object's property. Every way of closing the dialog saves the configuration.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TalsaTor.Data;
using TalsaTor.Interfaces;

namespace TalsaTor2
{
    /// <summary>
    /// Lists the plugins that failed to load, with their errors; unticking "Enabled" disables a
    /// plugin in the configuration (saved on close) for the next start.
    /// </summary>
    internal class PluginErrorsForm : Form
    {
        public PluginErrorsForm(List<ILoadError> errors)
        {
            Text = "Plugin load errors";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            Size = new Size(760, 360);

            // With AutoGenerateColumns off, only the four columns added below appear, each matched
            // to a property by DataPropertyName. Users cannot add or delete rows, so the grid
            // stays one row per error.
            var grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                AutoGenerateColumns = false,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                DataSource = new BindingSource { DataSource = errors }
            };
            // The fill weights add up to 150, so the Error column takes 80 of 150 parts, just over
            // half the width.
            grid.Columns.Add(new DataGridViewCheckBoxColumn { DataPropertyName = "Enabled", HeaderText = "Enabled", FillWeight = 15 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Name", HeaderText = "Plugin", ReadOnly = true, FillWeight = 30 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Assembly", HeaderText = "Assembly", ReadOnly = true, FillWeight = 25 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Error", HeaderText = "Error", ReadOnly = true, FillWeight = 80 });

            // DialogResult ends a ShowDialog call when Close is clicked without a click handler,
            // and AcceptButton lets Enter do the same.
            var close = new Button { Text = "Close", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom };
            Controls.Add(grid);
            Controls.Add(close);
            AcceptButton = close;
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            // The save runs after the base close handling, also when the dialog is closed from its
            // title bar.
            Configuration.SaveConfig();
        }
    }
}
