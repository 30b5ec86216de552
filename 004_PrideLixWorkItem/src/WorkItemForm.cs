namespace PrideLix.WorkItem
{
    using System;
    using System.Windows.Forms;

    using PrideLix.Utility;

    /// <summary>
    /// Simple form showing the name, type, state and progress of one <c>IWorkItem</c>, with a
    /// button to cancel it. Opened from the <c>ProgressControl</c> menu.
    /// </summary>
    public partial class WorkItemForm : Form
    {
        public WorkItemForm(IWorkItem item)
        {
            this.InitializeComponent();
            this.WorkItem = item;
        }

        public IWorkItem WorkItem { get; private set; }

        private void WorkItemForm_Load(object sender, EventArgs e)
        {
            this.myNameTextBox.Text = this.WorkItem.Name;
            this.myTypeTextBox.Text = this.WorkItem.Type;
            this.myStateTextBox.Text = this.WorkItem.State;
            this.myProgressBar.Visible = this.WorkItem.HasProgress;
            this.myCancelButton.Enabled = !this.IsFinished;
            // The handlers are removed on closing, so the item never calls into a closed form.
            this.WorkItem.Progress += this.WorkItem_Progress;
            this.WorkItem.Completed += this.WorkItem_Finished;
            this.WorkItem.Error += this.WorkItem_Finished;
            this.WorkItem.Cancelled += this.WorkItem_Finished;
        }

        private bool IsFinished => this.WorkItem.IsCompleted || this.WorkItem.IsCancelled || this.WorkItem.IsFaulted;

        /// <summary>
        /// Runs on the worker thread. Int data is a step count from IncrementProgress; otherwise
        /// progress is a fraction from 0 to 1.
        /// </summary>
        private bool WorkItem_Progress(double progress, string message, object data)
        {
            this.InvokeIfRequired(x =>
            {
                if (data is int step)
                    this.myProgressBar.Value = Math.Min(this.myProgressBar.Maximum, this.myProgressBar.Value + step);
                else
                    this.myProgressBar.Value = (int)(progress * 100);
                if (!string.IsNullOrEmpty(message))
                    this.myMessageLabel.Text = message;
                this.myStateTextBox.Text = this.WorkItem.State;
            });
            return !this.WorkItem.CancelRequested;
        }

        private void WorkItem_Finished(object sender, WorkItemEventArgs e)
        {
            this.InvokeIfRequired(x =>
            {
                this.myStateTextBox.Text = this.WorkItem.State;
                this.myMessageLabel.Text = e is WorkItemErrorEventArgs error
                    ? "Error: " + error.Exception?.Message
                    : e is WorkItemCompletedEventArgs ? "Completed" : "Cancelled";
                this.myCancelButton.Enabled = false;
            });
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            this.myMessageLabel.Text = "Cancelling...";
            this.WorkItem.Cancel();
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void WorkItemForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.WorkItem.Progress -= this.WorkItem_Progress;
            this.WorkItem.Completed -= this.WorkItem_Finished;
            this.WorkItem.Error -= this.WorkItem_Finished;
            this.WorkItem.Cancelled -= this.WorkItem_Finished;
        }
    }
}
