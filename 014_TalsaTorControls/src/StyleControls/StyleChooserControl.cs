/*
 * Shows the style group that holds the selected feature's style, lets the user browse the sibling
 * groups and assigns a picked style to the feature. OnLoad and the selection-changed subscription
 * set the feature and its container. UpdateData then resolves the feature's style, finds its group
 * and fills the labels, the previous/next buttons and the preview grid. Each button carries a
 * neighbouring group in its Tag, and ChangeGroup swaps that group in and reruns UpdateData.
 * Picking a style in the grid applies it at once unless the bottom panel is shown, in which case
 * the Apply button applies it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using PrideLix.Utility;
using TalsaTor.Core;
using TalsaTor.Data.FeatureModel;
using TalsaTor.Data.StyleModel;
using TalsaTor.Interfaces;
using PrideLix.EventBroker;

namespace TalsaTor.Controls.StyleControls
{
    /// <summary>
    /// The Style Chooser allows the user to choose a style for a given feature.
    /// </summary>
    public partial class StyleChooserControl : InternalUserControl, IControl
    {
        private IFeature m_feature;
        private IFeatureContainer m_container;
        private IStyle m_selectedStyle;
        /// <summary>
        /// Group whose styles fill the preview grid; when it is null, UpdateData works it out again
        /// from the selected style.
        /// </summary>
        private StyleGroup m_currentStyleGroup;
        /// <summary>
        /// Collection holding the current group and its siblings. It is cached once found and reset
        /// only when the selection changes, so browsing stays among the same siblings.
        /// </summary>
        private StyleGroup m_groupParent;

        public StyleChooserControl()
        {
            InitializeComponent();
            this.Text = "Style Chooser";
            // Both optional panels start hidden; a host turns them on through ShowTopPanel and
            // ShowBottomPanel.
            myBottomPanel.Visible = false;
            myCollectionLabel.Visible = false;
        }

        public bool ShowTopPanel
        {
            get { return myCollectionLabel.Visible;}
            set { myCollectionLabel.Visible = value;}
        }

        public bool ShowBottomPanel
        {
            get { return myBottomPanel.Visible; }
            set { myBottomPanel.Visible = value; }
        }

        protected override void OnLoad(EventArgs e)
        {
            if (DesignMode) return;
            m_container = Controller.GetActiveLayer() as IFeatureContainer;
            if (m_container == null) return;
            // Takes the first selected item, but only when the active layer supports selection;
            // anything that is not a Feature leaves m_feature null, and UpdateData then clears the
            // control.
            m_feature = (m_container as ISupportSelection)?.GetSelected().FirstOrDefault() as Feature;
            m_currentStyleGroup = null;
            UpdateData();
        }

        protected override void OnClosed(FormClosedEventArgs e)
        {
            base.OnClosed(e);
            Controller.Unregister(this);
        }

        /// <summary>
        /// A selected Feature becomes current together with its container; a deselection or a
        /// non-Feature clears everything. Both group fields are reset so that the groups are
        /// recomputed for the new style.
        /// </summary>
        [EventSubscription("event:Map/Layer/Feature/SelectionChanged", default(HandlerStrategy))]
        public void SelectionChanged(object sender, FeatureLayerEventArgs e)
        {
            if (Controller == null) return;
            var feat = e.Feature as Feature;
            if (feat != null && feat.IsSelected)
            {
                m_feature = feat;
                m_container = e.Container;
            }
            else
            {
                ClearControl();
                m_feature = null;
                m_container = null;
            }
            m_currentStyleGroup = null;
            m_groupParent = null;
            UpdateData();
        }

        private void UpdateData()
        {
            if (m_feature == null)
            {
                ClearControl();
                return;
            }

            m_selectedStyle = Controller.StyleManager.GetStyle(m_feature, true);
            if (m_selectedStyle.IsNullOrEmpty())
            {
                ClearControl();
                return;
            }

            // A group already set by ChangeGroup is kept, so browsing is not overwritten by the
            // style's own group.
            if (m_currentStyleGroup.IsNullOrEmpty()) m_currentStyleGroup = GetStyleGroup();
            if (m_currentStyleGroup.IsNullOrEmpty())
            {
                ClearControl();
                return;
            }

            // The custom panel appears only for a style with no parent, one that belongs to no
            // group, and it previews that style.
            myCustomStylePanel.Visible = m_selectedStyle.Parent == null;
            myStylePreviewControl.Style = m_selectedStyle.Parent == null ? m_selectedStyle : null;

            Enabled = true;
            if (m_groupParent == null) m_groupParent = m_currentStyleGroup.Parent as StyleGroup;
            // With no parent collection, the navigation and the grid are left unchanged.
            if (m_groupParent.IsNullOrEmpty()) return;

            int index = m_groupParent.Collection.IndexOf(m_currentStyleGroup);

            int upIndex, downIndex;
            int count = m_groupParent.Collection.Count;

            // if there is only one in the group there is no need for up and down indices
            if (m_groupParent.Collection.Count == 1) upIndex = downIndex = 0;
            // otherwise, work out the indices up and down range (handle the looping)
            else
            {
                // The indices wrap around: with count 4 and index 3, up is 0 and down is 2; with
                // index 0, down is 3.
                upIndex = index == count - 1 ? 0 : index + 1;
                downIndex = index == 0 ? count - 1 : index - 1;
            }

            var upItem = m_groupParent?.Collection[upIndex];
            var downItem = m_groupParent?.Collection[downIndex];

            myGroupLabel.Text = "Group: " + m_currentStyleGroup.Name;
            myCollectionLabel.Text = "Styles: " + m_groupParent.Name;
            // The buttons are disabled when the group has no siblings; each Tag holds the
            // neighbouring group that ChangeGroup switches to.
            myNextButton.Enabled = myPrevButton.Enabled = count > 1;
            myNextButton.Text = count == 0 ? "Next:" : "Next: " + upItem.Name;
            myNextButton.Tag = count == 0 ? null : upItem;
            myPrevButton.Text = count == 0 ? "Previous:" : "Previous: " + downItem.Name;
            myPrevButton.Tag = count == 0 ? null : downItem;
            myStylesPreviewControl.Styles = m_currentStyleGroup.Collection;
            // The grid lists the current group's styles with the feature's own style marked as
            // selected.
            myStylesPreviewControl.SetSelectedStyle(m_selectedStyle, true);
            myStylesPreviewControl.Invalidate();
        }

        private StyleGroup GetStyleGroup()
        {
            // Without a parent, the fallback below uses the feature's default style; the result is
            // null if nothing resolves or if the parent is not a StyleGroup.
            if (m_selectedStyle.Parent != null) return m_selectedStyle.Parent as StyleGroup;
            //this has come from a reference style which is unresolved, we need the reference, resolve it and then
            //get the parent that way
            IStyle refStyle = Controller.StyleManager.GetDefaultStyle(m_feature);
            IStyle resolve = Controller.StyleManager.Resolve(refStyle);
            return  resolve?.Parent as StyleGroup;
        }

        /// <summary>
        /// Returns the labels, the grid and the current group to their empty state but leaves the
        /// control enabled; m_groupParent is not touched here.
        /// </summary>
        private void ClearControl()
        {
            Enabled = true;
            m_currentStyleGroup = null;
            myStylesPreviewControl.Clear();
            myGroupLabel.Text = "Group:";
            myCollectionLabel.Text = "Styles:";
            myNextButton.Text = "Next:";
            myPrevButton.Text = "Previous:";
            myCustomStylePanel.Visible = false;
        }

        /// <summary>
        /// A null Tag means there is no neighbour, so the call is ignored. The grid is cleared
        /// before UpdateData refills it with the new group's styles.
        /// </summary>
        private void ChangeGroup(StyleGroup item)
        {
            if (item == null) return;
            m_currentStyleGroup = item;
            myStylesPreviewControl.Clear();
            UpdateData();
        }

        private void NextButton_Click(object sender, EventArgs e)
        {
            ChangeGroup(myNextButton.Tag as StyleGroup);
        }

        private void PrevButton_Click(object sender, EventArgs e)
        {
            ChangeGroup(myPrevButton.Tag as StyleGroup);
        }

        private void StylesPreviewControl_SelectionChanged(object sender, EventArgs e)
        {
            // A pick applies immediately only while the Apply/Close panel is hidden. The feature
            // receives a reference made by ToReference, not the style object itself.
            if (m_feature == null || myBottomPanel.Visible) return;
            var val = myStylesPreviewControl.SelectedStyle;
            if (val == null) return;
            Controller.Execute(new SetFeatureStyle(m_feature, val.ToReference()));
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ApplyButton_Click(object sender, EventArgs e)
        {
            if (m_feature == null || myStylesPreviewControl.SelectedStyle == null) return;
            // The same command as the immediate apply, except that the reference is cast with as
            // Style, so a reference that is not a Style is passed on as null.
            var val = myStylesPreviewControl.SelectedStyle.ToReference() as Style;
            Controller.Execute(new SetFeatureStyle(m_feature, val));
        }
    }
}
