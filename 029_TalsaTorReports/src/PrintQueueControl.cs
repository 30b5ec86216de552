/*
 * Shows print jobs: on load, the control adds each existing work item tagged "Print" to its
 * monitor. The loop runs only in OnLoad, so items started later are not added here.
 */
using System;
using System.Windows.Forms;
using PrideLix.WorkItem;

namespace TalsaTor.Reports
{
    public partial class PrintQueueControl : Controls.InternalUserControl
    {
        public PrintQueueControl()
        {
            InitializeComponent();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            foreach (IWorkItem item in WorkItemManager.Instance.Items)
            {
                if (item.Tag == "Print")
                    myWorkItemMonitorControl.Add(item);
            }
        }

    }
}
