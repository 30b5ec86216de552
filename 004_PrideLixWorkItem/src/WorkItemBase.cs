/*
 * Provides the shared lifecycle for work items. Construction registers the item with the
 * WorkItemManager singleton, and Start marks it started. Subclasses run the Item delegate and end
 * through FinishTask or the Raise methods. Progress reports go to the Progress event, whose
 * boolean return also carries cancellation back to the item. Completion, cancellation and faults
 * are reported both as events and as the Done, Stop and Fault callbacks.
 */
namespace PrideLix.WorkItem
{
    using System;

    /// <summary>
    /// Base <c>IWorkItem</c> implementation. <br />
    /// Supports managng WorkItem progress, events, etc.
    /// </summary>
    public class WorkItemBase : IWorkItem, IDisposable
    {
        /// <summary>
        /// Defaults to a no-op delegate so subclasses can invoke Item without a null check.
        /// </summary>
        public Action<WorkItemEventArgs> Item { get; set; } = t => { };

        public WorkItemBase(string name)
        {
            this.Name = name;
            // IDs follow the manager's current count, so with two registered items the next one
            // gets ID 3.
            this.ID = WorkItemManager.Instance.Count + 1;
            this.HasProgress = true;
            WorkItemManager.Instance.Add(this);
        }

        public event EventHandler<WorkItemCompletedEventArgs> Completed;
        public event EventHandler<WorkItemEventArgs> Cancelled;
        public event EventHandler<WorkItemErrorEventArgs> Error;
        public event WorkItemProgress Progress;

        public Action<WorkItemBase> Done { get; set; }
        public Action<WorkItemBase> Stop { get; set; }
        public Action<WorkItemBase> Fault { get; set; }

        public string Name { get; private set; }
        public int ID { get; private set; }

        /// <summary>
        /// Exception (if any) that occurred while performing the work item.
        /// </summary>
        public Exception Exception { get; set; }

        public virtual bool IsStarted { get; protected set; }
        public virtual bool IsCancelled { get; protected set; }
        public bool IsCompleted { get; protected set; }
        public bool IsFaulted => this.Exception != null;

        public virtual bool CancelRequested { get; protected set; }

        /// <summary>
        /// specifies if the worker supports progress - i.e. requires a progress bar
        /// </summary>
        public bool HasProgress { get; set; }

        /// <summary>
        /// Name of the Work item state
        /// </summary>
        public virtual string State { get; }

        /// <summary>
        /// Represents the name of the Work item type.
        /// </summary>
        public virtual string Type => this.GetType().ToString();

        /// <summary>
        /// Holds a reference to custom data on the Work Item.
        /// </summary>
        public object Tag { get; set; }

        public virtual IWorkItem Start()
        {
            IsStarted = true;
            return this;
        }

        public virtual void Cancel()
        {
            // A completed, cancelled or faulted item ignores Cancel. An item not yet started is
            // reported as cancelled at once. A started one only gets CancelRequested set and must
            // notice it through its progress return values or in FinishTask.
            if (IsCancelled || IsCompleted || this.IsFaulted)
                return;
            CancelRequested = true;
            if (!this.IsStarted)
                RaiseCanceled(new WorkItemEventArgs(this));
        }

        public virtual bool ReportProgress(double progress, string message, object state = null)
        {
            // The delegate is copied so a handler removed between the null check and the call
            // cannot cause a null call.
            var handler = this.Progress;
            if (handler == null)
                return !this.CancelRequested;
            if (this.CancelRequested)
                return false;

            // Accepts either a fraction or a percentage: 45 becomes 0.45, while 0.45 and 1 pass
            // through unchanged.
            if (progress > 1)
                progress /= 100;
            try
            {
                // A handler returning false becomes a cancel request. A handler that throws leaves
                // the request state as it was.
                this.CancelRequested = !handler(progress, message, state);
            }
            catch
            {
                // ignored
            }

            return !this.CancelRequested;
        }

        public virtual bool IncrementProgress(int increment = 1, string message = "")
        {
            var handler = this.Progress;
            if (handler == null)
                return !this.CancelRequested;
            if (this.CancelRequested)
                return false;

            try
            {
                // Handlers get 0 as the progress value and the increment in the data argument, so
                // they must tell increments apart from absolute reports.
                this.CancelRequested = !handler(0, message, increment);
            }
            catch
            {
                // ignored
            }

            return !this.CancelRequested;
        }

        protected virtual void RaiseCompleted(WorkItemCompletedEventArgs e)
        {
            // The flag is set before any callback runs so handlers already see the item as
            // completed. Done runs before the Completed event.
            this.IsCompleted = true;
            this.Done?.Invoke(this);
            this.Completed?.Invoke(this, e);
        }

        protected virtual void RaiseCanceled(WorkItemEventArgs e)
        {
            IsCancelled = true;
            this.Cancelled?.Invoke(this, e);
            this.Stop?.Invoke(this);
        }

        public virtual void RaiseError(WorkItemErrorEventArgs eventArgs)
        {
            // The exception is stored first so IsFaulted is already true inside handlers.
            // Exceptions thrown by the Error or Fault handlers are swallowed.
            this.Exception = eventArgs.Exception;
            try
            {
                this.Error?.Invoke(this, eventArgs);
                this.Fault?.Invoke(this);
            }
            catch
            {
                // ignored
            }
        }

        #region IDisposable Members

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
            }
        }

        #endregion

        /// <summary>
        /// Checked in the order completed, faulted, cancelled, so the first flag that holds decides
        /// the text.
        /// </summary>
        string GetStatus()
        {
            if (this.IsCompleted)
                return "Completed";
            if (this.IsFaulted)
                return "Faluted";
            if (this.IsCancelled)
                return "Cancelled";
            return "Running";
        }

        public override string ToString() =>
            $"Work Item \"{this.Name}:{this.ID}\" ({this.GetType()}): {this.GetStatus()}";

        protected void FinishTask()
        {
            // A pending cancel request wins over a stored exception, and either one wins over
            // normal completion. Removal from the manager comes last and raises its
            // WorkItemRemoved event.
            if (this.CancelRequested)
                RaiseCanceled(new WorkItemEventArgs(this));
            else if (this.IsFaulted)
                RaiseError(new WorkItemErrorEventArgs(this, this.Exception));
            else
                RaiseCompleted(new WorkItemCompletedEventArgs(this));
            WorkItemManager.Instance.Remove(this);
        }

        /// <summary>
        /// Does nothing here; subclasses that own a task, thread or wait event override it to
        /// block.
        /// </summary>
        public virtual void Wait(int milliseconds)
        {
        }
    }
}
