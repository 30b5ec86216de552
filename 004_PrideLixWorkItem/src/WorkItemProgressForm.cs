/*
 * Lists every item held by the WorkItemManager singleton in a monitor control and shows how many
 * there are. On load it subscribes to the manager's add and remove events and adds the items
 * already registered. Each event updates the monitor and the count through InvokeIfRequired, and
 * closing the form unsubscribes.
 */
namespace PrideLix.WorkItem
{
    using System;
    using System.Windows.Forms;

    using PrideLix.Utility;

    /// <summary>
    /// Simple form with cancel button wrapping a <c>WorkItemMonitorControl</c> control.
    /// </summary>
    public partial class WorkItemProgressForm : Form
    {
        public WorkItemProgressForm()
        {
            this.InitializeComponent();
            // The count is shown at construction and then refreshed after every add or remove
            // event.
            this.myTasksTextBox.Text = WorkItemManager.Instance.Count.ToString();
        }

        private void WorkItemProgressForm_Load(object sender, EventArgs e)
        {
            WorkItemManager.Instance.WorkItemAdded += this.Instance_WorkItemAdded;
            WorkItemManager.Instance.WorkItemRemoved += this.Instance_WorkItemRemoved;
            foreach (var item in WorkItemManager.Instance.Items)
            {
                this.myWorkItemMonitorControl.Add(item);
            }
        }

        private void Instance_WorkItemRemoved(object sender, WorkItemEventArgs e)
        {
            this.InvokeIfRequired(x =>
            {
                this.myWorkItemMonitorControl.Remove(e.WorkItem);
                this.myTasksTextBox.Text = WorkItemManager.Instance.Count.ToString();
            });
        }

        private void Instance_WorkItemAdded(object sender, WorkItemEventArgs e)
        {
            this.InvokeIfRequired(x =>
            {
                this.myWorkItemMonitorControl.Add(e.WorkItem);
                this.myTasksTextBox.Text = WorkItemManager.Instance.Count.ToString();
            });
        }

        private void WorkItemProgressForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Without these, the application-wide singleton would keep referencing the closed form
            // and keep raising events into it.
            WorkItemManager.Instance.WorkItemAdded -= this.Instance_WorkItemAdded;
            WorkItemManager.Instance.WorkItemRemoved -= this.Instance_WorkItemRemoved;
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
