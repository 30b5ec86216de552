/*
 * Lets the user turn printers and their paper sizes on or off, writing each check straight into a
 * working copy of the configuration and handing the copy's printer list back only when the dialog
 * closes with OK. The left list holds one record per installed printer. Selecting a printer fills
 * the right list with that printer's sizes, and checking a size writes to the selected printer's
 * record.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using TalsaTor.CommonUI;

namespace TalsaTor.Print
{
    /// <summary>
    /// Chooses which printers, and which paper sizes of each, the print dialogs offer. Changes are
    /// made on a copy and kept only on OK.
    /// </summary>
    public class ConfigurePrintingForm : BaseDialog
    {
        private readonly PrintConfiguration m_configuration;
        /// <summary>
        /// Working copy edited by the check boxes; if the dialog is cancelled, it is dropped.
        /// </summary>
        private readonly PrintConfiguration m_edit;
        private readonly CheckedListBox myPrintersListBox = new CheckedListBox { Dock = DockStyle.Left, Width = 220, CheckOnClick = true };
        private readonly CheckedListBox mySizesListBox = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };

        public ConfigurePrintingForm(PrintConfiguration configuration)
        {
            m_configuration = configuration;
            m_edit = configuration.Clone();
            Text = "Configure Printing";
            Icon = Properties.Resources.page_setup;
            ClientSize = new Size(520, 360);
            Controls.Add(mySizesListBox);
            Controls.Add(myPrintersListBox);
            // The filling list is brought to the front so that docking lays it out last, giving it
            // the width the left list leaves over.
            mySizesListBox.BringToFront();

            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                // An installed printer with no record yet gets one here, in the copy only, with
                // all its sizes visible.
                var config = m_edit.FindOrCreate(printer);
                myPrintersListBox.Items.Add(config, config.Visible);
            }
            myPrintersListBox.ItemCheck += (s, e) => ((PrinterConfig)myPrintersListBox.Items[e.Index]).Visible = e.NewValue == CheckState.Checked;
            myPrintersListBox.SelectedIndexChanged += (s, e) => ShowSizes(myPrintersListBox.SelectedItem as PrinterConfig);
            // Size indexes line up with the record because ShowSizes adds the sizes in the
            // record's own order.
            mySizesListBox.ItemCheck += (s, e) => ((PrinterConfig)myPrintersListBox.SelectedItem).Sizes[e.Index].Visible = e.NewValue == CheckState.Checked;
            if (myPrintersListBox.Items.Count > 0)
                myPrintersListBox.SelectedIndex = 0;
        }

        private void ShowSizes(PrinterConfig printer)
        {
            mySizesListBox.Items.Clear();
            if (printer == null)
                return;
            foreach (var size in printer.Sizes)
                mySizesListBox.Items.Add(size.Name, size.Visible);
        }

        protected override void OnClosed(EventArgs e)
        {
            base.OnClosed(e);
            // Checked after base.OnClosed. On OK the original takes the copy's whole list,
            // including records created while the dialog was open.
            if (DialogResult == DialogResult.OK)
                m_configuration.Printers = m_edit.Printers;
        }
    }
}
