namespace PrideLix.WorkItem
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// Simple <c>Control</c> to monitor any running items in the Progress Manager.<br />
    /// This control may be directly added to the UI however it might be integrated into
    /// a larger control.
    /// </summary>
    public partial class WorkItemMonitorControl : UserControl
    {
        public WorkItemMonitorControl()
        {
            this.InitializeComponent();
            if (this.DesignMode)
                return;
            // Removes the sample ProgressControl placed by the designer, so that only real work
            // items are listed.
            this.Controls.Clear();
        }

        /// <summary>
        /// Add a new work item to the collection.
        /// </summary>
        /// <param name="item">
        /// The item.
        /// </param>
        public void Add(IWorkItem item)
        {
            if (item == null)
                return;

            var control = new ProgressControl(item);
            this.SuspendLayout();
            control.Dock = DockStyle.Top;
            this.Controls.Add(control);
            this.ResumeLayout(true);
        }

        /// <summary>
        /// Remove a work item from the collection.
        /// </summary>
        /// <param name="workItem"></param>
        /// <returns></returns>
        public bool Remove(IWorkItem workItem)
        {
            // Matches by reference and removes only the first control for the item. Returning
            // straight after the removal stops the loop from continuing over the changed
            // collection.
            foreach (var control_ in this.Controls)
            {
                var control = control_ as ProgressControl;
                if (control == null) continue;
                if (control.WorkItem != workItem)
                    continue;
                this.SuspendLayout();
                this.Controls.Remove(control);
                this.ResumeLayout(true);
                return true;
            }

            return false;
        }
    }
}
