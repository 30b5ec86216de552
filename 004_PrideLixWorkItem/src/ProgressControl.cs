/*
 * Shows one work item as a row of labels, a progress bar and a cancel button. The constructor that
 * takes an item subscribes to that item's progress and completion events. Outside the designer,
 * Load fills the labels and starts the bar in marquee mode, and the first progress report switches
 * it to a continuous percentage. A cancel click only sets a flag, which reaches the work item as
 * the false return from its next progress callback. The subscriptions are removed when the window
 * handle is destroyed.
 */
namespace PrideLix.WorkItem
{
    using System;
    using System.Windows.Forms;

    using PrideLix.Utility;

    /// <summary>
    /// Simple control to display the status of a <c>WorkItemTask</c>.
    /// IE Label, Progress bar and cancel button - also supports Work Item 
    /// actions through the control menu.
    /// </summary>
    public partial class ProgressControl : UserControl
    {        
        public ProgressControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressControl"/> class.
        /// </summary>
        /// <param name="item">
        /// The item.
        /// </param>
        public ProgressControl(IWorkItem item) 
        {
            // The labels must exist before their Text is set, so InitializeComponent runs first.
            // The subscriptions made here are undone in OnHandleDestroyed.
            this.InitializeComponent();
            this.WorkItem = item;
            this.WorkItem.Progress += this.WorkItem_Progress;
            this.WorkItem.Completed += this.WorkItem_Completed;
            this.myTypeLabel.Text = item.Type;
        }        

        private void WorkItem_Completed(object sender, WorkItemCompletedEventArgs e)
        {
        } 

        /// <summary>
        /// Returning false tells the reporting work item to stop, and WorkItemBase records that as
        /// a cancel request.
        /// </summary>
        private bool WorkItem_Progress(double progress, string message, object data)
        {
            this.InvokeIfRequired(x =>
            {  
                if (this.myProgressBar.Style == ProgressBarStyle.Marquee)
                    this.myProgressBar.Style = ProgressBarStyle.Continuous;
                // Progress arrives as a fraction, so 0.45 becomes 45 on the bar.
                this.myProgressBar.Value = (int)(progress * 100);
                if (!StringHelper.IsNullOrEmpty(message))
                    this.mySecondaryLabel.Text = message;
                if (this.m_cancelRequested)
                    this.mySecondaryLabel.Text = "Cancelled";
                // Pumps pending window messages so the bar repaints and a Cancel click can be
                // handled while reports keep arriving.
                Application.DoEvents();
            });
            return !this.m_cancelRequested;
        }

        public IWorkItem WorkItem
        {
            get;
            set;
        }

        private bool m_cancelRequested = false;

        private void CancelButton_Click(object sender, EventArgs e)
        {
            this.mySecondaryLabel.Text = "Cancelling...";
            // Only the flag changes here; the work item learns of it through the value the next
            // WorkItem_Progress call returns.
            this.m_cancelRequested = true;
        }   

        protected override void OnHandleDestroyed(EventArgs e)
        {
            base.OnHandleDestroyed(e);
            if (this.DesignMode)
                return;
            if (this.WorkItem != null)
            {
                this.WorkItem.Progress -= this.WorkItem_Progress;
                this.WorkItem.Completed -= this.WorkItem_Completed;
            }
        }

        private void ProgressControl_Load(object sender, EventArgs e)
        {
            if (this.DesignMode)
                return;
            this.myMainLabel.Text = string.Empty;
            this.mySecondaryLabel.Text = string.Empty;
            // This reads WorkItem, so outside the designer a work item must be assigned before the
            // control loads.
            if (!string.IsNullOrEmpty(this.WorkItem.Name))
                this.myMainLabel.Text = this.WorkItem.Name;
            this.myProgressBar.Style = ProgressBarStyle.Marquee;
        }

        private void WorkItemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var form = new WorkItemForm(this.WorkItem);
            form.ShowDialog(this.ParentForm);
        }        
    }
}
