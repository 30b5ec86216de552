/*
 * A dialog that edits a ReportsConfig in place. The constructor lays out a three-row table for the
 * templates folder, the temporary folder and the resolution, and loads the current values into it.
 * The browse button replaces the templates path with a folder the user picks. When the form closes
 * with DialogResult OK, OnClosed writes the three values back into the same configuration object
 * it was given; any other result leaves that object unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TalsaTor.CommonUI;

namespace TalsaTor.Reports
{
    /// <summary>
    /// Edits where report templates and temporary report files are kept and the map image
    /// resolution; changes are kept only on OK.
    /// </summary>
    public class ConfigureReportsForm : BaseDialog
    {
        private readonly ReportsConfig m_configuration;
        private readonly TextBox myReportsPathTextBox = new TextBox { Dock = DockStyle.Fill };
        private readonly TextBox myTempPathTextBox = new TextBox { Dock = DockStyle.Fill };
        /// <summary>
        /// Resolution is offered from 50 to 600 dpi in steps of 50.
        /// </summary>
        private readonly NumericUpDown myResolutionUpDown = new NumericUpDown { Minimum = 50, Maximum = 600, Increment = 50 };

        public ConfigureReportsForm(ReportsConfig configuration)
        {
            m_configuration = configuration;
            Text = "Configure Reports";
            Icon = Properties.Resources.table_sheet;
            ClientSize = new Size(460, 160);
            var browse = new Button { Text = "...", Width = 30 };
            browse.Click += Browse_Click;
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, Padding = new Padding(6) };
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            table.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            table.Controls.Add(new Label { Text = "Report templates", AutoSize = true }, 0, 0);
            table.Controls.Add(myReportsPathTextBox, 1, 0);
            table.Controls.Add(browse, 2, 0);
            table.Controls.Add(new Label { Text = "Temporary files", AutoSize = true }, 0, 1);
            table.Controls.Add(myTempPathTextBox, 1, 1);
            table.Controls.Add(new Label { Text = "Resolution (dpi)", AutoSize = true }, 0, 2);
            table.Controls.Add(myResolutionUpDown, 1, 2);
            Controls.Add(table);
            // The table is brought to the front so that it docks last and fills only the space
            // left by any other docked controls of the form.
            table.BringToFront();

            myReportsPathTextBox.Text = configuration.ReportsPath;
            myTempPathTextBox.Text = configuration.TempPath;
            // Setting NumericUpDown.Value outside Minimum..Maximum throws, so the stored
            // resolution is clamped first. For example, a stored 1200 shows as 600 and a stored 20
            // shows as 50, and that clamped value is what gets saved on OK.
            myResolutionUpDown.Value = Math.Max(myResolutionUpDown.Minimum, Math.Min(myResolutionUpDown.Maximum, (decimal)configuration.Resolution));
        }

        private void Browse_Click(object sender, EventArgs e)
        {
            // The picker starts at the typed path after Paths.Expand. A chosen folder is stored
            // exactly as returned, so any tokens in the old text are replaced by a plain path; a
            // cancel leaves the text as it was.
            using (var dialog = new FolderBrowserDialog { SelectedPath = PrideLix.Utility.Paths.Expand(myReportsPathTextBox.Text) })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    myReportsPathTextBox.Text = dialog.SelectedPath;
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // base.OnClosed runs first, so Closed handlers still see the old values. The values
            // are copied only when the dialog ended with OK.
            if (DialogResult != DialogResult.OK)
                return;
            m_configuration.ReportsPath = myReportsPathTextBox.Text;
            m_configuration.TempPath = myTempPathTextBox.Text;
            // The decimal from the up-down is stored as a float.
            m_configuration.Resolution = (float)myResolutionUpDown.Value;
        }
    }
}
