/*
 * Builds a dialog with a checked list that fills the form and an OK/Cancel button row docked at
 * the bottom. The Features setter fills the list with one ticked entry per feature. When the form
 * closes with OK, each tick is copied back onto the feature at the same position. The list items
 * and m_features are filled together in the setter, so their indexes match.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using TalsaTor.CommonUI;
using TalsaTor.Interfaces;

namespace TalsaTor.Controls
{
    /// <summary>
    /// Lets the user tick the features to use; on OK each feature's IsSelected follows its tick.
    /// </summary>
    public class SelectMapItemsForm : BaseForm
    {
        private readonly CheckedListBox m_list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
        private List<IFeature> m_features = new List<IFeature>();

        public SelectMapItemsForm()
        {
            Text = "Select Items";
            ClientSize = new System.Drawing.Size(320, 360);
            StartPosition = FormStartPosition.CenterParent;
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
            buttons.Controls.AddRange(new Control[] { cancel, ok });
            // The list is added before the button panel, which puts it first in the z-order.
            // Docking places the bottom panel first, so the fill list takes only the space left
            // above it.
            Controls.AddRange(new Control[] { m_list, buttons });
            // Enter and Esc press these buttons, and each button's DialogResult closes the dialog
            // with that result.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// The features offered, all ticked at first.
        /// </summary>
        public List<IFeature> Features
        {
            get => m_features;
            set
            {
                m_features = value;
                // The list is cleared first so a new assignment replaces the entries rather than
                // appending to them, which keeps the list indexes aligned with m_features.
                m_list.Items.Clear();
                foreach (var feature in value)
                    m_list.Items.Add(feature.Name ?? feature.ToString(), true);
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            // Only an OK result writes back; any other close leaves every feature's IsSelected as
            // it was. Item i of the list is matched to feature i.
            if (DialogResult == DialogResult.OK)
                for (int i = 0; i < m_features.Count; i++)
                    m_features[i].IsSelected = m_list.GetItemChecked(i);
        }
    }
}
