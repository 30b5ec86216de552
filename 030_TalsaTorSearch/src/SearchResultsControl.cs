/*
 * A results window for the text search. Search walks every layer that has features in each of the
 * controller's maps and builds one row per matching feature. It replaces any earlier results and
 * puts the search text and hit count in the control's title. Activating a row sends a
 * ZoomToFeature command for the feature kept in that row's Tag.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TalsaTor.Controls;
using TalsaTor.Core;
using TalsaTor.Interfaces;

namespace TalsaTor.Search
{
    /// <summary>
    /// Window listing the features of the open maps whose name or text holds the searched text;
    /// double-clicking a result zooms its map to it.
    /// </summary>
    public class SearchResultsControl : InternalUserControl
    {
        private ListView myResultsListView;

        public SearchResultsControl(IController controller)
        {
            InitializeComponent();
            SetController(controller);
        }

        /// <summary>
        /// Replace the results with the features of every open map's feature layers that match text.
        /// </summary>
        public void Search(string text)
        {
            Trace.TraceInformation("SearchResultsControl.Search \"{0}\"", text);
            // Matching is a case-insensitive ordinal substring test. A null name or text never
            // matches, while an empty search text matches every non-null value, because IndexOf
            // with "" returns 0.
            bool Matches(string value) => value != null && value.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0;

            // The query is deferred and runs only once, inside ToArray. The first column shows the
            // feature's name, or its text when the name is null.
            var items = from map in Controller.Maps
                        from layer in map.Layers.AllLayers.OfType<IHasFeatures>()
                        from feature in layer.Search(x => Matches(x.Name) || Matches(x.Text))
                        select new ListViewItem(new[] { feature.Name ?? feature.Text, layer.Name, map.Name }) { Tag = feature };

            // Batching the clear and the add between BeginUpdate and EndUpdate makes the list
            // redraw once instead of once per item.
            myResultsListView.BeginUpdate();
            myResultsListView.Items.Clear();
            myResultsListView.Items.AddRange(items.ToArray());
            myResultsListView.EndUpdate();
            this.Text = $"Search: {text} ({myResultsListView.Items.Count})";
        }

        private void ResultsListView_ItemActivate(object sender, EventArgs e)
        {
            // Activation may come with nothing selected, so this is guarded. MultiSelect is off,
            // so item 0 is the only selection.
            if (myResultsListView.SelectedItems.Count > 0)
                Controller.Execute(new ZoomToFeature((IFeature)myResultsListView.SelectedItems[0].Tag));
        }

        private void InitializeComponent()
        {
            this.myResultsListView = new ListView();
            this.SuspendLayout();
            //
            // myResultsListView
            //
            this.myResultsListView.Columns.Add("Feature", 160);
            this.myResultsListView.Columns.Add("Layer", 100);
            this.myResultsListView.Columns.Add("Map", 100);
            this.myResultsListView.Dock = DockStyle.Fill;
            this.myResultsListView.FullRowSelect = true;
            this.myResultsListView.HideSelection = false;
            this.myResultsListView.MultiSelect = false;
            this.myResultsListView.Name = "myResultsListView";
            this.myResultsListView.View = View.Details;
            this.myResultsListView.ItemActivate += new EventHandler(this.ResultsListView_ItemActivate);
            //
            // SearchResultsControl
            //
            this.Controls.Add(this.myResultsListView);
            this.Name = "SearchResultsControl";
            this.Size = new Size(380, 240);
            this.ResumeLayout(false);
        }
    }
}
