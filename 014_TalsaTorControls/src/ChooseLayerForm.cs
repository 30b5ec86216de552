/*
 * Lets the user pick layers from a grid bound to the Layers collection and returns the pick
 * through Selected. Layers must be set before the form loads, because the binding is made in
 * OnLoad. Selecting a row enables OK. Double-clicking a row picks that layer and closes with OK.
 * Clicking OK gathers every selected row.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TalsaTor.CommonUI;
using TalsaTor.Interfaces;
using TalsaTor.Core;

namespace TalsaTor.Controls
{
    public partial class ChooseLayerForm : BaseDialog
    {
        public ChooseLayerForm()
        {
            InitializeComponent();
            // OK starts disabled and is enabled only once the grid reports a selected row bound to
            // a layer.
            this.myOKButton.Enabled = false;
            this.myOKButton.Click += this.OKButton_Click;
        }

        public IEnumerable<ILayer> Layers { get; set; }
        public IList<ILayer> Selected { get; internal set; }


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.layerBindingSource.DataSource = this.Layers;
        }

        private void DataGridView_SelectionChanged(object sender, System.EventArgs e)
        {
            if (this.myDataGridView.SelectedRows.Count == 0) return;
            // Rows whose bound item is not a concrete Layer are ignored here and in the other
            // handlers, so other ILayer items can be listed but never chosen.
            var layer = this.myDataGridView.SelectedRows[0].DataBoundItem as Layer;
            if (layer == null) return;
            this.Selected = new List<ILayer>().AddItem(layer);
            this.myOKButton.Enabled = this.Selected != null;
        }
        private void DataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index means the header row was double-clicked, which holds no layer.
            if (e.RowIndex < 0) return;
            var layer = (this.myDataGridView.Rows[e.RowIndex].DataBoundItem as Layer);
            if (layer == null) return;
            this.Selected = new List<ILayer>().AddItem(layer);
            if (this.Selected == null) return;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void OKButton_Click(object sender, System.EventArgs e)
        {
            var list = new List<ILayer>();
            foreach (DataGridViewRow row in this.myDataGridView.SelectedRows)
            {
                var layer = row.DataBoundItem as Layer;
                if (layer != null) list.Add(layer);
            }
            this.Selected = list;
            this.Close();
        }
    }
}
