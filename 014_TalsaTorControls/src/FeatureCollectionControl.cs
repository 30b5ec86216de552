/*
 * Shows a list of features in a read-only grid by wrapping each one in a FeatureDisplayModel,
 * which the grid binds to through a sortable binding list. Setting Features rebuilds the wrappers.
 * Selected reads and writes a selection flag kept on each wrapper, separate from the grid's own
 * row selection. Grid selection changes and double clicks are passed on as the control's
 * SelectionChanged and FeatureActivated events. The Selected setter looks up wrappers built by
 * Features, so Features needs to be set first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using TalsaTor.Common;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Geographic;
using TalsaTor.Interfaces;
namespace TalsaTor.Controls
{
    public partial class FeatureCollectionControl : UserControl, INotifyPropertyChanged
    {
        private List<IFeature> m_features;
        /// <summary>
        /// One wrapper per entry of m_features, in the same order; null whenever m_features is
        /// null.
        /// </summary>
        private List<FeatureDisplayModel> m_display;
        public FeatureCollectionControl()
        {
            InitializeComponent();
            // Runs after InitializeComponent because the grid and the menu strip exist only from
            // that point.
            Utility.AddHeaderContextMenu(featureCollectionDataGridView, myHeaderContextMenuStrip);
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<IFeature> Features 
        { 
            get => this.m_features; 
            set
            {
                this.m_features = value;
                if (this.m_features == null)
                {
                    this.m_display = null;
                    this.featureCollectionBindingSource.Clear();
                }
                else
                {
                    // New wrappers are made on every assignment, so earlier IsSelected flags are
                    // dropped; assigning the same list twice leaves nothing selected.
                    this.m_display = this.m_features.Select(x => new FeatureDisplayModel(x)).ToList();
                    this.featureCollectionBindingSource.DataSource =
                        new SortableBindingList<FeatureDisplayModel>(this.m_display);
                }
                this.RaisePropertyChanged("Features");
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<IFeature> Selected 
        {
            // A null or false flag counts as not selected. With no features set, this returns an
            // empty list.
            get => (this.m_display ?? new List<FeatureDisplayModel>()).Where(x => x.IsSelected.GetValueOrDefault(false))
                .Select(x => x.m_feature).ToList();
            set 
            {
                foreach(IFeature item in value)
                {
                    // Features are matched by ID, not by reference, and IDs not in the current
                    // display are skipped. Flags are only set here, never cleared, so selections
                    // add up: if A is selected and [B] is assigned, both A and B are selected.
                    var disp = this.m_display.FirstOrDefault(x => x.ID == item.ID);
                    if (disp == null)
                        continue;
                    disp.IsSelected = true;
                }
                this.RaisePropertyChanged("Selected");
                this.RaiseSelectionChanged();
            }
        }
        private void RaiseSelectionChanged() =>
            this.SelectionChanged.Fire(this, EventArgs.Empty, false);

        public event EventHandler SelectionChanged;
        public event EventHandler FeatureActivated;

        public class FeatureDisplayModel
        {
            internal readonly IFeature m_feature;
            public FeatureDisplayModel(IFeature feature) => this.m_feature = feature;
            /// <summary>
            /// Name and Text write straight through to the wrapped feature. Type and ID are
            /// read-only.
            /// </summary>
            public string Name { get => this.m_feature.Name; set => this.m_feature.Name = value; }
            public Guid ID { get => this.m_feature.ID; }
            public string Type 
            { 
                // If Type is empty, this shows the runtime class name without the
                // TalsaTor.Data.FeatureModel. prefix. Classes from other namespaces keep their full
                // name.
                get => PrideLix.Utility.StringHelper.IsNullOrEmpty(this.m_feature.Type) 
                    ? this.m_feature.GetType().ToString().Replace("TalsaTor.Data.FeatureModel.","")
                    : this.m_feature.Type; 
            }
            public string Text { get => this.m_feature.Text; set => this.m_feature.Text = value; }
            /// <summary>
            /// Set only through the Selected property. Clicking rows in the grid does not change
            /// it.
            /// </summary>
            public bool? IsSelected { get; set; }

            /// <summary>
            /// The image is fetched again on every read, at size 32.
            /// </summary>
            public Image Icon { get => FeatureHelper.GetImage(this.m_feature, 32); }
        }
        public event PropertyChangedEventHandler PropertyChanged;
        protected void RaisePropertyChanged(string property)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
        private void FeatureCollectionDataGridView_SelectionChanged(object sender, EventArgs e)
        {
            // An empty binding source has no current item, so no event is raised then.
            FeatureDisplayModel feature = this.featureCollectionBindingSource.Current as FeatureDisplayModel;
            if (feature == null)
                    return;
            this.RaiseSelectionChanged();
        }

        private void FeatureCollectionDataGridView_MouseDoubleClick(object sender, MouseEventArgs e) =>
            this.FeatureActivated.Fire(this, EventArgs.Empty, false);

        private void FeatureCollectionDataGridView_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Header cells arrive with an index of -1 and are skipped here.
            if (e.ColumnIndex > featureCollectionDataGridView.Columns.Count || e.ColumnIndex < 0)
                    return;  // not initialized
                if (e.RowIndex > featureCollectionDataGridView.Rows.Count || e.RowIndex < 0)
                    return;  // not initialized
                var col = featureCollectionDataGridView.Columns[e.ColumnIndex];
                if (col.DataPropertyName == "Color")
                {
                    var row = featureCollectionDataGridView.Rows[e.RowIndex];
                    IFeature feature = row.DataBoundItem as IFeature;
                    if (feature is null)
                        return;
                    e.Handled = true;
                }
        }

        private void FeatureCollectionDataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }
    }
}
