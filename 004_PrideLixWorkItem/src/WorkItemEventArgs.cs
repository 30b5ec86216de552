namespace PrideLix.WorkItem
{
    using System;
    using System.Threading;

    /// <summary>
    /// Event data naming the <c>IWorkItem</c> concerned. The work body also receives the item's
    /// cancellation token through it.
    /// </summary>
    public class WorkItemEventArgs : EventArgs
    {
        public WorkItemEventArgs(IWorkItem item, CancellationToken token = default(CancellationToken))
        {
            this.WorkItem = item;
            this.CancellationToken = token;
        }

        public IWorkItem WorkItem { get; private set; }

        public CancellationToken CancellationToken { get; private set; }
    }

    /// <summary>
    /// Raised when a work item has run to completion.
    /// </summary>
    public class WorkItemCompletedEventArgs : WorkItemEventArgs
    {
        public WorkItemCompletedEventArgs(IWorkItem item)
            : base(item)
        {
        }
    }

    /// <summary>
    /// Raised when a work item has stopped on an exception.
    /// </summary>
    public class WorkItemErrorEventArgs : WorkItemEventArgs
    {
        public WorkItemErrorEventArgs(IWorkItem item, Exception exception)
            : base(item)
        {
            this.Exception = exception;
        }

        public Exception Exception { get; private set; }
    }
}
