/*
 * Shows features in a sortable grid and keeps each feature's IsSelected flag in step with a
 * checkbox column. Setting Features wraps the list in a sortable binding list. After each data
 * binding pass, the checkbox cells are copied from the features. Clicking a checkbox flips the
 * bound feature's flag, and Selected reads or marks the flagged features. Double-clicks raise
 * FeatureActivated. InitializeComponent must run first, because it creates the grid and column
 * that the constructor then uses.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TalsaTor.Common;
using TalsaTor.Interfaces;

namespace TalsaTor.Controls {
    public partial class FeaturesListControl : UserControl, INotifyPropertyChanged {
        public FeaturesListControl () {
            InitializeComponent ();
            Utility.AddHeaderContextMenu (featureCollectionDataGridView, myHeaderContextMenuStrip);
            // The checkbox column has no DataPropertyName, so its cells are filled here after
            // every rebind or sort. Otherwise the boxes would not reflect the features' flags.
            featureCollectionDataGridView.DataBindingComplete += (s, e) => SyncCheckBoxes ();
        }

        private void SyncCheckBoxes () {
            foreach (DataGridViewRow row in featureCollectionDataGridView.Rows)
                if (row.DataBoundItem is IFeature f) row.Cells[IsSelected.Index].Value = f.IsSelected;
        }

        [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
        public System.Collections.Generic.List<IFeature> Features {
            get => m_features;
            set {
                m_features = value;
                // A null list is stored, but the previous binding source stays in place and no
                // PropertyChanged is raised.
                if (m_features == null) return;

                //https://stackoverflow.com/questions/9527276/c-sharp-sort-a-bound-datagridview-with-a-bindingsource
                //SortableBindingList.SortableBindingList is a new list that allows column sorting in the DataGridView.
                featureCollectionBindingSource.DataSource = new SortableBindingList<IFeature> (value); RaisePropertyChanged ("Features");
            }
        }

        [DesignerSerializationVisibility (DesignerSerializationVisibility.Hidden)]
        public System.Collections.Generic.List<IFeature> Selected {
            // Filters again on every read and returns a new list; with no features set, it returns
            // an empty list.
            get => (m_features ?? new System.Collections.Generic.List<IFeature> ()).Where (x => x.IsSelected).ToList ();

            set {
                // Only adds marks: items not in the list are skipped and nothing is cleared. A
                // match marks every feature with the same ID, so if two entries share ID 7, both
                // are selected.
                foreach (var selectedItem in value) {
                    if (m_features.Contains (selectedItem)) {
                        foreach (var feature in m_features.Where (x => x.ID == selectedItem.ID))
                            feature.IsSelected = true;
                    }
                }
                SyncCheckBoxes ();
                RaisePropertyChanged ("Selected"); RaiseSelectionChanged ();
            }
        }

        private void RaiseSelectionChanged () => SelectionChanged.Fire (this, EventArgs.Empty);
        public event EventHandler SelectionChanged;
        public event EventHandler FeatureActivated;
        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged (string property) {
            PropertyChanged?.Invoke (this, new PropertyChangedEventArgs (property));
        }

        private void FeatureCollectionDataGridView_SelectionChanged (object sender, EventArgs e) {
            // Skips the event when the current item is not a feature, such as when nothing is
            // bound.
            if (featureCollectionBindingSource.Current is IFeature == false) return;
            RaiseSelectionChanged ();
        }

        private void FeatureCollectionDataGridView_MouseDoubleClick (object sender, MouseEventArgs e) => FeatureActivated.Fire (this, EventArgs.Empty);

        private void FeatureCollectionDataGridView_CellPainting (object sender, DataGridViewCellPaintingEventArgs e) {
            if (e.ColumnIndex > featureCollectionDataGridView.Columns.Count || e.ColumnIndex < 0) return;
            if (e.RowIndex > featureCollectionDataGridView.Rows.Count || e.RowIndex < 0) return;

            var column = featureCollectionDataGridView.Columns[e.ColumnIndex];
            // Cells of a column bound to Color on feature rows are marked handled, so the grid
            // draws nothing for them.
            if (column.DataPropertyName == "Color") {
                var row = featureCollectionDataGridView.Rows[e.RowIndex];
                if (row.DataBoundItem is IFeature) {
                    e.Handled = true;
                }
            }
        }

        private void FeatureCollectionDataGridView_CellContentClick (object sender, DataGridViewCellEventArgs e) {
            if (e.ColumnIndex == IsSelected.Index) //#E-831 Set IsSelected in FeaturesListControl was crashing when I click checkbox for "Show on Map".
            {
                try {
                    // A header click gives RowIndex -1, which makes Rows throw; the catch below
                    // ends that case.
                    var f = featureCollectionDataGridView.Rows[e.RowIndex].DataBoundItem as IFeature;
                    if (f == null) return;

                    f.IsSelected = !f.IsSelected;
                }
                catch {
                    // If user displays folders/extents/symbols, then when the datasource controls shuffle,
                    // this gets a null row.DataBoundItem
                }
            }
        }
    }
}
